namespace OBVATO.Rgi.Controls
{
    partial class ColorControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorControl));
            this.colorPnl = new System.Windows.Forms.Panel();
            this.browseBtn = new System.Windows.Forms.Button();
            this.colorDlg = new System.Windows.Forms.ColorDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.resetBtnPnl = new System.Windows.Forms.Panel();
            this.resetBtn = new System.Windows.Forms.Button();
            this.titleLbl = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.resetBtnPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorPnl
            // 
            this.colorPnl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorPnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorPnl.Location = new System.Drawing.Point(6, 6);
            this.colorPnl.Name = "colorPnl";
            this.colorPnl.Size = new System.Drawing.Size(214, 20);
            this.colorPnl.TabIndex = 1;
            this.colorPnl.BackColorChanged += new System.EventHandler(this.colorPnl_BackColorChanged);
            // 
            // browseBtn
            // 
            this.browseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseBtn.Location = new System.Drawing.Point(226, 6);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(24, 20);
            this.browseBtn.TabIndex = 0;
            this.browseBtn.Text = "...";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browse_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.browseBtn);
            this.panel1.Controls.Add(this.colorPnl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(75, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(256, 32);
            this.panel1.TabIndex = 1;
            // 
            // resetBtnPnl
            // 
            this.resetBtnPnl.Controls.Add(this.resetBtn);
            this.resetBtnPnl.Dock = System.Windows.Forms.DockStyle.Right;
            this.resetBtnPnl.Location = new System.Drawing.Point(331, 0);
            this.resetBtnPnl.Name = "resetBtnPnl";
            this.resetBtnPnl.Size = new System.Drawing.Size(33, 32);
            this.resetBtnPnl.TabIndex = 2;
            // 
            // resetBtn
            // 
            this.resetBtn.Image = ((System.Drawing.Image)(resources.GetObject("resetBtn.Image")));
            this.resetBtn.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.resetBtn.Location = new System.Drawing.Point(5, 4);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(23, 23);
            this.resetBtn.TabIndex = 0;
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // titleLbl
            // 
            this.titleLbl.AutoEllipsis = true;
            this.titleLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.titleLbl.Location = new System.Drawing.Point(0, 0);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.titleLbl.Size = new System.Drawing.Size(75, 32);
            this.titleLbl.TabIndex = 0;
            this.titleLbl.Text = "Title";
            this.titleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.resetBtnPnl);
            this.Controls.Add(this.titleLbl);
            this.Name = "ColorControl";
            this.Size = new System.Drawing.Size(364, 32);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.resetBtnPnl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.Panel colorPnl;
        internal System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.ColorDialog colorDlg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel resetBtnPnl;
        internal System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Label titleLbl;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
