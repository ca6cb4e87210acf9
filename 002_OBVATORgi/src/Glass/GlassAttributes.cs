using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OBVATO.Rgi.Glass {
    /// <summary>
    /// The glass frame of one form.
    /// </summary>
    internal class GlassAttributes {
        [DllImport("dwmapi.dll")]
        private static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref DwmMargins margins);

        private Form form;
        private DwmMargins margins;

        public GlassAttributes(Form form) {
            this.form = form;
        }

        /// <summary>
        /// Setting extends the window frame into the client area by the margins. A failure
        /// throws, so the caller can put its layout back.
        /// </summary>
        public DwmMargins Margins {
            get { return margins; }
            set {
                Marshal.ThrowExceptionForHR(DwmExtendFrameIntoClientArea(form.Handle, ref value));
                margins = value;
            }
        }
    }
}
