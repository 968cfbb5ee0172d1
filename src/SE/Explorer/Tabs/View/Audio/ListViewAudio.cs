/*
 * A double-buffered ListView for the audio file list that remembers the last selected row and
 * restores it when a click leaves nothing selected. CreateListItem builds rows with an icon
 * column, the name, and a size for files. Owner drawing paints only column 0, as background plus
 * an optional icon, while the other columns use default drawing. In Details view with three
 * columns, resizing stretches the name column to fill the remaining width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.View.Audio
{
    public class ListViewAudio : ListView
    {
        private Brush m_oBrushBackground;
        private Brush m_oBrushHighlight;
        private Brush m_oBrushInactive;

        private bool m_bShowIcons;
        /// <summary>
        /// Turning icons on installs a fresh 18x18 image list, which only makes rows tall enough
        /// for the 16-pixel icon drawn in OnDrawItemIcon. Turning icons off removes the list.
        /// </summary>
        public bool ShowIcons
        {
            get { return m_bShowIcons; }
            set
            {
                m_bShowIcons = value;
                ImageList oldList = this.SmallImageList;
                if (m_bShowIcons == true)
                {
                    this.SmallImageList = new ImageList();
                    this.SmallImageList.ImageSize = new Size(18, 18);
                }
                else
                    this.SmallImageList = null;
                if (oldList != null) oldList.Dispose();
            }
        }

        private int m_nSelectedIndex = -1;
        /// <summary>
        /// The last row that was selected, kept even while nothing is selected. It is -1 until the
        /// first selection.
        /// </summary>
        public int SelectedIndex { get { return m_nSelectedIndex; } }

        public ListViewAudio()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region events

        /// <summary>
        /// A click on empty space clears the selection, so this puts the remembered row back,
        /// clamped to the current item count. For example, a remembered 5 in a list that now holds
        /// 3 items becomes 2. In an empty list the index ends at -1 and nothing is selected.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (this.SelectedIndices.Count < 1)
            {
                if (m_nSelectedIndex < 0)
                    m_nSelectedIndex = 0;
                if (m_nSelectedIndex >= this.Items.Count)
                    m_nSelectedIndex = this.Items.Count - 1;
                if (m_nSelectedIndex >= 0)
                    this.SelectItem(m_nSelectedIndex);
            }
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Only a non-empty selection updates the remembered index, so clearing the selection
            // keeps the previous one.
            if (this.SelectedIndices.Count > 0)
                m_nSelectedIndex = this.SelectedIndices[0];
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // stretch the middle column in details view
            if (this.View == System.Windows.Forms.View.Details && this.Columns.Count == 3)
            {
                // Column 1 gets whatever columns 0 and 2 leave, minus six pixels. A 400-pixel
                // client with columns of 20 and 80 gives 294. A result that is not positive leaves
                // the width alone.
                int nColumn0Width = this.ClientSize.Width - 2 - this.Columns[0].Width - 2 - this.Columns[2].Width - 2;
                if (nColumn0Width > 0)
                    this.Columns[1].Width = nColumn0Width;
            }

            base.OnResize(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            base.OnDrawColumnHeader(e);

            e.DrawDefault = true; // don't play with...
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);

            // Only column 0 is custom painted. It shows background and icon but no text, because
            // the name appears in column 1.
            if (e.ColumnIndex != 0) // first column only
            {
                e.DrawDefault = true;
                return;
            }

            // Rows without an ItemBase tag are drawn the default way.
            SE.IO.Items.ItemBase oItem = e.Item.Tag as SE.IO.Items.ItemBase;
            if (oItem == null)
            {
                e.DrawDefault = true;
                return;
            }

            this.OnDrawItemPrepare();
            this.OnDrawItemBackground(e);
            this.OnDrawItemIcon(e, oItem);
        }

        #endregion
        #region list items

        // item methods

        public ListViewItem CreateListItem(SE.IO.Items.ItemBase oItem)
        {
            ListViewItem oListItem = new ListViewItem();

            oListItem.Tag = oItem;

            oListItem.Text = oItem.Names.Name;
            // Column 1 repeats the name, and OnResize stretches this column. Folders get no size
            // column.
            oListItem.SubItems.Add(oItem.Names.Name); // required (see OnResize)
            if (oItem.ItemType == SE.IO.ItemTypes.File)
            {
                // Files only: the size string in Kb.
                string strFileSize = oItem.Attributes.GetSizeString(SE.IO.SizeTypes.Kb, true);
                oListItem.SubItems.Add(strFileSize);
            }

            return oListItem;
        }
        public void SelectItem(int nIndex)
        {
            try
            {
                // Skips the work when the row is already the only selection, and ignores indexes
                // outside the list.
                if (this.SelectedIndices.Count == 1 && this.SelectedIndices[0] == nIndex)
                    return;
                if (nIndex < 0 || nIndex >= this.Items.Count)
                    return;
                this.Items[nIndex].Selected = true;
                this.Items[nIndex].Focused = true;
                this.Items[nIndex].EnsureVisible();
            }
            catch 
            {
            }
        }

        #endregion
        #region private methods

        private void OnDrawItemPrepare()
        {
            // Brushes are created once on the first draw and then reused, so they keep the colours
            // of that moment.
            if (m_oBrushBackground == null)
                m_oBrushBackground = new SolidBrush(this.BackColor);
            if (m_oBrushHighlight == null)
                m_oBrushHighlight = new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
            if (m_oBrushInactive == null)
                m_oBrushInactive = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
        }
        private void OnDrawItemBackground(DrawListViewSubItemEventArgs e)
        {
            if(e.Item.Selected == false)
                e.Graphics.FillRectangle(m_oBrushBackground, e.Bounds);
            else
            {
                if (this.Focused == true)
                    e.Graphics.FillRectangle(m_oBrushHighlight, e.Bounds);
                else
                    e.Graphics.FillRectangle(m_oBrushInactive, e.Bounds);
            }
        }
        private void OnDrawItemIcon(DrawListViewSubItemEventArgs e, SE.IO.Items.ItemBase oItem)
        {
            // The icon is drawn one pixel in and vertically centred: top plus half the height
            // minus 8, which is half of the 16-pixel icon.
            if (oItem != null && oItem.Images.Image16 != null && m_bShowIcons == true)
                e.Graphics.DrawImage(oItem.Images.Image16, 
                    e.Bounds.Left + 1, e.Bounds.Top + e.Bounds.Height / 2 - 8);
        }
        #endregion
    }
}
