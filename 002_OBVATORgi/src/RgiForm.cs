using System;
using System.Drawing;
using System.Windows.Forms;
using OBVATO.Rgi.Controls;
using OBVATO.Rgi.Glass;
using System.Runtime.InteropServices;

namespace OBVATO.Rgi
{
    /// <summary>
    /// Defines a Resistant Glass User Interface (RGI) based dialog.
    /// </summary>
    public partial class RgiForm : Form
    {
        private bool glassEnabled = true;

        /// <summary>
        /// Defines an event handler method for when user modifies a value.
        /// </summary>
        public event RgiValueUpdated ValueChanged;

        /// <summary>
        /// Initializes a new RGI dialog.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="ico">The icon of the dialog. If none is supplied, no icon is shown.</param>
        /// <param name="forceGlassOff">Specifies whether glass is forced off.</param>
        public RgiForm(string title, Icon ico, bool forceGlassOff = false)
        {
            InitializeComponent();
            // Glass counts only when not forced off and the platform offers it, so the height
            // worked out as components are added leaves room for the caption without it; glass
            // itself is turned on at Load.
            glassEnabled = !forceGlassOff && QuickGlassWrapper.IsFeatureAvailable();
            this.Text = title;
            if (ico != null)
            {
                Icon = ico;
                ShowIcon = true;
            }
        }

