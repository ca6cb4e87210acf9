/*
 * Exercises four custom WinForms controls through their event handlers and their rendered pixels:
 * the search box's placeholder and search trigger, the drag label's value arithmetic and text
 * format, the embossed disabled label, and the two-line separator. Each test builds a control,
 * sets its properties in an initializer and then checks state or colours after every step. The
 * order of steps inside a test matters, because later asserts depend on the value that earlier
 * steps left behind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace OBVATO.Tests
{
    public class ControlTests
    {
        [Fact]
        public void SearchBox_PlaceholderReturnsAndEnterSearches()
        {
            searchBox box = new searchBox();
            int pressed = 0;
            box.ButtonPressed += () => pressed++;
            using (Ui.Show(box))
            {
                TextBox inner = box.InnerTextBox;
                // Entering the box clears the placeholder, and Enter on that empty text must not
                // count as a search; pressed only reaches 1 once there is real text.
                Ui.Raise(inner, "OnEnter", EventArgs.Empty);
                Assert.Equal("", inner.Text);
                Ui.Raise(inner, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(0, pressed);
                inner.Text = "cats";
                Ui.Raise(inner, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(1, pressed);
                // A single space counts as empty, so leaving the box restores the placeholder text
                // in the grey ControlDark colour.
                inner.Text = " ";
                Ui.Raise(inner, "OnLeave", EventArgs.Empty);
                Assert.Equal("Search...", inner.Text);
                Assert.Equal(SystemColors.ControlDark, inner.ForeColor);
            }
        }

        [Fact]
        public void SearchBox_EmptySearchesButtonAndStyleNone()
        {
            searchBox box = new searchBox { AllowEmptySearches = true };
            int pressed = 0;
            box.ButtonPressed += () => pressed++;
            using (Ui.Show(box))
            {
                // With AllowEmptySearches, Enter on empty text searches, and a left mouse-up on
                // panel1, the button panel, is a second search, so pressed goes to 1 and then 2.
                box.InnerTextBox.Text = "";
                Ui.Raise(box.InnerTextBox, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(1, pressed);
                Panel button = Ui.Field<Panel>(box, "panel1");
                Ui.Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(2, pressed);
                Assert.True(button.Width > 0);
                // Style None hides the button by collapsing panel1 to zero width.
                box.Style = SearchBoxStyle.None;
                Assert.Equal(0, button.Width);
            }
        }

        /// <summary>
        /// All three events carry the same button, and the move and the release share the end
        /// point, so the change comes from the offset x1-x0 for horizontal drags or y1-y0 for
        /// vertical ones.
        /// </summary>
        static void Drag(DragLabel label, MouseButtons button, int x0, int y0, int x1, int y1)
        {
            Ui.Raise(label, "OnMouseDown", new MouseEventArgs(button, 1, x0, y0, 0));
            Ui.Raise(label, "OnMouseMove", new MouseEventArgs(button, 0, x1, y1, 0));
            Ui.Raise(label, "OnMouseUp", new MouseEventArgs(button, 1, x1, y1, 0));
        }

        [Fact]
        public void DragLabel_DragChangesValueAndText()
        {
            // Format puts the value at ^V and its share of Max at ^P, so 50 of 200 shows as 25%.
            DragLabel label = new DragLabel { Min = 0, Max = 200, Value = 50, DefaultValue = 20, Format = "Stock: ^V (^P%)" };
            int changed = -1, finalized = -1;
            label.ValueChanged += v => changed = v;
            label.ValueFinalized += v => finalized = v;
            Assert.Equal("Stock: 50 (25%)", label.Text);
            // A 30-pixel drag to the right adds 30, so 50 becomes 80, which is 40%, and both
            // ValueChanged and ValueFinalized report 80.
            Drag(label, MouseButtons.Left, 10, 5, 40, 5);
            Assert.Equal(80, label.Value);
            Assert.Equal(80, changed);
            Assert.Equal(80, finalized);
            Assert.Equal("Stock: 80 (40%)", label.Text);
            // A middle-button click without movement restores DefaultValue, which is 20.
            Drag(label, MouseButtons.Middle, 10, 5, 10, 5);
            Assert.Equal(20, label.Value);
            Assert.Equal(20, changed);
        }

        [Fact]
        public void DragLabel_DirectionInversionAndClamp()
        {
            DragLabel label = new DragLabel { Min = 0, Max = 100, Value = 50 };
            // A horizontal drag moves the value by the pixel offset: going from 40 to 30 is -10,
            // so 50 becomes 40. With the direction inverted, the same drag adds 10 and brings the
            // value back to 50.
            Drag(label, MouseButtons.Left, 40, 5, 30, 5);
            Assert.Equal(40, label.Value);
            label.InvertDragDirection = true;
            Drag(label, MouseButtons.Left, 40, 5, 30, 5);
            Assert.Equal(50, label.Value);
            label.InvertDragDirection = false;
            label.DragDirection = Orientation.Vertical;
            // In the vertical direction, upward movement raises the value: y 40 to 10 adds 30,
            // giving 80. Then y 100 to 0 would reach 180 and is clamped to Max, 100.
            Drag(label, MouseButtons.Left, 5, 40, 5, 10);
            Assert.Equal(80, label.Value);
            Drag(label, MouseButtons.Left, 5, 100, 5, 0);
            Assert.Equal(100, label.Value);
            // A right-button drag changes nothing. Narrowing the range to 10..90 afterwards pulls
            // the value of 100 down to 90.
            Drag(label, MouseButtons.Right, 5, 0, 5, 300);
            Assert.Equal(100, label.Value);
            label.Min = 10;
            label.Max = 90;
            Assert.Equal(90, label.Value);
        }

        [Fact]
        public void DisabledLabel_DrawsEmbossedTextAndAutoSizes()
        {
            DisabledLabel label = new DisabledLabel { ControlText = "Embossed", Font = new Font(FontFamily.GenericSansSerif, 14f) };
            label.BackColor = Color.Blue;
            // A handler after the label's own still gets a usable Graphics.
            label.Paint += (sender, e) => e.Graphics.FillRectangle(Brushes.Red, 0, 0, 2, 2);
            using (Ui.Show(label))
            {
                // The red square drawn by the extra handler shows at (1,1). The embossed text must
                // leave both ControlDark and ControlLightLight pixels somewhere in the picture.
                Bitmap b = Ui.Snap(label);
                Assert.True(Ui.Same(Color.Red, b.GetPixel(1, 1)));
                bool dark = false, light = false;
                for (int x = 0; x < b.Width; x++)
                    for (int y = 0; y < b.Height; y++)
                    {
                        dark |= Ui.Same(b.GetPixel(x, y), SystemColors.ControlDark);
                        light |= Ui.Same(b.GetPixel(x, y), SystemColors.ControlLightLight);
                    }
                Assert.True(dark && light);
                // With AutoSize on, the label takes the measured size of its text plus 3 pixels in
                // each direction.
                label.AutoSize = true;
                Size expected;
                using (Graphics g = label.CreateGraphics())
                    expected = g.MeasureString("Embossed", label.Font).ToSize() + new Size(3, 3);
                Assert.Equal(expected, label.Size);
            }
        }

        [Fact]
        public void SeperatorControl_DrawsTwoLines()
        {
            SeperatorControl line = new SeperatorControl { TopLineColor = Color.Red, BottomLineColor = Color.Lime, BackColor = Color.White };
            using (Ui.Show(line))
            {
                // In the default horizontal layout, the top line sits at Height/2 and runs from x
                // 3 to Width-4, and the bottom line is one row below it; x 2 and Width-3 stay
                // background.
                Bitmap b = Ui.Snap(line);
                int y = line.Height / 2, end = line.Width - 4;
                Assert.True(Ui.Same(Color.Red, b.GetPixel(3, y)) && Ui.Same(Color.Red, b.GetPixel(end, y)));
                Assert.True(Ui.Same(Color.Lime, b.GetPixel(100, y + 1)));
                Assert.True(Ui.Same(Color.White, b.GetPixel(2, y)) && Ui.Same(Color.White, b.GetPixel(end + 1, y)));
            }
        }

        [Fact]
        public void SeperatorControl_RaisedVerticalAndPadding()
        {
            // With RaisedOrSunken false the colours swap, so the lime line lies at x 5 (Width/2)
            // and the red one at x 6. InternalPadding 6 keeps the line between y 6 and y 93 of the
            // 100-pixel height, which leaves y 5 and y 94 white.
            SeperatorControl line = new SeperatorControl { TopLineColor = Color.Red, BottomLineColor = Color.Lime, BackColor = Color.White,
                RaisedOrSunken = false, orientation = Orientation.Vertical, InternalPadding = 6, Size = new Size(10, 100) };
            using (Ui.Show(line))
            {
                Bitmap b = Ui.Snap(line);
                Assert.True(Ui.Same(Color.Lime, b.GetPixel(5, 6)) && Ui.Same(Color.Lime, b.GetPixel(5, 93)));
                Assert.True(Ui.Same(Color.Red, b.GetPixel(6, 50)));
                Assert.True(Ui.Same(Color.White, b.GetPixel(5, 5)) && Ui.Same(Color.White, b.GetPixel(5, 94)));
            }
        }
    }
}
