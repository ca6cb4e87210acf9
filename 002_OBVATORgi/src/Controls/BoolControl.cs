/*
 * Wraps a check box as a titled on/off setting that reports each change and can be put back to a
 * stored default. The constructor fills the box, title and tooltips. After that, a click, a write
 * through Value and the reset button all change the check box. Its CheckedChanged handler is the
 * single place that raises ValueChanged, passing the boxed bool.
 */
using System;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class BoolControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// Read by the reset button; stays false when useDefault is false.
        /// </summary>
        private bool defaultVal;
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        public BoolControl(string Title, bool Value, bool Default, bool useDefault)
        {
            InitializeComponent();
            // Disposing the panel takes the reset button off the row, and the Fill-docked value
            // panel takes over the freed width.
            if (!useDefault)
                resetBtnPnl.Dispose();
            else
                this.defaultVal = Default;

            // No handler can be attached yet, so the starting value raises no ValueChanged.
            this.valueBx.Checked = Value;
            this.titleLbl.Text = Title;
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
            toolTip.SetToolTip(this.resetBtn, "Reset to Default Value (" + Default.ToString() + ")");
        }
        #endregion

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            // Lock-free add: build a combined delegate and publish it only if the field still
            // holds the one read. If another thread changed it in between, CompareExchange returns
            // the newer value and the loop retries with it.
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
            // Same retry loop as add; removing the last handler leaves the field null.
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
        /// Runs on every change of the check mark.
        /// </summary>
        private void valueBx_CheckedChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
                valueChanged(this, this.Value);
        }

        /// <summary>
        /// If the box already holds the default, nothing changes and no notification follows.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            this.valueBx.Checked = this.defaultVal;
        }
        #endregion Events

        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return this.valueBx.Checked;
            }
            set
            {
                // Only a boxed bool works: another type throws InvalidCastException, and null
                // throws NullReferenceException.
                this.valueBx.Checked = (bool)value;
            }
        }

        public Guid UID
        {
            // Created once per instance in the constructor and never changed.
            get { return this._uid; }
        }

        public string Title
        {
            get { return this.titleLbl.Text; }
        }
        #endregion

    }
}
