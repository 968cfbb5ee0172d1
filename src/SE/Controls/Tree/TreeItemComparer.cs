/*
 * Orders tree items by Text using a culture-sensitive, case-sensitive comparison; a null Text
 * sorts first.
 */
using System.Collections.Generic;

namespace SE.Controls.Tree
{
    // +------------------------------------------------------------------------
    // | TreeItemComparer
    // +------------------------------------------------------------------------

    public class TreeItemComparer : IComparer<TreeItem>
    {
        public int Compare( TreeItem oNode1, TreeItem oNode2 )
        {
            return string.Compare( oNode1.Text, oNode2.Text );
        }
    }
}
