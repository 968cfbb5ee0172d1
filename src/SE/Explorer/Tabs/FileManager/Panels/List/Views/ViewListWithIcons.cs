/*
 * Draws a list row as a 16-pixel icon followed by the item name, and sizes the column to leave
 * room for the icon. Create switches the shared view to List mode with a 16x16 small image list.
 * Update refreshes through the base and then resizes the column. DrawItem paints each row through
 * the base helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

using SE.IO.Enums;
using SE.IO.Items;

namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    public class ViewListWithIcons : ViewListBase
    {
        private const int c_nIconSize = 16;

        // create object and memorize base, check images settings versus view style
        public ViewListWithIcons()
        {
            m_bCheckImages16 = true;
            m_bCheckImages96 = false;
        }
        public override bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
        {
            if (base.Create(oBaseView, oPaintSettings) == false)
                return false;
            m_oBaseView.View = System.Windows.Forms.View.List;
            // The image list is assigned only for its size, which makes rows tall enough for the
            // drawn 16-pixel icons.
            m_oBaseView.SmallImageList = new ImageList();
            m_oBaseView.SmallImageList.ImageSize = new Size(c_nIconSize, c_nIconSize);
            return true;
        }
        public override bool Update()
        {
            base.Update();

            // size columns
            base.SetColumnsWidthAuto ( 6 + c_nIconSize, 250);

            return true;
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

            // prepare positions
            float fItemLeft = (int)(0.5 + e.Bounds.Left);
            float fItemTop = (int)(0.5 + e.Bounds.Top);
            float fItemWidth = (int)(2.5 + e.Graphics.MeasureString(e.Item.Text, e.Item.Font).Width);
            float fItemHeight = (int)(0.5 + e.Bounds.Height);

            // cleanup
            DrawItemBackground(e);

            // draw icon
            if (e.Item.Text != "..")
            {
                if (oItem.Images.Image16 != null)
                {
                    e.Graphics.DrawImage(oItem.Images.Image16,
                        fItemLeft, fItemTop, c_nIconSize, c_nIconSize);
                }
                fItemLeft += c_nIconSize + 1;
            }

            // draw highlight
            fItemWidth -= (float)Math.Max(0, fItemLeft + fItemWidth - e.Bounds.Right + 1);
            DrawItemHilight(e, fItemLeft, fItemTop, fItemWidth, fItemHeight);

            // draw text
            DrawItemText(e, oItem, fItemLeft, fItemTop, fItemWidth, fItemHeight);

            return true;
        }

    }
}
