/*
 * Common drawing for the thumbnail views. Each tile gets, in this order, background, selection
 * highlight, a scaled image, a bottom-aligned name, and a translucent overlay for marked items.
 * Subclasses only set the tile size and margin in Create. The constructor turns the base flag for
 * 96-pixel images on and the one for 16-pixel images off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SE.IO.Enums;
using SE.IO.Items;

namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    public class ViewThumbnailsBase : ViewUpdateImages
    {
        /// <summary>
        /// Pixels kept free around the image; the subclasses set 2 or 6.
        /// </summary>
        protected int m_nMarginSize = 6;

        public ViewThumbnailsBase ()
        {
            m_bCheckImages16 = false;
            m_bCheckImages96 = true;
        }

        public override bool DrawItem(DrawListViewItemEventArgs e)
        {
            if (e.Item == null || e.Item.Tag == null)
                return false;
            ItemBase oItem = e.Item.Tag as ItemBase;
            if (oItem == null)
                return false;
            if (IsValid == false)
                return false;

            this.DrawItemBackground(e);
            this.DrawItemHilight(e);
            this.DrawItemImage(e, oItem);
            this.DrawItemText(e, oItem);
            // Drawn last so the mark colour tints both the image and the text.
            this.DrawItemSelection(e, oItem);

            return true;
        }

        protected void DrawItemBackground(DrawListViewItemEventArgs e)
        {
            e.DrawBackground();
        }
        /// <summary>
        /// The highlight and focus outline cover the whole tile. The outline is one pixel smaller
        /// so DrawRectangle's far edges stay inside.
        /// </summary>
        protected void DrawItemHilight(DrawListViewItemEventArgs e)
        {
            if (e.Item.Selected == true)
            {
                if (m_oBaseView.Focused == true)
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemHighlight, e.Bounds);
                else
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemInactive, e.Bounds);
            }
            if (e.Item.Focused == true)
            {
                e.Graphics.DrawRectangle(m_oPaintSettings.PenItemFocused,
                    e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
            }
        }
        protected void DrawItemImage(DrawListViewItemEventArgs e, ItemBase oItem)
        {
            // The parent entry gets no image.
            if (e.Item.Text == "..")
                return;

            Image oImage = oItem.Images.Large;
            if (oImage == null)
                return;

            // size
            Size oSize = new Size(
                e.Bounds.Width - 2 * m_nMarginSize,
                e.Bounds.Height - 2 * m_nMarginSize - 17);
            double fFactor = Math.Min(
                oSize.Width / (double)oImage.Width,
                oSize.Height / (double)oImage.Height);
            // Capped at 1 so small images are never enlarged. Example: a 96x96 tile with margin 6
            // gives an 84x67 area. A 256x128 image then scales by 0.328 to 84x42 and is centred 12
            // pixels down inside the area.
            fFactor = Math.Min(1, fFactor);
            int nNewWidth = (int)(fFactor * oImage.Width);
            int nNewHeight = (int)(fFactor * oImage.Height);

            // position
            int nLeft = e.Bounds.Left + m_nMarginSize + (oSize.Width - nNewWidth) / 2;
            int nTop = e.Bounds.Top + m_nMarginSize + (oSize.Height - nNewHeight) / 2;

            // draw
            e.Graphics.DrawImage(oImage, nLeft, nTop, nNewWidth, nNewHeight);
        }
        /// <summary>
        /// Uses the same brush priority as the list views. The name is centred horizontally and
        /// placed on one line at the bottom of the tile, cut with an ellipsis.
        /// </summary>
        protected void DrawItemText(DrawListViewItemEventArgs e, ItemBase oItem)
        {
            StringFormat oFormat = new StringFormat();
            oFormat.Alignment = StringAlignment.Center;
            oFormat.LineAlignment = StringAlignment.Far;
            oFormat.Trimming = StringTrimming.EllipsisCharacter;
            oFormat.FormatFlags = StringFormatFlags.NoWrap;

            Brush oBrush = null;
            if (oItem.ItemType == SE.IO.ItemTypes.File)
            {
                if (oItem.Attributes.Selected == true)
                    oBrush = m_oPaintSettings.BrushFileSelected;
                else if (e.Item.Selected == false)
                    oBrush = m_oPaintSettings.BrushFile;
                else if (m_oBaseView.Focused == true)
                    oBrush = m_oPaintSettings.BrushItemHighlightText;
            }
            else
            {
                if (oItem.Attributes.Selected == true)
                    oBrush = m_oPaintSettings.BrushFolderSelected;
                else if (e.Item.Selected == false)
                    oBrush = m_oPaintSettings.BrushFolder;
                else if (m_oBaseView.Focused == true)
                    oBrush = m_oPaintSettings.BrushItemHighlightText;
            }

            if (oBrush == null)
                oBrush = m_oPaintSettings.BrushItemText;

            e.Graphics.DrawString(e.Item.Text, e.Item.Font, oBrush, e.Bounds, oFormat);
            oFormat.Dispose();
        }

        protected void DrawItemSelection(DrawListViewItemEventArgs e, ItemBase oItem)
        {
            if (oItem.Attributes.Selected == true)
            {
                if (oItem.ItemType == SE.IO.ItemTypes.File)
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushFileSelectedTransparent, e.Bounds);
                else
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushFolderSelectedTransparent, e.Bounds);
            }

        }
    }
}
