/*
 * Lets a user edit a list of text lines in a multiline box, with an optional reset to a default
 * list. Every text change raises ValueChanged with the box's current lines, whether it was typed,
 * set through Value or caused by a reset. Subscribers may therefore be called once per keystroke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class MultilineStringControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// Null when no default was given; the reset button is then disposed, so a null default is
        /// never applied.
        /// </summary>
        private string[] _default;
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        public MultilineStringControl(string title, string[] value, string[] Default = null)
        {
            InitializeComponent();

            if (Default == null)
                resetBtnPnl.Dispose();
            else
                _default = Default;

            this.titleLbl.Text = title;
            this.valueBx.Lines = value;
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
            toolTip.SetToolTip(this.resetBtn, "Reset to Default Value");
        }
        #endregion

        #region Events
        /// <summary>
        /// Same compare-exchange retry loop as the other controls, so handlers added or removed
        /// concurrently are not lost.
        /// </summary>
        public event RgiValueUpdated ValueChanged
        {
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
        /// Sends the box's lines rather than its raw text, so the event and Value carry the same
        /// shape.
        /// </summary>
        private void valueBx_TextChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
                valueChanged(this, this.valueBx.Lines);
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            // Assigning Lines raises TextChanged, so a reset also notifies subscribers.
            this.valueBx.Lines = this._default;
        }
        #endregion Events

        #region Properties
        #endregion Properties
        
        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return this.valueBx.Lines;
            }
            set
            {
                // Accepts only a string array; any other object type makes the cast throw.
                this.valueBx.Lines = (string[])value;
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
