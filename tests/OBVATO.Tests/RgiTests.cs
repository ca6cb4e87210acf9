/*
 * Tests the Rgi engine's form generation, its integer, multiline, path and separator components,
 * its menus, and building an object from a dialog. Tests that show a modal dialog set up the
 * in-dialog steps first, then make the call that shows it, and check the result afterwards. Reset
 * and Part find parts of a component and are shared with RgiComponentTests, and ChooseFile fills
 * in the standard open dialog. The Order class gives CreateObjectViaRGI members of both supported
 * and unsupported kinds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OBVATO.Rgi;
using Xunit;

namespace OBVATO.Tests
{
    public class RgiTests
    {
        internal static Button Reset(IRgiComponent component)
        {
            // The reset button is recognised by the name of its parent panel, resetBtnPnl.
            // Components built without a default give null here, as the tests assert.
            return Ui.Find<Button>((Control)component, b => b.Parent.Name == "resetBtnPnl");
        }

        internal static T Part<T>(IRgiComponent component, Func<T, bool> match = null) where T : Control
        {
            return Ui.Find<T>((Control)component, match);
        }

        [Fact]
        public void GenerateForm_ShowsComponentsInOrderAndReportsChanges()
        {
            // Two components share the title Name, so a lookup by that title cannot be certain.
            IRgiComponent name = RgiEngine.AddString("Name", "a", "b");
            IRgiComponent count = RgiEngine.AddInteger("Count", 5, 1, 0, 10);
            IRgiComponent other = RgiEngine.AddString("Name", "c");
            IRgiComponent line = RgiEngine.AddSeparator("More");
            RgiForm form = RgiEngine.GenerateForm(new List<IRgiComponent> { name, count, other, line }, "Title");
            List<object> changes = new List<object>();
            form.ValueChanged += (sender, value) => { changes.Add(sender); changes.Add(value); };
            Ui.Answer(dialog =>
            {
                Assert.Same(form, dialog);
                Assert.True(((Control)name).Top < ((Control)count).Top && ((Control)count).Top < ((Control)other).Top && ((Control)other).Top < ((Control)line).Top);
                // GetValue by UID is exact. By title, it sets certain to true only when a single
                // component has that title; for the shared Name it returns one of the two values
                // with certain false.
                Assert.Equal(5, form.GetValue(count.UID));
                bool certain;
                Assert.Equal(5, form.GetValue("Count", out certain));
                Assert.True(certain);
                Assert.Contains(form.GetValue("Name", out certain), new object[] { "a", "c" });
                Assert.False(certain);
                // The changes are made before OK is pressed. The form reports each one as the
                // component followed by its value, in the order the changes were made.
                Part<NumericUpDown>(count).Value = 7;
                Part<TextBox>(other).Text = "typed";
                Ui.Find<Button>(form, b => b.Text == "OK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(new object[] { count, 7, other, "typed" }, changes);
            Assert.Equal(7, count.Value);
            // A separator holds no value.
            Assert.Null(line.Value);
            form.Dispose();
        }

        [Fact]
        public void GenerateForm_CancelAndNoGlassWithoutWindowManager()
        {
            IRgiComponent on = RgiEngine.AddBool("On", true);
            RgiForm form = RgiEngine.GenerateForm(new List<IRgiComponent> { on }, "Title");
            // Without glass the height leaves room for the caption, and margins can be turned off.
            Assert.Equal(Ui.Field<Panel>(form, "dlgBtnsPnl").Height + 10 + SystemInformation.CaptionHeight + ((Control)on).Height, form.Height);
            // A margin of -1 with IsEntireWindow cleared must equal DwmMargins.None.
            Assert.Equal(Rgi.Glass.DwmMargins.None, new Rgi.Glass.DwmMargins(-1) { IsEntireWindow = false });
            Ui.Answer(dialog =>
            {
                // Without a desktop window manager the separator above the buttons stays.
                Assert.True(Ui.Find<SeperatorControl>(form).Visible);
                Ui.Find<Button>(form, b => b.Text == "Cancel").PerformClick();
            });
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            form.Dispose();
        }

        [Fact]
        public void IntegerComponent_BoxAndBarMoveTogether()
        {
            // The arguments are value 50, default 20 and bounds 0 to 100, and both the bar and the
            // box receive the bounds.
            IRgiComponent number = RgiEngine.AddInteger("n", 50, 20, 0, 100);
            object reported = null;
            number.ValueChanged += (sender, value) => reported = value;
            using (Ui.Show((Control)number))
            {
                TrackBar bar = Part<TrackBar>(number);
                NumericUpDown box = Part<NumericUpDown>(number);
                Assert.Equal(new[] { 0, 100 }, new[] { bar.Minimum, bar.Maximum });
                Assert.Equal(new[] { 0m, 100m }, new[] { box.Minimum, box.Maximum });
                // A scroll of the bar copies 70 into the box and reports it. Setting the box to 30
                // moves both the bar and Value.
                bar.Value = 70;
                Ui.Raise(bar, "OnScroll", EventArgs.Empty);
                Assert.Equal(70m, box.Value);
                Assert.Equal(70, reported);
                box.Value = 30;
                Assert.Equal(30, bar.Value);
                Assert.Equal(30, number.Value);
                Reset(number).PerformClick();
                Assert.Equal(20, number.Value);
                Assert.Equal(20, reported);
            }
        }

        [Fact]
        public void IntegerComponent_RangeHideBarAndNoDefault()
        {
            IRgiComponent centred = RgiEngine.AddInteger("n", 5);
            Assert.Null(Reset(centred));
            // With no bounds given, the bar spans 100 on either side of the value, so a value of 5
            // gives -95 to 105.
            Assert.Equal(new[] { -95, 105 }, new[] { Part<TrackBar>(centred).Minimum, Part<TrackBar>(centred).Maximum });
            IRgiComponent hidden = RgiEngine.AddInteger("n", 5, hideBar: true);
            using (Ui.Show((Control)centred, (Control)hidden))
            {
                Assert.True(Part<TrackBar>(centred).Parent.Visible);
                // hideBar hides the panel that holds the bar, which makes the component shorter.
                Assert.False(Part<TrackBar>(hidden).Parent.Visible);
                Assert.True(((Control)hidden).Height < ((Control)centred).Height);
            }
        }

        [Fact]
        public void MultilineStringComponent_TypedLinesAndReset()
        {
            IRgiComponent text = RgiEngine.AddMultilineString("Notes", new[] { "a", "b" }, new[] { "x" });
            object reported = null;
            text.ValueChanged += (sender, value) => reported = value;
            // The text is split at CRLF into one string per line.
            Part<TextBox>(text).Text = "one\r\ntwo";
            Assert.Equal(new[] { "one", "two" }, (string[])text.Value);
            Assert.Equal(new[] { "one", "two" }, (string[])reported);
            Reset(text).PerformClick();
            Assert.Equal(new[] { "x" }, (string[])text.Value);
            Assert.Null(Reset(RgiEngine.AddMultilineString("Notes", new[] { "a" })));
        }

        /// <summary>Types a path into the open file dialog and presses Open.</summary>
        internal static void ChooseFile(Form dialog, string path)
        {
            // The dialog's file name field is its drop-down combo box. The path goes into its
            // text, and pressing Open accepts it.
            Ui.Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Ui.Find<Button>(dialog, b => b.Text == "Open").PerformClick();
        }

        [Fact]
        public void PathComponents_ValueIsTheChosenFileOrFolder()
        {
            string file = Path.GetTempFileName();
            string folder = Path.GetDirectoryName(file);
            IRgiComponent files = RgiEngine.AddFileBrowser("File", "", "Any File (*.*)|*.*");
            IRgiComponent folders = RgiEngine.AddDirectoryBrowser("Folder", "/");
            object reported = null;
            files.ValueChanged += (sender, value) => reported = value;
            using (Ui.Show((Control)files, (Control)folders))
            {
                Ui.Answer(dialog => ChooseFile(dialog, file));
                Part<Button>(files, b => b.Text == "...").PerformClick();
                Assert.Equal(file, files.Value);
                Assert.Equal(file, reported);
                Ui.Answer(dialog =>
                {
                    // The folder dialog's selected path is set through the folderDlg field before
                    // OK is pressed, and the component's Value follows it.
                    Ui.Field<FolderBrowserDialog>(folders, "folderDlg").SelectedPath = folder;
                    Ui.Find<Button>(dialog, b => b.Text == "OK").PerformClick();
                });
                Part<Button>(folders, b => b.Text == "...").PerformClick();
                Assert.Equal(folder, folders.Value);
            }
            File.Delete(file);
        }

        [Fact]
        public void Separator_TitledOrUntitledWithoutValue()
        {
            IRgiComponent titled = RgiEngine.AddSeparator("Section");
            IRgiComponent plain = RgiEngine.AddSeparator();
            Assert.Equal("Section", titled.Title);
            Assert.NotNull(Part<Label>(titled));
            // Only a titled separator has a label, and setting Value on a separator is ignored.
            Assert.Null(Part<Label>(plain));
            titled.Value = 3;
            Assert.Null(titled.Value);
        }

        [Fact]
        public void Menu_ClickReportsTheEntryText()
        {
            RgiForm form = RgiEngine.GenerateForm(new List<IRgiComponent>(), "Menu");
            // The spec splits top menus at the backslash and entries at semicolons. The first
            // entry of each group is the menu's title, and | makes a separator, so File gets New,
            // a separator and Exit.
            RgiEngine.AddMenu(form, "File;New;|;Exit\\Help;About");
            object reported = null;
            form.ValueChanged += (sender, value) => reported = value;
            MenuStrip menu = form.MainMenuStrip;
            Assert.Equal(new[] { "File", "Help" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            ToolStripMenuItem file = (ToolStripMenuItem)menu.Items[0];
            Assert.IsType<ToolStripSeparator>(file.DropDownItems[1]);
            // Clicking Exit reports its text through the form's ValueChanged.
            file.DropDownItems[2].PerformClick();
            Assert.Equal("Exit", reported);
            form.Dispose();
        }
        public enum Fit { Small, Medium, Large }

        /// <summary>
        /// On a member, RgiDisplayName replaces the component title, as How many does for Count.
        /// DefaultValue fills the starting value, as with 3, Bob and Medium.
        /// </summary>
        [RgiDisplayName("Order")]
        public class Order
        {
            [RgiDisplayName("How many"), DefaultValue(3)]
            public int Count { get; set; }
            public decimal Price { get; set; }
            [DefaultValue("Bob")]
            public string Name { get; set; }
            public bool Paid { get; set; }
            [DefaultValue(Fit.Medium)]
            public Fit Size { get; set; }
            public Color Colour { get; set; }
            public string[] Notes { get; set; }
            public Bitmap Picture { get; set; }
            /// <summary>
            /// When, the read-only Code, the List field and the constant get no component and are
            /// handed back through the out lists instead.
            /// </summary>
            public DateTime When { get; set; }
            public string Code { get { return "order"; } }
            public int Field;
            public List<int> Numbers;
            public const string Kind = "order";
        }

        static T Component<T>(Form dialog, string title) where T : Control
        {
            // A component is found by its Title, and then the control of type T inside it.
            return Ui.Find<T>(Ui.Find<Control>(dialog, c => c is IRgiComponent && ((IRgiComponent)c).Title == title));
        }

        [Fact]
        public void CreateObject_ReturnsWhatTheDialogHeld()
        {
            string file = Path.Combine(Path.GetTempPath(), "rgi-order-test.png");
            using (Bitmap blue = new Bitmap(30, 10))
            {
                using (Graphics g = Graphics.FromImage(blue)) g.Clear(Color.Blue);
                blue.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            Color chosen = Color.Empty;
            Ui.Answer(dialog =>
            {
                Assert.Equal("Create New: Order", dialog.Text);
                Assert.True(dialog.TopMost);
                NumericUpDown count = Component<NumericUpDown>(dialog, "How many");
                Assert.Equal(3m, count.Value);
                Assert.Equal("Bob", Component<TextBox>(dialog, "Name").Text);
                Assert.Equal(Fit.Medium, Component<ComboBox>(dialog, "Size").SelectedItem);
                count.Value = 9;
                NumericUpDown price = Component<NumericUpDown>(dialog, "Price");
                // Price has no DefaultValue, and its typed text commits when the box loses focus.
                price.Text = "2.75";
                Ui.Raise(price, "OnLostFocus", EventArgs.Empty);
                Component<TextBox>(dialog, "Name").Text = "Alice";
                Component<CheckBox>(dialog, "Paid").Checked = true;
                Component<ComboBox>(dialog, "Size").SelectedIndex = 2;
                Component<TextBox>(dialog, "Notes").Text = "x\r\ny";
                // The public int field gets a numeric component just like a property does.
                Component<NumericUpDown>(dialog, "Field").Value = 4;
                Ui.Answer(colours => chosen = RgiComponentTests.PickColour(colours));
                Component<Button>(dialog, "Colour").PerformClick();
                Ui.Answer(files => ChooseFile(files, file));
                Component<Button>(dialog, "Picture").PerformClick();
                Ui.Find<Button>(dialog, b => b.Text == "OK").PerformClick();
            });
            List<FieldInfo> fields;
            List<PropertyInfo> properties;
            // AlwaysOnTop makes the dialog TopMost, and every edited member comes back set.
            // Members without a component come back in the out lists in declaration order: When
            // and Code as properties, and Numbers and Kind as fields.
            Order order = (Order)RgiEngine.CreateObjectViaRGI(typeof(Order), out fields, out properties, AlwaysOnTop: true);
            Assert.Equal(9, order.Count);
            Assert.Equal(2.75m, order.Price);
            Assert.Equal("Alice", order.Name);
            Assert.True(order.Paid);
            Assert.Equal(Fit.Large, order.Size);
            Assert.Equal(chosen.ToArgb(), order.Colour.ToArgb());
            Assert.Equal(new[] { "x", "y" }, order.Notes);
            Assert.Equal(Color.Blue.ToArgb(), order.Picture.GetPixel(1, 1).ToArgb());
            Assert.Equal(4, order.Field);
            Assert.Equal(new[] { "When", "Code" }, properties.Select(p => p.Name));
            Assert.Equal(new[] { "Numbers", "Kind" }, fields.Select(f => f.Name));
            order.Picture.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void CreateObject_CancelReturnsNull()
        {
            // Cancelling the dialog gives null instead of an object.
            Ui.Answer(dialog => Ui.Find<Button>(dialog, b => b.Text == "Cancel").PerformClick());
            Assert.Null(RgiEngine.CreateObjectViaRGI(typeof(Order)));
        }
    }
}
