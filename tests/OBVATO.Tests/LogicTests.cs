/*
 * Drives the two form resize animators through one shared shape, and also checks file size
 * conversion and resource loading. Animator copies each animator's resize and stop methods into
 * delegates and counts its Done events. First and Second build those adapters, so the theory runs
 * identical steps against both classes. The resize steps run in sequence on one form, and each
 * step waits for the next Done count before going on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using OBVATO.Math;
using Xunit;

namespace OBVATO.Tests
{
    public class LogicTests
    {
        /// <summary>The calls of one animator class, so both are driven the same way.</summary>
        public class Animator
        {
            public Action<Size> ResizeAll;
            public Action<int> ResizeWidth, ResizeHeight;
            public Action StopResize;
            public int Done;
        }

        static Animator First(Form form)
        {
            FormResizeAnimator a = new FormResizeAnimator(form, 10);
            Animator r = new Animator { ResizeAll = a.ResizeAll, ResizeWidth = a.ResizeWidth, ResizeHeight = a.ResizeHeight, StopResize = a.StopResize };
            a.Done += delegate { r.Done++; };
            return r;
        }

        static Animator Second(Form form)
        {
            FormResizeAnimator_v2 a = new FormResizeAnimator_v2 { TargetForm = form, TimerInterval = 10 };
            Animator r = new Animator { ResizeAll = a.ResizeAll, ResizeWidth = a.ResizeWidth, ResizeHeight = a.ResizeHeight, StopResize = a.StopResize };
            a.Done += delegate { r.Done++; };
            return r;
        }

        public static IEnumerable<object[]> Animators()
        {
            yield return new object[] { (Func<Form, Animator>)First };
            yield return new object[] { (Func<Form, Animator>)Second };
        }

        [Theory]
        [MemberData(nameof(Animators))]
        public void FormResizeAnimator_ResizesStepByStepWithinLimits(Func<Form, Animator> make)
        {
            using (Form form = Ui.Show())
            {
                form.Size = new Size(300, 200);
                form.MaximumSize = new Size(420, 400);
                form.MinimumSize = new Size(150, 100);
                HashSet<Size> steps = new HashSet<Size>();
                // Every distinct size seen while resizing goes into the set, so its count shows
                // how many intermediate steps the animation took.
                form.Resize += delegate { steps.Add(form.Size); };
                Animator a = make(form);
                // The target width of 500 is cut to the MaximumSize width of 420 while the height
                // reaches 250, and more than five distinct sizes must appear along the way.
                a.ResizeAll(new Size(500, 250));
                Assert.True(Ui.Pump(() => a.Done == 1));
                Assert.Equal(new Size(420, 250), form.Size);
                Assert.True(steps.Count > 5);
                // A target width of 100 is raised to the MinimumSize width of 150.
                a.ResizeWidth(100);
                Assert.True(Ui.Pump(() => a.Done == 2));
                Assert.Equal(new Size(150, 250), form.Size);
                // Stopping once the height passes 260 must still end with a Done. The size must
                // then stay the same during a further wait, short of 380.
                a.ResizeHeight(380);
                Assert.True(Ui.Pump(() => form.Height > 260));
                a.StopResize();
                Assert.True(Ui.Pump(() => a.Done == 3));
                Size stopped = form.Size;
                Ui.Pump(() => false, 200);
                Assert.Equal(stopped, form.Size);
                Assert.True(stopped.Height < 380);
                // A limit on one axis only still holds the target on that axis.
                form.MinimumSize = Size.Empty;
                // A zero width in MaximumSize leaves the width unlimited, while its height of 300
                // still caps the target of 400.
                form.MaximumSize = new Size(0, 300);
                a.ResizeHeight(400);
                Assert.True(Ui.Pump(() => a.Done == 4));
                Assert.Equal(300, form.Height);
            }
        }

        [Fact]
        public void FileSize_ConvertsAndPicksTheBestUnit()
        {
            // Units step by 1024: 1.5 KB is 1536 bytes, 1536 bytes is 1536/1048576 = 0.00146484375
            // MB, and 2048 MB is 2 GB.
            Assert.Equal(1536d, fileSizeOperations.Convert(new FileSize(1.5, FileSizeUnit.Kilobyte), FileSizeUnit.Byte).units);
            Assert.Equal(0.00146484375d, fileSizeOperations.Convert(new FileSize(1536), FileSizeUnit.Megabyte).units);
            Assert.Equal(2d, fileSizeOperations.Convert(new FileSize(2048, FileSizeUnit.Megabyte), FileSizeUnit.Gigabyte).units);
            // 1536000 bytes is under 1024 MB, so Megabyte is picked with 1536000/1048576 =
            // 1.46484375. By the same rule, 1023 bytes stays in Byte and 4096 GB stays in
            // Gigabyte.
            FileSize best = fileSizeOperations.GetBestSize(new FileSize(1536000));
            Assert.Equal(FileSizeUnit.Megabyte, best.unitOfMeasure);
            Assert.Equal(1.46484375d, best.units);
            Assert.Equal(FileSizeUnit.Byte, fileSizeOperations.GetBestSize(new FileSize(1023)).unitOfMeasure);
            Assert.Equal(FileSizeUnit.Gigabyte, fileSizeOperations.GetBestSize(new FileSize(4096, FileSizeUnit.Gigabyte)).unitOfMeasure);
            // ToString writes the number in the current culture, followed directly by the unit's
            // name with no space.
            Assert.Equal(1.5.ToString(CultureInfo.CurrentCulture) + "Kilobyte", new FileSize(1.5, FileSizeUnit.Kilobyte).ToString());
        }

        static void LoadsEveryImage(Type resources)
        {
            int count = 0;
            // Every static property of type Bitmap or Icon, public or not, must return an image,
            // and each resource type must have at least one such property.
            foreach (PropertyInfo p in resources.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (p.PropertyType != typeof(Bitmap) && p.PropertyType != typeof(Icon)) continue;
                object image = p.GetValue(null, null);
                Assert.True(image != null, p.Name);
                count++;
            }
            Assert.True(count > 0);
        }

        [Fact]
        public void Resources_EveryImageLoads()
        {
            LoadsEveryImage(typeof(OBVATO.Properties.Resources));
            LoadsEveryImage(typeof(OBVATO.Controls.spinnerResources));
            LoadsEveryImage(typeof(OBVATO.Rgi.Properties.Resources));
            LoadsEveryImage(typeof(Visual_NXC.Properties.Resources));
            // Besides loading, a few images must keep exact sizes, and each listed control must
            // carry a toolbox bitmap attribute whose image resolves.
            Assert.Equal(new Size(9, 9), OBVATO.Properties.Resources.ExtDropShadow9x9.Size);
            Assert.Equal(2, OBVATO.Properties.Resources.TextboxLeft.Width);
            Assert.Equal(2, OBVATO.Properties.Resources.TextboxRight.Width);
            foreach (Type t in new[] { typeof(DisabledLabel), typeof(DragLabel), typeof(SeperatorControl) })
            {
                ToolboxBitmapAttribute icon = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(t)[typeof(ToolboxBitmapAttribute)];
                Assert.NotNull(icon.GetImage(t));
            }
        }
    }
}
