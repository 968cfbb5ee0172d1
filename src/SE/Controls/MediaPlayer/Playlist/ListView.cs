/*
 * Reorders playlist entries live while the mouse drags them, and marks one entry, the selected
 * index, in bold and scrolls it into view. OnItemDrag records the dragged entry and the bold one.
 * Each OnMouseMove then moves the dragged entry under the cursor through DragMove. OnMouseUp
 * raises ItemOrderChanged and rereads the bold entry's new index. The bold entry is held by
 * reference during a drag because its index shifts as rows move.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SE.Controls.MediaPlayer.Playlist
{
    public class ListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Backing delegate for ItemOrderChanged, invoked directly from OnMouseUp.
        /// </summary>
        private EventHandler m_oItemOrderChanged = null;
        /// <summary>
        /// Index of the bold entry, or negative for none; other methods read it as the current
        /// index of m_oItemSelected.
        /// </summary>
        private int m_nSelectedIndex = -1;
        private ListViewItem m_oItemDrag = null;
        private ListViewItem m_oItemSelected = null;

        public event EventHandler ItemOrderChanged
        {
            add { m_oItemOrderChanged += value; }
            remove { m_oItemOrderChanged -= value; }
        }

        public ListView() : base()
        {
            // These styles cut flicker while rows are removed and reinserted on every mouse move.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            m_oItemDrag = e.Item as ListViewItem;
            if (m_oItemDrag == null) return;
            // The bold entry is kept as an object, not an index, so OnMouseUp can find it wherever
            // the drag moves it.
            if (m_nSelectedIndex >= 0 && m_nSelectedIndex < this.Items.Count) m_oItemSelected = this.Items[m_nSelectedIndex]; else m_oItemSelected = null;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Raised whenever a drag was in progress, even if no row moved, with null event
            // arguments.
            if (m_oItemDrag != null && m_oItemOrderChanged != null) m_oItemOrderChanged(this, null);
            if (null != m_oItemSelected)
                m_nSelectedIndex = Items.IndexOf(m_oItemSelected);
            m_oItemSelected = null;
            m_oItemDrag = null;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (null != m_oItemDrag)
                DragMove();
        }
        private void DragMove()
        {
            // Reads the live cursor position rather than mouse event arguments.
            System.Drawing.Point oPointSender = this.PointToClient(Cursor.Position);
            ListViewItem oItem = GetItemAt(oPointSender.X, oPointSender.Y);
            if (oItem == null) return;
            // Starts a drag from the entry under the cursor when OnItemDrag has not set one.
            if (m_oItemDrag == null)
            {
                m_oItemDrag = oItem;
                if (m_nSelectedIndex >= 0 && m_nSelectedIndex < this.Items.Count) m_oItemSelected = this.Items[m_nSelectedIndex]; else m_oItemSelected = null;
            }
            BeginUpdate();
            int nIndex;
            if (this.ShowGroups == false)
            {
                // Example: with A,B,C,D,E, dragging B over D (index 3) removes B to give A,C,D,E,
                // then inserting at 3 gives A,C,D,B,E.
                nIndex = oItem.Index;
                if (Items.IndexOf(m_oItemDrag) >= 0)
                    Items.Remove(m_oItemDrag);
                Items.Insert(nIndex, m_oItemDrag);
            }
            else
            {
                nIndex = oItem.Index;
                System.Windows.Forms.ListViewGroup oGroup = oItem.Group;
                if (null != oGroup)
                {
                    int nIndex1 = oGroup.Items.IndexOf(oItem);
                    int nIndex2 = oGroup.Items.IndexOf(m_oItemDrag);
                    // Rows only move when both entries share the hovered entry's group and differ
                    // in position, so dragging across groups moves nothing.
                    if (nIndex1 >= 0 && nIndex2 >= 0 && nIndex1 != nIndex2)
                    {
                        List<System.Windows.Forms.ListViewItem> oItems = new List<System.Windows.Forms.ListViewItem>();
                        for (int i = 0; i < oGroup.Items.Count; i++)
                            oItems.Add(oGroup.Items[i]);
                        oItems.Remove(m_oItemDrag);
                        // Found a change to do - do it here
                        if (nIndex1 >= oGroup.Items.Count)
                            oItems.Add(m_oItemDrag);
                        else
                            oItems.Insert(nIndex1, m_oItemDrag);
                        // Removes the dragged entry at its group position and reinserts it where
                        // the hovered entry was.
                        oGroup.Items.RemoveAt(nIndex2);
                        oGroup.Items.Insert(nIndex1, m_oItemDrag);
                    }
                }
            }
            EndUpdate();
        }
        public int SelectedIndex
        {
            set { SelectItem(value); }
            get
            {
                return m_nSelectedIndex;
            }
        }
        public void SelectItem(int nIndex)
        {
            try
            {
                // Indexes past the end are ignored; a negative index clears the stored index but
                // leaves the fonts unchanged.
                if (nIndex >= Items.Count) return;
                BeginUpdate();
                m_nSelectedIndex = nIndex;
                if (m_nSelectedIndex >= 0)
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        if (m_nSelectedIndex == i)
                        {
                            // Only the chosen row becomes bold, and any other bold row is reset to
                            // regular, so at most one stays bold.
                            if (Items[i].Font.Style != FontStyle.Bold) Items[i].Font = new Font(this.Font, FontStyle.Bold);
                        }
                        else
                        {
                            if (Items[i].Font.Style == FontStyle.Bold) Items[i].Font = new Font(this.Font, FontStyle.Regular);
                        }
                    }
                    Items[nIndex].EnsureVisible();
                }
                EndUpdate();
            }
            catch { }
        }
    }
}
