using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class TabContainer : UserControl, IRgiComponent
    {
        #region Private Vars
        private RgiValueUpdated x;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        public TabContainer()
        {
            InitializeComponent();
            this._uid = Guid.NewGuid();
        }
        #endregion

        /// <summary>
        /// Adds a page titled Title holding the components in list order, and makes the container
        /// tall enough for its tallest page. The components' changes are passed on with each one
        /// as the sender.
        /// </summary>
        public void AddTabPage(List<IRgiComponent> Components, string Title)
        {
            TabPage page = new TabPage(Title);
            int height = 0;
            // Reverse order because each component is docked to the top, as GenerateForm does.
            for (int i = Components.Count - 1; i >= 0; i--)
            {
                Control control = Components[i] as Control;
                control.TabIndex = i;
                control.Dock = DockStyle.Top;
                page.Controls.Add(control);
                height += control.Height;
                Components[i].ValueChanged += new RgiValueUpdated(component_ValueChanged);
            }
            this.tabControl.TabPages.Add(page);
            // The page area is the container less the tab headers and the page borders.
            int pageArea = this.tabControl.DisplayRectangle.Height;
            if (height > pageArea)
                this.Height += height - pageArea;
        }

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            add
            {
                RgiValueUpdated oldHandler;
                RgiValueUpdated currentHandler = this.x;
                do
                {
                    oldHandler = currentHandler;
                    RgiValueUpdated newHandler = (RgiValueUpdated)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.x, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
            remove
            {
                RgiValueUpdated oldHandler;
                RgiValueUpdated currentHandler = this.x;
                do
                {
                    oldHandler = currentHandler;
                    RgiValueUpdated newHandler = (RgiValueUpdated)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.x, newHandler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        private void component_ValueChanged(IRgiComponent sender, object value)
        {
            if (x != null)
                x(sender, value);
        }
        #endregion Events

        #region IRgiComponent Members

        /// <summary>
        /// The container holds no value of its own: reads give null and writes are ignored.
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

        /// <summary>
        /// The titles belong to the pages; the container itself has none.
        /// </summary>
        public string Title
        {
            get { return string.Empty; }
        }
        #endregion

    }
}
