using System.Drawing;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    /// <summary>
    /// The choice of <see cref="ColorControl"/> in a short single row, where a click on the swatch
    /// itself opens the dialog.
    /// </summary>
    public class CompactColorControl : ColorControl
    {
        public CompactColorControl(string Title, Color Value, Color Default, bool useDefault)
            : base(Title, Value, Default, useDefault)
        {
            this.browseBtn.Dispose();
            this.colorPnl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.colorPnl.Bounds = new Rectangle(6, 4, 40, 16);
            this.colorPnl.Cursor = Cursors.Hand;
            this.colorPnl.Click += new System.EventHandler(this.browse_Click);
            this.resetBtn.Top = 0;
            this.Height = 24;
        }
    }
}
