namespace OBVATO.Rgi.Controls
{
    partial class SeparatorLabelControl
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
            this.titleLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // titleLbl
            // 
            this.titleLbl.AutoSize = true;
            this.titleLbl.BackColor = System.Drawing.SystemColors.Control;
            this.titleLbl.Location = new System.Drawing.Point(10, 0);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Size = new System.Drawing.Size(35, 13);
            this.titleLbl.TabIndex = 0;
            this.titleLbl.Text = "label1";
            // 
            // SeparatorLabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomLineColor = System.Drawing.Color.White;
            this.Controls.Add(this.titleLbl);
            this.Name = "SeparatorLabelControl";
            this.Size = new System.Drawing.Size(364, 13);
            this.TopLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(229)))));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label titleLbl;
    }
}
