/*
 * Paints tool strips with bitmap pieces taken from the project resources. When isOnGlass is set
 * and the strip's parent is a Form, item text is filled as a black path and the strip background
 * is cleared to transparent, with a MenuStrip also getting a left, stretched-center and right
 * image bar. Otherwise the base professional renderer paints text and background. Highlighted menu
 * items, drop-down buttons and split buttons get a three-piece layer image whether or not
 * isOnGlass is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using OBVATO.Properties;

namespace OBVATO.Classes
{
    public class cTsRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Enables the glass drawing paths in text and background rendering, but only for strips
        /// whose direct Parent is a Form; other strips fall back to the base renderer even when
        /// this is true.
        /// </summary>
        public bool isOnGlass = false;

        /// <summary>
        /// Pieces of the menu bar background; the widths of the left and right images decide where
        /// the center is stretched and where the right piece lands.
        /// </summary>
        public Bitmap MenuBackgroundLeft = Resources.MenuLeft;
        public Bitmap MenuBackgroundCenter = Resources.MenuCenter;
        public Bitmap MenuBackgroundRight = Resources.MenuRight;

        public cTsRenderer() { }
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (this.isOnGlass && e.ToolStrip.Parent is Form)
            {
                Graphics g = e.Graphics;
                GraphicsPath gp = new GraphicsPath();
                // The style enum is cast to int because AddString takes an int style, and the em
                // size passed is the font size plus 3.
                gp.AddString(e.Text, e.TextFont.FontFamily, (int)e.TextFont.Style,
                    e.TextFont.Size + 3, e.TextRectangle, StringFormat.GenericDefault);
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.FillPath(Brushes.Black, gp);
                gp.Dispose();
            }
            else
                base.OnRenderItemText(e);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (this.isOnGlass && e.ToolStrip.Parent is Form)
            {
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                // Clearing to transparent comes before any drawing, so on a non-MenuStrip strip
                // nothing else is painted.
                e.Graphics.Clear(Color.Transparent);

                if (e.ToolStrip is MenuStrip)
                {
                    // Only left-aligned items count toward the bar width; right-aligned items sit
                    // outside the painted bar.
                    int lItemsAvailableWidth = 0;
                    foreach (ToolStripItem item in e.ToolStrip.Items)
                        if (item.Alignment == ToolStripItemAlignment.Left)
                            lItemsAvailableWidth += item.Width;

                    int lItemsTotalWidth = lItemsAvailableWidth +
                        this.MenuBackgroundLeft.Width + this.MenuBackgroundRight.Width;
                    // Clamps so the bar plus edges fits the strip. Example: items 40+60=100, edges
                    // 10+10, total 120 on a 110-wide strip gives 90; center is drawn from x=10
                    // with width 80 and the right piece at x=90.
                    if (lItemsTotalWidth > e.ToolStrip.Width)
                        lItemsAvailableWidth = e.ToolStrip.Width -
                            (this.MenuBackgroundLeft.Width + this.MenuBackgroundRight.Width);
                    // Checked after the strip-width clamp and against the same unclamped total, so
                    // when both apply the MaximumSize result wins.
                    if (e.ToolStrip.MaximumSize.Width > 0 &&
                        lItemsTotalWidth > e.ToolStrip.MaximumSize.Width)
                        lItemsAvailableWidth = e.ToolStrip.MaximumSize.Width -
                            (this.MenuBackgroundLeft.Width + this.MenuBackgroundRight.Width);
                    // No bar is drawn when there are no left-aligned items or the clamps leave no
                    // room.
                    if (lItemsAvailableWidth > 0)
                    {
                        e.Graphics.DrawImage(this.MenuBackgroundLeft, Point.Empty);
                        // The center keeps its own bitmap height rather than the strip height, and
                        // the edges are drawn at their natural size.
                        e.Graphics.DrawImage(this.MenuBackgroundCenter, new Rectangle(
                                this.MenuBackgroundLeft.Width, 0,
                            lItemsAvailableWidth - this.MenuBackgroundRight.Width,
                            this.MenuBackgroundCenter.Height));
                        e.Graphics.DrawImage(this.MenuBackgroundRight,
                            new Point(lItemsAvailableWidth, 0));
                    }
                }
            }
            else
                base.OnRenderToolStripBackground(e);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // Draws only for an enabled item that is selected or pressed, and never calls the
            // base, so idle items get no background at all.
            if (!(e.Item.Selected || e.Item.Pressed) || !e.Item.Enabled)
            {
                return;
            }

            Bitmap leftImage = Resources.LayerLeft;
            Bitmap rightImage = Resources.LayerRight;
            Bitmap fillImage = Resources.LayerMiddle;

            //Set up rendering quality
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            //Figure out the width of the fill area
            Rectangle fillRect = new Rectangle(0, 0, e.Item.Width, e.Item.Height);
            // Example: item width 80 with 4-pixel edges gives a fill starting at x=4, which
            // becomes 72 wide after the right edge is removed, and the right edge is drawn at
            // x=76.
            fillRect.Width -= leftImage.Width;
            fillRect.X += leftImage.Width;

            //Draw the left edge
            e.Graphics.DrawImage(leftImage, new Rectangle(0, 0, leftImage.Width, e.Item.Height));

            //Draw the right edge
            fillRect.Width -= rightImage.Width;
            // Both edge images are stretched vertically to the item height.
            e.Graphics.DrawImage(rightImage, new Rectangle(e.Item.Width - rightImage.Width, 0, rightImage.Width, e.Item.Height));

            //Draw the center
            e.Graphics.DrawImage(fillImage, fillRect);
            // The three images are fetched at the start and disposed at the end of each call.
            leftImage.Dispose(); rightImage.Dispose(); fillImage.Dispose();
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Unlike menu items, there is no Enabled check here, so a disabled drop-down button
            // that is selected or pressed still gets the layer.
            if (!(e.Item.Selected || e.Item.Pressed))
            {
                return;
            }

            Bitmap leftImage = Resources.LayerLeft;
            Bitmap rightImage = Resources.LayerRight;
            Bitmap fillImage = Resources.LayerMiddle;

            //Set up rendering quality
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            //Figure out the width of the fill area
            Rectangle fillRect = new Rectangle(0, 0, e.Item.Width, e.Item.Height);
            fillRect.Width -= leftImage.Width;
            fillRect.X += leftImage.Width;

            //Draw the left edge
            e.Graphics.DrawImage(leftImage, new Rectangle(0, 0, leftImage.Width, e.Item.Height));

            //Draw the right edge
            fillRect.Width -= rightImage.Width;
            e.Graphics.DrawImage(rightImage, new Rectangle(e.Item.Width - rightImage.Width, 0, rightImage.Width, e.Item.Height));

            //Draw the center
            e.Graphics.DrawImage(fillImage, fillRect);
            leftImage.Dispose(); rightImage.Dispose(); fillImage.Dispose();
        }

        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // The base background is painted first, so the layer image is drawn on top of it only
            // while the button is highlighted.
            base.OnRenderSplitButtonBackground(e);

            if (!(e.Item.Selected || e.Item.Pressed))
            {
                return;
            }

            Bitmap leftImage = Resources.LayerLeft;
            Bitmap rightImage = Resources.LayerRight;
            Bitmap fillImage = Resources.LayerMiddle;

            //Set up rendering quality
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            //Figure out the width of the fill area
            Rectangle fillRect = new Rectangle(0, 0, e.Item.Width, e.Item.Height);
            fillRect.Width -= leftImage.Width;
            fillRect.X += leftImage.Width;

            //Draw the left edge
            e.Graphics.DrawImage(leftImage, new Rectangle(0, 0, leftImage.Width, e.Item.Height));

            //Draw the right edge
            fillRect.Width -= rightImage.Width;
            e.Graphics.DrawImage(rightImage, new Rectangle(e.Item.Width - rightImage.Width, 0, rightImage.Width, e.Item.Height));

            //Draw the center
            e.Graphics.DrawImage(fillImage, fillRect);
            // After the layer, the splitter area is filled with a mostly opaque blue and the down
            // arrow is redrawn in an 11 by 10 box starting 1 pixel inside the splitter at y=5,
            // since the fill covers the arrow the base painted.
            leftImage.Dispose(); rightImage.Dispose(); fillImage.Dispose();

            //Change the bit where the arrow is
            using (SolidBrush splitBrush = new SolidBrush(Color.FromArgb(241, 117, 172, 227)))
                e.Graphics.FillRectangle(splitBrush, (e.Item as ToolStripSplitButton).SplitterBounds);

            //Draw the arrow
            this.DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics, e.Item, new Rectangle((e.Item as ToolStripSplitButton).SplitterBounds.X + 1, 5, 11, 10), Color.Black, ArrowDirection.Down));
        }
    }
}
