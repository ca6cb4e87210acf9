namespace OBVATO.Rgi.Controls
{
    partial class IntegerControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegerControl));
            this.titleLbl = new System.Windows.Forms.Label();
            this.resetBtnPnl = new System.Windows.Forms.Panel();
            this.resetBtn = new System.Windows.Forms.Button();
            this.valueBxPnl = new System.Windows.Forms.Panel();
            this.valueBx = new System.Windows.Forms.NumericUpDown();
            this.valueBarPnl = new System.Windows.Forms.Panel();
            this.valueBar = new System.Windows.Forms.TrackBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.resetBtnPnl.SuspendLayout();
            this.valueBxPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueBx)).BeginInit();
            this.valueBarPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueBar)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLbl
            // 
            this.titleLbl.AutoEllipsis = true;
            this.titleLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.titleLbl.Location = new System.Drawing.Point(0, 0);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.titleLbl.Size = new System.Drawing.Size(75, 50);
            this.titleLbl.TabIndex = 0;
            this.titleLbl.Text = "Title";
            this.titleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resetBtnPnl
            // 
            this.resetBtnPnl.Controls.Add(this.resetBtn);
            this.resetBtnPnl.Dock = System.Windows.Forms.DockStyle.Right;
            this.resetBtnPnl.Location = new System.Drawing.Point(331, 0);
            this.resetBtnPnl.Name = "resetBtnPnl";
            this.resetBtnPnl.Size = new System.Drawing.Size(33, 50);
            this.resetBtnPnl.TabIndex = 3;
            // 
            // resetBtn
            // 
            this.resetBtn.Image = ((System.Drawing.Image)(resources.GetObject("resetBtn.Image")));
            this.resetBtn.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.resetBtn.Location = new System.Drawing.Point(5, 14);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(23, 23);
            this.resetBtn.TabIndex = 0;
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // valueBxPnl
            // 
            this.valueBxPnl.Controls.Add(this.valueBx);
            this.valueBxPnl.Dock = System.Windows.Forms.DockStyle.Right;
            this.valueBxPnl.Location = new System.Drawing.Point(261, 0);
            this.valueBxPnl.Name = "valueBxPnl";
            this.valueBxPnl.Size = new System.Drawing.Size(70, 50);
            this.valueBxPnl.TabIndex = 2;
            // 
            // valueBx
            // 
            this.valueBx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valueBx.Location = new System.Drawing.Point(6, 15);
            this.valueBx.Name = "valueBx";
            this.valueBx.Size = new System.Drawing.Size(60, 20);
            this.valueBx.TabIndex = 0;
            this.valueBx.ValueChanged += new System.EventHandler(this.valueBx_ValueChanged);
            // 
            // valueBarPnl
            // 
            this.valueBarPnl.Controls.Add(this.valueBar);
            this.valueBarPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueBarPnl.Location = new System.Drawing.Point(75, 0);
            this.valueBarPnl.Name = "valueBarPnl";
            this.valueBarPnl.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.valueBarPnl.Size = new System.Drawing.Size(186, 50);
            this.valueBarPnl.TabIndex = 1;
            // 
            // valueBar
            // 
            this.valueBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueBar.Location = new System.Drawing.Point(0, 5);
            this.valueBar.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.valueBar.Maximum = 100;
            this.valueBar.Name = "valueBar";
            this.valueBar.Size = new System.Drawing.Size(186, 45);
            this.valueBar.TabIndex = 0;
            this.valueBar.TickFrequency = 10;
            this.valueBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.valueBar.Scroll += new System.EventHandler(this.valueBar_Scroll);
            // 
            // IntegerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.valueBarPnl);
            this.Controls.Add(this.valueBxPnl);
            this.Controls.Add(this.resetBtnPnl);
            this.Controls.Add(this.titleLbl);
            this.Name = "IntegerControl";
            this.Size = new System.Drawing.Size(364, 50);
            this.resetBtnPnl.ResumeLayout(false);
            this.valueBxPnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valueBx)).EndInit();
            this.valueBarPnl.ResumeLayout(false);
            this.valueBarPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueBar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label titleLbl;
        private System.Windows.Forms.Panel resetBtnPnl;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Panel valueBxPnl;
        private System.Windows.Forms.NumericUpDown valueBx;
        private System.Windows.Forms.Panel valueBarPnl;
        private System.Windows.Forms.TrackBar valueBar;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
