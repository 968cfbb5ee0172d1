/*
 * Orders TreeView nodes. Nodes whose Tag holds a ShellItem are compared with ShellItem.CompareTo,
 * and an untagged node sorts before any tagged one. Two untagged nodes count as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using SE.Controls.Explorer.ShellDll;

namespace SE.Controls.Explorer.FileBrowser
{
    class BrowserTreeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode tx = x as TreeNode;
            TreeNode ty = y as TreeNode;

            if (tx.Tag != null && ty.Tag != null)
                return ((ShellItem)tx.Tag).CompareTo(ty.Tag);
            else if (tx.Tag != null)
                return 1;
            else if (ty.Tag != null)
                return -1;
            else
                return 0;
        }
    }
}
