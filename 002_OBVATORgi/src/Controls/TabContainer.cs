using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class TabContainer : UserControl, IRgiComponent
    {
        #region Private Vars
        private RgiValueUpdated valueChanged;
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
        /// Adds a page titled Title holding the components in list order. The components' changes
        /// are passed on with each one as the sender.
        /// </summary>
        public void AddTabPage(List<IRgiComponent> Components, string Title)
        {
            TabPage page = new TabPage(Title);
            // Reverse order because each component is docked to the top, as GenerateForm does.
            for (int i = Components.Count - 1; i >= 0; i--)
            {
                Control control = Components[i] as Control;
                control.TabIndex = i;
                control.Dock = DockStyle.Top;
                page.Controls.Add(control);
                Components[i].ValueChanged += new RgiValueUpdated(component_ValueChanged);
            }
            this.tabControl.TabPages.Add(page);
            FitTallestPage();
        }

        /// <summary>
        /// Makes the page area, the container less the tab headers and the page borders, as tall
        /// as the tallest page's components. It runs again on layout, since the headers are
        /// measured anew once the tabs are shown.
        /// </summary>
        private void FitTallestPage()
        {
            int tallest = 0;
            foreach (TabPage page in this.tabControl.TabPages)
            {
                int height = 0;
                foreach (Control control in page.Controls)
                    height += control.Height;
                tallest = System.Math.Max(tallest, height);
            }
            this.Height += tallest - this.tabControl.DisplayRectangle.Height;
        }

        private void tabControl_Layout(object sender, LayoutEventArgs e)
        {
            FitTallestPage();
        }

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            add
            {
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
