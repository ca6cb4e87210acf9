/*
 * Animates a form toward a target size on a Windows Forms timer, moving width and height
 * separately. The step can speed up toward the halfway point and slow down after it. A resize call
 * clamps the target to the form's limits in FitToBounds, records each axis's direction and
 * midpoint, and starts the timer. Each tick then moves the form and adjusts the step. When the
 * form's size equals the target, the timer stops and Done is raised.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace OBVATO
{
    /// <summary>
    /// Sets the speed and steps of increasing/decreasing to reach the target size
    /// </summary>
    [ToolboxItem(true)]
    public class FormResizeAnimator
    {
        private Form formTarget;
        private Size TargetSize;
        /// <summary>
        /// The midpoint between the start and target sizes, where smoothing switches from speeding
        /// up to slowing down.
        /// </summary>
        private Size HalfValues;
        private Size CurrentSize { get { return formTarget.Size; } }
        private bool WidthResizeDirection = true, HeightResizeDirection = true;
        /// <summary>
        /// The step in pixels per tick for each axis. Ticks change it, so a later resize starts
        /// from whatever step the last one ended with.
        /// </summary>
        private int WidthResizeSpeed = 3, HeightResizeSpeed = 3;
        public bool SmoothResize = true;
        /// <summary>
        /// The amount the step grows or shrinks on each tick when SmoothResize is on.
        /// </summary>
        public int SmoothValue = 1;
        public int ResizeSpeed
        {
            get { return WidthResizeSpeed; }
            set { WidthResizeSpeed = HeightResizeSpeed = value; }
        }
        public int TimerInterval
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }
        private Timer timer = new Timer();

        /// <summary>
        /// Sets the speed and steps of increasing/decreasing to reach the target size
        /// </summary>
        /// <param name="Target">The form which needs to be resized</param>
        public FormResizeAnimator(Form Target)
        {
            timer.Interval = 100;
            formTarget = Target;
            timer.Tick += new EventHandler(runtimer_Tick);
            // Because the target starts equal to the current size, a tick before any resize call
            // finds nothing to move.
            TargetSize = formTarget.Size;
        }

        public FormResizeAnimator(Form Target, int StartInterval)
        {
            timer.Interval = StartInterval;
            formTarget = Target;
            timer.Tick += new EventHandler(runtimer_Tick);
            TargetSize = formTarget.Size;
        }

        public event EventHandler Done;

        private void runtimer_Tick(object sender, EventArgs e)
        {
            // StopResize works through this check: it sets the target to the current size, so the
            // next tick stops the timer and raises Done.
            if (CurrentSize == TargetSize)
            {
                timer.Stop();
                if (Done != null)
                    Done(this, new EventArgs());
            }

            if (CurrentSize.Width != TargetSize.Width)
            {
                // Near the end the step shrinks to the exact remaining distance, so the form lands
                // on the target instead of passing it. With 5 px left and a step of 7, the form
                // moves exactly 5.
                if (System.Math.Abs(CurrentSize.Width - TargetSize.Width) <= WidthResizeSpeed)
                    WidthResizeSpeed = System.Math.Abs(CurrentSize.Width - TargetSize.Width);

                if (WidthResizeDirection)
                    formTarget.Width += WidthResizeSpeed;
                else
                    formTarget.Width -= WidthResizeSpeed;

                // Example, growing from 100 to 200 with step 3 and SmoothValue 1: the width goes
                // 103, 107, 112 as the step rises by one each tick. Once the width passes the
                // midpoint of 150, the step falls by one per tick, never below 1.
                if (SmoothResize)
                {
					if (WidthResizeDirection)
					{
						if (CurrentSize.Width < HalfValues.Width) WidthResizeSpeed += SmoothValue;
						else WidthResizeSpeed -= SmoothValue;

						if (WidthResizeSpeed < 1) WidthResizeSpeed = 1;
					}
					else
					{
						// When shrinking, the comparisons flip: the step grows while the width is
						// still above the midpoint.
						if (CurrentSize.Width > HalfValues.Width) WidthResizeSpeed += SmoothValue;
						else WidthResizeSpeed -= SmoothValue;

						if (WidthResizeSpeed < 1) WidthResizeSpeed = 1;
					}
                }
            }

            if (CurrentSize.Height != TargetSize.Height)
            {
                if (System.Math.Abs(CurrentSize.Height - TargetSize.Height) <= HeightResizeSpeed)
                    HeightResizeSpeed = System.Math.Abs(CurrentSize.Height - TargetSize.Height);

                if (HeightResizeDirection)
                    formTarget.Height += HeightResizeSpeed;
                else
                    formTarget.Height -= HeightResizeSpeed;

                if (SmoothResize)
                {
					if (HeightResizeDirection)
					{
						if (CurrentSize.Height < HalfValues.Height) HeightResizeSpeed += SmoothValue;
						else HeightResizeSpeed -= SmoothValue;

						if (HeightResizeSpeed < 1) HeightResizeSpeed = 1;
					}
					else
					{
						if (CurrentSize.Height > HalfValues.Height) HeightResizeSpeed += SmoothValue;
						else HeightResizeSpeed -= SmoothValue;

						if (HeightResizeSpeed < 1) HeightResizeSpeed = 1;
					}
                }
            }
        }

        /// <summary>
        /// Resizes the form to the new dimensions
        /// </summary>
        /// <param name="NewSize">The new Size of the form</param>
        public void ResizeAll(Size NewSize)
        {
            TargetSize = NewSize;
            // Clamping first keeps the target within the form's own limits, so the equality check
            // in the tick can be met.
            FitToBounds();
            // Halving the gap with integer division: from 100 to 200 gives 50 and a midpoint of
            // 150. From 200 to 100 gives -50 and the same midpoint.
            int WidthDelta = (TargetSize.Width - CurrentSize.Width) / 2;
            int HeightDelta = (TargetSize.Height - CurrentSize.Height) / 2;
            WidthResizeDirection = CurrentSize.Width < TargetSize.Width ? true : false;
            HeightResizeDirection = CurrentSize.Height < TargetSize.Height ? true : false;
            HalfValues = new Size(CurrentSize.Width + WidthDelta, CurrentSize.Height + HeightDelta);
            timer.Start();
        }

        /// <summary>
        /// Halts the resize the form was doing
        /// </summary>
        public void StopResize() { TargetSize = CurrentSize; }
        /// <summary>
        /// Resizes the form to a new height
        /// </summary>
        /// <param name="NewHeight">The new height of the form</param>
        public void ResizeHeight(int NewHeight)
        {
            // The width keeps its current value, so only the height moves.
            TargetSize = new Size(CurrentSize.Width, NewHeight);
            FitToBounds();
            int WidthDelta = (TargetSize.Width - CurrentSize.Width) / 2;
            int HeightDelta = (TargetSize.Height - CurrentSize.Height) / 2;
            WidthResizeDirection = CurrentSize.Width < TargetSize.Width ? true : false;
            HeightResizeDirection = CurrentSize.Height < TargetSize.Height ? true : false;
            HalfValues = new Size(CurrentSize.Width + WidthDelta, CurrentSize.Height + HeightDelta);
            timer.Start();
        }

        /// <summary>
        /// Resizes the form to a new width
        /// </summary>
        /// <param name="NewWidth">The new width of the form</param>
        public void ResizeWidth(int NewWidth)
        {
            // The height keeps its current value, so only the width moves.
            TargetSize = new Size(NewWidth, formTarget.Height);
            FitToBounds();
            int WidthDelta = (TargetSize.Width - CurrentSize.Width) / 2;
            int HeightDelta = (TargetSize.Height - CurrentSize.Height) / 2;
            WidthResizeDirection = CurrentSize.Width < TargetSize.Width ? true : false;
            HeightResizeDirection = CurrentSize.Height < TargetSize.Height ? true : false;
            HalfValues = new Size(CurrentSize.Width + WidthDelta, CurrentSize.Height + HeightDelta);
            timer.Start();
        }

        /// <summary>
        /// A zero width or height in a limit leaves that axis unlimited, as it does for the form,
        /// so a limit such as (500, 0) caps the width alone.
        /// </summary>
        private void FitToBounds()
        {
			if (formTarget.MaximumSize.Width != 0 && TargetSize.Width > formTarget.MaximumSize.Width) TargetSize.Width = formTarget.MaximumSize.Width;
			if (formTarget.MaximumSize.Height != 0 && TargetSize.Height > formTarget.MaximumSize.Height) TargetSize.Height = formTarget.MaximumSize.Height;
			if (formTarget.MinimumSize.Width != 0 && TargetSize.Width < formTarget.MinimumSize.Width) TargetSize.Width = formTarget.MinimumSize.Width;
			if (formTarget.MinimumSize.Height != 0 && TargetSize.Height < formTarget.MinimumSize.Height) TargetSize.Height = formTarget.MinimumSize.Height;
        }
    }
}
