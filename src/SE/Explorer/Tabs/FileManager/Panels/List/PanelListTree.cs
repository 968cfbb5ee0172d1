/*
 * Fills the list as a tree: the current item and its ancestors come first, with the root at the
 * top, then the current item's children indented one level deeper. The child whose text matches
 * the previous selection is selected; otherwise the current item's own row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SE.IO.Items;
using SE.Classes;
using SE.Explorer.Classes;
using SE.Explorer.Classes.Environment;
using SE.Explorer.Classes.Settings;
using SE.Explorer.Tabs.FileManager.Panels.List.Views;

namespace SE.Explorer.Tabs.FileManager.Panels.List
{
	public class PanelListTree : PanelList
	{
		protected override void UpdateItems()
		{
			if (Item == null)
				return;

			Cursor.Current = Cursors.WaitCursor;

			listViewItems.BeginUpdate();
			listViewItems.Items.Clear();

			ItemBase oBaseItem = Item;

			// Each ancestor is inserted at index 0, so after the loop the root is first and Item
			// is last; indents then follow position, e.g. root 0, its child 1, Item 2, and
			// children 3.
			while (oBaseItem != null)
			{
				ListViewItem oListItem = listViewItems.CreateItem(oBaseItem);
				oBaseItem.Attributes.Selected = false;
				listViewItems.Items.Insert(0, oListItem);

				oBaseItem = oBaseItem.Parent;
			}

			for (int i = 0; i < listViewItems.Items.Count; i++)
				listViewItems.Items[i].IndentCount = i;

			m_nItemIndent = listViewItems.Items.Count;

			// Defaults to Item's own row, the last of the ancestor rows.
			int nSelectedIndex = listViewItems.Items.Count - 1;

			for (int i = 0; i < Item.Items.Count; i++)
			{
				Item.Items[i].Attributes.Selected = false;

				ListViewItem oListItem = listViewItems.CreateItem(Item.Items[i]);

				oListItem.IndentCount = m_nItemIndent;

				// Count before the Add is the index this row is about to get.
				if (oListItem.Text == m_strPreviousSelection)
					nSelectedIndex = listViewItems.Items.Count;

				listViewItems.Items.Add(oListItem);
			}

			listViewItems.EndUpdate();
			Cursor.Current = Cursors.Default;

			if (listViewItems.Items.Count > 0)
				listViewItems.SelectedIndex = Math.Max(0, nSelectedIndex);
		}
	}
}
