/*
 * Scans a folder tree below m_sFolderRoot and mirrors it as TreeNodes, with each node's Tag
 * holding a TreeNodeTag of totals. The totals are byte size, file count and subfolder count, and
 * they include every descendant because each child is scanned fully before it is added to its
 * parent. The scan is recursive and calls Application.DoEvents at every folder so m_bCancel can
 * change mid-scan. It uses the base class's m_bScanSystem and m_bScanHidden to skip folders. Read
 * or access failures are swallowed, and what was counted up to that point stays in the node.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Forms
{
    public class FormSearchFolders : FormSearchBase
    {
        /// <summary>
        /// Running totals for one folder and everything below it; Size is a double sum of file
        /// lengths in bytes.
        /// </summary>
        public class TreeNodeTag
        {
            public  void    AddItems( double dSize, int nFiles, int nFolders )
            {
                Size        += dSize;
                Files       += nFiles;
                Folders     += nFolders;
            }

            public  void    AddItems( TreeNodeTag oInfo )
            {
                Size        += oInfo.Size;
                Files       += oInfo.Files;
                Folders     += oInfo.Folders;
            }

            public double Size      = 0;
            public int Files        = 0;
            public int Folders      = 0;
        }


        private TreeNode    m_oSearchResult = null;
        public TreeNode SearchResult
        {
            get
            {
                return m_oSearchResult;
            }
        }
        
        protected override void Process()
        {
            // The root node's text is the full root path, while child nodes show only folder
            // names.
            m_oSearchResult = new TreeNode();
            m_oSearchResult.Text = m_sFolderRoot;
            m_oSearchResult.Tag = new TreeNodeTag();

            Process( new DirectoryInfo( m_sFolderRoot ), m_oSearchResult );
        }

        private void Process( DirectoryInfo oFolderRoot, TreeNode oNodeParent )
        {
            // Records the folder being scanned and pumps pending UI messages before the cancel
            // check, so a cancel requested meanwhile is seen here.
            m_sLastPath = oFolderRoot.FullName;
            Application.DoEvents();

            if ( m_bCancel )
                return;

            try
            {
                FileInfo[] arFiles = oFolderRoot.GetFiles();
                if ( null != arFiles && arFiles.Length > 0 )
                {
                    // A file whose Length throws adds 0 bytes but still counts in Files through
                    // arFiles.Length; files are counted regardless of their hidden or system
                    // attributes.
                    double dSize = 0;
                    for ( int i = 0; i < arFiles.Length; ++i )
                        try
                        {
                            dSize += arFiles[ i ].Length;
                        }
                        catch ( Exception )
                        {
                        }
                    
                    ( ( TreeNodeTag ) oNodeParent.Tag ).AddItems( dSize, arFiles.Length, 0 );
                }
 
                DirectoryInfo[] arDirectories = oFolderRoot.GetDirectories();
                int nAddedFolders = 0;
                if ( null != arDirectories && arDirectories.Length > 0 )
                {
                    for ( int i = 0; i < arDirectories.Length; ++i )
                        try
                        {
                            // Only folders are filtered by these flags; a folder whose attributes
                            // cannot be read throws into the catch below and is left out.
                            if ( !m_bScanSystem && ( arDirectories[ i ].Attributes & FileAttributes.System ) == FileAttributes.System )
                                continue;
                            if ( !m_bScanHidden && ( arDirectories[ i ].Attributes & FileAttributes.Hidden ) == FileAttributes.Hidden )
                                continue;

                            TreeNode nd = new TreeNode();
                            nd.Text = arDirectories[ i ].Name;
                            nd.Tag = new TreeNodeTag();

                            // The child's totals are complete after this call; for example, a
                            // child with 2 files of 100 bytes and one subfolder holding 1 file of
                            // 50 bytes reaches Size 150, Files 3 and Folders 1.
                            Process( arDirectories[ i ], nd );

                            ++m_nPathsProcessed;

                            // On cancel, this returns before the child is attached, so the parent
                            // lacks that folder and its totals, and the folder count below is
                            // never added.
                            if ( m_bCancel )
                                return;

                            oNodeParent.Nodes.Add( nd );
                            ( (TreeNodeTag) oNodeParent.Tag ).AddItems( (TreeNodeTag) nd.Tag );

                            ++nAddedFolders;
                        }
                        catch
                        {
                        }

                    ( (TreeNodeTag) oNodeParent.Tag ).AddItems( 0, 0, nAddedFolders );
                }
            }
            catch
            {
            }
        }
    }
}
