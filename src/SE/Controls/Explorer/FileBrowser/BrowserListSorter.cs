/*
 * Orders ListView rows. Rows whose Tag holds a ShellItem are compared with ShellItem.CompareTo,
 * and an untagged row sorts before any tagged one. Two untagged rows count as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using SE.Controls.Explorer.ShellDll;

namespace SE.Controls.Explorer.FileBrowser
{
    class BrowserListSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            ListViewItem lx = x as ListViewItem;
            ListViewItem ly = y as ListViewItem;

            if (lx.Tag != null && ly.Tag != null)
                return ((ShellItem)lx.Tag).CompareTo(ly.Tag);
            else if (lx.Tag != null)
                return 1;
            else if (ly.Tag != null)
                return -1;
            else
                return 0;
        }
    }
}
