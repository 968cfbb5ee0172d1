/*
 * Shows the result of a folder scan grouped by file type: a tree of type groups and extensions on
 * top, and a list below of the selected node's children with size, percent of parent and file
 * count. ViewUpdate runs a modal FormSearchTypes scan, then builds the tree from its SearchResult,
 * using the grouped layout of default search patterns. Selecting a tree node refills the list, the
 * status text and the toolbar button. The tree and the list share one context menu, and it and the
 * toolbar button start a file search whose mask is built from the chosen node; the hits open in a
 * temporary panel. The current FormSearchTypes instance holds the results, the root folder and the
 * scan flags for every other method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
//
using SE.Controls;
using SE.Controls.Lists;
using SE.Controls.Strips;
//
using SE.IO;
using SE.IO.Icons;
//
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Searching.FileSearch;
using SE.Explorer.Tabs.Searching.SizeScanner.Forms;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
	/// <summary>
	/// A ViewBase view whose toolbar is handed to the host through GetToolStrip and whose status
	/// text is reported through OnStatusChange.
	/// </summary>
	public class ViewTypes : ViewBase
	{
		private SE.Controls.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeViewStructure;
		private System.Windows.Forms.Label labelBorder1;
		private System.Windows.Forms.ListView listViewItems;
		private System.Windows.Forms.Label labelBorder2;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderSize;
		private System.Windows.Forms.ColumnHeader columnHeaderSizePercent;
		private System.Windows.Forms.ColumnHeader columnHeaderFiles;
		private SE.Controls.Strips.ToolStripCustom toolStripCustom1;
		private System.Windows.Forms.ToolStripSplitButton toolStripButtonLayout;
		private System.Windows.Forms.ToolStripMenuItem toolStripButtonLayoutVertical;
		private System.Windows.Forms.ToolStripMenuItem toolStripButtonLayoutHorizontal;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolButtonFindFiles;
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuList;
		private System.Windows.Forms.ToolStripMenuItem contextMenuListFindFiles;
		//
		private IContainer components = null;
		/// <summary>
		/// Each tree node's Tag points at a ScanInfo from this form's SearchResult, or at an
		/// aggregate built from them. UpdateStatus and FindFilesOfType read its FolderRoot and scan
		/// flags. ViewUpdate disposes and replaces it on every update.
		/// </summary>
		private FormSearchTypes m_oFormSearch = new FormSearchTypes();
		//
		public ViewTypes()
		{
			InitializeComponent();
			//
			listViewItems.ListViewItemSorter = new ListViewSorter(listViewItems);
			// Nothing is selected yet, so this disables the find button and gives it its "All
			// Types" caption.
			UpdateToolbar();
		}
		//
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			if(disposing && (m_oFormSearch != null))
			{
				m_oFormSearch.Dispose();
			}
			base.Dispose(disposing);
		}
		//
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainer1 = new SE.Controls.SplitContainer();
			this.treeViewStructure = new System.Windows.Forms.TreeView();
			this.labelBorder1 = new System.Windows.Forms.Label();
			this.listViewItems = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSizePercent = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFiles = new System.Windows.Forms.ColumnHeader();
			this.contextMenuList = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextMenuListFindFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.labelBorder2 = new System.Windows.Forms.Label();
			this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
			this.toolStripButtonLayout = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripButtonLayoutVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonLayoutHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonFindFiles = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuList.SuspendLayout();
			this.toolStripCustom1.SuspendLayout();
			this.SuspendLayout();
			//
			// splitContainer1
			//
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.treeViewStructure);
			this.splitContainer1.Panel1.Controls.Add(this.labelBorder1);
			this.splitContainer1.Panel2.Controls.Add(this.listViewItems);
			this.splitContainer1.Panel2.Controls.Add(this.labelBorder2);
			this.splitContainer1.Size = new System.Drawing.Size(700, 400);
			this.splitContainer1.SplitterDistance = 200;
			this.splitContainer1.TabIndex = 0;
			//
			// treeViewStructure
			//
			this.treeViewStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewStructure.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewStructure.ContextMenuStrip = this.contextMenuList;
			this.treeViewStructure.FullRowSelect = true;
			this.treeViewStructure.HideSelection = false;
			this.treeViewStructure.Location = new System.Drawing.Point(1, 1);
			this.treeViewStructure.Name = "treeViewStructure";
			this.treeViewStructure.Size = new System.Drawing.Size(698, 198);
			this.treeViewStructure.TabIndex = 0;
			this.treeViewStructure.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStructure_AfterSelect);
			this.treeViewStructure.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewStructure_NodeMouseClick);
			//
			// labelBorder1
			//
			this.labelBorder1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder1.Location = new System.Drawing.Point(0, 0);
			this.labelBorder1.Name = "labelBorder1";
			this.labelBorder1.Size = new System.Drawing.Size(700, 200);
			this.labelBorder1.TabIndex = 5;
			//
			// listViewItems
			//
			this.listViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderName,
				this.columnHeaderSize,
				this.columnHeaderSizePercent,
				this.columnHeaderFiles});
			this.listViewItems.ContextMenuStrip = this.contextMenuList;
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.HideSelection = false;
			this.listViewItems.Location = new System.Drawing.Point(2, 2);
			this.listViewItems.MultiSelect = false;
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.Size = new System.Drawing.Size(696, 192);
			this.listViewItems.TabIndex = 0;
			this.listViewItems.UseCompatibleStateImageBehavior = false;
			this.listViewItems.View = System.Windows.Forms.View.Details;
			this.listViewItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDoubleClick);
			this.listViewItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewItems_KeyDown);
			//
			// columnHeaderName
			//
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 200;
			//
			// columnHeaderSize
			//
			this.columnHeaderSize.Text = "Size";
			this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSize.Width = 100;
			//
			// columnHeaderSizePercent
			//
			this.columnHeaderSizePercent.Text = "% of Parent";
			this.columnHeaderSizePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSizePercent.Width = 100;
			//
			// columnHeaderFiles
			//
			this.columnHeaderFiles.Text = "Files";
			this.columnHeaderFiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderFiles.Width = 80;
			//
			// contextMenuList
			//
			this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.contextMenuListFindFiles});
			this.contextMenuList.Name = "contextMenuAction";
			this.contextMenuList.Size = new System.Drawing.Size(233, 26);
			this.contextMenuList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuList_Opening);
			//
			// contextMenuListFindFiles
			//
			this.contextMenuListFindFiles.Name = "contextMenuListFindFiles";
			this.contextMenuListFindFiles.Size = new System.Drawing.Size(232, 22);
			this.contextMenuListFindFiles.Text = "Find all files of type \"All Types\"";
			this.contextMenuListFindFiles.Click += new System.EventHandler(this.contextMenuListFindFiles_Click);
			//
			// labelBorder2
			//
			this.labelBorder2.BackColor = System.Drawing.SystemColors.Window;
			this.labelBorder2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder2.Location = new System.Drawing.Point(0, 0);
			this.labelBorder2.Name = "labelBorder2";
			this.labelBorder2.Size = new System.Drawing.Size(700, 196);
			this.labelBorder2.TabIndex = 6;
			//
			// toolStripCustom1
			//
			this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButtonLayout,
				this.toolStripSeparator1,
				this.toolButtonFindFiles});
			this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
			this.toolStripCustom1.Name = "toolStripCustom1";
			this.toolStripCustom1.Size = new System.Drawing.Size(700, 25);
			this.toolStripCustom1.TabIndex = 16;
			this.toolStripCustom1.Text = "toolStripCustom1";
			this.toolStripCustom1.Visible = false;
			//
			// toolStripButtonLayout
			//
			this.toolStripButtonLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButtonLayoutVertical,
				this.toolStripButtonLayoutHorizontal});
			this.toolStripButtonLayout.Image = SE.Controls.Properties.Resources.SplitterOrientation;
			this.toolStripButtonLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLayout.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
			this.toolStripButtonLayout.Name = "toolStripButtonLayout";
			this.toolStripButtonLayout.Size = new System.Drawing.Size(72, 22);
			this.toolStripButtonLayout.Text = "Layout";
			this.toolStripButtonLayout.ToolTipText = "Sets the layout style: vertical or horizontal";
			this.toolStripButtonLayout.ButtonClick += new System.EventHandler(this.toolStripButtonLayout_ButtonClick);
			//
			// toolStripButtonLayoutVertical
			//
			this.toolStripButtonLayoutVertical.Name = "toolStripButtonLayoutVertical";
			this.toolStripButtonLayoutVertical.Size = new System.Drawing.Size(133, 22);
			this.toolStripButtonLayoutVertical.Text = "Vertical";
			this.toolStripButtonLayoutVertical.Click += new System.EventHandler(this.toolStripButtonLayoutVertical_Click);
			//
			// toolStripButtonLayoutHorizontal
			//
			this.toolStripButtonLayoutHorizontal.Checked = true;
			this.toolStripButtonLayoutHorizontal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonLayoutHorizontal.Name = "toolStripButtonLayoutHorizontal";
			this.toolStripButtonLayoutHorizontal.Size = new System.Drawing.Size(133, 22);
			this.toolStripButtonLayoutHorizontal.Text = "Horizontal";
			this.toolStripButtonLayoutHorizontal.Click += new System.EventHandler(this.toolStripButtonLayoutHorizontal_Click);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			//
			// toolButtonFindFiles
			//
			this.toolButtonFindFiles.Image = SE.Controls.Properties.Resources.Search;
			this.toolButtonFindFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonFindFiles.Name = "toolButtonFindFiles";
			this.toolButtonFindFiles.Size = new System.Drawing.Size(174, 22);
			this.toolButtonFindFiles.Text = "Find all files of type \"All Types\"";
			this.toolButtonFindFiles.Click += new System.EventHandler(this.toolButtonFindFiles_Click);
			//
			// ViewTypes
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStripCustom1);
			this.Controls.Add(this.splitContainer1);
			this.Name = "ViewTypes";
			this.Size = new System.Drawing.Size(700, 400);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuList.ResumeLayout(false);
			this.toolStripCustom1.ResumeLayout(false);
			this.toolStripCustom1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		//
		// Executed when user is going to SHOW the Context Menu on the ListView
		// Here we prohibit the CTX MENU from showing if the clicked object doesn't support it.
		//
		private void contextMenuList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The menu is shared by the tree and the list, so the control that has focus decides
			// which object the menu acts on.
			if(listViewItems.ContainsFocus)
			{
				// List items made by ListViewCreateItem carry their TreeNode in Tag. The
				// exact-type test rejects anything else, including TreeNode subclasses.
				if(listViewItems.SelectedItems.Count < 1
					|| listViewItems.SelectedItems[0].Text.Length < 1
					|| null == listViewItems.SelectedItems[0].Tag
					|| typeof(TreeNode) != listViewItems.SelectedItems[0].Tag.GetType())
				{
					e.Cancel = true;
					return;
				}
				//
				contextMenuListFindFiles.Text = "Find all files of type \""+listViewItems.SelectedItems[0].Text+"\"";
				// The node is kept in the menu item's Tag, so the Click handler acts on the node
				// shown in the caption rather than on the current selection.
				contextMenuListFindFiles.Tag = listViewItems.SelectedItems[0].Tag;
			}
			else if(treeViewStructure.ContainsFocus)
			{
				if(null == treeViewStructure.SelectedNode)
				{
					e.Cancel = true;
					return;
				}
				//
				contextMenuListFindFiles.Text = "Find all files of type \""+treeViewStructure.SelectedNode.Text+"\"";
				contextMenuListFindFiles.Tag = treeViewStructure.SelectedNode;
			}
			else
			{
				// When neither control has focus there is no source node, so the menu stays
				// closed.
				e.Cancel = true;
			}
		}
		private void contextMenuListFindFiles_Click(object sender, System.EventArgs e)
		{
			if(null == contextMenuListFindFiles.Tag
				|| typeof(TreeNode) != contextMenuListFindFiles.Tag.GetType())
				return;
			//
			TreeNode oNode = (TreeNode)contextMenuListFindFiles.Tag;
			//
			FindFilesOfType(oNode);
		}
		//
		private void toolStripButtonLayout_ButtonClick(object sender, System.EventArgs e)
		{
			// A click on the split button's face flips to the orientation that is not checked
			// right now.
			if(toolStripButtonLayoutVertical.Checked)
				toolStripButtonLayoutHorizontal_Click(sender, e);
			else
				toolStripButtonLayoutVertical_Click(sender, e);
		}
		private void toolStripButtonLayoutVertical_Click(object sender, System.EventArgs e)
		{
			// Choosing the layout that is already active does nothing, so the splitter is not
			// reset.
			if(toolStripButtonLayoutVertical.Checked)
				return;
			//
			double dSplitter = splitContainer1.GetSplitter();
			toolStripButtonLayoutVertical.Checked = true;
			toolStripButtonLayoutHorizontal.Checked = false;
			splitContainer1.Orientation = Orientation.Vertical;
			splitContainer1.SetSplitter(dSplitter);
		}
		private void toolStripButtonLayoutHorizontal_Click(object sender, System.EventArgs e)
		{
			if(toolStripButtonLayoutHorizontal.Checked)
				return;
			//
			double dSplitter = splitContainer1.GetSplitter();
			toolStripButtonLayoutHorizontal.Checked = true;
			toolStripButtonLayoutVertical.Checked = false;
			splitContainer1.Orientation = Orientation.Horizontal;
			splitContainer1.SetSplitter(dSplitter);
		}
		private void toolButtonFindFiles_Click(object sender, System.EventArgs e)
		{
			FindFilesOfType(treeViewStructure.SelectedNode);
		}
		private void treeViewStructure_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The list is emptied and the status and toolbar refreshed before the node is checked,
			// so an unusable selection leaves an empty list.
			listViewItems.BeginUpdate();
			listViewItems.Items.Clear();
			//
			UpdateStatus();
			UpdateToolbar();
			//
			if(null == e.Node)
			{
				listViewItems.EndUpdate();
				return;
			}
			// Only nodes tagged with exactly a ScanInfo can fill the list; every node the two tree
			// builders create is tagged this way.
			if(null == e.Node.Tag
				|| typeof(FormSearchTypes.ScanInfo) != e.Node.Tag.GetType())
			{
				listViewItems.EndUpdate();
				return;
			}
			//
			double dTotalSize = ((FormSearchTypes.ScanInfo)e.Node.Tag).Size;
			//
			if(e.Node.Nodes.Count < 1)
			{
				ListViewItem oItem = ListViewCreateItem(e.Node, dTotalSize);
				if(null != oItem)
					listViewItems.Items.Add(oItem);
			}
			else for(int i=0; i<e.Node.Nodes.Count; i++)
			{
				ListViewItem oItem = ListViewCreateItem(e.Node.Nodes[i], dTotalSize);
				if(null != oItem)
					listViewItems.Items.Add(oItem);
			}
			//
			if(listViewItems.Items.Count > 0)
				listViewItems.Items[0].Selected = true;
			// Only the name and size columns are sized to their content; the other two keep their
			// designer widths.
			listViewItems.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
			listViewItems.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
			listViewItems.EndUpdate();
		}
		/// <summary>
		/// Clicking a node selects it, so a right-click opens the shared menu on the node under the
		/// mouse.
		/// </summary>
		private void treeViewStructure_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			if(null != e.Node)
				treeViewStructure.SelectedNode = e.Node;
		}
		private void listViewItems_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListViewOpenItemCurrent();
		}
		private void listViewItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter with no modifiers drills into the selected row, and Backspace goes back to the
			// parent node. SuppressKeyPress keeps the key from reaching the list as a character.
			if(!e.Control && !e.Alt && !e.Shift
				&& Keys.Return == e.KeyCode)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				ListViewOpenItemCurrent();
			}
			else if(!e.Control && !e.Alt && !e.Shift
				&& Keys.Back == e.KeyCode)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				ListViewOpenItemParent();
			}
		}
		//
		public override ToolStripCustom GetToolStrip()
		{
			return toolStripCustom1;
		}
		public override bool ViewClear()
		{
			treeViewStructure.Nodes.Clear();
			//
			splitContainer1.Panel1Collapsed = true;
			listViewItems.Items.Clear();
			//
			UpdateStatus();
			//
			return false;
		}
		//
		public override bool ViewUpdate(string sPathFolderRoot, bool bScanHidden, bool bScanSystem)
		{
			// The old form and its results are dropped. ShowDialog blocks until the new scan's
			// dialog closes, and the tree is built only after that.
			m_oFormSearch.Dispose();
			m_oFormSearch = new FormSearchTypes();
			m_oFormSearch.SetSearchParams(sPathFolderRoot, bScanHidden, bScanSystem);
			m_oFormSearch.ShowDialog();
			//
			treeViewStructure.BeginUpdate();
			treeViewStructure.Nodes.Clear();
			// The tree and the list share one icon list, so an ImageIndex from FindByExtension
			// means the same icon in both.
			treeViewStructure.ImageList = SE.IO.Icons.List.Main.List16;
			listViewItems.SmallImageList = SE.IO.Icons.List.Main.List16;
			UpdateTree(true);
			if(treeViewStructure.Nodes.Count > 0)
			{
				treeViewStructure.Nodes[0].Expand();
				// Selecting the root fires AfterSelect, which fills the list with the root's
				// groups.
				treeViewStructure.SelectedNode = treeViewStructure.Nodes[0];
				splitContainer1.Panel1Collapsed = false;
			}
			else
				splitContainer1.Panel1Collapsed = true;
			treeViewStructure.EndUpdate();
			//
			if(null != listViewItems.ListViewItemSorter
				&& typeof(ViewTypes.ListViewSorter) == listViewItems.ListViewItemSorter.GetType())
					((ViewTypes.ListViewSorter)listViewItems.ListViewItemSorter).SortBy(1, false);
			//
			UpdateStatus();
			//
			return false;
		}
		//
		private ListViewItem ListViewCreateItem(TreeNode oNode, double dTotalSize)
		{
			// Any exception, such as a Tag that is not a ScanInfo, makes this return null, and
			// callers skip the row.
			try
			{
				ListViewItem oItem = new ListViewItem();
				oItem.Text = oNode.Text;
				oItem.Tag = oNode;
				// A node without a Tag gets a row holding only its name and the TreeNode, with no
				// size columns.
				if(null == oNode.Tag)
					return oItem;
				//
				FormSearchTypes.ScanInfo oNodeInfo = (FormSearchTypes.ScanInfo)oNode.Tag;
				oItem.ImageIndex = oNode.ImageIndex;
				// The size is cast to long before formatting, so any fraction is dropped.
				oItem.SubItems.Add(FileSizeToLongString((long)oNodeInfo.Size, false, true));
				// A total below 0.1 treats a zero-size parent as 100 % instead of dividing by
				// zero.
				if(dTotalSize < 0.1)
					oItem.SubItems.Add("100 %");
				else
					oItem.SubItems.Add((100.0*oNodeInfo.Size/dTotalSize).ToString("0.00")+" %");
				oItem.SubItems.Add(oNodeInfo.Files.ToString());
				//
				return oItem;
			}
			catch {}
			return null;
		}
		private void ListViewOpenItemCurrent()
		{
			if(listViewItems.SelectedItems.Count < 1)
				return;
			if(null == listViewItems.SelectedItems[0].Tag)
				return;
			// Setting SelectedNode fires AfterSelect, which rebuilds the list. The focus step
			// below therefore targets the first row of the new list.
			treeViewStructure.SelectedNode = (TreeNode)listViewItems.SelectedItems[0].Tag;
			if(null != treeViewStructure.SelectedNode)
			{
				treeViewStructure.SelectedNode.Expand();
				treeViewStructure.SelectedNode.EnsureVisible();
			}
			if(listViewItems.Items.Count > 0)
				listViewItems.Items[0].Focused = true;
		}
		private void ListViewOpenItemParent()
		{
			// The root has no parent, so Backspace at the top level does nothing.
			if(null == treeViewStructure.SelectedNode
				|| null == treeViewStructure.SelectedNode.Parent)
				return;
			treeViewStructure.SelectedNode = treeViewStructure.SelectedNode.Parent;
			if(null != treeViewStructure.SelectedNode)
			{
				treeViewStructure.SelectedNode.Expand();
				treeViewStructure.SelectedNode.EnsureVisible();
			}
			if(listViewItems.Items.Count > 0)
				listViewItems.Items[0].Focused = true;
		}
		//
		private void UpdateTree(bool bShowGroups)
		{
			if(!bShowGroups)
				UpdateTree_NoGroups();
			else
				UpdateTree_WithGroups();
		}
		private void UpdateTree_NoGroups()
		{
			FormSearchTypes.ScanInfo oRootInfo = new FormSearchTypes.ScanInfo();
			TreeNode oRoot = new TreeNode();
			oRoot.Text = "All Types";
			oRoot.Tag = oRootInfo;
			oRoot.SelectedImageIndex = oRoot.ImageIndex = 0;
			//
			for(int i=0; i<m_oFormSearch.SearchResult.Count; i++)
			{
				try
				{
					FormSearchTypes.ScanInfo oInfo = m_oFormSearch.SearchResult[i];
					if(null == oInfo)
						continue;
					// The root's totals are the sum of every non-null result.
					oRootInfo.Files += oInfo.Files;
					oRootInfo.Size += oInfo.Size;
					//
					TreeNode oNode = new TreeNode();
					oNode.Tag = oInfo;
					// The icon is looked up with the uppercased key before an empty key is renamed
					// "[No Extension]".
					oNode.Text = m_oFormSearch.SearchResult.GetKeyAt(i).ToUpper();
					oNode.SelectedImageIndex = oNode.ImageIndex = SE.IO.Icons.List.Main.FindByExtension(oNode.Text);
					if(oNode.Text.Length < 1)
						oNode.Text = "[No Extension]";
					oRoot.Nodes.Add(oNode);
				}
				catch {}
			}
			//
			if(oRoot.Nodes.Count > 0)
				treeViewStructure.Nodes.Add(oRoot);
		}
		private void UpdateTree_WithGroups()
		{
			FormSearchTypes.ScanInfo oRootInfo = new FormSearchTypes.ScanInfo();
			TreeNode oRoot = new TreeNode();
			oRoot.Text = "All Types";
			oRoot.Tag = oRootInfo;
			oRoot.SelectedImageIndex = oRoot.ImageIndex = 0;
			//
			int i, j;
			// Each default pattern supplies a group Name and a Mask of semicolon-terminated
			// entries.
			SearchPatterns oPatterns = new SearchPatterns();
			oPatterns.CreateDefault();
			//
			bool[] bUsed = new bool[m_oFormSearch.SearchResult.Count];
			for(i=0; i<bUsed.Length; i++)
				bUsed[i] = false;
			//
			for(i=0; i<oPatterns.Count; i++)
			{
				// Masks containing "*.*" would match everything, so they are skipped and those
				// types fall through to "Other Files".
				if(oPatterns[i].Mask.IndexOf("*.*") >= 0)
					continue;
				//
				FormSearchTypes.ScanInfo oInfo = new FormSearchTypes.ScanInfo();
				TreeNode oGroup = new TreeNode();
				oGroup.Text = oPatterns[i].Name;
				oGroup.Tag = oInfo;
				oGroup.SelectedImageIndex = oGroup.ImageIndex = 0;
				//
				for(j=0; j<m_oFormSearch.SearchResult.Count; j++)
				{
					try
					{
						FormSearchTypes.ScanInfo oResultInfo = m_oFormSearch.SearchResult[j];
						if(null == oResultInfo)
							continue;
						string sType = m_oFormSearch.SearchResult.GetKeyAt(j).ToLower();
						// Results with an empty key never join a group and end up under "Other
						// Files".
						if(sType.Length < 1)
							continue;
						// A type matches when its key plus ";" occurs in the mask. For example,
						// key ".jpg" matches a mask containing "*.jpg;". A type that matches
						// several masks is added under each of them and counted in each group's
						// total.
						if(oPatterns[i].Mask.IndexOf(sType+";") < 0)
							continue;
						bUsed[j] = true;
						//
						TreeNode oNode = new TreeNode();
						oNode.Text = sType.ToUpper();
						oNode.Tag = oResultInfo;
						oNode.SelectedImageIndex = oNode.ImageIndex = SE.IO.Icons.List.Main.FindByExtension(oNode.Text);
						if(oNode.Text.Length < 1)
							oNode.Text = "[No Extension]";
						oGroup.Nodes.Add(oNode);
						//
						oInfo.Files += oResultInfo.Files;
						oInfo.Size += oResultInfo.Size;
					}
					catch {}
				}
				//
				if(oGroup.Nodes.Count > 0)
				{
					oRoot.Nodes.Add(oGroup);
					oRootInfo.Files += oInfo.Files;
					oRootInfo.Size += oInfo.Size;
				}
			}
			//
			FormSearchTypes.ScanInfo oOtherInfo = new FormSearchTypes.ScanInfo();
			TreeNode oOtherGroup = new TreeNode();
			oOtherGroup.Text = "Other Files";
			oOtherGroup.Tag = oOtherInfo;
			oOtherGroup.SelectedImageIndex = oOtherGroup.ImageIndex = 0;
			//
			for(i=0; i<m_oFormSearch.SearchResult.Count; i++)
			{
				try
				{
					// Only types that matched no group are collected here.
					if(bUsed[i])
						continue;
					//
					FormSearchTypes.ScanInfo oInfo = m_oFormSearch.SearchResult[i];
					if(null == oInfo)
						continue;
					TreeNode oNode = new TreeNode();
					oNode.Tag = oInfo;
					oNode.Text = m_oFormSearch.SearchResult.GetKeyAt(i).ToUpper();
					oNode.SelectedImageIndex = oNode.ImageIndex = SE.IO.Icons.List.Main.FindByExtension(oNode.Text);
					if(oNode.Text.Length < 1)
						oNode.Text = "[No Extension]";
					oOtherGroup.Nodes.Add(oNode);
					//
					oOtherInfo.Files += oInfo.Files;
					oOtherInfo.Size += oInfo.Size;
				}
				catch {}
			}
			//
			if(oOtherGroup.Nodes.Count > 0)
			{
				oRoot.Nodes.Add(oOtherGroup);
				oRootInfo.Files += oOtherInfo.Files;
				oRootInfo.Size += oOtherInfo.Size;
			}
			//
			if(oRoot.Nodes.Count > 0)
				treeViewStructure.Nodes.Add(oRoot);
		}
		//
		private void UpdateStatus()
		{
			string sStatus = "";
			if(null != treeViewStructure.SelectedNode)
			{
				double dSize = 0.0;
				long nFiles = 0;
				// Totals come from the selected node's own ScanInfo; see ScanTreeForInfo.
				ScanTreeForInfo(treeViewStructure.SelectedNode, ref dSize, ref nFiles);
				sStatus = "Scanned folder: \"" + m_oFormSearch.FolderRoot
					+ "\"|Contains " + nFiles + " files with total size " + FileSizeToLongString((long)dSize, false, true)
					+ " of \"" + GetCurrentSearchType() + "\" type";
			}
			// With no selection an empty status is reported.
			OnStatusChange(sStatus);
		}
		private void ScanTreeForInfo(TreeNode oNode, ref double dSize, ref long nFiles)
		{
			try
			{
				// A node with a ScanInfo tag counts its own totals and its children are not
				// visited, so a group is not counted twice. The code recurses only into nodes
				// without such a tag.
				if(null != oNode.Tag && typeof(FormSearchTypes.ScanInfo) == oNode.Tag.GetType())
				{
					FormSearchTypes.ScanInfo oNodeInfo = (FormSearchTypes.ScanInfo)oNode.Tag;
					dSize = dSize + oNodeInfo.Size;
					nFiles = nFiles + oNodeInfo.Files;
				}
				else for(int i=0; i<oNode.Nodes.Count; i++)
					ScanTreeForInfo(oNode.Nodes[i], ref dSize, ref nFiles);
			}
			catch {}
		}
		//
		private void UpdateToolbar()
		{
			string sSearchType = GetCurrentSearchType();
			// An empty type means nothing is selected, so the button is disabled.
			if(sSearchType.Length < 1)
			{
				toolButtonFindFiles.Text = "Find all files of type \"All Types\"";
				toolButtonFindFiles.Enabled = false;
			}
			else
			{
				toolButtonFindFiles.Text = "Find all files of type \"" + sSearchType + "\"";
				toolButtonFindFiles.Enabled = true;
			}
		}
		private string GetCurrentSearchType()
		{
			if(null == treeViewStructure.SelectedNode)
				return "";
			return treeViewStructure.SelectedNode.Text;
		}
		private string GetCurrentSearchMask(TreeNode oNode)
		{
			if(null == oNode)
				oNode = treeViewStructure.SelectedNode;
			if(null == oNode)
				return "";
			// Extension nodes become a lowercase mask entry, so ".JPG" gives "*.jpg;". Other nodes
			// join their children's masks, so a group holding .JPG and .PNG gives "*.jpg;*.png;".
			// "[No Extension]" has no leading dot and no children, so it yields "".
			if(oNode.Text.StartsWith("."))
				return "*" + oNode.Text.ToLower() + ";";
			//
			string sMask = "";
			for(int i=0; i<oNode.Nodes.Count; i++)
			{
				string sItem = GetCurrentSearchMask(oNode.Nodes[i]);
				if(sItem.Length > 0)
					sMask += sItem;
			}
			return sMask;
		}
		private void FindFilesOfType(TreeNode oNode)
		{
			if(null == oNode)
				oNode = treeViewStructure.SelectedNode;
			if(null == oNode)
				return;
			//
			string sType = oNode.Text;
			string sMask = GetCurrentSearchMask(oNode);
			// A node whose mask is empty, such as "[No Extension]", starts no search.
			if(sType.Length < 1 || sMask.Length < 1)
				return;
			//
			FormSearchFiles oSearch = new FormSearchFiles();
			oSearch.SetSearchParams("Search Files", m_oFormSearch.FolderRoot, true, "", true, sMask);
			// The file search uses the same hidden and system settings as the scan that built the
			// tree.
			oSearch.ScanHidden = m_oFormSearch.ScanHidden;
			oSearch.ScanSystem = m_oFormSearch.ScanSystem;
			oSearch.ShowDialog();
			//
			EventsManager.Main.ShowTemporaryPanel(this.m_sWindowID,
				oSearch.SearchResult,
				"Files of type \"" + sType + "\" in \"" + m_oFormSearch.FolderRoot + "\"",
				29);
			// The search form is disposed only after its SearchResult has been passed to the
			// panel.
			oSearch.Dispose();
		}
		//
		private class ListViewSorter : ListViewSorterBase
		{
			public ListViewSorter(ListView oListView)
				: base(oListView)
			{
			}
			protected override int OnCompare(object x, object y)
			{
				try
				{
					// Returns 0, leaving the order unchanged, when sorting is off or no column is
					// chosen.
					if(null == m_oListView || SortOrder.None == m_oListView.Sorting || m_nCurrentColumn < 0)
						return 0;
					ListViewItem a = x as ListViewItem;
					ListViewItem b = y as ListViewItem;
					if(a.ListView != m_oListView || b.ListView != m_oListView)
						return 0;
					// c flips every result for descending order.
					int c = (SortOrder.Ascending == m_oListView.Sorting ? 1 : -1);
					// The name column is compared as text, ignoring case.
					if(0 == m_nCurrentColumn)
						return c * string.Compare(a.SubItems[m_nCurrentColumn].Text, b.SubItems[m_nCurrentColumn].Text, true);
					FormSearchTypes.ScanInfo ax = (a.Tag as TreeNode).Tag as FormSearchTypes.ScanInfo;
					FormSearchTypes.ScanInfo bx = (b.Tag as TreeNode).Tag as FormSearchTypes.ScanInfo;
					if(null != ax && null != bx)
					{
						// Size and percent both compare by Size, since the percentages in one list
						// share the same parent total.
						if(1 == m_nCurrentColumn || 2 == m_nCurrentColumn)
						{
							if(ax.Size > bx.Size)
								return c;
							else if(ax.Size < bx.Size)
								return -c;
						}
						else if(3 == m_nCurrentColumn)
						{
							if(ax.Files > bx.Files)
								return c;
							else if(ax.Files < bx.Files)
								return -c;
						}
					}
					// When only one item has a ScanInfo, that item is treated as greater. Equal
					// values, and any exception, give 0.
					if(null != ax && null == bx)
						return c;
					if(null == ax && null != bx)
						return -c;
				}
				catch {}
				return 0;
			}
		}
	}
}
