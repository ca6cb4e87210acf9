namespace OBVATO.Rgi {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class RgiForm {
        private IContainer components = null;
        private Panel dlgBtnsPnl;
        private Button cancelBtn;
        private Button acceptBtn;
        private SeperatorControl seperatorControl1;
        /// <summary>
        /// Internal so the engine code can reach the components held by the form.
        /// </summary>
        internal Panel contentPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.dlgBtnsPnl = new System.Windows.Forms.Panel();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.acceptBtn = new System.Windows.Forms.Button();
            this.seperatorControl1 = new OBVATO.SeperatorControl();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.dlgBtnsPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // dlgBtnsPnl
            // 
            this.dlgBtnsPnl.Controls.Add(this.cancelBtn);
            this.dlgBtnsPnl.Controls.Add(this.acceptBtn);
            this.dlgBtnsPnl.Controls.Add(this.seperatorControl1);
            this.dlgBtnsPnl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dlgBtnsPnl.Location = new System.Drawing.Point(0, 11);
            this.dlgBtnsPnl.Name = "dlgBtnsPnl";
            this.dlgBtnsPnl.Size = new System.Drawing.Size(344, 52);
            this.dlgBtnsPnl.TabIndex = 0;
            this.dlgBtnsPnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dlgBtnsPnl_MouseDown);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(266, 16);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // acceptBtn
            // 
            this.acceptBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.acceptBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.acceptBtn.Location = new System.Drawing.Point(185, 16);
            this.acceptBtn.Name = "acceptBtn";
            this.acceptBtn.Size = new System.Drawing.Size(75, 23);
            this.acceptBtn.TabIndex = 0;
            this.acceptBtn.Text = "OK";
            this.acceptBtn.UseVisualStyleBackColor = true;
            // 
            // seperatorControl1
            // 
            this.seperatorControl1.BackColor = System.Drawing.Color.Transparent;
            this.seperatorControl1.BottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.seperatorControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.seperatorControl1.Location = new System.Drawing.Point(0, 0);
            this.seperatorControl1.Name = "seperatorControl1";
            this.seperatorControl1.orientation = OBVATO.Orientation.Horizontal;
            this.seperatorControl1.RaisedOrSunken = true;
            this.seperatorControl1.Size = new System.Drawing.Size(344, 10);
            this.seperatorControl1.TabIndex = 0;
            this.seperatorControl1.TopLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(233)))));
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(344, 11);
            this.contentPanel.TabIndex = 0;
            this.contentPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.contentPanel_ControlAdded);
            // 
            // RgiForm
            // 
            this.AcceptButton = this.acceptBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(344, 63);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.dlgBtnsPnl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 560);
            this.MinimizeBox = false;
            this.Name = "RgiForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Title";
            this.Load += new System.EventHandler(this.RgiForm_Load);
            this.dlgBtnsPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
