/*
 * Shows a colour swatch as a titled setting whose value is the panel's BackColor, chosen through a
 * colour dialog and resettable to a stored default. The dialog, the Value setter and the reset
 * button all write colorPnl.BackColor. The panel's BackColorChanged handler is the single place
 * that raises ValueChanged. browse_Click is internal so CompactColorControl can also wire it to a
 * click on the swatch itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class ColorControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// Used by the reset button; left as an empty Color when useDefault is false.
        /// </summary>
        private Color defaultVal;
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        public ColorControl(string Title, Color Value, Color Default, bool useDefault)
        {
            InitializeComponent();
            if (!useDefault)
                resetBtnPnl.Dispose();
            else
                this.defaultVal = Default;

            this.colorPnl.BackColor = Value;
            this.titleLbl.Text = Title;
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.colorPnl, Title);
            // Color.Name gives the name of a known colour and a hexadecimal ARGB string for any
            // other colour.
            toolTip.SetToolTip(this.resetBtn, "Reset to Default Value (" + Default.Name + ")");
        }
        #endregion

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            // Lock-free add, as in the other controls: the loop retries until CompareExchange
            // installs the combined delegate over the value it was built from.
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
            // Same loop with Delegate.Remove; once the last handler is removed the field becomes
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
        /// Cancelling the dialog keeps the colour; an accepted one reaches listeners through
        /// colorPnl_BackColorChanged.
        /// </summary>
        internal void browse_Click(object sender, EventArgs e)
        {
            // Seeding the dialog makes it open on the current colour, so pressing OK without a new
            // pick keeps that colour.
            this.colorDlg.Color = this.colorPnl.BackColor;
            if (this.colorDlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                this.colorPnl.BackColor = this.colorDlg.Color;
        }

        /// <summary>
        /// Raised only when the colour actually differs, so picking the same colour again notifies
        /// no one.
        /// </summary>
        private void colorPnl_BackColorChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
                valueChanged(this, this.Value);
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            // With the default equal to the current colour, no BackColorChanged fires and
            // listeners hear nothing.
            this.colorPnl.BackColor = this.defaultVal;
        }
        #endregion Events

        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return this.colorPnl.BackColor;
            }
            set
            {
                // Requires a boxed Color; any other type throws InvalidCastException.
                this.colorPnl.BackColor = (Color)value;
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
