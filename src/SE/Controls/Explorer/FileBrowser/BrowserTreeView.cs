/*
 * A folder tree that shows shell icons, finds the node for a shell item, tests node ancestry and
 * switches sorting on or off. The shell small-icon list is attached once the control's handle
 * exists. GetTreeNode climbs from the shell item up to its root, then walks down the tree's
 * existing nodes, matching each level by tag. The two IsParentNode overloads walk up from the
 * child, and one of them also returns the chain of nodes. SetSorting reuses the single sorter
 * created in the constructor.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SE.Controls.Explorer.FileBrowser
{
    internal class BrowserTreeView : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Instance of class that implements sorting algorithm
        /// </summary>
        private BrowserTreeSorter sorter;

        public BrowserTreeView()
        {
            // The image list is attached when the handle is created rather than here, so it is set
            // again whenever the handle is recreated.
            this.HandleCreated += new EventHandler(BrowserTreeView_HandleCreated);
            sorter = new BrowserTreeSorter();
        }

        private void BrowserTreeView_HandleCreated(object sender, EventArgs e)
        {
            ShellDll.ShellImageList.SetSmallImageList((TreeView)this);
        }

        public bool GetTreeNode(SE.Controls.Explorer.ShellDll.ShellItem shellItem, out TreeNode treeNode)
        {
            // After the reverse, items[0] is the root item, which is taken to be Nodes[0] without
            // comparison, so matching starts at index 1. For Desktop > Computer > C:, the list is
            // [Desktop, Computer, C:], and C: is searched among the children of the Computer node.
            ArrayList items = new ArrayList();

            //Complie list of shellItems representing path to the root
            while (shellItem.ParentItem != null)
            {
                items.Add(shellItem);

                shellItem = shellItem.ParentItem;
            }

            items.Add(shellItem);
            items.Reverse();

            treeNode = this.Nodes[0];

            for (int i = 1; i < items.Count; i++)
            {
                bool bFound = false;

                foreach (TreeNode node in treeNode.Nodes)
                {
                    // Only children already added to the tree are searched, so a path below a
                    // folder that has not been filled yet gives false. Nodes without a tag are
                    // skipped.
                    if (node.Tag != null && node.Tag.Equals(items[i]))
                    {
                        treeNode = node;
                        bFound = true;
                        break;
                    }
                }

                // we could not find the node with tag equal to that in path list
                if (!bFound)
                {
                    treeNode = null;
                    return false;
                }
            }

            return true;
        }

        public bool IsParentNode(TreeNode parent, TreeNode child)
        {
            // Starts at the child, so a node is not its own parent. The parent may be any number
            // of levels up, and the loop stops at a top-level node.
            for (TreeNode current = child; current.Parent != null; current = current.Parent)
            {
                if (current.Parent.Equals(parent))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// If child node is node from treeview hierarchy that descents from parent node then return list of tree nodes
        /// from parent to child.
        /// </summary>
        public bool IsParentNode(TreeNode parent, TreeNode child, out TreeNode[] path)
        {
            ArrayList list = new ArrayList();

            // Nodes are collected from the child upwards and then reversed. For A > B > C, the
            // list [C, B] gains A and becomes [A, B, C].
            for (TreeNode current = child; current.Parent != null; current = current.Parent)
            {
                list.Add(current);
                if (current.Parent.Equals(parent))
                {
                    list.Add(parent);
                    list.Reverse();
                    path = (TreeNode[])list.ToArray(typeof(TreeNode));
                    return true;
                }
            }

            path = null;
            return false;
        }

        /// <summary>
        /// Turn on or off the siring of nodes in the tree
        /// </summary>
        /// <param name="sorting">true - tree nodes are to be sorted</param>
        public void SetSorting(bool sorting)
        {
            // Setting a sorter also sorts the nodes already in the tree, while null stops sorting
            // new nodes.
            if (sorting)
                this.TreeViewNodeSorter = sorter;
            else
                this.TreeViewNodeSorter = null;
        }
    }
}
