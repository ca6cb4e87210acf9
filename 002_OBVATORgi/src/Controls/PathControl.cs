/*
 * Shows a read-only path and fills it through either a file or a folder dialog, chosen once in the
 * constructor. The unused dialog is disposed. In folder mode fileDlg is also nulled, so the browse
 * handler tells the modes apart by fileDlg being null. Because the box is read-only, its text
 * changes only through the dialog or the Value setter, and each change raises ValueChanged with
 * the new path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace OBVATO.Rgi.Controls
{
    public partial class PathControl : UserControl, IRgiComponent
    {
        #region Private Vars
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        /// <summary>
        /// fileMask is used only in file mode, as the dialog's filter string such as "Text
        /// files|*.txt"; a wrongly formed filter makes the dialog throw.
        /// </summary>
        public PathControl(string title, string value, BrowseType BrowseType, string fileMask)
        {
            InitializeComponent();

            this.titleLbl.Text = title;
            this.valueBx.Text = value;

            if (BrowseType == BrowseType.File)
            {
                this.folderDlg.Dispose();
                this.fileDlg.FileName = value;
                this.fileDlg.Title = title;
                this.fileDlg.Filter = fileMask;
                toolTip.SetToolTip(this.browseBtn, "Browse for File");
            }
            else
            {
                this.fileDlg.Dispose();
                // Nulling is what selects folder mode in browseBtn_Click; folderDlg is disposed
                // but not nulled in file mode, so it must not serve as the mode test.
                this.fileDlg = null;
                this.folderDlg.SelectedPath = value;
                this.folderDlg.Description = "Select folder for '" + title + "\"";
                toolTip.SetToolTip(this.browseBtn, "Browse for Folder");
            }
            this._uid = Guid.NewGuid();

            toolTip.SetToolTip(this.titleLbl, Title);
            toolTip.SetToolTip(this.valueBx, Title);
        }
        #endregion

        #region Events
        /// <summary>
        /// Adds and removes handlers with the same compare-exchange retry loop as the other
        /// controls.
        /// </summary>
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

        /// <summary>
        /// Fires for dialog results and Value assignments alike, since the box itself cannot be
        /// edited.
        /// </summary>
        private void valueBx_TextChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
                valueChanged(this, this.valueBx.Text);
        }

        /// <summary>
        /// Both dialogs are owned by the parent form; a cancelled dialog leaves the path unchanged.
        /// </summary>
        private void browseBtn_Click(object sender, EventArgs e)
        {
            if (fileDlg != null)
            {
                if (fileDlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    this.valueBx.Text = fileDlg.FileName;
                    return;
                }
            }
            else if (folderDlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                this.valueBx.Text = folderDlg.SelectedPath;
        }
        #endregion Events

        #region Properties
        #endregion Properties

        #region IRgiComponent Members

        public object Value
        {
            get
            {
                return this.valueBx.Text;
            }
            set
            {
                // Takes a string or null; any other object makes the cast throw.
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
