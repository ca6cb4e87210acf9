/*
 * Gathers child IRgiComponent controls in a titled group box, stacking them and growing to fit. A
 * child's ValueChanged reaches the group's own listeners unchanged, with the child as sender
 * rather than the group, so a listener can tell by its UID which field changed. The group carries
 * no value of its own.
 */
using System;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class GroupControl : UserControl, IRgiComponent
    {
        #region Private Vars
        /// <summary>
        /// Multicast list of listeners. It is null while none are subscribed and is changed only
        /// through the add and remove accessors.
        /// </summary>
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        public GroupControl(string Title)
        {
            InitializeComponent();
            this.groupBox.Text = Title;
            this._uid = Guid.NewGuid();
        }
        #endregion

        /// <summary>
        /// Docks the component to the top, so the one added last shows first, and grows the group
        /// by its height. The component's changes are passed on with it as the sender.
        /// </summary>
        public void AddControl(Control control)
        {
            control.Dock = DockStyle.Top;
            this.groupBox.Controls.Add(control);
            // The designer's 28-pixel height, padding and frame stay as the base and each child
            // adds its own height. For example, one 32-pixel string field makes the group 60
            // pixels tall.
            this.Height += control.Height;
            (control as IRgiComponent).ValueChanged += new RgiValueUpdated(component_ValueChanged);
        }

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            add
            {
                // Compare-and-swap loop: it builds a combined list from a snapshot and installs it
                // only if no other thread replaced the field in the meantime. Otherwise it retries
                // with the list it found, so no subscription is lost and no lock is needed.
                RgiValueUpdated oldHandler;
                RgiValueUpdated currentHandler = this.valueChanged;
                do
                {
                    oldHandler = currentHandler;
                    RgiValueUpdated newHandler = (RgiValueUpdated)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.valueChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
            remove
            {
                // The same retry loop using Delegate.Remove. Removing a handler that was never
                // added leaves the list as it was.
                RgiValueUpdated oldHandler;
                RgiValueUpdated currentHandler = this.valueChanged;
                do
                {
                    oldHandler = currentHandler;
                    RgiValueUpdated newHandler = (RgiValueUpdated)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.valueChanged, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        private void component_ValueChanged(IRgiComponent sender, object value)
        {
            if (valueChanged != null)
                valueChanged(sender, value);
        }
        #endregion Events

        #region IRgiComponent Members

        /// <summary>
        /// A group holds no value of its own: reads give null and writes are ignored.
        /// </summary>
        public object Value
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public Guid UID
        {
            get { return this._uid; }
        }

        public string Title
        {
            get { return this.groupBox.Text; }
        }
        #endregion

    }
}
