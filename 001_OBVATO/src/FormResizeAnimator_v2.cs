/*
 * The same timer-driven resize animation as FormResizeAnimator, built as a Component so the
 * designer can place it and it is disposed with the form's components. The parameterless
 * constructor leaves TargetForm unset, so a form must be assigned before any resize call or tick
 * reads its size. Each resize call fixes a target, a direction and a midpoint for each axis. Ticks
 * then step the form toward the target and raise Done when it arrives.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace OBVATO
{
    [ToolboxItem(true)]
    public class FormResizeAnimator_v2 : Component
    {
        Form formTarget;
        Size TargetSize;
        Size HalfValues;
        /// <summary>
        /// Can be set from the designer. Changing it does not reset TargetSize, which keeps its old
        /// value until the next resize call.
        /// </summary>
        [Browsable(true)]
        public Form TargetForm {
            get { return formTarget; }
            set { formTarget = value; }
        }
        Size CurrentSize { get { return formTarget.Size; } }
        bool WidthResizeDirection = true, HeightResizeDirection = true;
        /// <summary>
        /// The starting step in pixels per tick. ResizeSpeed sets both axes at once but reads back
        /// only the width step.
        /// </summary>
        int WidthResizeSpeed = 3, HeightResizeSpeed = 3;
        public bool SmoothResize = true;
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
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread and can change the form directly.
        /// </summary>
        Timer timer = new Timer();
        public FormResizeAnimator_v2() {
			// The tick handler is attached here, but the timer starts only in a resize call.
			timer.Interval = 100;
			timer.Tick += new EventHandler(runtimer_Tick);
		}
        public FormResizeAnimator_v2(Form Target)
        {
            timer.Interval = 100;
            formTarget = Target;
            timer.Tick += new EventHandler(runtimer_Tick);
            TargetSize = formTarget.Size;
        }
        public FormResizeAnimator_v2(Form Target, int StartInterval)
        {
            timer.Interval = StartInterval;
            formTarget = Target;
            timer.Tick += new EventHandler(runtimer_Tick);
            TargetSize = formTarget.Size;
        }
        public event EventHandler Done;
        protected override void Dispose(bool disposing)
        {
            // The timer stops with the component, so no tick touches a form that is gone.
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
        void runtimer_Tick(object sender, EventArgs e)
        {
            // The stop check comes before the moves, so when a tick reaches the target, the
            // animation ends on the following tick.
            if (CurrentSize == TargetSize)
            {
                timer.Stop();
                if (Done != null)
                    Done(this, new EventArgs());
            }

            if (CurrentSize.Width != TargetSize.Width)
            {
                // The step is cut to the remaining gap: with 2 px left and a step of 6, it becomes
                // 2 and the width lands exactly.
                if (System.Math.Abs(CurrentSize.Width - TargetSize.Width) <= WidthResizeSpeed)
                    WidthResizeSpeed = System.Math.Abs(CurrentSize.Width - TargetSize.Width);

                if (WidthResizeDirection)
                    formTarget.Width += WidthResizeSpeed;
                else
                    formTarget.Width -= WidthResizeSpeed;

                if (SmoothResize)
                {
					if (WidthResizeDirection)
					{
						// When growing, the step rises by SmoothValue until the midpoint is
						// passed, then falls. The floor of 1 keeps the form moving.
						if (CurrentSize.Width < HalfValues.Width) WidthResizeSpeed += SmoothValue;
						else WidthResizeSpeed -= SmoothValue;

						if (WidthResizeSpeed < 1) WidthResizeSpeed = 1;
					}
					else
					{
						// Shrinking from 300 to 100 with a midpoint of 200: the step rises while
						// the width is above 200 and falls below it.
						if (CurrentSize.Width > HalfValues.Width) WidthResizeSpeed += SmoothValue;
						else WidthResizeSpeed -= SmoothValue;

						if (WidthResizeSpeed < 1) WidthResizeSpeed = 1;
					}
                }
            }

            if (CurrentSize.Height != TargetSize.Height)
            {
                // Height follows the same rules as width but on its own, so the two axes can
                // arrive on different ticks.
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
        public void ResizeAll(Size NewSize)
        {
            TargetSize = NewSize;
            // The target is clamped before the midpoint is computed, so the easing centres on a
            // size the form can reach.
            FitToBounds();
            // Midpoint example: a current width of 120 and a target of 181 give (181 - 120) / 2 =
            // 30 after integer division, so the midpoint width is 150.
            int WidthDelta = (TargetSize.Width - CurrentSize.Width) / 2;
            int HeightDelta = (TargetSize.Height - CurrentSize.Height) / 2;
            WidthResizeDirection = CurrentSize.Width < TargetSize.Width ? true : false;
            HeightResizeDirection = CurrentSize.Height < TargetSize.Height ? true : false;
            HalfValues = new Size(CurrentSize.Width + WidthDelta, CurrentSize.Height + HeightDelta);
            timer.Start();
        }
        /// <summary>
        /// There is no timer call here. If the timer is running, the next tick finds the size equal
        /// to the target, stops and raises Done.
        /// </summary>
        public void StopResize() { TargetSize = CurrentSize; }
        public void ResizeHeight(int NewHeight)
        {
            TargetSize = new Size(CurrentSize.Width, NewHeight);
            FitToBounds();
            int WidthDelta = (TargetSize.Width - CurrentSize.Width) / 2;
            int HeightDelta = (TargetSize.Height - CurrentSize.Height) / 2;
            WidthResizeDirection = CurrentSize.Width < TargetSize.Width ? true : false;
            HeightResizeDirection = CurrentSize.Height < TargetSize.Height ? true : false;
            HalfValues = new Size(CurrentSize.Width + WidthDelta, CurrentSize.Height + HeightDelta);
            timer.Start();
        }
        public void ResizeWidth(int NewWidth)
        {
            // Only the width changes; the height keeps its current value.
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
