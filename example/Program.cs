/*
 * Builds one window of OBVATO controls at fixed positions, wires their events with anonymous
 * delegates and runs it. The "New person..." button asks RgiEngine for a Person with the window as
 * parent. It then shows the fields of the result, or "Cancelled" when null comes back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OBVATO;
using OBVATO.Classes;
using OBVATO.Math;
using OBVATO.Rgi;

namespace Example
{
    /// <summary>
    /// The object that the "New person..." button asks RGI for.
    /// </summary>
    [RgiDisplayName("Person")]
    public class Person
    {
        /// <summary>
        /// Only this property carries a display name and a default. Age and Colour have neither.
        /// </summary>
        [RgiDisplayName("Full name"), DefaultValue("Ann")]
        public string Name { get; set; }
        public int Age { get; set; }
        public Color Colour { get; set; }
    }

    /// <summary>
    /// One window with OBVATO's controls at work, and a button that asks for an object through RGI.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for modal dialogs and for OLE features
        /// such as the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "OBVATO example", ClientSize = new Size(440, 330), MaximumSize = new Size(600, 600) };
            MenuStrip menu = new MenuStrip { Renderer = new cTsRenderer() };
            menu.Items.Add(new ToolStripMenuItem("File", null, new ToolStripMenuItem("Exit", null, delegate { form.Close(); })));
            searchBox search = new searchBox { Location = new Point(10, 34), Width = 260 };
            DragLabel drag = new DragLabel { Location = new Point(10, 64), AutoSize = true, Value = 40, Format = "Drag me: ^V (^P%)" };
            DisabledLabel disabled = new DisabledLabel { Location = new Point(10, 90), ControlText = "An embossed label", AutoSize = true };
            pathLabel path = new pathLabel { Location = new Point(10, 120), Size = new Size(260, 20), AutoEllipsis = true, Text = Application.ExecutablePath };
            SeperatorControl line = new SeperatorControl { Location = new Point(10, 145), Width = 420 };
            ThumbnailDisplay thumbnail = new ThumbnailDisplay { Location = new Point(10, 160), ShowGloss = true };
            Label size = new Label { Location = new Point(250, 165), AutoSize = true,
                Text = "Example.exe: " + fileSizeOperations.GetBestSize(new FileSize(new FileInfo(Application.ExecutablePath).Length)) };
            Label answer = new Label { Location = new Point(250, 190), AutoSize = true, Text = "No person yet" };
            Button grow = new Button { Location = new Point(250, 215), Width = 120, Text = "Grow" };
            Button create = new Button { Location = new Point(250, 245), Width = 120, Text = "New person..." };

            FormResizeAnimator animator = new FormResizeAnimator(form, 15);
            // Each click targets 60 pixels more than the form's current outer height, so repeated
            // clicks keep growing from wherever the form stands.
            grow.Click += delegate { animator.ResizeHeight(form.Height + 60); };
            // The text is read when the button is pressed, not when the handler is attached.
            search.ButtonPressed += delegate { answer.Text = "Searched for: " + search.InnerTextBox.Text; };
            create.Click += delegate
            {
                // Casting a null result gives null, which the next line reports as "Cancelled".
                Person person = (Person)RgiEngine.CreateObjectViaRGI(typeof(Person), parentForm: form);
                answer.Text = person == null ? "Cancelled" : person.Name + ", " + person.Age + ", " + person.Colour.Name;
            };
            // The menu strip docks to the top edge, which is why the other controls start at y 34,
            // below it.
            form.Controls.AddRange(new Control[] { search, drag, disabled, path, line, thumbnail, size, answer, grow, create, menu });
            // Marks the strip as the form's main menu, so the Alt key activates it.
            form.MainMenuStrip = menu;
            Application.Run(form);
        }
    }
}
