/*
 * A label whose integer value the user changes by dragging with the left mouse button, one unit
 * per pixel moved, and resets to DefaultValue with a middle click. Each change to Value, Min or
 * Max goes through CalcMinMax, which clamps the value into range. RefreshText then rebuilds the
 * shown text from Format. ValueChanged fires on each drag step and on a middle click, and
 * ValueFinalized fires on every mouse-up.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace OBVATO
{
	[ToolboxBitmap(typeof(DragLabel), "DragLabel.bmp")]
	[ToolboxItem(true)]
	public class DragLabel : System.Windows.Forms.Label
	{
		private int _Min = 0;
		[Description("Sets the minimum allowed value.")]
		[Browsable(true)]
		public int Min
		{
			get
			{
				return _Min;
			}
			set
			{
				_Min = value;
				// Clamps the current value into the new range. CalcMinMax tests Max before Min, so
				// if Min ends up above Max the value becomes Min.
				CalcMinMax(_Val, out _Val);
				RefreshText();
			}
		}
		private int _Max = 100;
		[Description("Sets the maximum allowed value.")]
		[Browsable(true)]
		public int Max
		{
			get
			{
				return _Max;
			}
			set
			{
				_Max = value;
				CalcMinMax(_Val, out _Val);
				RefreshText();
			}
		}
		private int _Val = 100;
		[Browsable(true)]
		[Description("Sets the initial value.")]
		public int Value
		{
			get
			{
				return _Val;
			}
			set
			{
				_Val = value;
				CalcMinMax(_Val, out _Val);
				RefreshText();
			}
		}
		private int _Def = 100;
		[Description("Sets the default value.")]
		[Browsable(true)]
		public int DefaultValue
		{
			get
			{
				return _Def;
			}
			set
			{
				// The default is not clamped here; it is clamped only when a middle click assigns
				// it through Value.
				_Def = value;
			}
		}
		private string _Frm = "Value: ^V (^P%)";
		[Description("Sets the display format.\"^V\" = value, \"^P\" = percentage.\n Example: \"Stock: ^V (^P%)\" with a value of 50, a minimum of 0, and a maximum of 200, will be shown as \"Stock: 50 (25%)\".")]
		[Browsable(true)]
		public string Format
		{
			get
			{
				return _Frm;
			}
			set
			{
				_Frm = value;
				RefreshText();
			}
		}
		private Orientation _DD = Orientation.Horizontal;
		[Description("The direction to drag to change the value.")]
		[Browsable(true)]
		public Orientation DragDirection
		{
			get
			{
				return _DD;
			}
			set
			{
				_DD = value;
				// The cursor shows which axis the drag follows.
				if (_DD == Orientation.Horizontal) this.Cursor = Cursors.SizeWE;
				else this.Cursor = Cursors.SizeNS;
			}
		}
		private int _Dec = 1;
		[Description("Sets the number of decimal places showed with the percentage..")]
		[Browsable(true)]
		public int DecimalPlaces { get { return _Dec; } set { _Dec = value; RefreshText(); } }

        private bool invertDragDir = false;
        [Browsable(true)]
        public bool InvertDragDirection
        {
            get { return invertDragDir; }
            set { invertDragDir = value; }
        }

        private IContainer components = null;

        [Browsable(true)]
		public event Action<int> ValueFinalized;
        [Browsable(true)]
		public event Action<int> ValueChanged;
		public DragLabel()
		{
			InitializeComponent();
			RefreshText();
		}
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// Sets the starting point for the first move. OnMouseMove moves it on each step,
				// so each offset counts from the last move, not from where the drag began.
				Xpos = e.X;
				Ypos = e.Y;
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Middle)
			{
				Value = _Def;
				if (ValueChanged != null)
					ValueChanged(Value);
			}
			base.OnMouseDown(e);
		}
		private void RefreshText()
		{
			string nw = _Frm;
			// The percentage is measured from Min. With Min 0, Max 200 and Value 50 it is 50 / 200
			// * 100 = 25. With Min -100, Max 100 and Value 0 the range shifts to 100 / 200, giving
			// 50.
			if (Format.Contains("^P"))
			{
				int zeroAdjMin = -Min;
				int zeroAdjVal = (Value + zeroAdjMin);
				int zeroAdjMax = (Max + zeroAdjMin);
				// An empty range, Min equal to Max, holds the value at its maximum: 100%.
				double percentage = zeroAdjMax == 0 ? 100d : ((double)zeroAdjVal / (double)zeroAdjMax * 100d);
				// Each decimal place adds one optional digit. With 1 place the pattern is "0.#",
				// so 33.333 shows as 33.3 and 25 shows as 25.
				string formatText = "0.";
				for (int i = 0; i < DecimalPlaces; i++)
				{
					formatText += "#";
				}
				nw = nw.Replace("^P", percentage.ToString(formatText));
			}
			if (Format.Contains("^V"))
			{
				nw = nw.Replace("^V", Value.ToString());
			}
			Text = nw;
			this.Invalidate();
		}
		private void CalcMinMax(int Value, out int ReturnValue)
		{
			int ret = Value;
			if (ret > Max) ret = Max;
			if (ret < Min) ret = Min;
			ReturnValue = ret;
		}
		int Xpos = 0, Ypos = 0;
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (_DD == Orientation.Horizontal)
				{
					// Example: a last X of 10 and a new X of 14 give an offset of 4, so 50 becomes
					// 54, or 46 when inverted.
					int offset = e.X - Xpos;
					int nwVal;
					if (invertDragDir) nwVal = Value - offset;
					else nwVal = Value + offset;
					if (nwVal > Max) nwVal = Max;
					if (nwVal < Min) nwVal = Min;
					CalcMinMax(nwVal, out nwVal);
					Value = nwVal;
					Xpos = e.X;
				}
				else
				{
					// Subtracting the new Y from the last one makes an upward drag increase the
					// value: a last Y of 20 and a new Y of 15 give an offset of 5.
					int offset = (Ypos - e.Y);
					int nwVal;
					if (invertDragDir) nwVal = Value - offset;
					else nwVal = Value + offset;
					if (nwVal > Max) nwVal = Max;
					if (nwVal < Min) nwVal = Min;
					CalcMinMax(nwVal, out nwVal);
					Value = nwVal;
					Ypos = e.Y;
				}
				if (ValueChanged != null)
					ValueChanged(Value);
			}
			base.OnMouseMove(e);
		}
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Fires for any button, including the release after a middle-click reset.
			if (ValueFinalized != null)
				ValueFinalized(Value);
			base.OnMouseUp(e);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
