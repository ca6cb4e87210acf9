/*
 * Shows a bitmap centred on a white mat with a tiled drop shadow and an optional gloss overlay,
 * shrinking it to fit but never enlarging it. While Downloading is true, a 100 ms timer renders
 * one of 18 spinner frames plus a message into a fresh bitmap and assigns it to Image. The
 * animation therefore goes through the same painting path as a real picture. The step counter and
 * the image field are shared between the timer handler, GenDownloading and OnPaint. Turning
 * Downloading off stops and releases the timer and restores the placeholder.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OBVATO.Controls;
using OBVATO.Properties;

namespace OBVATO {
    public class ThumbnailDisplay : UserControl {

        #region Properties
        private string _downloadingMessage = "Downloading Image...";
        public string DownloadingMessage {
            get { return this._downloadingMessage; }
            set { this._downloadingMessage = value; }
        }

        /// <summary>
        /// Created when Downloading is switched on and released when it is switched off or the
        /// control is disposed.
        /// </summary>
        private Timer downloadingTimer;

        bool _downloading = false;
        public bool Downloading {
            get { return this._downloading; }
            set {
                if(value == true){
                    // An existing timer is reused; otherwise a new one is created.
                    if (this.downloadingTimer == null) this.downloadingTimer = new Timer();
                    this.downloadingTimer.Interval = 100;
                    this.downloadingTimer.Tick += new System.EventHandler(downloadingTimer_Tick);
                    this.downloadingTimer.Start();
                } else {
                    if(this.downloadingTimer != null) {
                        this.downloadingTimer.Stop();
                        this.downloadingTimer.Dispose();
                        this.downloadingTimer = null;
                        // Assigning null through Image restores the placeholder bitmap and
                        // repaints, which clears the last spinner frame.
                        Image = null;
                    }
                }
                this._downloading = value;
            }
        }

        private Bitmap image = Resources.NoImageAvailable_16_9;
        [Browsable(true)]
        public Bitmap Image { 
            get {return this.image;}
            // Null falls back to the placeholder, so image is never null for CalcImageSize and
            // OnPaint. Refresh repaints at once rather than waiting for the next paint message.
            set { if(value != null) image = value; else image = Resources.NoImageAvailable_16_9; this.Refresh(); }
        }

        private bool showGloss = true;
        [Browsable(true)]
        public bool ShowGloss {
            get {return this.showGloss;}
            set { this.showGloss = value; this.Refresh(); }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Returns the size to draw the picture at. retVal tracks the outer frame (picture plus 5
        /// pixels) and fileSize the picture itself. If the frame comes within 3 pixels of the
        /// control's width, and then of its height, both are scaled down by their own aspect
        /// ratios. Example: a 400x225 picture in a 210x122 control gives a 405x230 frame, scaled to
        /// 207x117, and the picture becomes 202x113. The height check then passes because 117 &lt;
        /// 119.
        /// </summary>
        private Size CalcImageSize(){
            Size retVal = this.image.Size ;
            retVal.Width += 5;
            retVal.Height += 5;
            Size fileSize = this.image.Size;
            if(retVal.Width >= this.Width-3) {
                float aspectRatio = ((float)retVal.Width / (float)retVal.Height);
                retVal.Width = this.Width-3;
                retVal.Height = (int)(retVal.Width / aspectRatio);
                aspectRatio = ((float)fileSize.Width / (float)fileSize.Height);
                fileSize.Width = (retVal.Width - 5);
                fileSize.Height = (int)(fileSize.Width / aspectRatio);
            }
            // Uses the frame as already reduced by the width step, so a picture too large in both
            // directions ends up satisfying both limits.
            if(retVal.Height >= this.Height - 3){
                float aspectRatio = ((float)retVal.Width / (float)retVal.Height);
                retVal.Height = this.Height - 3;
                retVal.Width = (int)(retVal.Height * aspectRatio);
                aspectRatio = ((float)fileSize.Width / (float)fileSize.Height);
                fileSize.Height = (retVal.Height - 5);
                fileSize.Width = (int)(fileSize.Height * aspectRatio);
            }
            return fileSize;
        }

        /// <summary>
        /// Draws one spinner frame and the downloading message onto g and disposes g at the end, so
        /// the caller hands over ownership of the Graphics. s is the size of the target bitmap.
        /// </summary>
        private void GenDownloading(Graphics g, SizeF s) {
            Bitmap img = null;
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.CompositingQuality = CompositingQuality.HighQuality;
            // step stays within 0–17 because of the wrap at the end of this method, so img is
            // always set before it is drawn.
            switch(step){
                case 0: img = spinnerResources.busy00; break;
                case 1: img = spinnerResources.busy01; break;
                case 2: img = spinnerResources.busy02; break;
                case 3: img = spinnerResources.busy03; break;
                case 4: img = spinnerResources.busy04; break;
                case 5: img = spinnerResources.busy05; break;
                case 6: img = spinnerResources.busy06; break;
                case 7: img = spinnerResources.busy07; break;
                case 8: img = spinnerResources.busy08; break;
                case 9: img = spinnerResources.busy09; break;
                case 10: img = spinnerResources.busy10; break;
                case 11: img = spinnerResources.busy11; break;
                case 12: img = spinnerResources.busy12; break;
                case 13: img = spinnerResources.busy13; break;
                case 14: img = spinnerResources.busy14; break;
                case 15: img = spinnerResources.busy15; break;
                case 16: img = spinnerResources.busy16; break;
                case 17: img = spinnerResources.busy17; break;
            }
            // The spinner is centred horizontally at one third of the height.
            g.DrawImage(img, new PointF(s.Width / 2 - img.Width / 2f, (s.Height / 3) - img.Height / 2f));
            img.Dispose();
            float fontSize = 12;
            Font f = new Font("Arial", fontSize);
            // Measuring inside a 200x69 layout box lets long text wrap. The loop then shrinks the
            // font one point at a time while the text is wider than the bitmap, going from 12
            // points down to at least 4.
            SizeF testSize = g.MeasureString(this._downloadingMessage, f, new SizeF(200, 69));
            while(testSize.Width > s.Width) {
                if (fontSize < 5) break;
                fontSize--;
                f.Dispose();
                f = new Font("Arial", fontSize);
                testSize = g.MeasureString(this._downloadingMessage, f, new SizeF(200, 69));
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 124, 114)))
                g.DrawString(this._downloadingMessage, f, brush, new RectangleF(s.Width / 2 - testSize.Width / 2, ((s.Height / 3) * 2) - testSize.Height / 2, testSize.Width, testSize.Height));
            // Advances to the next of the 18 frames, wrapping 17 back to 0 for the next tick.
            if(step == 17) step = 0;else step++;
            g.Dispose();
            f.Dispose();
        }
        #endregion

        #region Events
        public ThumbnailDisplay(){
            InitializeComponent();
            // Double buffering is on, so the repaints caused by each timer tick are drawn
            // off-screen first.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // pos centres the picture in the control, and r is the rectangle it is drawn into.
            Size fileSize = CalcImageSize();
            Point pos = new Point(this.Width / 2 - fileSize.Width / 2, this.Height / 2 - fileSize.Height / 2);
            Rectangle r = new Rectangle(pos, fileSize);
            // The shadow bitmap is used as a 3x3 grid of 3-pixel tiles. The four corner tiles are
            // copied unchanged and the four edge tiles are stretched along the sides, forming a
            // ring 2 to 5 pixels outside the picture.
            Bitmap shadow = Resources.ExtDropShadow9x9;
            e.Graphics.DrawImage(shadow, new Rectangle(pos.X - 5, pos.Y - 5, 3, 3), new Rectangle(0, 0, 3, 3), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(shadow, new Rectangle(r.Right + 2, pos.Y - 5, 3, 3), new Rectangle(6, 0, 3, 3), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(shadow, new Rectangle(pos.X - 5, r.Bottom + 2, 3, 3), new Rectangle(0, 6, 3, 3), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(shadow, new Rectangle(r.Right + 2, r.Bottom + 2, 3, 3), new Rectangle(6, 6, 3, 3), GraphicsUnit.Pixel);

            // Nearest-neighbour sampling with a half-pixel offset stretches the 3-pixel edge tiles
            // without blending in pixels from neighbouring tiles. Both settings are reset to
            // Default afterwards.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            e.Graphics.DrawImage(shadow, new Rectangle(pos.X - 2, pos.Y - 5, fileSize.Width + 4, 3), new Rectangle(3, 0, 3, 3), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(shadow, new Rectangle(pos.X - 5, pos.Y - 2, 3, fileSize.Height + 4), new Rectangle(0, 3, 3, 3), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(shadow, new Rectangle(r.Right + 2, pos.Y - 2, 3, fileSize.Height + 4), new Rectangle(6, 3, 3, 3), GraphicsUnit.Pixel);
            e.Graphics.DrawImage(shadow, new Rectangle(pos.X - 2, r.Bottom + 2, fileSize.Width + 4, 3), new Rectangle(3, 6, 3, 3), GraphicsUnit.Pixel);

            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;
            shadow.Dispose();

            // The white mat reaches 3 pixels past the picture on every side, between the picture
            // and the shadow.
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(pos.X - 3, pos.Y - 3, fileSize.Width + 6, fileSize.Height + 6));
            e.Graphics.DrawImage(this.image, r);
            if(showGloss){
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                // The gloss region runs along the top edge and down the left edge, one pixel
                // outside the picture. A Bezier from near the bottom-left to near the top-right
                // closes it, so only the upper-left part is highlighted.
                GraphicsPath p = new GraphicsPath();
                p.StartFigure();
                p.AddLine(r.Right + 1, r.Top - 1, r.Left - 1, r.Top - 1);
                p.AddLine(r.Left - 1, r.Top - 1, r.Left - 1, r.Bottom + 1);
                p.AddBezier(r.Left + 2, r.Bottom, r.Left, r.Top + (r.Height / 2), r.Left + (r.Width / 2), r.Top, r.Right, r.Top + 2);
                p.CloseFigure();
                // The gradient fades from white at alpha 124 at the top to alpha 11 at the bottom.
                // Both the path and the brush are disposed after the fill.
                using (p)
                using (LinearGradientBrush gloss = new LinearGradientBrush(
                        new Point(pos.X, pos.Y - 1),
                        new Point(pos.X, r.Bottom),
                        Color.FromArgb(124, Color.White),
                        Color.FromArgb(11, Color.White)
                    ))
                    e.Graphics.FillPath(gloss, p);
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            }
        }

        /// <summary>
        /// Index of the next spinner frame, 0–17, read and advanced by GenDownloading.
        /// </summary>
        int step = 0;
        private void downloadingTimer_Tick(object sender, System.EventArgs e) {
            // The frame bitmap is 10 pixels smaller than the control in each direction, capped at
            // 200 once the control reaches 210. The default 210x122 size gives 200x112, and the
            // 12x12 MinimumSize keeps both sides at 2 or more.
            int newWidth = this.Width - 10;
            int newHeight = this.Height - 10;
            if(this.Width >= 210) newWidth = 200;
            if(this.Height >= 210) newHeight = 200;
            Bitmap img = new Bitmap(newWidth, newHeight);
            GenDownloading(Graphics.FromImage(img), new SizeF(newWidth, newHeight));
            // The previous frame is disposed before the new bitmap replaces it, and the Image
            // setter then repaints.
            this.image.Dispose();
            this.Image = img;
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            // Also releases the timer if the control is disposed while still downloading.
            if(disposing && (downloadingTimer != null)) {
                downloadingTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(12, 12);
            this.Name = "ThumbnailDisplay";
            this.Size = new System.Drawing.Size(210, 122);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
