/*
 * Keeps a set of tool strip items that a subclass places in a shared ToolStrip right after a start
 * item, ordered by text, and shows or hides them together. Create must run first to bind the strip
 * and start item. AddToolStripItem then inserts each item at matching positions in both
 * m_arrToolStripItems and the strip. Clicks wired to ToolStripButton_Click are passed on through
 * ItemClicked, and FindButton and FindItem map between tags and positions.
 */
using System;
using System.Collections.Generic;
using SE.IO.Items;
using System.Windows.Forms;
using System.Drawing;
using static SE.IO.Common;

namespace SE.Explorer.Tabs.Management.FileManager.Controls
{
	/// <summary>Base class that implements most of a system of tool button panels</summary>
	public class ToolStripPanelItems
	{	
		/// <summary>Occurs when the user clicks a ToolStripItem</summary>
		public event EventHandler ItemClicked;

		/// <summary>Handler for the button clicked event.</summary>
		protected void ToolStripButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (null == sender) return;
				if (!(sender is ToolStripItem)) return;
				ToolStripItem toolItem = sender as ToolStripItem;
				if (null == toolItem.Tag) return;
				// The handler receives the item's Tag as sender, not the button. Any exception
				// thrown by a handler is swallowed.
				if (null != ItemClicked) ItemClicked(toolItem.Tag, e);
			}
			catch
			{
			}
		}

		/// <summary>Initializes the panel.</summary>
		/// <param name="oToolStrip">The toolstrip where this side panel is placed.</param>
		public virtual void Create(ToolStrip oToolStrip, ToolStripItem oToolStripItemStart, bool bAddLastSeparator)
		{
			m_oToolStrip = oToolStrip;
			m_oToolStripItemStart = oToolStripItemStart;
			// Empties the list of items first; when no strip is given, no separator is added.
			m_arrToolStripItems.Clear();
			if (null == m_oToolStrip) return;
			if (bAddLastSeparator)
			{
				// The separator has empty text, so every texted item added later is sorted in
				// front of it and it stays last.
				ToolStripSeparator toolSep = new ToolStripSeparator();
				toolSep.Size = new Size(6, 25);
				toolSep.AutoSize = true;
				toolSep.Name = "LastSeparator";
				toolSep.Visible = true;
				AddToolStripItem(toolSep);
			}
		}

		/// <summary>Checks whether items in the panel should be visible</summary>
		/// <returns>False when the items are not visible, true for the oppossite.</returns>
		public bool Visible
		{
			get
			{
				return m_bVisible;
			}
			set
			{
				// Unchanged values are skipped. SetVisible does nothing without a strip, so
				// m_bVisible keeps its old value then.
				if (value == m_bVisible) return;
				SetVisible(value);
			}
		}

		/// <summary>Sets the visibility of the items in the panel</summary>
		/// <param name="bVisible">True when visible</param>
		protected void SetVisible(bool bVisible)
		{
			if (null == m_oToolStrip) return;
			for (int i = 0; i < m_arrToolStripItems.Count; i++) m_arrToolStripItems[i].Visible = bVisible;
			m_bVisible = bVisible;
		}

		/// <summary>Adds a tool item to the panel, sorted by its text after the starting item.</summary>
		/// <param name="oItem">The button</param>
		protected void AddToolStripItem(ToolStripItem oItem)
		{
			if (m_oToolStrip == null || null == oItem) return;

			int iMainIndex = 0;
			if (null != m_oToolStripItemStart)
			{
				iMainIndex = m_oToolStrip.Items.IndexOf(m_oToolStripItemStart);
				// A start item not on the strip counts as position 0.
				if (iMainIndex < 0) iMainIndex = 0;
			}

			int along = m_arrToolStripItems.Count;
			if (oItem.Text.Length > 0)
			{
				int i;
				for (i = 0; i < m_arrToolStripItems.Count; i++)
				{
					// Stops at the first item whose text sorts at or after the new text, or at the
					// first empty-text item such as the separator. E.g. with [Apps, Docs,
					// separator], "Data" gets along = 1; an item with empty text is appended at
					// the end.
					if (String.Compare(oItem.Text, m_arrToolStripItems[i].Text) <= 0 || m_arrToolStripItems[i].Text.Length < 1)
					{
						along = i;
						break;
					}
				}//for
			}
			
			if (along < m_arrToolStripItems.Count) m_arrToolStripItems.Insert(along, oItem);
			else m_arrToolStripItems.Add(oItem);

			// The +1 skips over the start item itself. With the start item at strip index 3 and
			// along = 1, the new item goes to index 5.
			int ii = along + 1 + iMainIndex;
			if (ii < m_oToolStrip.Items.Count) m_oToolStrip.Items.Insert(ii, oItem);
			else m_oToolStrip.Items.Add(oItem);
		}

		/// <summary>Finds a particular item in the list.</summary>
		/// <param name="oItem">The item to look for</param>
		/// <returns>The position in the list, or -1 when not found.</returns>
		protected int FindButton(ItemBase oItem)
		{
			if (null == oItem) return -1;
			for (int i = 0; i < m_arrToolStripItems.Count; i++)
			{
				// Tag is typed as object, so this is a reference comparison.
				if (m_arrToolStripItems[i].Tag == oItem) return i;
			}
			return -1;
		}

		/// <summary>Finds a particular item in the list.</summary>
		/// <param name="oItem">The item to look for</param>
		/// <returns>The position in the list, or -1 when not found.</returns>
		protected int FindItem(ToolStripItem oItem)
		{
			if (oItem == null || null == oItem.Tag) return -1;
			// Returns the position in MyComputer.Items of the object held in the item's Tag,
			// compared by reference.
			for (int i = 0; i < MyComputer.Items.Count; i++)
			{
				if (MyComputer.Items[i] == oItem.Tag) return i;
			}
			return -1;
		}

		/// <summary>The toolstrip control.</summary>
		protected ToolStrip m_oToolStrip = null;

		/// <summary>The starting tool item - used to determine where to place our items.</summary>
		protected ToolStripItem m_oToolStripItemStart = null;

		/// <summary>All the button we place in the tool strip panel</summary>
		protected List<ToolStripItem> m_arrToolStripItems = new List<ToolStripItem>();

		/// <summary>True when the item in the panel are visible, false when hidden</summary>
		protected bool m_bVisible = true;

		/// <summary>Returns the last tool strip item in the collection.</summary>
		public ToolStripItem LastItem
		{
			get
			{
				// With no items yet, the start item is returned, so whatever is placed next still
				// goes after it.
				if (m_arrToolStripItems.Count < 1) return m_oToolStripItemStart;
				else return m_arrToolStripItems[m_arrToolStripItems.Count - 1];
			}
		}
	}//ToolStripPanelItems
}//namespace
