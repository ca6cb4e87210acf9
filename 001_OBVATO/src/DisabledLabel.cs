/*
 * A user control that draws its text twice, one pixel apart, in the system's light and dark
 * control colours, so the text looks engraved or embossed. Setting the text, toggling AutoSize and
 * painting all run AutoResize. With AutoSize on, AutoResize measures the text and pins the control
 * to that size; with it off, it clears the size limits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace OBVATO
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(SeperatorControl), "DisabledText.bmp")]
    public class DisabledLabel : UserControl
    {
        /// <summary>
        /// Backing field for ControlText, read by AutoResize and by the paint handler.
        /// </summary>
        internal string text;
		[Browsable(true)]
		[Category("Appearance")]
		[Description("The text of the form.")]
        [DefaultValue("DisabledLabel")]
		public string ControlText
		{
			get { return text; }
			set
			{
				text = value;
                // Resizing before Invalidate lets a longer text be measured before the repaint
                // draws it.
                AutoResize();
				this.Invalidate();
			}
		}

        [Browsable(true)]
        [Category("Appearance")]
        public bool RaisedOrSunken
        {
            get { return Sunk; }
            set
            {
                Sunk = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// True gives the sunken look: a light copy below and right, with the dark copy on top.
        /// </summary>
        internal bool Sunk = true;
        private IContainer components = null;
		public DisabledLabel()
		{
            InitializeComponent();
			if (this.DesignMode) text = this.Name;
		}

        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            AutoResize();
        }

        private void AutoResize()
        {
            Graphics graphics;
            Size textSize;
            
            if (this.AutoSize == true)
            {
                graphics = this.CreateGraphics();
                textSize = graphics.MeasureString(text, this.Font).ToSize();
                // Three extra pixels each way leave room for the copy drawn one pixel down and
                // right, so text measuring 40 x 13 gives a 43 x 16 control.
                textSize.Width += 3;
                textSize.Height += 3;

                // We need to set this here; normally, AutoSize won't trigger on Paint, so we do it here.
                this.Size = textSize;
                // Setting the minimum and maximum to the same size keeps docking, anchoring or the
                // designer from stretching the control away from its text.
                this.MinimumSize = textSize;
                this.MaximumSize = textSize;
                graphics.Dispose();
            }
            else
            {
                // A zero size means no limit, so turning AutoSize off lets the control be sized by
                // hand.
                textSize = new Size(0, 0);
                this.MinimumSize = textSize;
                this.MaximumSize = textSize;
            }
        }

		private void DisabledLabel_Paint(object sender, PaintEventArgs e)
		{
            AutoResize();
			if (Sunk)
			{
				// The first copy, one pixel down and right, lies under the second, so only its
				// edge shows.
				e.Graphics.DrawString(text, this.Font, System.Drawing.SystemBrushes.ControlLightLight, new RectangleF(1, 1, this.Width - 1, this.Height - 1));
				e.Graphics.DrawString(text, this.Font, System.Drawing.SystemBrushes.ControlDark, new RectangleF(0, 0, this.Width, this.Height));
			}
			else
			{
				e.Graphics.DrawString(text, this.Font, System.Drawing.SystemBrushes.ControlDark, new RectangleF(1, 1, this.Width - 1, this.Height - 1));
				e.Graphics.DrawString(text, this.Font, System.Drawing.SystemBrushes.ControlLightLight, new RectangleF(0, 0, this.Width, this.Height));
			}
		}

        private void DisabledLabel_FontChanged(object sender, EventArgs e)
        {
            // A repaint is enough here, because the paint handler calls AutoResize, which measures
            // with the new font.
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Name = "DisabledLabel";
            this.Size = new Size(100, 24);
            this.Paint += new PaintEventHandler(this.DisabledLabel_Paint);
            this.FontChanged += new EventHandler(this.DisabledLabel_FontChanged);
            this.ResumeLayout(false);
        }
    }
}
