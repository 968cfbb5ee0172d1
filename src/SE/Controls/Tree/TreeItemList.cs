/*
 * List of TreeItem that builds a folder hierarchy from backslash-separated paths through AddPath,
 * sorts it by text and loads it into a TreeView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Controls.Tree
{
    // +------------------------------------------------------------------------
    // | TreeItemList
    // +------------------------------------------------------------------------

    public class TreeItemList : List<TreeItem>
    {
        // Methods --------------------------------------

        public int FindByText( string sText )
        {
            // The match ignores case, so "Docs" and "docs" share one node; the first match wins
            // and -1 means none was found.
            for( int iIndex = 0; iIndex < Count; iIndex++ ) if( String.Compare( this[ iIndex ].Text, sText, true ) == 0 ) return iIndex;
            return -1;
        }

        /// <summary>
        /// Sorting uses TreeItemComparer, which is case-sensitive, unlike the case-insensitive
        /// lookup in FindByText.
        /// </summary>
        public void SortByText( bool bRecursive )
        {
            TreeItemComparer oComparer = new TreeItemComparer();
            this.Sort( oComparer );
            if( bRecursive == true ) { for( int iIndex = 0; iIndex < Count; iIndex++ ) this[ iIndex ].SortByText( bRecursive ); }
        }

        public TreeNode[] ToTreeNodes()
        {
            TreeNode[] arNodes;
            arNodes = new TreeNode[ Count ];
            for( int iIndex = 0; iIndex < arNodes.Length; iIndex++ ) arNodes[ iIndex ] = this[ iIndex ].ToTreeNode();
            return arNodes;
        }

        public void SetToTreeView( TreeView oTreeView, bool bClearContent )
        {
            // BeginUpdate and EndUpdate suppress redrawing while the whole node set is added.
            oTreeView.BeginUpdate();
            if( bClearContent == true ) oTreeView.Nodes.Clear();
            oTreeView.Nodes.AddRange( ToTreeNodes() );
            oTreeView.EndUpdate();
        }

        /// <summary>
        /// Example: "A\B\C" splits into "A" and "B\C", finds or adds "A", recurses into A's Items
        /// with "B\C", and returns the leaf "C". A trailing backslash stops at the last folder, and
        /// a leading one creates a node with empty text.
        /// </summary>
        public TreeItem AddPath( string sPath )
        {
            string sFolder = sPath;
            string sSubPath = "";

            int iSlashPos = sPath.IndexOf('\\');
            if( iSlashPos >= 0 )
            {
                sFolder = sPath.Substring( 0, iSlashPos );
                sSubPath = sPath.Substring( iSlashPos + 1 );
            }

            int iNodeIndex = FindByText( sFolder );
            if( iNodeIndex < 0 )
            {
                TreeItem oTreeItem = new TreeItem();
                oTreeItem.Text = sFolder;
                iNodeIndex = this.Count;
                this.Add(oTreeItem);
            }

            if( sSubPath.Length > 0 ) return this[ iNodeIndex ].Items.AddPath( sSubPath );
            return this[ iNodeIndex ];
        }
    }
}
