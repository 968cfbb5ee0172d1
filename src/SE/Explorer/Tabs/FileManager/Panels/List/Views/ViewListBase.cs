/*
 * Shared behaviour for the list-style file views. Unmodified Left and Right become jumps to the
 * first or last item. Drawing helpers paint a row as background, then highlight, then text, and
 * the icon and no-icon list views call them in that order from their DrawItem. The single list
 * column is sized to the widest item name. Every member works on m_oBaseView and m_oPaintSettings
 * from the ViewUpdateImages base, so the view must already be created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    public class ViewListBase : ViewUpdateImages
    {
        /// <summary>
        /// Returns true when the key was consumed. Only unmodified Left and Right are handled. Any
        /// other key, or an empty selection, falls through to the list view's own navigation.
        /// </summary>
        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (IsValid == false)
                return false;

            // In a single-column list, Left jumps straight to the first item. With many columns it
            // jumps only when the selected item already sits in the first column, meaning it has
            // the same X as item 0. Otherwise the key stays unhandled and the list moves one
            // column left as usual.
            if (oEventArgs.Control == false && oEventArgs.Alt == false && oEventArgs.Shift == false &&
                oEventArgs.KeyCode == Keys.Left) // move to start
            {
                if (m_oBaseView.SelectedIndex < 0)
                    return false;
                bool bSetNewIndex = m_oBaseView.HasManyColumns == false;
                if (bSetNewIndex == false)
                    if (m_oBaseView.Items[m_oBaseView.SelectedIndex].Position.X == 
                        m_oBaseView.Items[0].Position.X)
                        bSetNewIndex = true;

                if (bSetNewIndex == true)
                {
                    m_oBaseView.SelectedIndex = 0;
                    oEventArgs.Handled = true;
                }
            }
            // Mirror of the Left case: jump to the last item when there is one column, or when the
            // selection is already in the last item's column.
            if (oEventArgs.Control == false && oEventArgs.Alt == false && oEventArgs.Shift == false &&
                oEventArgs.KeyCode == Keys.Right) // move to end
            {
                if (m_oBaseView.SelectedIndex < 0)
                    return false;
                bool bSetNewIndex = m_oBaseView.HasManyColumns == false;
                if (bSetNewIndex == false)
                    if (m_oBaseView.Items[m_oBaseView.SelectedIndex].Position.X ==
                        m_oBaseView.Items[m_oBaseView.Items.Count - 1].Position.X)
                        bSetNewIndex = true;

                if (bSetNewIndex == true)
                {
                    m_oBaseView.SelectedIndex = m_oBaseView.Items.Count - 1;
                    oEventArgs.Handled = true;
                }
            }
            // Also reports true if an earlier handler had already set Handled.
            return oEventArgs.Handled;
        }
        protected void DrawItemBackground(DrawListViewItemEventArgs e)
        {
            e.DrawBackground();
        }
        /// <summary>
        /// Selected rows are filled with the active highlight while the list has focus and with the
        /// inactive brush otherwise. The focused row also gets an outline.
        /// </summary>
        protected void DrawItemHilight(DrawListViewItemEventArgs e, float fItemLeft, float fItemTop, float fItemWidth, float fItemHeight)
        {
            if (e.Item.Selected == true)
            {
                if (m_oBaseView.Focused == true)
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemHighlight, fItemLeft, fItemTop, fItemWidth, fItemHeight);
                else
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemInactive, fItemLeft, fItemTop, fItemWidth, fItemHeight);
            }
            if (e.Item.Focused == true)
            {
                // Width and height are reduced by one because DrawRectangle also covers the far
                // edge pixel, and this keeps the outline inside the filled area.
                e.Graphics.DrawRectangle(m_oPaintSettings.PenItemFocused, fItemLeft, fItemTop, fItemWidth - 1, fItemHeight - 1);
            }
        }
        /// <summary>
        /// Picks the text brush in priority order. A marked item (Attributes.Selected, which is
        /// separate from list selection) keeps its mark colour. An unselected row uses the plain
        /// file or folder colour. A selected row in a focused list uses highlight text. A selected
        /// row in an unfocused list falls back to BrushItemText.
        /// </summary>
        protected void DrawItemText(DrawListViewItemEventArgs e, SE.IO.Items.ItemBase oItem, float fItemLeft, float fItemTop, float fItemWidth, float fItemHeight)
        {
            RectangleF oTextRectangle = new RectangleF(fItemLeft, fItemTop, fItemWidth, fItemHeight);
            // Single line, vertically centred, cut with an ellipsis when the name is wider than
            // the rectangle.
            StringFormat oFormat = new StringFormat();
            oFormat.Alignment = StringAlignment.Near;
            oFormat.LineAlignment = StringAlignment.Center;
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

            e.Graphics.DrawString(e.Item.Text, e.Item.Font, oBrush, oTextRectangle, oFormat);
            oFormat.Dispose();
        }
        /// <summary>
        /// Sets the column to the widest measured name plus nSpacing, capped at nMaxSize. Each
        /// width is rounded up by adding 2.5 before truncation. For example, a longest name of
        /// 120.3 pixels gives 122, and with spacing 22 that becomes 144, under a cap of 250. An
        /// empty list yields just nSpacing. Any exception leaves the width unchanged.
        /// </summary>
        protected void SetColumnsWidthAuto(int nSpacing, int nMaxSize)
        {
            try
            {
                if (m_oBaseView == null)
                    return;
                Graphics oG = m_oBaseView.CreateGraphics();
                if (oG == null)
                    return;
                int nMaxTextLength = 0;
                for (int nIndex = 0; nIndex < m_oBaseView.Items.Count; nIndex++)
                {
                    int nWidth = (int)(2.5 + oG.MeasureString(m_oBaseView.Items[nIndex].Text,
                        m_oBaseView.Items[nIndex].Font).Width);
                    nMaxTextLength = Math.Max(nMaxTextLength, nWidth);
                }
                oG.Dispose();
                SetColumnsWidth(Math.Min(nMaxSize, nMaxTextLength + nSpacing));
            }
            catch 
            {
            }
        }
        protected void SetColumnsWidth(int nPixels)
        {
            try
            {
                if (m_oBaseView == null)
                    return;
                // A List view needs a column to size, so one unnamed column is created on first
                // use.
                if (m_oBaseView.Columns.Count < 1)
                    m_oBaseView.Columns.Add(new ColumnHeader(""));

                // A zero or negative width leaves the current width as it is.
                if (nPixels > 0)
                    m_oBaseView.Columns[0].Width = nPixels;

                // Items stay in the order they were added, because the control does no sorting of
                // its own.
                m_oBaseView.Sorting = SortOrder.None;
            }
            catch 
            {
            }
        }
    }
}
