/*
 * Wraps a NumericUpDown as a titled decimal setting with bounds, two shown decimal places and a
 * reset to a stored default. The constructor sets the range before the value. Later changes come
 * from typing, stepping, the Value setter or the reset button. Each of them passes through the
 * box's ValueChanged handler, which raises ValueChanged with the boxed decimal.
 */
using System;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class DecimalControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// Must lie within Min..Max for the reset button to work; stays 0 when useDefault is false.
        /// </summary>
        private decimal defaultVal;
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        /// <summary>
        /// Value must lie within Min..Max, or the NumericUpDown setter throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DecimalControl(string Title, decimal Value, bool useDefault, decimal Default, decimal Min, decimal Max)
        {
            InitializeComponent();
            if (!useDefault)
                resetBtnPnl.Dispose();
            else
                this.defaultVal = Default;

            // Maximum is set first, and each bound setter drags the other along when they cross.
            // With Min -20 and Max -10, setting Maximum to -10 lowers Minimum from 0 to -10, and
            // then Minimum becomes -20. With Min 5 and Max 1, the Minimum setter raises Maximum to
            // 5, giving the range 5..5.
            this.valueBx.Maximum = Max;
            this.valueBx.Minimum = Min;
            // Set after the bounds, which must already include it.
            this.valueBx.Value = Value;
            this.titleLbl.Text = Title;
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
            // Decimal.ToString follows the current culture, so the decimal separator in the
            // tooltip does too.
            toolTip.SetToolTip(this.resetBtn, "Reset to Default Value (" + Default.ToString() + ")");
        }
        #endregion

        #region Events
        /// <summary>
        /// Lock-free add and remove: each loop retries until CompareExchange swaps in the delegate
        /// built from the value it read.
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
        /// Runs on every change, typed or stepped.
        /// </summary>
        private void valueBx_ValueChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
                valueChanged(this, this.Value);
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            // A default outside the current range throws ArgumentOutOfRangeException here.
            this.valueBx.Value = this.defaultVal;
        }
        #endregion Events

        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return this.valueBx.Value;
            }
            set
            {
                // Needs exactly a boxed decimal: a boxed int such as 5 throws
                // InvalidCastException, so callers must pass 5m.
                this.valueBx.Value = (decimal)value;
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
