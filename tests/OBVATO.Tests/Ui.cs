using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBVATO.Tests
{
    /// <summary>
    /// Drives Windows Forms from a test: shows controls, raises their protected handlers, reads
    /// pixels and answers modal dialogs.
    /// </summary>
    static class Ui
    {
        public static Form Show(params Control[] controls)
        {
            Form form = new Form { ClientSize = new Size(400, 300) };
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Processes messages until the condition holds; false on time-out.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>Calls a protected On... method, raising the event as Windows Forms would.</summary>
        public static void Raise(object target, string method, EventArgs e)
        {
            MethodInfo m = null;
            for (Type t = target.GetType(); m == null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            m.Invoke(target, new object[] { e });
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static Bitmap Snap(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        public static bool Same(Color a, Color b)
        {
            return a.ToArgb() == b.ToArgb();
        }

        /// <summary>
        /// Runs answer on the next form that opens while the caller waits in a modal dialog.
        /// It waits four ticks after the form shows: Mono's file dialog makes thumbnails of the
        /// images it lists on a thread, and closing it while that thread is at work deadlocks.
        /// </summary>
        public static void Answer(Action<Form> answer)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            int shown = 0;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                if (dialog == null || ++shown < 4) return;
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T;
                if (found != null && (match == null || match(found))) return found;
                found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }
    }
}
