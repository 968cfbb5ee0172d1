/*
 * Draws list rows as plain item names without icons. Create puts the shared view in List mode and
 * removes the small image list. Update refreshes through the base and resizes the column. DrawItem
 * paints background, highlight and text through the base helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using SE.IO.Enums;
using SE.IO.Items;

namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    public class ViewListNoIcons : ViewListBase
    {
        // create object and memorize base, check images settings versus view style
        public ViewListNoIcons()
        {
            m_bCheckImages16 = false;
            m_bCheckImages96 = false;
        }
        public override bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
        {
            if (base.Create(oBaseView, oPaintSettings) == false)
                return false;
            m_oBaseView.View = System.Windows.Forms.View.List;
            // Without an image list, rows are only as tall as the font needs.
            m_oBaseView.SmallImageList = null;
            return true;
        }
        public override bool Update()
        {
            base.Update();

            // size columns
            base.SetColumnsWidthAuto(4, 230);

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

            // cleanup
            DrawItemBackground(e);

            // prepare positions
            float fItemLeft = (int)(0.5 + e.Bounds.Left);
            float fItemTop = (int)(0.5 + e.Bounds.Top);
            // The row width follows the measured text, rounded up by 2.5, not the item bounds.
            float fItemWidth = (int)(2.5 + e.Graphics.MeasureString(e.Item.Text, e.Item.Font).Width);
            float fItemHeight = (int)(0.5 + e.Bounds.Height);

            // draw highlight
            fItemWidth -= (float)Math.Max(0, fItemLeft + fItemWidth - e.Bounds.Right + 1);
            DrawItemHilight(e, fItemLeft, fItemTop, fItemWidth, fItemHeight);

            // draw text
            DrawItemText(e, oItem, fItemLeft, fItemTop, fItemWidth, fItemHeight);

            return true;
        }
    }
}
