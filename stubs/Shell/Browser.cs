/*
 * Stand-in (README "Stand-ins"): the file browser of the File Explorer window, a folder tree beside
 * a file list under a navigation bar, read from the file system (ShellItem) instead of the shell
 * namespace. The tree's root is the desktop with the drives below it; a folder's subfolders are
 * filled when it is expanded. The list shows the folders and files of the folder selected in the
 * tree, opens a folder on double-click or Enter, and offers the context plug-ins on a right-click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SE.Controls.Explorer.ShellDll;

namespace SE.Controls.Explorer.FileBrowser
{
    public class Browser : UserControl
    {
        private ToolStrip navigationBar;
        private ToolStripButton buttonFolders;
        private System.Windows.Forms.SplitContainer splitContainer;
        private BrowserTreeView folderView;
        private ListView fileView;
        private BrowserPluginWrapper m_oPluginWrapper = null;
        private bool m_bShowNavigationBar = true;
        private bool m_bShowFoldersButton = true;

        public Browser()
        {
            navigationBar = new ToolStrip();
            buttonFolders = new ToolStripButton("Folders");
            splitContainer = new System.Windows.Forms.SplitContainer();
            folderView = new BrowserTreeView();
            fileView = new ListView();
            splitContainer.SuspendLayout();
            SuspendLayout();
            navigationBar.GripStyle = ToolStripGripStyle.Hidden;
            navigationBar.Items.Add(buttonFolders);
            buttonFolders.CheckOnClick = true;
            buttonFolders.Checked = true;
            buttonFolders.CheckedChanged += delegate(object sender, EventArgs e) { ShowFolders = buttonFolders.Checked; };
            folderView.Dock = DockStyle.Fill;
            folderView.HideSelection = false;
            fileView.Dock = DockStyle.Fill;
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Size = new System.Drawing.Size(600, 400);
            splitContainer.Panel1.Controls.Add(folderView);
            splitContainer.Panel2.Controls.Add(fileView);
            Controls.Add(splitContainer);
            Controls.Add(navigationBar);
            Size = new System.Drawing.Size(600, 425);
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);

            folderView.BeforeExpand += delegate(object sender, TreeViewCancelEventArgs e) { FillNode(e.Node); };
            folderView.AfterSelect += delegate(object sender, TreeViewEventArgs e) { FillList((ShellItem)e.Node.Tag); };
            fileView.ItemActivate += delegate(object sender, EventArgs e)
            {
                if (fileView.SelectedItems.Count == 0)
                    return;
                ShellItem oItem = (ShellItem)fileView.SelectedItems[0].Tag;
                if (oItem.IsFolder)
                    SelectPath(oItem.Path, false);
            };
            fileView.ContextMenuStrip = new ContextMenuStrip();
            fileView.ContextMenuStrip.Opening += ContextMenu_Opening;

            TreeNode oDesktop = AddNode(folderView.Nodes, ShellItem.DesktopItem);
            oDesktop.Expand();
            folderView.SelectedNode = oDesktop;
        }

        private static TreeNode AddNode(TreeNodeCollection arNodes, ShellItem oItem)
        {
            TreeNode oNode = arNodes.Add(oItem.Text);
            oNode.Tag = oItem;
            // an untagged child until the folder is expanded
            oNode.Nodes.Add("");
            return oNode;
        }

        private static void FillNode(TreeNode oNode)
        {
            if (1 != oNode.Nodes.Count || null != oNode.Nodes[0].Tag)
                return;
            oNode.Nodes.Clear();
            foreach (ShellItem oItem in ((ShellItem)oNode.Tag).GetItems(false))
                AddNode(oNode.Nodes, oItem);
        }

        private void FillList(ShellItem oFolder)
        {
            fileView.BeginUpdate();
            fileView.Items.Clear();
            foreach (ShellItem oItem in oFolder.GetItems(true))
                fileView.Items.Add(oItem.Text).Tag = oItem;
            fileView.EndUpdate();
        }

        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip oMenu = fileView.ContextMenuStrip;
            oMenu.Items.Clear();
            ShellItem[] arItems = new ShellItem[fileView.SelectedItems.Count];
            for (int i = 0; i < arItems.Length; i++)
                arItems[i] = (ShellItem)fileView.SelectedItems[i].Tag;
            if (null != m_oPluginWrapper && arItems.Length > 0)
                foreach (IContextPlugin oPlugin in m_oPluginWrapper.ContextPlugins)
                {
                    IBrowserPlugin oBrowserPlugin = (IBrowserPlugin)oPlugin;
                    oMenu.Items.Add(oPlugin.MenuText, null, delegate { oBrowserPlugin.MenuSelected(null, null, arItems); });
                }
            e.Cancel = 0 == oMenu.Items.Count;
        }

        public bool ShowFolders
        {
            get { return !splitContainer.Panel1Collapsed; }
            set { splitContainer.Panel1Collapsed = !value; buttonFolders.Checked = value; }
        }

        public bool ShowFoldersButton
        {
            get { return m_bShowFoldersButton; }
            set { m_bShowFoldersButton = value; buttonFolders.Visible = value; }
        }

        public bool ShowNavigationBar
        {
            get { return m_bShowNavigationBar; }
            set { m_bShowNavigationBar = value; navigationBar.Visible = value; }
        }

        public ListView FileView
        {
            get { return fileView; }
        }

        public BrowserPluginWrapper PluginWrapper
        {
            get { return m_oPluginWrapper; }
            set { m_oPluginWrapper = value; }
        }

        public View ListViewMode
        {
            get { return fileView.View; }
            set { fileView.View = value; }
        }

        public int SplitterDistance
        {
            get { return splitContainer.SplitterDistance; }
            set { splitContainer.SplitterDistance = value; }
        }

        public TreeNode SelectedNode
        {
            get { return folderView.SelectedNode; }
        }

        /// <summary>
        /// Selects the tree node of the folder, expanded if asked, filling the folders on the way
        /// from its drive; a folder that isn't there leaves the tree as it is.
        /// </summary>
        public void SelectPath(string sPath, bool bExpand)
        {
            List<string> arPaths = new List<string>();
            for (string sFolder = sPath; null != sFolder; sFolder = Path.GetDirectoryName(sFolder))
                arPaths.Insert(0, sFolder);

            TreeNode oNode = folderView.Nodes[0];
            foreach (string sFolder in arPaths)
            {
                FillNode(oNode);
                oNode = FindNode(oNode.Nodes, sFolder);
                if (null == oNode)
                    return;
            }
            folderView.SelectedNode = oNode;
            if (bExpand)
                oNode.Expand();
        }

        private static TreeNode FindNode(TreeNodeCollection arNodes, string sPath)
        {
            foreach (TreeNode oNode in arNodes)
            {
                ShellItem oItem = oNode.Tag as ShellItem;
                if (null != oItem && string.Equals(oItem.Path, sPath, StringComparison.OrdinalIgnoreCase))
                    return oNode;
            }
            return null;
        }
    }
}
