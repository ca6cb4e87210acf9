/*
 * A single-line search field: a borderless text box on a white panel with a 22-pixel icon button
 * to its right, framed by three border bitmaps. While the box is empty and unfocused it shows
 * placeholder text in grey italics. The grey colour, not the text, marks that state, so gaining
 * focus clears it and leaving the box blank restores it. ButtonPressed is raised by Enter in the
 * text box or by releasing the mouse over the button. The button's look follows the mouseOver and
 * mouseDown flags set by the panel's mouse events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using OBVATO.Properties;
using System.Windows.Forms;

namespace OBVATO {
    public enum SearchBoxStyle { Arrow, Cross, Search, None }

    [DefaultEvent("ButtonPressed")]
    public partial class searchBox : UserControl {
        public TextBox InnerTextBox { get { return this.textBox1; } }

        /// <summary>
        /// Setting None gives the button panel zero width; any other style restores its 22 pixels
        /// and repaints.
        /// </summary>
        private SearchBoxStyle style = SearchBoxStyle.Search;
        [Browsable(true)]
        public SearchBoxStyle Style { get { return this.style; } set { this.style = value; if(style == SearchBoxStyle.None) this.panel1.Width = 0; else this.panel1.Width = 22; this.Refresh(); } }

        private bool allowEmptySearches = false;
        [Browsable(true)]
        public bool AllowEmptySearches { get { return this.allowEmptySearches; } set { this.allowEmptySearches = value; } }

        /// <summary>
        /// Written into the box only when it loses focus while blank. The initial placeholder comes
        /// from the designer, so a new value shows only after the next Leave.
        /// </summary>
        private string emptyText = "Search...";
        [Browsable(true)]
        public string EmptyText { get { return this.emptyText; } set { this.emptyText = value;} }

        [Browsable(true)]
        public event Action ButtonPressed;

        private bool mouseOver = false;
        private bool mouseDown = false;

        public searchBox() {
            InitializeComponent();
            // FixedHeight keeps the height at the 22 pixels fixed by the designer's size limits.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.FixedHeight | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Opaque, false);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The caps take the outer 2 pixels on each side, and the middle bitmap is stretched
            // over the rest. It uses nearest-neighbour sampling and a half-pixel offset so its
            // edges are not blended, and both settings are reset afterwards.
            e.Graphics.DrawImage(Resources.TextboxLeft, Point.Empty);
            e.Graphics.DrawImage(Resources.TextboxRight, new Point(this.Width - 2, 0));
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            e.Graphics.DrawImage(
                Resources.TextboxMiddle,
                new Rectangle(
                    2,
                    0,
                    this.Width - 4,
                    this.Height
                )
            );
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;
        }

        private void panel1_Paint(object sender, PaintEventArgs e) {
            e.Graphics.Clear(Color.White);
            // When hovered, the normal or pressed background is drawn under the icon; style None
            // draws no icon.
            if(mouseOver) { if(!mouseDown) { e.Graphics.DrawImage(Resources.TextBoxButtonNorm, Point.Empty); } else { e.Graphics.DrawImage(Resources.TextBoxButtonPressed, Point.Empty); } }
            switch (this.style) {
                case SearchBoxStyle.Arrow: e.Graphics.DrawImage(Resources.Arrow, Point.Empty); break;
                case SearchBoxStyle.Cross: e.Graphics.DrawImage(Resources.Cross, Point.Empty); break;
                case SearchBoxStyle.Search: e.Graphics.DrawImage(Resources.Search, Point.Empty); break;
            }
        }
        /// <summary>
        /// With style None the hover flag is never set, so no button background appears.
        /// </summary>
        private void panel1_MouseEnter(object sender, EventArgs e) { if(this.style != SearchBoxStyle.None) { mouseOver = true; this.Refresh(); } }

        private void panel1_MouseLeave(object sender, EventArgs e) { mouseOver = false; this.Refresh(); }

        private void panel1_MouseDown(object sender, MouseEventArgs e) { mouseDown = true; this.Refresh(); }

        /// <summary>
        /// The button raises ButtonPressed when the mouse is released over it, without the
        /// blank-text check that Enter applies. With no icon style the button has no width.
        /// </summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e) { mouseDown = false; this.Refresh(); if(this.panel1.ClientRectangle.Contains(e.Location) && ButtonPressed != null) ButtonPressed(); }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e) {
            // Blank text, with whitespace counting as blank, raises ButtonPressed only when
            // AllowEmptySearches is true; any other text always raises it.
            if(e.KeyChar == (char)Keys.Enter){
                // Marking the key handled stops the TextBox's own processing of Enter.
                e.Handled = true;
                if(this.textBox1.Text.Trim() == string.Empty && this.allowEmptySearches == true) {
                    if(ButtonPressed != null) ButtonPressed();
                }
                else if(this.textBox1.Text.Trim() != string.Empty) {
                    if(ButtonPressed != null) ButtonPressed();
                }
                
            }
        }

        private void textBox1_Enter(object sender, EventArgs e) {
            // Testing the colour rather than the text means a typed search that equals the
            // placeholder is kept.
            if(this.textBox1.ForeColor == SystemColors.ControlDark){
                this.textBox1.Text = "";
                this.textBox1.ForeColor = SystemColors.ControlText;
                Font old = this.textBox1.Font;
                // The new font is assigned before the old one is disposed, so the box never holds
                // a disposed font.
                this.textBox1.Font = new Font(old, FontStyle.Regular);
                old.Dispose();
            }
        }

        private void textBox1_Leave(object sender, EventArgs e) {
            // Whitespace-only text counts as empty and is replaced by EmptyText in grey italics.
            if(this.textBox1.Text.Trim() == string.Empty){
                this.textBox1.Text = this.emptyText;
                this.textBox1.ForeColor = SystemColors.ControlDark;
                Font old = this.textBox1.Font;
                this.textBox1.Font = new Font(old, FontStyle.Italic);
                old.Dispose();
            }
        }

    }
}