        /// <summary>
        /// Returns a particular value specified by user.
        /// </summary>
        /// <param name="UID">The UID regarding the component that is to be queried.</param>
        /// <returns>Object that represents the value specified by the user.</returns>
        public object GetValue(Guid UID)
        {
            // Only direct children of the content panel are searched, so components nested inside
            // groups or tabs are not found.
            foreach (var item in contentPanel.Controls)
            {
                // Every child must implement IRgiComponent; any other control makes the cast yield
                // null and this line throw.
                if ((item as IRgiComponent).UID == UID)
                {
                    return (item as IRgiComponent).Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns a particular value specified by user.
        /// </summary>
        /// <param name="Title">The title regarding the component that is to be queried.</param>
        /// <param name="certain">
        /// Specifies whether the title was one of a kind (true) or whether there were more than one component with the same title in the RGI dialog.
        /// This value is overwritten to true in case user has specified title properly.
        /// </param>
        /// <returns>Object that represents the value specified by the user.</returns>
        public object GetValue(string Title, out bool certain)
        {
            IRgiComponent r = null;
            // The first match's value is returned and certain becomes false on any duplicate;
            // with no match it is null and certain stays true.
            certain = true;
            foreach (var item in contentPanel.Controls)
            {
                if ((item as IRgiComponent).Title == Title)
                {
                    if (r != null)
                    {
                        certain = false;
                    }
                    else r = (item as IRgiComponent);
                }
            }
            return r != null ? r.Value : null;
        }
        /// <summary>
        /// Internal function to add an item to the form.
        /// </summary>
        /// <param name="item">The item to add.</param>
        internal void AddItem(IRgiComponent item)
        {
            // Adding to the panel raises ControlAdded, which resizes the form and subscribes the
            // component's ValueChanged.
            contentPanel.Controls.Add(item as Control);
            (item as Control).Dock = DockStyle.Top;
        }
        /// <summary>
        /// Adds a menu bar to the form.
        /// </summary>
        /// <param name="strip">Generated <see cref="MenuStrip"/> based menu bar component.</param>
        internal void AddMenu(MenuStrip strip)
        {
            strip.Dock = DockStyle.Top;
            // The strip goes on the form, not the panel, so the handler is called by hand to get
            // the resize and the event hookup.
            Controls.Add(strip);            
            MainMenuStrip = strip;
            contentPanel_ControlAdded(this, new ControlEventArgs(strip));
        }
        private void contentPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            // Fixed height = button panel + menu + 10 px margin, plus the caption height when
            // glass is off; for example 52 + 0 + 10 gives 62 before the content.
            int height = dlgBtnsPnl.Height + (MainMenuStrip != null ? MainMenuStrip.Height : 0) + 10 + (!glassEnabled?SystemInformation.CaptionHeight:0);
            foreach (var item in contentPanel.Controls)
            {
                // The content panel holds the items only, never the menu, so the menu is counted
                // once through MainMenuStrip.
                height += (item as Control).Height;
            }
            Height = height;
            (e.Control as IRgiComponent).ValueChanged += new RgiValueUpdated(RgiForm_ValueChanged);
        }

        private void RgiForm_ValueChanged(IRgiComponent sender, object value)
        {
            if (ValueChanged != null) ValueChanged(sender, value);
        }

        private void RgiForm_Load(object sender, EventArgs e)
        {
            // Glass is enabled only when not forced off and the platform reports the feature.
            if (glassEnabled)
                if (QuickGlassWrapper.IsFeatureAvailable())
                    enableDisableGlass(true);
        }


        private void enableDisableGlass(bool enable)
        {
            glassEnabled = enable;
            if (enable)
            {
                try
                {
                    // The separator is hidden under glass, so the buttons move up by its height
                    // and the panel shrinks by twice that height.
                    this.acceptBtn.Location = new Point(this.acceptBtn.Location.X, this.acceptBtn.Location.Y - this.seperatorControl1.Height);
                    this.cancelBtn.Location = new Point(this.cancelBtn.Location.X, this.cancelBtn.Location.Y - this.seperatorControl1.Height);
                    this.dlgBtnsPnl.Height -= this.seperatorControl1.Height * 2;
                    this.seperatorControl1.Visible = false;
                    // Black makes the glass frame show through the panel area that the margins
                    // extend.
                    this.dlgBtnsPnl.BackColor = Color.Black;                    
                    var f = new GlassAttributes(this);
                    // Glass is extended from the bottom only, by exactly the button panel height,
                    // so it must be set after the shrink above.
                    f.Margins = new DwmMargins(0, 0, 0, this.dlgBtnsPnl.Height);
                }
                catch
                {
                    // The catch puts back each layout change made above so the dialog stays usable
                    // without glass.
                    this.acceptBtn.Location = new Point(this.acceptBtn.Location.X, this.acceptBtn.Location.Y + this.seperatorControl1.Height);
                    this.cancelBtn.Location = new Point(this.cancelBtn.Location.X, this.cancelBtn.Location.Y + this.seperatorControl1.Height);
                    this.dlgBtnsPnl.Height += this.seperatorControl1.Height * 2;
                    this.dlgBtnsPnl.BackColor = SystemColors.Control;
                    this.seperatorControl1.Visible = true;
                    glassEnabled = false;
                    Height += SystemInformation.CaptionHeight;
                }
            }
            else
            {
                try
                {
                    var f = new GlassAttributes(this);
                    // Margins of 0 remove the extended frame before the layout is restored.
                    f.Margins = DwmMargins.None;
                    this.acceptBtn.Location = new Point(this.acceptBtn.Location.X, this.acceptBtn.Location.Y + this.seperatorControl1.Height);
                    this.cancelBtn.Location = new Point(this.cancelBtn.Location.X, this.cancelBtn.Location.Y + this.seperatorControl1.Height);
                    this.dlgBtnsPnl.Height += this.seperatorControl1.Height * 2;
                    this.dlgBtnsPnl.BackColor = SystemColors.Control;
                    this.seperatorControl1.Visible = true;
                }
                catch { }
            }
        }

        [DllImportAttribute("user32.dll")]
        private static extern bool ReleaseCapture();
        [DllImportAttribute("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        private static void MoveForm(IntPtr Handle)
        {
            // Telling the window that a title-bar press happened lets the glass panel drag the
            // form.
            const int WM_NCLBUTTONDOWN = 0xA1;
            const int HTCAPTION = 0x2;
            ReleaseCapture();
            SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }

        private void dlgBtnsPnl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Dragging is offered only with glass on, where the button panel stands in for a
                // caption.
                if (glassEnabled)
                    MoveForm(this.Handle);
            }
            catch { }
        }
    }
}
