/*
 * A separator row with an optional caption that sits among the value controls but holds no value.
 * Value always returns null and ignores assignments. No shown code raises ValueChanged, though
 * handlers can still be added and removed.
 */
using System;
using System.Collections.Generic;

namespace OBVATO.Rgi.Controls
{
    public partial class SeparatorLabelControl : SeperatorControl, IRgiComponent
    {

        #region Private Vars
        private RgiValueUpdated valueChanged;
        private Guid _uid;
        #endregion Private Vars

        #region Constructor
        public SeparatorLabelControl(string Title)
        {
            InitializeComponent();
            // Keeps keyboard focus from stopping on a row that has nothing to edit.
            this.TabStop = false;
            // The uid is generated per instance, so two separators with the same title remain
            // distinct.
            this._uid = Guid.NewGuid();
            this.titleLbl.Text = Title;
            // A null, empty or whitespace title disposes the caption label, removing it from the
            // row.
            if (string.IsNullOrWhiteSpace(Title))
                this.titleLbl.Dispose();
        }
        #endregion

        #region Events
        /// <summary>
        /// Same compare-exchange loop as the other controls; the handlers stored here are never
        /// invoked in this class.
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
        #endregion Events

        #region Properties
        #endregion Properties
        #region IRgiComponent Members

        public object Value
        {
            get
            {
                // Always null, so callers that read values must expect null from separator rows.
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
            get { return this.titleLbl.Text; }
        }
        #endregion
    }
}
