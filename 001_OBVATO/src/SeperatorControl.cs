/*
 * Draws a two-pixel etched separator line, horizontal or vertical, centred across the control.
 * Each appearance property stores its value in an internal field and invalidates the control.
 * OnPaint then reads those fields to lay out two adjacent one-pixel lines, inset by the padding at
 * both ends. The order of the two colours decides whether the line looks sunken or raised.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OBVATO {
    /// <summary>
    /// Inside the OBVATO namespace this enum takes precedence over
    /// System.Windows.Forms.Orientation, which the using directive imports.
    /// </summary>
    public enum Orientation { Horizontal, Vertical }

    [ToolboxBitmap(typeof(SeperatorControl), "seperator.bmp")]
    [ToolboxItem(true)]
    public partial class SeperatorControl : UserControl {
        
        /// <summary>
        /// Pixels left clear at each end of the line, along its length.
        /// </summary>
        internal int padding = 3;
        internal Color TopColor = SystemColors.ControlDark;
        internal Color BottomColor = SystemColors.ControlLightLight ;
        /// <summary>
        /// True draws TopColor on the first line and BottomColor on the second; false swaps them.
        /// </summary>
        internal bool Sunk = true;
        internal Orientation Orientation = Orientation.Horizontal;

        [Category("Appearance"), Browsable(true), Description("Gets or sets the distance between the edges of the control and the ends of the line.")]
        [DefaultValue(3)]
        public int InternalPadding {
            get { return this.padding; }
            set { this.padding = value; this.Invalidate(); }
        }

        [Category("Appearance"), Browsable(true), Description("Gets or sets the color of the top line.")]
        public Color TopLineColor {
            get { return this.TopColor; }
            set { this.TopColor = value; this.Invalidate(); }
        }

        [Category("Appearance"), Browsable(true), Description("Gets or sets the color of the tbottom line.")]
        public Color BottomLineColor {
            get { return this.BottomColor; }
            set { this.BottomColor = value; this.Invalidate(); }
        }

        [Category("Appearance"), Browsable(true)]
        public bool RaisedOrSunken {
            get { return this.Sunk; }
            set { this.Sunk = value; this.Invalidate(); }
        }

        [Category("Appearance"), Browsable(true)]
        public Orientation orientation {
            get { return this.Orientation; }
            set { this.Orientation = value; this.Invalidate(); }
        }

        public SeperatorControl() {
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            // ResizeRedraw repaints the whole control after a resize, so the line stays centred
            // and reaches the new ends.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Point A, B, C, D; int X1, X2, Y1, Y2;
            Pen P;
            if(Orientation == Orientation.Horizontal){
                // Example: at 200x10 with padding 3, the first line runs from (3,5) to (196,5) and
                // the second from (3,6) to (196,6).
                X1 = padding; X2 = (Width - (padding+1)); Y1 = Height / 2; Y2 = Height / 2;
                A = new Point(X1, Y1); B = new Point(X2, Y2);
                X1 = padding; X2 = (Width - (padding+1)); Y1 = Height / 2 + 1; Y2 = Height / 2 + 1;
                C = new Point(X1, Y1); D = new Point(X2, Y2);
            } else {
                // Vertical layout mirrors the horizontal one: columns Width/2 and Width/2+1,
                // running from padding to Height-padding-1.
                Y1 = padding; Y2 = (Height - (padding+1)); X1 = Width / 2; X2 = Width / 2;
                A = new Point(X1, Y1); B = new Point(X2, Y2);
                Y1 = padding; Y2 = (Height - (padding+1)); X1 = Width / 2 + 1; X2 = Width / 2 + 1;
                C = new Point(X1, Y1); D = new Point(X2, Y2);
            }
            if(Sunk){
                P = new Pen(TopColor);
                // One pen draws both lines, with its colour switched between them, and the finally
                // block disposes it even if drawing throws.
                try { g.DrawLine(P, A, B); P.Color = BottomColor; g.DrawLine(P, C, D);
                } finally { if(P != null) P.Dispose(); }
            } else {
                P = new Pen(BottomColor);
                try { g.DrawLine(P, A, B); P.Color = TopColor; g.DrawLine(P, C, D);
                } finally { if(P != null) P.Dispose(); }
            }
        }


    }
}
