/*
 * Shows the result of a folder-size scan as a tree of folders above or beside a detail list of the
 * selected folder's contents. ViewUpdate runs a fresh FormSearchFolders as a modal dialog and puts
 * its result node into the tree. It then selects the root, which fires AfterSelect to fill the
 * list with one row per child, each tagged with its TreeNode. The context menu and toolbar actions
 * get the folder path from GetCurrentItem and hand it to EventsManager.Main. ListViewSorter orders
 * rows by reading the TreeNodeTag behind each row's node, and UpdateStatus reports the selected
 * folder's totals through OnStatusChange.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SE.Explorer.Tabs.Searching.SizeScanner.Forms;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
    /// <summary>
    /// User control for ViewFolders class
    /// </summary>
    public class ViewFolders : SE.Explorer.Tabs.Searching.SizeScanner.Views.ViewBase
    {
		/// <summary>
		/// Owns the image list and the context menu created in InitializeComponent, so disposing it
		/// in Dispose releases both.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Panel1 holds the folder tree and Panel2 the detail list; Panel1 is collapsed whenever
		/// the tree has no nodes.
		/// </summary>
		private SE.Controls.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeViewStructure;
		private System.Windows.Forms.Label labelBorder1;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Each row's Tag holds the TreeNode it was built from, which opening, path building and
		/// sorting all read back.
		/// </summary>
		private System.Windows.Forms.ListView listViewItems;
		private System.Windows.Forms.Label labelBorder2;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderSize;
		private System.Windows.Forms.ColumnHeader columnHeaderSizePercent;
		private System.Windows.Forms.ColumnHeader columnHeaderFolders;
		private System.Windows.Forms.ColumnHeader columnHeaderFiles;

		/// <summary>
		/// One menu serves three roles: right-click menu of the tree, right-click menu of the list,
		/// and drop-down of toolButtonAction. Its OwnerItem is switched between these roles by the
		/// Enter and DropDownOpening handlers.
		/// </summary>
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
		private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
		private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
		private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
		private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator2;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileCopy;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileMove;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileDelete;

		/// <summary>
		/// The designer makes this strip invisible inside the control; GetToolStrip hands it out to
		/// the caller.
		/// </summary>
		private SE.Controls.Strips.ToolStripCustom toolStripCustom1;
		private System.Windows.Forms.ToolStripDropDownButton toolButtonAction;
		private System.Windows.Forms.ToolStripSplitButton toolStripButtonLayout;
		private System.Windows.Forms.ToolStripMenuItem toolStripButtonLayoutVertical;
		private System.Windows.Forms.ToolStripMenuItem toolStripButtonLayoutHorizontal;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Holds the last scan and its result tree; it is replaced by a new instance on every
        /// ViewUpdate.
        /// </summary>
        private FormSearchFolders m_oFormSearch = new FormSearchFolders();

        //------------------------------------------------------------
        /// <summary>
        /// Initializes control
        /// </summary>
        //------------------------------------------------------------
        public ViewFolders()
        {
            // The designer fields are null until this runs, so the handlers below can only be
            // attached after it.
            InitializeComponent();

            contextMenuAction.Opening += new System.ComponentModel.CancelEventHandler(contextMenuAction_Opening);
            contextMenuActionOpen.Click += new System.EventHandler(contextMenuActionOpen_Click);
            contextMenuFileCopy.Click += new EventHandler(contextMenuFileCopy_Click);
            contextMenuFileMove.Click += new EventHandler(contextMenuFileMove_Click);
            contextMenuFileDelete.Click += new EventHandler(contextMenuFileDelete_Click);

            // The sorter reads each row's Tag as a TreeNode, which ListViewCreateItem sets on
            // every row it creates.
            listViewItems.ListViewItemSorter = new ListViewSorter(listViewItems);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Releases any resources used by control
        /// </summary>
        /// <param name="disposing">True if should release also managed resources</param>
        //------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The search form is not added to components, so it has to be disposed on its own
            // here.
            if (disposing && (m_oFormSearch != null))
            {
                m_oFormSearch.Dispose();
            }
            base.Dispose(disposing);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles context menu opening
        /// </summary>
        //------------------------------------------------------------
        private void contextMenuAction_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any failure while building the plugin items is swallowed, so the menu still opens
            // with its fixed commands.
            try
            {
                string sCurrentItem = GetCurrentItem();

                // Rebuilds the View submenu from the plugins for whatever GetCurrentItem returns,
                // which can be an empty string when nothing usable is selected.
                SE.Explorer.Plugins.PluginsMenu.CreatePluginsMenu(
                    m_sWindowID,
                    contextMenuActionView.DropDownItems,
                    sCurrentItem);

                // Hides View entirely when no plugin added an entry, rather than showing an empty
                // submenu.
                contextMenuActionView.Visible = contextMenuActionView.DropDownItems.Count > 0;
            }
            catch { }
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles Open command
        /// </summary>
        //------------------------------------------------------------
        private void contextMenuActionOpen_Click(object sender, System.EventArgs e)
        {
            string sCurrentItem = GetCurrentItem();
            // GetCurrentItem returns "" when there is no selection or the folder no longer exists
            // on disk, so the command then does nothing.
            if (sCurrentItem.Length < 1) return;

            // Turns the path into an item and asks the main events manager to select it in the
            // window identified by m_sWindowID.
            SE.IO.Items.ItemBase oItem = SE.IO.Common.AppendPath(sCurrentItem);

            SE.Explorer.Handlers.EventsManager.Main.SelectItem(m_sWindowID, oItem, true);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles Copy command
        /// </summary>
        //------------------------------------------------------------
        private void contextMenuFileCopy_Click(object sender, System.EventArgs e)
        {
            string sCurrentItem = GetCurrentItem();
            if (sCurrentItem.Length < 1) return;

            // The file operations take a list of sources; here it always holds exactly the one
            // current folder.
            List<string> arPathSources = new List<string>();
            arPathSources.Add(sCurrentItem);

            // The destination is passed as an empty string.
            SE.Explorer.Handlers.EventsManager.Main.FilesCopy(arPathSources, "");
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles Move command
        /// </summary>
        //------------------------------------------------------------
        private void contextMenuFileMove_Click(object sender, System.EventArgs e)
        {
            string sCurrentItem = GetCurrentItem();
            if (sCurrentItem.Length < 1) return;

            List<string> arPathSources = new List<string>();
            arPathSources.Add(sCurrentItem);

            SE.Explorer.Handlers.EventsManager.Main.FilesMove(arPathSources, "");
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles Delete
        /// </summary>
        //------------------------------------------------------------
        private void contextMenuFileDelete_Click(object sender, System.EventArgs e)
        {
            // Same guard as Copy and Move: no existing folder, no delete request.
            string sCurrentItem = GetCurrentItem();
            if (sCurrentItem.Length < 1) return;

            List<string> arPathSources = new List<string>();
            arPathSources.Add(sCurrentItem);

            SE.Explorer.Handlers.EventsManager.Main.FilesDelete(arPathSources, true);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles MouseClick on tree nodes
        /// </summary>
        //------------------------------------------------------------
        private void treeViewStructure_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A plain TreeView does not select a node on right-click, so selecting on every click
            // makes the context menu, which reads SelectedNode through GetCurrentItem, act on the
            // node under the mouse.
            if (null != e.Node) treeViewStructure.SelectedNode = e.Node;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles AfterSelect
        /// </summary>
        //------------------------------------------------------------
        private void treeViewStructure_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Painting is suspended while rows are rebuilt, so every exit path below must reach
            // EndUpdate.
            listViewItems.BeginUpdate();
            listViewItems.Items.Clear();

            // A node without a TreeNodeTag leaves the list empty and skips UpdateStatus.
            if (null == e.Node
                || null == e.Node.Tag || typeof(FormSearchFolders.TreeNodeTag) != e.Node.Tag.GetType())
            {
                listViewItems.EndUpdate();
                return;
            }

            // The selected folder's size is the 100 % basis for every row's "% of Parent" value.
            double dTotalSize = ((FormSearchFolders.TreeNodeTag)e.Node.Tag).Size;

            ListViewItem oItem;
            // A leaf folder lists itself as its only row, so that row shows 100.00 %. A folder
            // with children lists one row per child, e.g. children of 300 and 100 under a 400
            // parent show 75.00 % and 25.00 %.
            if (e.Node.Nodes.Count < 1)
            {
                oItem = ListViewCreateItem(e.Node, dTotalSize);
                if (null != oItem) listViewItems.Items.Add(oItem);
            }
            else
            {
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    oItem = ListViewCreateItem(e.Node.Nodes[i], dTotalSize);
                    if (null != oItem) listViewItems.Items.Add(oItem);
                }
            }
            // Selecting the first row gives Enter and the context menu a target without a click.
            if (listViewItems.Items.Count > 0) listViewItems.Items[0].Selected = true;
            
            // Only the Name and Size columns are fitted to their content; the other widths stay as
            // set.
            listViewItems.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            listViewItems.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
            
            listViewItems.EndUpdate();
            UpdateStatus();
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles Enter on treeView
        /// </summary>
        //------------------------------------------------------------
        private void treeViewStructure_Enter(object sender, EventArgs e)
        {
            // The designer ties the menu to toolButtonAction as its owner; clearing that when the
            // tree gets focus lets it work as a plain right-click menu.
            contextMenuAction.OwnerItem = null;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles double click on list
        /// </summary>
        //------------------------------------------------------------
        private void listViewItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewOpenItemCurrent();
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles KeyDown on list
        /// </summary>
        //------------------------------------------------------------
        private void listViewItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with no modifier opens the row. Handled and SuppressKeyPress keep the
            // ListView from processing the key further.
            if (!e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                ListViewOpenItemCurrent();
            }
            else if (!e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.Back)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                ListViewOpenItemParent();
            }
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles Enter on list
        /// </summary>
        //------------------------------------------------------------
        private void listViewItems_Enter(object sender, EventArgs e)
        {
            // Same reset of the shared menu's owner as for the tree, for right-clicks on the list.
            contextMenuAction.OwnerItem = null;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles forms layout change
        /// </summary>
        //------------------------------------------------------------
        private void toolStripButtonLayout_ButtonClick(object sender, System.EventArgs e)
        {
            // Switches to whichever layout is not checked now by calling that layout's handler.
            if (toolStripButtonLayoutVertical.Checked) toolStripButtonLayoutHorizontal_Click(sender, e);
            else toolStripButtonLayoutVertical_Click(sender, e);
        }
        private void toolStripButtonLayoutVertical_Click(object sender, System.EventArgs e)
        {
            // Returns early when this layout is already active, so picking the checked entry again
            // does not reset the splitter.
            if (toolStripButtonLayoutVertical.Checked) return;

            // Save splitter before first layout
            double dSplitterOld = splitContainer1.GetSplitter();

            // Set layout
            toolStripButtonLayoutVertical.Checked = true;
            // The two entries are kept mutually exclusive, because ButtonClick decides the
            // direction from the Vertical check alone.
            toolStripButtonLayoutHorizontal.Checked = false;
            splitContainer1.Orientation = Orientation.Vertical;

            // Restore Splitter
            splitContainer1.SetSplitter(dSplitterOld);
        }
        private void toolStripButtonLayoutHorizontal_Click(object sender, System.EventArgs e)
        {
            if (toolStripButtonLayoutHorizontal.Checked) return;

            // Save splitter before first layout
            double dSplitterOld = splitContainer1.GetSplitter();

            // Set layout
            toolStripButtonLayoutHorizontal.Checked = true;
            // Mirror of the vertical case: uncheck the other entry before changing Orientation.
            toolStripButtonLayoutVertical.Checked = false;
            splitContainer1.Orientation = Orientation.Horizontal;

            // Restore Splitter
            splitContainer1.SetSplitter(dSplitterOld);
        }
        //------------------------------------------------------------
        /// <summary>
        /// Handles Folder Actions opening
        /// </summary>
        //------------------------------------------------------------
        private void toolButtonAction_DropDownOpening(object sender, System.EventArgs e)
        {
            // Reattaches the shared menu to the toolbar button each time the drop-down opens,
            // since the Enter handlers may have cleared its owner.
            toolButtonAction.DropDown.OwnerItem = toolButtonAction;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Returns control toolStrip
        /// </summary>
        /// <returns>ToolStripCustom control or null if none</returns>
        //------------------------------------------------------------
        public override SE.Controls.Strips.ToolStripCustom GetToolStrip()
        {
            // Returns the strip that the designer created hidden.
            return toolStripCustom1;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Clears the view
        /// </summary>
        /// <returns>True on error</returns>
        //------------------------------------------------------------
        public override bool ViewClear()
        {
            treeViewStructure.Nodes.Clear();
            // With no tree to show, the tree panel is collapsed and only the empty list remains.
            splitContainer1.Panel1Collapsed = true;

            listViewItems.Items.Clear();

            UpdateStatus();

            // Clearing cannot report a failure; it always returns false.
            return false;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Updates the view
        /// </summary>
        /// <param name="sPathFolderRoot">Root folder to use</param>
        /// <param name="bScanHidden">Scan files with 'Hidden' attribute</param>
        /// <param name="bScanSystem">Scan files with 'System' attribute</param>
        /// <returns>True on error</returns>
        //------------------------------------------------------------
        public override bool ViewUpdate(string sPathFolderRoot, bool bScanHidden, bool bScanSystem)
        {
            // The previous form is disposed and replaced, so each scan starts with fresh state and
            // no leftover result. ShowDialog blocks until the scan form closes.
            m_oFormSearch.Dispose();
            m_oFormSearch = new FormSearchFolders();
            m_oFormSearch.SetSearchParams(sPathFolderRoot, bScanHidden, bScanSystem);
            m_oFormSearch.ShowDialog();

            treeViewStructure.BeginUpdate();

            treeViewStructure.Nodes.Clear();
            // The scan result is added as the single root node of the tree.
            treeViewStructure.Nodes.Add(m_oFormSearch.SearchResult);
            // Selecting the root fires AfterSelect, which fills the list with the root's children.
            // The panel is shown only when there is a root.
            if (treeViewStructure.Nodes.Count > 0)
            {
                treeViewStructure.Nodes[0].Expand();
                treeViewStructure.SelectedNode = treeViewStructure.Nodes[0];
                splitContainer1.Panel1Collapsed = false;
            }
            else splitContainer1.Panel1Collapsed = true;

            treeViewStructure.EndUpdate();

            // After the list is filled, it is sorted by column 1 (Size) through the sorter's
            // SortBy. The exact-type check skips this if another comparer was installed.
            if (listViewItems.ListViewItemSorter != null
                && typeof(ListViewSorter) == listViewItems.ListViewItemSorter.GetType())
                ((ListViewSorter)listViewItems.ListViewItemSorter).SortBy(1, false);

            UpdateStatus();

            return false;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Create ListView item based on TreeNode
        /// </summary>
        /// <param name="oNode">TreeNode</param>
        /// <param name="dTotalSize">Total size</param>
        /// <returns>ListView item or null</returns>
        //------------------------------------------------------------
        private ListViewItem ListViewCreateItem(TreeNode oNode, double dTotalSize)
        {
            try
            {
                // The row keeps its source TreeNode in Tag, so a row can always be mapped back to
                // its tree node.
                ListViewItem oItem = new ListViewItem();
                oItem.Text = oNode.Text;
                oItem.Tag = oNode;

                // A node without a tag still gets a row, but with only its name and none of the
                // numeric columns.
                if (null == oNode.Tag) return oItem;
                // A tag of another type makes this cast throw; the catch then returns null and the
                // caller adds no row.
                FormSearchFolders.TreeNodeTag ox = (FormSearchFolders.TreeNodeTag)oNode.Tag;

                oItem.ImageIndex = 0;
                oItem.StateImageIndex = 0;
                // Size is held as a double and truncated to long for formatting.
                oItem.SubItems.Add(FileSizeToLongString((long)ox.Size, false, true));

                // A basis below 0.1 is treated as zero to avoid dividing by it, so every row shows
                // "100 %". Otherwise, e.g., Size 250 of 1000 gives "25.00 %".
                if (dTotalSize < 0.1) oItem.SubItems.Add("100 %");
                else oItem.SubItems.Add((100.0 * ox.Size / dTotalSize).ToString("0.00") + " %");

                oItem.SubItems.Add(ox.Folders.ToString());
                oItem.SubItems.Add(ox.Files.ToString());

                return oItem;
            }
            catch { }
            return null;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Opens current major item in list
        /// </summary>
        //------------------------------------------------------------
        private void ListViewOpenItemCurrent()
        {
            // Nothing selected, or a row without a node, means nothing to open.
            if (listViewItems.SelectedItems.Count < 1) return;
            if (null == listViewItems.SelectedItems[0].Tag) return;

            // Selecting the row's node in the tree fires AfterSelect, which rebuilds the list with
            // that folder's children, so Enter and double-click drill down one level.
            treeViewStructure.SelectedNode = (TreeNode)listViewItems.SelectedItems[0].Tag;
            if (null != treeViewStructure.SelectedNode)
            {
                treeViewStructure.SelectedNode.Expand();
                treeViewStructure.SelectedNode.EnsureVisible();
            }
            // Focus moves to the first row of the rebuilt list, so keyboard navigation continues
            // from the top.
            if (listViewItems.Items.Count > 0) listViewItems.Items[0].Focused = true;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Opens parent item
        /// </summary>
        //------------------------------------------------------------
        private void ListViewOpenItemParent()
        {
            // At the root, or with no selection, there is no parent to move to.
            if (treeViewStructure.SelectedNode == null || null == treeViewStructure.SelectedNode.Parent) return;

            // Selecting the parent fires AfterSelect, which lists the parent's children again.
            treeViewStructure.SelectedNode = treeViewStructure.SelectedNode.Parent;
            if (null != treeViewStructure.SelectedNode)
            {
                treeViewStructure.SelectedNode.Expand();
                treeViewStructure.SelectedNode.EnsureVisible();
            }
            if (listViewItems.Items.Count > 0) listViewItems.Items[0].Focused = true;
        }
        //------------------------------------------------------------
        /// <summary>
        /// Gets current folder or selected inner item
        /// </summary>
        //------------------------------------------------------------
        private string GetCurrentItem()
        {
            try
            {
                TreeNode oNode = null;
                // The focused control decides the source: the selected list row when the list has
                // focus, otherwise the tree's selected node.
                if (listViewItems.Focused)
                {
                    if (listViewItems.SelectedItems == null || listViewItems.SelectedItems.Count < 1)
                        return "";
                    // Requires the row's Tag to be exactly a TreeNode; anything else yields "".
                    if (listViewItems.SelectedItems[0].Tag == null
                         || typeof(TreeNode) != listViewItems.SelectedItems[0].Tag.GetType())
                        return "";

                    oNode = listViewItems.SelectedItems[0].Tag as TreeNode;
                }
                else
                {
                    oNode = treeViewStructure.SelectedNode;
                }

                if (null == oNode) return "";

                // Builds the path from the node up to the root with Path.Combine, e.g. root "C:\",
                // child "Data", grandchild "Logs" gives "C:\Data\Logs".
                string sPath = oNode.Text;
                while (null != oNode.Parent)
                {
                    sPath = System.IO.Path.Combine(oNode.Parent.Text, sPath);

                    oNode = oNode.Parent;
                }

                // Only a folder that still exists on disk is returned; a folder removed since the
                // scan, or a path that is not a directory, gives "".
                if (!System.IO.Directory.Exists(sPath)) return "";

                return sPath;
            }
            catch { }

            // Reached after any exception above, so callers only ever have to check for an empty
            // string.
            return "";
        }
        //------------------------------------------------------------
        /// <summary>
        /// Update status
        /// </summary>
        //------------------------------------------------------------
        private void UpdateStatus()
        {
            // Stays empty when no tagged node is selected, e.g. after ViewClear, so the status is
            // cleared.
            string sStatus = "";
            if (treeViewStructure.SelectedNode != null
                && treeViewStructure.SelectedNode.Tag != null
                && typeof(FormSearchFolders.TreeNodeTag) == treeViewStructure.SelectedNode.Tag.GetType())
            {
                FormSearchFolders.TreeNodeTag oTag = (FormSearchFolders.TreeNodeTag)treeViewStructure.SelectedNode.Tag;

                // The counts and size come from the tree's selected node, while the path comes
                // from GetCurrentItem, which may read the list row instead when the list has
                // focus. A '|' separates the folder part from the totals part within the single
                // string.
                sStatus = "Current folder: \""
                      + GetCurrentItem() + "\""
                      + "|Contains: "
                      + oTag.Folders + " folders and "
                      + oTag.Files
                      + " files with total size "
                      + FileSizeToLongString((long)oTag.Size, false, true);
            }
            // Passes the text, possibly empty, to the base class.
            OnStatusChange(sStatus);
        }
        //------------------------------------------------------------
        //------------------------------------------------------------
        //------------------------------------------------------------
        #region LOCAL CLASSES
        //------------------------------------------------------------
        /// <summary>
        /// Custom class for sortable list views
        /// </summary>
        //------------------------------------------------------------
        private class ListViewSorter : SE.Controls.Lists.ListViewSorterBase
        {
            //------------------------------------------------------------
            /// <summary>
            /// Class constructor
            /// </summary>
            /// <param name="oListView">ListView that should be sorted</param>
            //------------------------------------------------------------
            public ListViewSorter(ListView oListView) : base(oListView)
            {
            }
            //------------------------------------------------------------
            /// <summary>
            /// Determines the relative order of two objects with sorting features
            /// </summary>
            /// <param name="x">For comparison</param>
            /// <param name="y">For comparison</param>
            /// <returns>The relative order of the objects being compared (-1,0,+1)</returns>
            //------------------------------------------------------------
            protected override int OnCompare(object x, object y)
            {
                try
                {
                    // Rows compare as equal when no list is attached, sorting is off, or no column
                    // is chosen.
                    if (null == m_oListView
                        || m_oListView.Sorting == SortOrder.None
                        || m_nCurrentColumn < 0) return 0;

                    ListViewItem oItemX = x as ListViewItem;
                    ListViewItem oItemY = y as ListViewItem;

                    // Only rows belonging to the sorted list are ordered; any other pair compares
                    // as equal.
                    if (oItemX.ListView != m_oListView || oItemY.ListView != m_oListView) return 0;

                    // nSign flips the order for descending, e.g. sizes 10 and 20 give -1 ascending
                    // (10 first) and +1 descending.
                    int nSign = m_oListView.Sorting == SortOrder.Ascending ? 1 : -1;

                    // The Name column compares text without regard to case.
                    if (0 == m_nCurrentColumn)
                        return nSign * String.Compare(
                            oItemX.SubItems[m_nCurrentColumn].Text,
                            oItemY.SubItems[m_nCurrentColumn].Text, true);

                    // The numeric columns compare the underlying tag values rather than the
                    // displayed text, so "1.5 MB" style strings and "%" suffixes are never parsed.
                    FormSearchFolders.TreeNodeTag oTagX = (oItemX.Tag as TreeNode).Tag as FormSearchFolders.TreeNodeTag;
                    FormSearchFolders.TreeNodeTag oTagY = (oItemY.Tag as TreeNode).Tag as FormSearchFolders.TreeNodeTag;

                    if (null != oTagX && null != oTagY)
                    {
                        // The percent column sorts by Size too, since all rows share one parent
                        // total and the percentage order matches the size order.
                        if ((1 == m_nCurrentColumn) || (2 == m_nCurrentColumn))
                        {
                            if (oTagX.Size > oTagY.Size)
                            {
                                return nSign;
                            }
                            else if (oTagX.Size < oTagY.Size)
                            {
                                return -nSign;
                            }
                        }
                        else if (3 == m_nCurrentColumn)
                        {
                            if (oTagX.Folders > oTagY.Folders)
                            {
                                return nSign;
                            }
                            else if (oTagX.Folders < oTagY.Folders)
                            {
                                return -nSign;
                            }
                        }
                        else if (4 == m_nCurrentColumn)
                        {
                            if (oTagX.Files > oTagY.Files)
                            {
                                return nSign;
                            }
                            else if (oTagX.Files < oTagY.Files)
                            {
                                return -nSign;
                            }
                        }
                    }
                    else if (null != oTagX && null == oTagY) return nSign;
                    else if (null == oTagX && null != oTagY) return -nSign;
                }
                catch { }

                // Reached for equal values, an unknown column, two untagged rows, or any exception
                // such as a row whose Tag is not a TreeNode.
                return 0;
            }
        }
        //------------------------------------------------------------
        #endregion
		//------------------------------------------------------------
		//------------------------------------------------------------
		// designer region
		//------------------------------------------------------------
		#region Component Designer generated code

		//------------------------------------------------------------
		/// <summary>
		/// Initializes control
		/// </summary>
		//------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewFolders));
			this.splitContainer1 = new SE.Controls.SplitContainer();
			this.treeViewStructure = new System.Windows.Forms.TreeView();
			this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonAction = new System.Windows.Forms.ToolStripDropDownButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.labelBorder1 = new System.Windows.Forms.Label();
			this.listViewItems = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSizePercent = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFolders = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFiles = new System.Windows.Forms.ColumnHeader();
			this.labelBorder2 = new System.Windows.Forms.Label();
			this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
			this.toolStripButtonLayout = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripButtonLayoutVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonLayoutHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuAction.SuspendLayout();
			this.toolStripCustom1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeViewStructure);
			this.splitContainer1.Panel1.Controls.Add(this.labelBorder1);
			// 
			// splitContainer1.Panel2
			// 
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
			this.treeViewStructure.ContextMenuStrip = this.contextMenuAction;
			this.treeViewStructure.FullRowSelect = true;
			this.treeViewStructure.HideSelection = false;
			this.treeViewStructure.ImageIndex = 0;
			this.treeViewStructure.ImageList = this.imageList1;
			this.treeViewStructure.Location = new System.Drawing.Point(1, 1);
			this.treeViewStructure.Name = "treeViewStructure";
			this.treeViewStructure.SelectedImageIndex = 0;
			this.treeViewStructure.Size = new System.Drawing.Size(698, 198);
			this.treeViewStructure.TabIndex = 0;
			this.treeViewStructure.Enter += new System.EventHandler(this.treeViewStructure_Enter);
			this.treeViewStructure.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStructure_AfterSelect);
			this.treeViewStructure.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewStructure_NodeMouseClick);
			// 
			// contextMenuAction
			// 
			this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contextMenuActionOpen,
			this.contextMenuActionSeparator1,
			this.contextMenuActionView,
			this.contextMenuActionSeparator2,
			this.contextMenuFileCopy,
			this.contextMenuFileMove,
			this.contextMenuFileDelete});
			this.contextMenuAction.Name = "contextMenuAction";
			this.contextMenuAction.OwnerItem = this.toolButtonAction;
			this.contextMenuAction.Size = new System.Drawing.Size(187, 126);
			// 
			// contextMenuActionOpen
			// 
			this.contextMenuActionOpen.Name = "contextMenuActionOpen";
			this.contextMenuActionOpen.Size = new System.Drawing.Size(186, 22);
			this.contextMenuActionOpen.Text = "Open in File Manager";
			// 
			// contextMenuActionSeparator1
			// 
			this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
			this.contextMenuActionSeparator1.Size = new System.Drawing.Size(183, 6);
			// 
			// contextMenuActionView
			// 
			this.contextMenuActionView.Name = "contextMenuActionView";
			this.contextMenuActionView.Size = new System.Drawing.Size(186, 22);
			this.contextMenuActionView.Text = "View";
			// 
			// contextMenuActionSeparator2
			// 
			this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
			this.contextMenuActionSeparator2.Size = new System.Drawing.Size(183, 6);
			// 
			// contextMenuFileCopy
			// 
			this.contextMenuFileCopy.Name = "contextMenuFileCopy";
			this.contextMenuFileCopy.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileCopy.Text = "Copy";
			// 
			// contextMenuFileMove
			// 
			this.contextMenuFileMove.Name = "contextMenuFileMove";
			this.contextMenuFileMove.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileMove.Text = "Move";
			// 
			// contextMenuFileDelete
			// 
			this.contextMenuFileDelete.Name = "contextMenuFileDelete";
			this.contextMenuFileDelete.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileDelete.Text = "Delete";
			// 
			// toolButtonAction
			// 
			this.toolButtonAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonAction.DropDown = this.contextMenuAction;
			this.toolButtonAction.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonAction.Name = "toolButtonAction";
			this.toolButtonAction.Size = new System.Drawing.Size(83, 22);
			this.toolButtonAction.Text = "Folder Action";
			this.toolButtonAction.DropDownOpening += new System.EventHandler(this.toolButtonAction_DropDownOpening);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Folder16.png");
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
			this.columnHeaderFolders,
			this.columnHeaderFiles});
			this.listViewItems.ContextMenuStrip = this.contextMenuAction;
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.HideSelection = false;
			this.listViewItems.Location = new System.Drawing.Point(2, 2);
			this.listViewItems.MultiSelect = false;
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.Size = new System.Drawing.Size(696, 192);
			this.listViewItems.SmallImageList = this.imageList1;
			this.listViewItems.TabIndex = 0;
			this.listViewItems.UseCompatibleStateImageBehavior = false;
			this.listViewItems.View = System.Windows.Forms.View.Details;
			this.listViewItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDoubleClick);
			this.listViewItems.Enter += new System.EventHandler(this.listViewItems_Enter);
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
			// columnHeaderFolders
			// 
			this.columnHeaderFolders.Text = "Folders";
			this.columnHeaderFolders.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderFolders.Width = 80;
			// 
			// columnHeaderFiles
			// 
			this.columnHeaderFiles.Text = "Files";
			this.columnHeaderFiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderFiles.Width = 80;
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
			this.toolButtonAction});
			this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
			this.toolStripCustom1.Name = "toolStripCustom1";
			this.toolStripCustom1.Size = new System.Drawing.Size(700, 25);
			this.toolStripCustom1.TabIndex = 14;
			this.toolStripCustom1.Text = "toolStripCustom1";
			this.toolStripCustom1.Visible = false;
			// 
			// toolStripButtonLayout
			// 
			this.toolStripButtonLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonLayoutVertical,
			this.toolStripButtonLayoutHorizontal});
			this.toolStripButtonLayout.Image = global::SE.Controls.Properties.Resources.SplitterOrientation;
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
			this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// ViewFolders
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStripCustom1);
			this.Controls.Add(this.splitContainer1);
			this.Name = "ViewFolders";
			this.Size = new System.Drawing.Size(700, 400);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuAction.ResumeLayout(false);
			this.toolStripCustom1.ResumeLayout(false);
			this.toolStripCustom1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
