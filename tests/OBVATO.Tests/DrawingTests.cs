/*
 * Checks how the path label, the thumbnail display and the tool strip renderer draw, by rendering
 * each one and testing chosen pixels or columns of ink. Ink reduces a bitmap to one '#' or '.' per
 * column. Applying the same reduction to text drawn directly gives a reference pattern to search
 * for in the control's picture. Expected colours are compared with Placeholder, the mid grey the
 * asserts require for the shadow, the empty-image picture and the renderer's slices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OBVATO.Classes;
using Xunit;

namespace OBVATO.Tests
{
    public class DrawingTests
    {
        static readonly Color Placeholder = Color.FromArgb(128, 128, 128);

        /// <summary>Columns with dark ink, as '#', from the first to the last.</summary>
        static string Ink(Bitmap b)
        {
            // A column counts as ink when any pixel's red channel is below 128. Trimming the dots
            // drops the blank margins, so columns blank, ink, blank, ink, ink, blank give "#.##".
            string s = "";
            for (int x = 0; x < b.Width; x++)
            {
                bool ink = false;
                for (int y = 0; y < b.Height; y++) ink |= b.GetPixel(x, y).R < 128;
                s += ink ? "#" : ".";
            }
            return s.Trim('.');
        }

        static string Ink(string text, Font font)
        {
            // The text is drawn in black at the origin of a white 300 by 20 bitmap, so its column
            // pattern can be compared with what a control draws in the same font.
            using (Bitmap b = new Bitmap(300, 20))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.White);
                    g.DrawString(text, font, Brushes.Black, 0, 0);
                }
                return Ink(b);
            }
        }

        [Fact]
        public void PathLabel_ShortensLongPathInTheMiddle()
        {
            string path = @"C:\Users\someone\Documents\Projects\Deep\Deeper\file.txt";
            pathLabel label = new pathLabel { Text = path, AutoEllipsis = true, BackColor = Color.White, ForeColor = Color.Black };
            using (Ui.Show(label))
            {
                // At 150 pixels wide the path cannot fit. The picture must therefore begin with
                // the ink of "C:\Users" and end near the ink of "file.txt", with the middle left
                // out.
                label.Size = new Size(150, 20);
                string shown = Ink(Ui.Snap(label));
                Assert.StartsWith(Ink(@"C:\Users", label.Font), shown);
                // The last column of the name may fall on another sub-pixel and come out lighter.
                string name = Ink("file.txt", label.Font);
                // For a name 40 columns wide, its first 38 columns must appear somewhere within
                // the last 42 columns shown.
                Assert.Contains(name.Substring(0, name.Length - 2), shown.Substring(shown.Length - name.Length - 2));
            }
        }

        [Fact]
        public void ThumbnailDisplay_DrawsImageFramedWithShadowAndGloss()
        {
            Bitmap red = new Bitmap(100, 50);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            ThumbnailDisplay display = new ThumbnailDisplay { Image = red };
            using (Ui.Show(display))
            {
                // The 100 by 50 image ends at x 154 and y 85. That makes (150,82) part of the
                // image, (53,60) part of the frame, and (50,31) and (159,90) part of the shadow.
                display.Size = new Size(210, 122);
                // The image sits at (55, 36), inside a 3-pixel white frame and a shadow beyond it.
                Bitmap b = Ui.Snap(display);
                Assert.True(Ui.Same(Color.Red, b.GetPixel(150, 82)));
                Assert.True(Ui.Same(Color.White, b.GetPixel(53, 60)));
                Assert.True(Ui.Same(Placeholder, b.GetPixel(50, 31)) && Ui.Same(Placeholder, b.GetPixel(159, 90)));
                // Near the top-left corner the gloss lightens the red, so green rises above zero
                // while red stays at 255.
                Color glossed = b.GetPixel(57, 38);
                Assert.True(glossed.R == 255 && glossed.G > 0);
                // Clearing the image puts a 160 by 90 grey picture in its place instead of leaving
                // it null.
                display.Image = null;
                b = Ui.Snap(display);
                Assert.Equal(new Size(160, 90), display.Image.Size);
                Assert.True(Ui.Same(Placeholder, b.GetPixel(180, 100)));
            }
        }

        [Fact]
        public void ThumbnailDisplay_DownloadingShowsSpinnerFrames()
        {
            ThumbnailDisplay display = new ThumbnailDisplay { DownloadingMessage = "Wait" };
            using (Ui.Show(display))
            {
                display.Size = new Size(210, 122);
                Bitmap placeholder = display.Image;
                // Turning downloading on replaces the image with spinner frames of 200 by 112, ten
                // pixels smaller than the control each way. The lower part of a frame carries the
                // message in a green tone, where G exceeds R by more than 40.
                display.Downloading = true;
                Assert.True(Ui.Pump(() => display.Image != placeholder));
                Bitmap frame = display.Image;
                Assert.Equal(new Size(200, 112), frame.Size);
                Assert.True(Ui.Same(Placeholder, frame.GetPixel(100, 37)));
                bool message = false;
                for (int x = 0; x < 200; x++)
                    for (int y = 60; y < 112; y++)
                    {
                        Color c = frame.GetPixel(x, y);
                        message |= c.R < 100 && c.G > c.R + 40;
                    }
                Assert.True(message);
                // A later frame must replace the first one, and turning downloading off returns
                // the 160 by 90 placeholder.
                Assert.True(Ui.Pump(() => display.Image != frame));
                display.Downloading = false;
                Assert.Equal(new Size(160, 90), display.Image.Size);
                Ui.Snap(display);
                // Disposing the display while it is downloading must leave the frame timer
                // disabled.
                display.Downloading = true;
                Timer timer = Ui.Field<Timer>(display, "downloadingTimer");
                display.Dispose();
                Assert.False(timer.Enabled);
            }
        }

        [Fact]
        public void TsRenderer_PaintsSelectedItemWithLayerSlices()
        {
            MenuStrip strip = new MenuStrip { Renderer = new cTsRenderer(), BackColor = Color.White };
            ToolStripMenuItem file = new ToolStripMenuItem("File"), edit = new ToolStripMenuItem("Edit");
            strip.Items.AddRange(new ToolStripItem[] { file, edit });
            using (Ui.Show(strip))
            {
                // Selecting File paints grey over its bounds, which is checked at its top-left and
                // bottom-right, while the unselected Edit item keeps a different colour.
                file.Select();
                Bitmap b = Ui.Snap(strip);
                Rectangle r = file.Bounds;
                Assert.True(Ui.Same(Placeholder, b.GetPixel(r.X, r.Y + 1)));
                Assert.True(Ui.Same(Placeholder, b.GetPixel(r.Right - 1, r.Bottom - 2)));
                Assert.False(Ui.Same(Placeholder, b.GetPixel(edit.Bounds.X + 1, edit.Bounds.Y + 1)));
            }
        }

        [Fact]
        public void TsRenderer_OnGlassDrawsMenuSlicesOnlyOnAForm()
        {
            // On glass, the renderer draws the menu slices only while the strip's parent is a
            // form; once the strip is moved into a panel, the corner at (1,1) is no longer grey.
            MenuStrip strip = new MenuStrip { Renderer = new cTsRenderer { isOnGlass = true } };
            ToolStripMenuItem file = new ToolStripMenuItem("File"), help = new ToolStripMenuItem("Help") { Alignment = ToolStripItemAlignment.Right };
            strip.Items.AddRange(new ToolStripItem[] { file, help });
            using (Ui.Show(strip))
            {
                Bitmap b = Ui.Snap(strip);
                // Left cap 0-10, centre to the item width, right cap from there for 10 pixels.
                Assert.True(Ui.Same(Placeholder, b.GetPixel(1, 1)));
                // file.Width+5 falls inside the right cap, and file.Width+15 lies past it.
                Assert.True(Ui.Same(Placeholder, b.GetPixel(file.Width + 5, 1)));
                Assert.False(Ui.Same(Placeholder, b.GetPixel(file.Width + 15, 1)));
                Panel host = new Panel { Dock = DockStyle.Fill };
                strip.Parent.Controls.Add(host);
                host.Controls.Add(strip);
                Assert.False(Ui.Same(Placeholder, Ui.Snap(strip).GetPixel(1, 1)));
            }
        }
    }
}
