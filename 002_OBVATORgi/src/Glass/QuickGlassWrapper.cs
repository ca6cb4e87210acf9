using System;
using System.Runtime.InteropServices;

namespace OBVATO.Rgi.Glass {
    /// <summary>
    /// Asks the desktop window manager whether glass can be used.
    /// </summary>
    internal static class QuickGlassWrapper {
        [DllImport("dwmapi.dll")]
        private static extern int DwmIsCompositionEnabled(out bool enabled);

        /// <summary>
        /// True only when composition is on. Without a desktop window manager (Windows XP, or
        /// Mono on Linux) the library is missing and the answer is false.
        /// </summary>
        public static bool IsFeatureAvailable() {
            try {
                bool enabled;
                return DwmIsCompositionEnabled(out enabled) == 0 && enabled;
            }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }
    }
}
