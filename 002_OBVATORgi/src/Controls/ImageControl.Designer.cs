namespace OBVATO.Rgi.Controls
{
    partial class ImageControl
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
            this.valueBx = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.browseBtn = new System.Windows.Forms.Button();
            this.thumbnail = new OBVATO.ThumbnailDisplay();
            this.titleLbl = new System.Windows.Forms.Label();
            this.fileDlg = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // valueBx
            // 
            this.valueBx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valueBx.Location = new System.Drawing.Point(6, 6);
            this.valueBx.Name = "valueBx";
            this.valueBx.ReadOnly = true;
            this.valueBx.Size = new System.Drawing.Size(247, 20);
            this.valueBx.TabIndex = 0;
            this.valueBx.TabStop = false;
            this.valueBx.TextChanged += new System.EventHandler(this.valueBx_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.thumbnail);
            this.panel1.Controls.Add(this.browseBtn);
            this.panel1.Controls.Add(this.valueBx);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(75, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 100);
            this.panel1.TabIndex = 1;
            // 
            // browseBtn
            // 
            this.browseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseBtn.Location = new System.Drawing.Point(259, 6);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(24, 20);
            this.browseBtn.TabIndex = 0;
            this.browseBtn.Text = "...";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // thumbnail
            // 
            this.thumbnail.Location = new System.Drawing.Point(6, 30);
            this.thumbnail.Name = "thumbnail";
            this.thumbnail.Size = new System.Drawing.Size(120, 68);
            this.thumbnail.TabIndex = 1;
            // 
            // titleLbl
            // 
            this.titleLbl.AutoEllipsis = true;
            this.titleLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.titleLbl.Location = new System.Drawing.Point(0, 0);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.titleLbl.Size = new System.Drawing.Size(75, 100);
            this.titleLbl.TabIndex = 0;
            this.titleLbl.Text = "Title";
            this.titleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fileDlg
            // 
            this.fileDlg.Filter = "Image Files (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png";
            // 
            // ImageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.titleLbl);
            this.Name = "ImageControl";
            this.Size = new System.Drawing.Size(364, 100);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox valueBx;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button browseBtn;
        private OBVATO.ThumbnailDisplay thumbnail;
        private System.Windows.Forms.Label titleLbl;
        private System.Windows.Forms.OpenFileDialog fileDlg;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
