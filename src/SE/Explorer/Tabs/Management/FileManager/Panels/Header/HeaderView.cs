/*
 * Shows the current item's full path in a link label whose ancestor segments are clickable, and
 * keeps a most-recent-first context menu of up to 10 visited items. ExecuteSetItem is the entry
 * point: it first moves or adds the item in the history menu, then rebuilds the label text and its
 * links. Clicking a path segment with the left button and choosing a history entry both raise
 * ItemSelected with the ItemBase tied to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using SE.IO;
using SE.IO.Items;
using SE.Explorer;
using SE.Explorer.Controls;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.Header
{
    public partial class HeaderView : UserControl
    {
        public event SelectedItemChangedHandler ItemSelected = null;

		public HeaderView()
		{
			InitializeComponent();

            // Hooked after InitializeComponent because the menu is created there.
            contextMenuHistory.Opening += new CancelEventHandler(contextMenuHistory_Opening);
            contextMenuHistory.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuHistory_ItemClicked);
		}

        private void contextMenuHistory_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Entries without a tag are ignored, and any exception thrown by a handler is
            // swallowed.
            if (null == ItemSelected || null == e.ClickedItem || null == e.ClickedItem.Tag)
                return;

            try
            {
                ItemSelected("", e.ClickedItem.Tag as ItemBase, true);
            }
            catch {}
        }

        private void contextMenuHistory_Opening(object sender, CancelEventArgs e)
        {
            // Cancelling keeps an empty history menu from opening.
            if (contextMenuHistory.Items.Count < 1)
                e.Cancel = true;
        }

		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            if (e.Button != MouseButtons.Left)
                return;
            if (null == e.Link || null == e.Link.LinkData || !(e.Link.LinkData is ItemBase))
                return;
            if (null == ItemSelected)
                return;
            
            ItemSelected("", e.Link.LinkData as ItemBase, true);
		}

        public void ExecuteSetItem(ItemBase oItem)
        {
            // Compared by reference: setting the same object again changes nothing, so its history
            // entry is not moved to the top.
            if (m_oItem == oItem)
                return;
            HistoryContextMenuUpdate(oItem);
            m_oItem = oItem;

            ItemBase oItemIterator = oItem;
            List<ItemBase> oListAll = new List<ItemBase>();
            // Collects the item and then its parents, item first; the walk stops before a parent
            // of type Virtual or Unknown, which is left out.
            while (null != oItemIterator)
            {
                oListAll.Add(oItemIterator);
                oItemIterator = oItemIterator.Parent;
                if (null == oItemIterator)
                    break;
                if (oItemIterator.ItemType == ItemTypes.Virtual || oItemIterator.ItemType == ItemTypes.Unknown)
                    break;
            }

            linkLabel.Links.Clear();
            linkLabel.Text = m_oItem.Names.FullName;
            if (linkLabel.Text.Length > 0)
            {
                int nLinkStart = 0;
                // Walks from the outermost ancestor down to index 1, so the current item itself
                // gets no link. Each link spans from the previous ancestor's full-name length to
                // this one's, which matches the label text only when each ancestor's full name is
                // a prefix of the item's; ancestors with names of length 3 and 7 give links over
                // characters 0–2 and 3–6.
                for (int nIterator = oListAll.Count - 1; nIterator > 0;  nIterator--)
                {
                    int nLinkLength = oListAll[nIterator].Names.FullName.Length;
                    // An ancestor name no longer than the previous one ends link building.
                    if (nLinkLength - nLinkStart < 1)
                    {
                        break;
                    }
                    linkLabel.Links.Add(nLinkStart, nLinkLength - nLinkStart, oListAll[nIterator]);
                    nLinkStart = nLinkLength;
                }
            }
            else
            {
                // Items without a full name show their plain Name and get no links.
                linkLabel.Text = m_oItem.Names.Name;
            }
        }

        private void HistoryContextMenuUpdate(ItemBase oItem)
        {
            try
            {
                if (null == oItem)
                    return;
                for (int nIterator = 0; nIterator < contextMenuHistory.Items.Count; nIterator++)
                {
                    // Matched by reference on Tag; a known item is moved to the top instead of
                    // being added twice.
                    if (contextMenuHistory.Items[nIterator].Tag == oItem)
                    {
                        ToolStripItem oItemFound = contextMenuHistory.Items[nIterator];
                        contextMenuHistory.Items.RemoveAt(nIterator);
                        contextMenuHistory.Items.Insert(0, oItemFound);
                        return;
                    }
                }
                string sItemPath = oItem.Names.FullName;
                // Falls back to Label when there is no full name; an item with neither is not
                // recorded.
                if (sItemPath.Length < 1)
                    sItemPath = oItem.Names.Label;
                if (sItemPath.Length < 1)
                    return;
                ToolStripMenuItem oItemNew = new ToolStripMenuItem(sItemPath);
                oItemNew.Tag = oItem;
                contextMenuHistory.Items.Insert(0, oItemNew);
                // Keeps at most 10 entries by dropping the oldest from the bottom.
                while (contextMenuHistory.Items.Count > 10)
                    contextMenuHistory.Items.RemoveAt(contextMenuHistory.Items.Count - 1);
            }
            catch {}
        }

        private ItemBase m_oItem = null;
    }
}
