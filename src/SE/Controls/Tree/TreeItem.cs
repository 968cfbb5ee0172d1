/*
 * Tree node that keeps its children in a TreeItemList while the tree is being built, and turns
 * them into real child nodes only when ToTreeNode is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Controls.Tree
{
    // +------------------------------------------------------------------------
    // | TreeItem
    // +------------------------------------------------------------------------

    public class TreeItem : TreeNode
    {
        // Members --------------------------------------

        private TreeItemList m_oItems = new TreeItemList();

        // Properties -----------------------------------

        public TreeItemList Items
        {
            get { return m_oItems; }
        }

        // Methods --------------------------------------

        public TreeNode ToTreeNode()
        {
            // Clearing first makes repeated calls rebuild the children instead of adding
            // duplicates; the children are sorted and converted recursively through ToTreeNodes.
            Nodes.Clear();

            Items.SortByText( true );
            Nodes.AddRange( Items.ToTreeNodes() );

            return this;
        }

        public void SortByText( bool bRecursive )
        {
            m_oItems.SortByText( bRecursive );
        }
    }
}
