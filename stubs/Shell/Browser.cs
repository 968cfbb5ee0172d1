/*
 * Stand-in (README "Stand-ins"): the shell-namespace file browser of the File Explorer window, a
 * folder tree beside a file list under a navigation bar. Its tree holds the desktop item when the
 * shell hands it out; the Windows shell host would fill the tree and the list from the namespace.
 * Where shell32 answers failure (Linux) the browser is empty.
 */
using System;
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

            ShellItem oDesktop = ShellItem.DesktopItem;
            if (null != oDesktop)
            {
                TreeNode oNode = new TreeNode(oDesktop.Text);
                oNode.Tag = oDesktop;
                folderView.Nodes.Add(oNode);
                folderView.SelectedNode = oNode;
            }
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
        /// Selects the tree node of the folder, expanded if asked; a folder not in the tree is ignored.
        /// </summary>
        public void SelectPath(string sPath, bool bExpand)
        {
            TreeNode oNode = FindNode(folderView.Nodes, sPath);
            if (null == oNode)
                return;
            folderView.SelectedNode = oNode;
            if (bExpand)
                oNode.Expand();
        }

        private TreeNode FindNode(TreeNodeCollection arNodes, string sPath)
        {
            foreach (TreeNode oNode in arNodes)
            {
                ShellItem oItem = oNode.Tag as ShellItem;
                if (null != oItem && string.Equals(oItem.Path, sPath, StringComparison.OrdinalIgnoreCase))
                    return oNode;
                TreeNode oFound = FindNode(oNode.Nodes, sPath);
                if (null != oFound)
                    return oFound;
            }
            return null;
        }
    }
}
