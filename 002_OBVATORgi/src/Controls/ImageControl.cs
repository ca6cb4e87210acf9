/*
 * Edits an image file path. A read-only box shows the path, a browse button picks a file through
 * an open-file dialog, and a thumbnail previews it. A new path, whether from browsing or from the
 * Value setter, runs the text-changed handler, which refreshes the preview and then notifies
 * listeners with the path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class ImageControl : UserControl, IRgiComponent
    {
        #region Private Vars
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        /// <summary>
        /// Value is the path of an image file; an empty, missing or unreadable path shows the placeholder.
        /// </summary>
        public ImageControl(string Title, string Value)
        {
            InitializeComponent();

            this.titleLbl.Text = Title;
            this.fileDlg.Title = Title;
            // Setting the text here already runs the change handler and loads the preview. No one
            // can have subscribed yet, so nothing is reported.
            this.valueBx.Text = Value;
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
            toolTip.SetToolTip(this.browseBtn, "Browse for Image");
        }
        #endregion

        #region Events
        public event RgiValueUpdated ValueChanged
        {
            add
            {
                // Lock-free add: the compare-and-swap is retried until no other thread has changed
                // the list between the read and the swap.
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

        /// <summary>
        /// Shows the picture of the new path, then tells the listeners.
        /// </summary>
        private void valueBx_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty or missing path fails File.Exists and clears the preview without
                // reaching the Bitmap constructor. For example, "" gives false and a null image.
                this.thumbnail.Image = File.Exists(this.valueBx.Text) ? new Bitmap(this.valueBx.Text) : null;
            }
            catch (ArgumentException)
            {
                // A file that is not a readable image shows the placeholder, as a missing one does.
                this.thumbnail.Image = null;
            }
            // Listeners get the path as a string, even when it names no readable image.
            if (valueChanged != null)
                valueChanged(this, this.valueBx.Text);
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            // Cancelling leaves the path unchanged and reports nothing.
            this.fileDlg.FileName = this.valueBx.Text;
            // Passing the parent form as owner makes the dialog modal to that window.
            if (fileDlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                this.valueBx.Text = fileDlg.FileName;
        }
        #endregion Events

        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return this.valueBx.Text;
            }
            set
            {
                // A value that is not a string throws InvalidCastException. A string runs the
                // change handler just as browsing does.
                this.valueBx.Text = (string)value;
            }
        }

        public Guid UID
        {
            get { return this._uid; }
        }

        public string Title
        {
            get { return this.titleLbl.Text; }
        }
        #endregion

    }
}
