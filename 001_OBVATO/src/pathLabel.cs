using System.Windows.Forms;
using System.Drawing;

namespace OBVATO
{
    /// <summary>
    /// When AutoEllipsis is on, long text is shortened in the middle so the start and end of a path
    /// stay visible.
    /// </summary>
    public class pathLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.AutoEllipsis)
            {
                // The label clears its own background because base painting is skipped on this
                // path.
                e.Graphics.Clear(this.BackColor);

                // GenericDefault wraps one shared format, so a copy is changed instead; changing
                // the shared one would affect every other caller.
                StringFormat format = new StringFormat(StringFormat.GenericDefault);
                format.FormatFlags = StringFormatFlags.LineLimit;
                format.Trimming = StringTrimming.EllipsisPath;

                RectangleF rect = new RectangleF(0, 0, Width, Height);

                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(Text, Font, brush, rect, format);
                }
                format.Dispose();
            }
            else
                base.OnPaint(e);
        }
    }
}
