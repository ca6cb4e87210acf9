/*
 * Callback type that takes a window message by reference, so it can change it.
 */
using System.Windows.Forms;

namespace OBVATO {
    public delegate void WndProcDelegate(ref Message m);
}
