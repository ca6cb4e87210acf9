/*
 * Lets a user edit one integer through a numeric box and an optional track bar kept in step with
 * it, plus an optional reset button. Input flows from bar to box: dragging the bar writes the box,
 * and the box's change handler writes the bar back and raises ValueChanged. Changes from the bar,
 * the Value setter and the reset button therefore all reach subscribers through that one handler.
 * Range, tick spacing and layout are fixed once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class IntegerControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// Restored by the reset button; it stays zero when no default is used, because the button
        /// is then disposed.
        /// </summary>
        private int defaultVal;
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        /// <summary>
        /// Value must lie within Min..Max, or the controls throw when it is assigned.
        /// </summary>
        public IntegerControl(string Title, int Value, bool useDefault, int Default, int Min, int Max, bool hideBar)
        {
            InitializeComponent();
            if (!useDefault)
                resetBtnPnl.Dispose();
            else
                this.defaultVal = Default;

            this.valueBx.Maximum = this.valueBar.Maximum = Max;
            this.valueBx.Minimum = this.valueBar.Minimum = Min;
            this.valueBx.Value = this.valueBar.Value = Value;
            this.titleLbl.Text = Title;
            this._uid = Guid.NewGuid();
            // Tick spacing scales with the span. Min 0 and Max 2000 give a span of 2000, over 500
            // but not over 5000, so a tick every 100; spans from 10 to 500 keep the designer's 10.
            if (Max - Min < 10)
                this.valueBar.TickFrequency = 1;
            else if (Max - Min > 5000)
                this.valueBar.TickFrequency = 1000;
            else if (Max - Min > 500)
                this.valueBar.TickFrequency = 100;
            this.valueBarPnl.Visible = !hideBar;
            // Without the bar, the height drops to 32, the box panel fills the freed width, and
            // the box and button are recentred on y = 16.
            if (hideBar)
            {
                this.valueBxPnl.Dock = DockStyle.Fill;
                this.Height = 32;
                this.valueBx.Location = new Point(this.valueBx.Location.X, 16 - this.valueBx.Height / 2);
                this.resetBtn.Location = new Point(resetBtn.Location.X, 16 - this.resetBtn.Height / 2);
            }

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
            toolTip.SetToolTip(this.valueBar, Title);
            toolTip.SetToolTip(this.resetBtn, "Reset to Default Value (" + Default.ToString() + ")");
        }
        #endregion

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            // Compare-exchange loop that retries if another thread replaced the delegate between
            // the read and the swap, so concurrent subscriptions are not lost.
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

        private void valueBar_Scroll(object sender, EventArgs e)
        {
            this.valueBx.Value = this.valueBar.Value;
        }

        private void valueBx_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the bar equal to the box whatever changed it, then passes the value to
            // subscribers as a boxed int.
            this.valueBar.Value = (int)this.valueBx.Value;
            if (valueChanged != null)
                valueChanged(this, this.Value);
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            this.Value = this.defaultVal;
        }
        #endregion Events

        #region Properties
        public string Title
        {
            get { return this.titleLbl.Text; }
        }
        #endregion Properties
        
        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return (int)this.valueBx.Value;
            }
            set
            {
                // Needs a boxed int, or the cast throws; writing the box raises ValueChanged only
                // when the number actually differs.
                this.valueBx.Value = this.valueBar.Value = (int)value;
            }
        }

        public Guid UID
        {
            get { return this._uid; }
        }

        #endregion

    }
}
