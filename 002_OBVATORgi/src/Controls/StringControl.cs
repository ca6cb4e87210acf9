/*
 * Edits one text value, with an optional reset button that restores a default. Every change to the
 * box goes through the text-changed handler, whether it comes from typing, the reset button or the
 * Value setter. That handler reports the new text with this control as sender.
 */
using System;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class StringControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// Stays null when no default was given. The reset button is gone in that case, so the
        /// click handler that reads this field cannot run.
        /// </summary>
        private string _default;
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        /// <summary>
        /// A null Default removes the reset button.
        /// </summary>
        public StringControl(string Title, string Value, string Default)
        {
            InitializeComponent();

            // Disposing the panel takes it and the reset button out of the layout. The fill-docked
            // text box then widens into the freed space.
            if (Default == null)
                resetBtnPnl.Dispose();
            else
                _default = Default;

            this.titleLbl.Text = Title;
            // The text is set before anyone can subscribe, so the initial value is not reported as
            // a change.
            this.valueBx.Text = Value;
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
            toolTip.SetToolTip(this.resetBtn, "Reset to Default Value (" + Default + ")");
        }
        #endregion

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            add
            {
                // Lock-free add by compare-and-swap, retried until no other thread has replaced
                // the list between the read and the swap.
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
        /// Runs on every keystroke.
        /// </summary>
        private void valueBx_TextChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
                valueChanged(this, this.valueBx.Text);
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            // Writing through the text box means a reset is reported to listeners exactly like
            // typed text.
            this.valueBx.Text = this._default;
        }
        #endregion Events

        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return this.valueBx.Text;
            }
            set
            {
                // A value that is not a string throws InvalidCastException.
                this.valueBx.Text = (string)value;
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
