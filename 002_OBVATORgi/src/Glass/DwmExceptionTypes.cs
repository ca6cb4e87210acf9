using System;

namespace OBVATO.Rgi.Glass {
    /// <summary>
    /// Indicates exception generated while enabling DWM glass effect in external application. 
    /// </summary>
    [Flags]
    internal enum DwmExceptionTypes {
        /// <summary>
        /// No exception.
        /// </summary>
        None = 0,

        /// <summary>
        /// Feature is not suppored by DWM.
        /// </summary>
        UnsupportedFeatures,

        /// <summary>
        /// DWM is not turned on.
        /// </summary>
        DesktopWindowManager,

    }
}
