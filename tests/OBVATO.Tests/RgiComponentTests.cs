/*
 * Tests each kind of component the Rgi engine builds: string, decimal, bool, combo box, colour,
 * image, group and tabs. Each test builds a component and edits its inner control directly. It
 * then checks the component's Value, the values it reports through ValueChanged, and what the
 * reset button restores. Listen gathers the reported values and checks that the sender is the
 * component itself. PickColour and RgiTests.ChooseFile answer the modal dialogs that the colour
 * and image components open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OBVATO.Rgi;
using Xunit;

namespace OBVATO.Tests
{
    public class RgiComponentTests
    {
        /// <summary>
        /// Both helpers forward to RgiTests, so the two test classes look up a component's parts in
        /// the same way.
        /// </summary>
        static Button Reset(IRgiComponent c) { return RgiTests.Reset(c); }
        static T Part<T>(IRgiComponent c, Func<T, bool> match = null) where T : Control { return RgiTests.Part(c, match); }

        /// <summary>Clicks a base colour of the open colour dialog, presses OK and returns the colour.</summary>
        internal static Color PickColour(Form dialog)
        {
            // The swatch is picked by position, in the top row and to the right of x 40. Its
            // colour is read from its field before it is clicked, so the caller knows which colour
            // the dialog should hand back.
            Control swatch = Ui.Find<Control>(dialog, c => c.GetType().Name == "SmallColorControl" && c.Bounds.Y < 20 && c.Bounds.X > 40);
            Color colour = Ui.Field<Color>(swatch, "internalcolor");
            Ui.Raise(swatch, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
            Ui.Raise(swatch, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
            Ui.Raise(swatch, "OnClick", EventArgs.Empty);
            Ui.Find<Button>(dialog, b => b.Text == "OK").PerformClick();
            return colour;
        }

        static List<object> Listen(IRgiComponent component)
        {
            List<object> reported = new List<object>();
            // The assert inside the handler fails the test if a component reports a change with
            // any other sender.
            component.ValueChanged += (sender, value) => { Assert.Same(component, sender); reported.Add(value); };
            return reported;
        }

        [Fact]
        public void String_TypedTextAndReset()
        {
            // The third argument is the default. Typing sets Value at once and reset returns to
            // the default, while a string built without a default has no reset button.
            IRgiComponent text = RgiEngine.AddString("Name", "Bob", "Ann");
            List<object> reported = Listen(text);
            Part<TextBox>(text).Text = "Carl";
            Assert.Equal("Carl", text.Value);
            Reset(text).PerformClick();
            Assert.Equal("Ann", text.Value);
            Assert.Equal("Ann", reported.Last());
            Assert.Contains("Carl", reported);
            Assert.Null(Reset(RgiEngine.AddString("Name", "Bob")));
        }

        [Fact]
        public void Decimal_TypedValueKeepsItsFractionWithinBounds()
        {
            // The arguments are value 1.5, default 0.25 and bounds 0 to 10; the box takes the
            // bounds as its Minimum and Maximum.
            IRgiComponent number = RgiEngine.AddDecimal("Price", 1.5m, 0.25m, 0m, 10m);
            List<object> reported = Listen(number);
            using (Ui.Show((Control)number))
            {
                NumericUpDown box = Part<NumericUpDown>(number);
                Assert.Equal(new[] { 0m, 10m }, new[] { box.Minimum, box.Maximum });
                // Typed text takes effect only when the box loses focus, and 2.75 must keep both
                // of its decimals in Value and in the text.
                box.Text = "2.75";
                Ui.Raise(box, "OnLostFocus", EventArgs.Empty);
                Assert.Equal(2.75m, number.Value);
                Assert.Equal("2.75", box.Text);
                Assert.Equal(2.75m, reported.Last());
                Reset(number).PerformClick();
                Assert.Equal(0.25m, number.Value);
                Assert.Equal(0.25m, reported.Last());
            }
            // Without bounds the box spans the full decimal range.
            NumericUpDown open = Part<NumericUpDown>(RgiEngine.AddDecimal("Price", 1m));
            Assert.Equal(new[] { decimal.MinValue, decimal.MaxValue }, new[] { open.Minimum, open.Maximum });
        }

        [Fact]
        public void Bool_CheckAndReset()
        {
            IRgiComponent flag = RgiEngine.AddBool("On", false, true);
            List<object> reported = Listen(flag);
            Part<CheckBox>(flag).Checked = true;
            Assert.Equal(true, flag.Value);
            Part<CheckBox>(flag).Checked = false;
            Reset(flag).PerformClick();
            Assert.Equal(true, flag.Value);
            // Every change is reported, including the one made by reset: checked, then unchecked,
            // then the default true.
            Assert.Equal(new object[] { true, false, true }, reported);
            Assert.Null(Reset(RgiEngine.AddBool("On", false)));
        }

        [Fact]
        public void ComboBox_ValueIsTheSelectedItem()
        {
            // Index 1 selects Friday, and index 2 makes Sunday the default. Setting Value to an
            // item moves the selection to that item's index.
            IRgiComponent choice = RgiEngine.AddComboBox("Day", new object[] { DayOfWeek.Monday, DayOfWeek.Friday, DayOfWeek.Sunday }, 1, 2);
            List<object> reported = Listen(choice);
            ComboBox box = Part<ComboBox>(choice);
            Assert.Equal(DayOfWeek.Friday, choice.Value);
            box.SelectedIndex = 0;
            Assert.Equal(DayOfWeek.Monday, choice.Value);
            Assert.Equal(DayOfWeek.Monday, reported.Last());
            choice.Value = DayOfWeek.Friday;
            Assert.Equal(1, box.SelectedIndex);
            Reset(choice).PerformClick();
            Assert.Equal(DayOfWeek.Sunday, choice.Value);
            Assert.Null(Reset(RgiEngine.AddComboBox("Day", new object[] { 1, 2 })));
        }

        [Fact]
        public void Colours_ChosenInTheDialogAndReset()
        {
            // The full and the compact colour components go through the same steps.
            foreach (IRgiComponent colour in new[] { RgiEngine.AddColor("Ink", Color.Black, Color.Navy), RgiEngine.AddCompactColor("Ink", Color.Black, Color.Navy) })
            {
                List<object> reported = Listen(colour);
                using (Ui.Show((Control)colour))
                {
                    Color chosen = Color.Empty;
                    Ui.Answer(dialog => chosen = PickColour(dialog));
                    // The full component opens the dialog from a "..." button, and the compact one
                    // opens it from its colorPnl panel.
                    Control opener = (Control)Part<Button>(colour, b => b.Text == "...") ?? Ui.Field<Panel>(colour, "colorPnl");
                    Ui.Raise(opener, "OnClick", EventArgs.Empty);
                    Assert.Equal(chosen.ToArgb(), ((Color)colour.Value).ToArgb());
                    Assert.Equal(chosen.ToArgb(), ((Color)reported.Last()).ToArgb());
                    Reset(colour).PerformClick();
                    Assert.Equal(Color.Navy, colour.Value);
                    Assert.Equal(Color.Navy, reported.Last());
                }
            }
            Assert.Null(Reset(RgiEngine.AddColor("Ink", Color.Black)));
            Assert.Null(Reset(RgiEngine.AddCompactColor("Ink", Color.Black)));
            // The compact component must be shorter than the full one.
            Assert.True(((Control)RgiEngine.AddCompactColor("Ink", Color.Black)).Height < ((Control)RgiEngine.AddColor("Ink", Color.Black)).Height);
        }

        [Fact]
        public void Image_ChosenFileIsShown()
        {
            string file = Path.Combine(Path.GetTempPath(), "rgi-image-test.png");
            using (Bitmap red = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                red.Save(file, ImageFormat.Png);
            }
            string broken = Path.Combine(Path.GetTempPath(), "rgi-image-broken.png");
            // A text file with a .png name gives an image that cannot be read.
            File.WriteAllText(broken, "not an image");
            IRgiComponent image = RgiEngine.AddImage("Picture");
            List<object> reported = Listen(image);
            using (Ui.Show((Control)image))
            {
                Assert.Equal(new Size(160, 90), Ui.Find<ThumbnailDisplay>((Control)image).Image.Size);
                Ui.Answer(dialog => RgiTests.ChooseFile(dialog, broken));
                Part<Button>(image, b => b.Text == "...").PerformClick();
                // The unreadable file still becomes the Value and is reported, while the thumbnail
                // keeps its 160 by 90 placeholder.
                Assert.Equal(broken, image.Value);
                Assert.Equal(broken, reported.Last());
                Assert.Equal(new Size(160, 90), Ui.Find<ThumbnailDisplay>((Control)image).Image.Size);
                Ui.Answer(dialog => RgiTests.ChooseFile(dialog, file));
                Part<Button>(image, b => b.Text == "...").PerformClick();
                Assert.Equal(file, image.Value);
                Assert.Equal(file, reported.Last());
                // The readable file is shown at its own 40 by 20 size in red, and the test
                // disposes the bitmap it took from the thumbnail.
                Bitmap shown = Ui.Find<ThumbnailDisplay>((Control)image).Image;
                Assert.Equal(new Size(40, 20), shown.Size);
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(5, 5).ToArgb());
                shown.Dispose();
            }
            File.Delete(file);
            File.Delete(broken);
        }

        [Fact]
        public void Group_ShowsComponentsInOrderAndPassesChangesOn()
        {
            IRgiComponent first = RgiEngine.AddString("First", "1");
            IRgiComponent second = RgiEngine.AddBool("Second", false);
            IRgiComponent group = RgiEngine.AddGroup(new List<IRgiComponent> { first, second }, "Group");
            // The group sits inside a generated form, so a change in one of its inner components
            // reaches the form's ValueChanged.
            RgiForm form = RgiEngine.GenerateForm(new List<IRgiComponent> { group }, "Groups");
            object sender = null, value = null;
            form.ValueChanged += (s, v) => { sender = s; value = v; };
            form.Show();
            Assert.Equal("Group", group.Title);
            Assert.Equal("Group", Ui.Find<GroupBox>((Control)group).Text);
            // The inner components stack top to bottom in list order, and the group must be at
            // least as tall as both of them together.
            Assert.True(((Control)first).Top < ((Control)second).Top);
            Assert.True(((Control)group).Height >= ((Control)first).Height + ((Control)second).Height);
            Part<CheckBox>(second).Checked = true;
            // The form reports the inner component as the sender, not the group.
            Assert.Same(second, sender);
            Assert.Equal(true, value);
            Assert.Equal(true, second.Value);
            form.Dispose();
        }

        [Fact]
        public void Tabs_ShowPagesAndPassChangesOn()
        {
            IRgiComponent small = RgiEngine.AddString("Small", "");
            IRgiComponent tall = RgiEngine.AddMultilineString("Tall", new[] { "" });
            IRgiComponent flag = RgiEngine.AddBool("Flag", false);
            OBVATO.Rgi.Controls.TabContainer tabs = RgiEngine.AddTabContainer();
            // Pages appear in the order AddTab is called, each titled by its last argument.
            RgiEngine.AddTab(tabs, new List<IRgiComponent> { small }, "One");
            RgiEngine.AddTab(tabs, new List<IRgiComponent> { tall, flag }, "Two");
            RgiForm form = RgiEngine.GenerateForm(new List<IRgiComponent> { tabs }, "Tabs");
            object sender = null, value = null;
            form.ValueChanged += (s, v) => { sender = s; value = v; };
            form.Show();
            TabControl pages = Ui.Find<TabControl>(tabs);
            Assert.Equal(new[] { "One", "Two" }, pages.TabPages.Cast<TabPage>().Select(p => p.Text));
            // The second page is selected and pending events are processed, so its layout is done
            // before positions are compared.
            pages.SelectedIndex = 1;
            Application.DoEvents();
            Assert.True(((Control)tall).Top < ((Control)flag).Top);
            // The page must be tall enough to hold the multiline string above the bool.
            Assert.True(pages.TabPages[1].ClientSize.Height >= ((Control)tall).Height + ((Control)flag).Height);
            Part<CheckBox>(flag).Checked = true;
            Assert.Same(flag, sender);
            Assert.Equal(true, value);
            form.Dispose();
        }
    }
}
