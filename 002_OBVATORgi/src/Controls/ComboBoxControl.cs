/*
 * Presents a drop-down list as a titled setting whose value is the selected item object, with a
 * reset to a stored default index. Items are loaded once in the constructor. Afterwards, user
 * picks, the Value setter and the reset button all move the selection. SelectedIndexChanged is the
 * single point that raises ValueChanged with the selected item.
 */
using System;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class ComboBoxControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// An index, not an item; the reset button selects by it, and it stays 0 when useDefault is
        /// false.
        /// </summary>
        private int defaultIndex;
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        /// <summary>
        /// selectedIndex must be -1 or within the list, or the ComboBox setter throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ComboBoxControl(string Title, object[] ListItems, int selectedIndex, int defaultIndex, bool useDefault)
        {
            InitializeComponent();
            if (!useDefault)
                resetBtnPnl.Dispose();
            else
                this.defaultIndex = defaultIndex;

            // Items must be added before SelectedIndex is set, since the index counts into this
            // list; a null array throws ArgumentNullException.
            this.valueBx.Items.AddRange(ListItems);
            this.valueBx.SelectedIndex = selectedIndex;
            this.titleLbl.Text = Title;
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
            toolTip.SetToolTip(this.resetBtn, "Reset to Default Value");
        }
        #endregion

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            // Lock-free add: the loop retries whenever another thread replaced the delegate
            // between the read and CompareExchange.
            add
            {
                RgiValueUpdated oldHandler;
                RgiValueUpdated currentHandler = this.valueChanged;
                do
                {
                    oldHandler = currentHandler;
                    RgiValueUpdated newHandler = (RgiValueUpdated)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.valueChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
            // Mirror of add, using Delegate.Remove; removing the last handler leaves the field
            // null.
            remove
            {
                RgiValueUpdated oldHandler;
                RgiValueUpdated currentHandler = this.valueChanged;
                do
                {
                    oldHandler = currentHandler;
                    RgiValueUpdated newHandler = (RgiValueUpdated)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.valueChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Listeners get the selected item itself.
        /// </summary>
        private void valueBx_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
                valueChanged(this, this.Value);
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            // An index past the end of the list throws ArgumentOutOfRangeException; -1 clears the
            // selection.
            this.valueBx.SelectedIndex = this.defaultIndex;
        }
        #endregion Events

        #region IRgiComponent Members

        public object Value
        {
            get
            {
                // Null when nothing is selected (index -1).
                return this.valueBx.SelectedItem;
            }
            set
            {
                // Matched by Equals against the list, and the first match wins: with items "a",
                // "b", "a", setting "a" selects index 0.
                this.valueBx.SelectedItem = value;
            }
        }

        public Guid UID
        {
            get { return this._uid; }
        }

        public string Title
        {
            get { return this.titleLbl.Text; }
        }
        #endregion

    }
}
