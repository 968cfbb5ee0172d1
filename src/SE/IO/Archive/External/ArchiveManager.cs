/*
 * Opens one archive at a time through a loaded 7-Zip library, reads item paths and folder flags,
 * builds a Windows Forms tree from them, and extracts all items, a single index, or the indexes
 * tagged on a tree branch. Create must succeed before Open, and Open before any query or
 * extraction; Close and Destroy release the archive and the library. Each extraction builds a
 * private callback that the library drives item by item: it resolves the destination, creates
 * folders and files, and raises RequestProgress and RequestPassword. Tree nodes carry their
 * archive index in Tag, which is how ExtractTree maps a selected branch back to items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.IO.Archive.External
{
    public class ArchiveManager
    {
        /// <summary>
        /// Receives the archive index and the full destination path of each file just created on
        /// disk.
        /// </summary>
        public delegate void ProgressHandler(uint nLastFileIndex, string strLastFilePath);

        /// <summary>
        /// Raised when the library asks for a password while Password is empty; after handlers
        /// return, whatever Password holds is given to the library, empty or not.
        /// </summary>
        public event EventHandler RequestPassword = null;
        public event ProgressHandler RequestProgress = null;

        /// <summary>
        /// Loaded library, set by Create; every query and extraction returns early while it is
        /// null.
        /// </summary>
        private SevenZipFormat          m_oLibrary          = null;
        /// <summary>
        /// Open archive handle and its input stream; both are replaced on every Open and cleared by
        /// Close.
        /// </summary>
        private IInArchive              m_oArchive          = null;
        private InStreamWrapper         m_oArchiveStream    = null;
        /// <summary>
        /// Callback of the most recent extraction, replaced on each Extract call.
        /// </summary>
        private ArchiveCallbackExtract  m_oArchiveCallback  = null;
        private string                  m_strPassword       = "";

        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        public ArchiveManager() { }

        /// <summary>
        /// Returns false and leaves no library loaded if loading from the given path throws.
        /// </summary>
        public bool Create(string strPathToLibrary)
        {
            try
            {
                m_oLibrary = new SevenZipFormat(strPathToLibrary);
                if(null != m_oLibrary)
                    return true;
            }
            catch { }

            m_oLibrary = null;
            return false;
        }
     
        /// <summary>
        /// Closes any open archive before disposing the library, because the archive object was
        /// created by that library.
        /// </summary>
        public void Destroy()
        {
            Close();

            if (null != m_oLibrary)
            {
                m_oLibrary.Dispose();
                GC.SuppressFinalize(m_oLibrary);
            }
            m_oLibrary = null;
        }

        public bool Open(string strFilePath)
        {
            // Closing first means a failed Open leaves nothing open rather than the previous
            // archive.
            Close();

            if (null == m_oLibrary)
                return false;
            
            try
            {
                // The handler class is picked by SevenZipFormat from the file path before the file
                // itself is opened.
                KnownSevenZipFormat oFormat = SevenZipFormat.GetKnownFormatFromFileName(strFilePath);
                m_oArchive = m_oLibrary.CreateInArchive(SevenZipFormat.GetClassIdFromKnownFormat(oFormat));
                if (null == m_oArchive)
                    return false;

                m_oArchiveStream = new InStreamWrapper(File.OpenRead(strFilePath));
                if (null == m_oArchiveStream)
                {
                    Close();
                    return false;
                }

                // 1 << 15 is 32768, how far into the file the library may look for the start of
                // the archive; it is passed by ref.
                ulong maxCheckStartPosition = (1 << 15);
                // Any nonzero result is a failure code; stream and archive are released before
                // returning false.
                if (m_oArchive.Open(m_oArchiveStream, ref maxCheckStartPosition, null) != 0)
                {
                    Close();
                    return false;
                }
                return true;
            }
            catch
            {
                Close();
                return false;
            }

        }

        public void Close()
        {
            // The input stream is disposed before the archive is closed, and failures in either
            // step are ignored, so Close can be called with nothing open or more than once.
            if (null != m_oArchiveStream)
            {
                try
                {
                    m_oArchiveStream.Dispose();
                }
                catch { }
            }

            if (null != m_oArchive)
            {
                try
                {
                    m_oArchive.Close();
                    // Releasing the COM object drops the runtime's reference to the library's
                    // archive instance.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oArchive);
                }
                catch { }
            }
            m_oArchive          = null;
            m_oArchiveStream    = null;
        }

        /// <summary>
        /// Returns 0 both when nothing is open and when the library call fails, so an empty archive
        /// and an error look the same to callers.
        /// </summary>
        public uint GetItemCount()
        {
            if (m_oLibrary == null || null == m_oArchive)
                return 0;

            try
            {
                return m_oArchive.GetNumberOfItems();
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// The PropVariant is filled in place through ref; returns false when nothing is open or
        /// the library throws.
        /// </summary>
        public bool GetItemProperty(uint nIndex, ItemPropId ePropertyID, ref PropVariant oProperty)
        {
            if (m_oLibrary == null || null == m_oArchive)
                return false;
            try
            {
                m_oArchive.GetProperty(nIndex, ePropertyID, ref oProperty);
                return true;
            }
            catch { return false; }
        }

        public string GetItemPath(uint nIndex)
        {
            PropVariant oProp = new PropVariant();
            if (!GetItemProperty(nIndex, ItemPropId.kpidPath, ref oProp))
                return "";
            string strPath = (String)oProp.GetObject();

            // Missing or empty paths come back as an empty string, which callers treat as a reason
            // to skip the item.
            if (null == strPath || strPath.Length < 1)
                return "";
            
            // One leading backslash is dropped so paths stay relative, e.g. \docs\a.txt becomes
            // docs\a.txt.
            if (strPath[0] == '\\')
                return strPath.Substring(1);

            return strPath;
        }

        /// <summary>
        /// Also returns false when the property cannot be read.
        /// </summary>
        public bool GetItemIsFolder(uint nIndex)
        {
            PropVariant oProp = new PropVariant();
            if (!GetItemProperty(nIndex, ItemPropId.kpidIsFolder, ref oProp))
                return false;

            object oValue = oProp.GetObject();
            return oValue is bool && (bool)oValue;
        }

        /// <summary>
        /// Driven by the library during Extract: GetStream opens an output for each item,
        /// SetOperationResult closes it, and CryptoGetTextPassword supplies the password. The
        /// constructors choose all-items mode or a selected-index list, and always end the extract
        /// folder with a backslash so item paths can be appended directly.
        /// </summary>
        private class ArchiveCallbackExtract : IArchiveExtractCallback, ICryptoGetTextPassword
        {
            ArchiveManager      m_oManager              = null;
            string              m_strPathExtractTo      = "";
            bool                m_bKeepFolderStructure  = true;
            /// <summary>
            /// In selected mode, the indexes not yet extracted; BinarySearch on it needs ascending
            /// order, which ExtractTree provides by sorting.
            /// </summary>
            List<uint>          m_arrFileIndexes        = new List<uint>();
            bool                m_bExtractAll           = false;
            /// <summary>
            /// Output for the item currently being extracted, set in GetStream and disposed in
            /// SetOperationResult.
            /// </summary>
            OutStreamWrapper    m_oFileStream           = null;
            public ArchiveCallbackExtract(ArchiveManager oManager, string strPathExtractTo, bool bKeepFolderStructure)
            {
                m_oManager = oManager;
                m_arrFileIndexes.Clear();

                m_bExtractAll = true;
                m_bKeepFolderStructure = bKeepFolderStructure;

                m_strPathExtractTo = strPathExtractTo;
                if (!m_strPathExtractTo.EndsWith("\\"))
                    m_strPathExtractTo += "\\";
            }

            public ArchiveCallbackExtract(ArchiveManager oManager, List<uint> arrFileIndexes, string strPathExtractTo, bool bKeepFolderStructure)
            {
                m_oManager = oManager;
                m_arrFileIndexes.Clear();
                // Copies the indexes, so removing served entries does not change the caller's
                // list.
                m_arrFileIndexes.AddRange(arrFileIndexes);

                m_bExtractAll = false;
                m_bKeepFolderStructure = bKeepFolderStructure;

                m_strPathExtractTo = strPathExtractTo;
                if (!m_strPathExtractTo.EndsWith("\\"))
                    m_strPathExtractTo += "\\";
            }
         
            /// <summary>
            /// Builds the destination path, creates folders, opens the output file and raises
            /// RequestProgress; returns true only when a file stream is ready in m_oFileStream.
            /// With folder structure off, docs\a.txt goes to the extract folder plus a.txt.
            /// </summary>
            private bool CreateFileStream(uint nIndex)
            {
                if (null == m_oManager)
                    return false;

                try
                {
                    string strPathRaw = m_oManager.GetItemPath(nIndex);
                    if (strPathRaw.Length < 1)
                        return false;

                    string strPathExtractTo = m_strPathExtractTo + strPathRaw;
                    if (!m_bKeepFolderStructure)
                        strPathExtractTo = m_strPathExtractTo + Path.GetFileName(strPathRaw);

                    // Paths that resolve outside the extract folder, such as ..\x.txt, are skipped
                    // without writing anything.
                    if (!IsInsideExtractFolder(strPathExtractTo))
                        return false;

                    bool isFolder = m_oManager.GetItemIsFolder(nIndex);
                    // Folder items only get their directory created; returning false means no
                    // stream is handed out for them.
                    if (isFolder)
                    {
                        Directory.CreateDirectory(strPathExtractTo);
                        return false;
                    }
                    
                    // Parent folders are created here too, so a file extracts even when no folder
                    // item for it came first.
                    string strFolder = Path.GetDirectoryName(strPathExtractTo);
                    if (!String.IsNullOrEmpty(strFolder) && !Directory.Exists(strFolder))
                        Directory.CreateDirectory(strFolder);

                    // File.Create replaces any existing file at the destination.
                    m_oFileStream = new OutStreamWrapper(File.Create(strPathExtractTo));
                    if (null != m_oFileStream)
                    {
                        if (m_oManager != null && null != m_oManager.RequestProgress)
                            m_oManager.RequestProgress(nIndex, strPathExtractTo);

                        return true;
                    }
                }
                catch { }
                return false;
            }

            /// <summary>
            /// Compares full paths with a trailing backslash on the base, ignoring case: base
            /// C:\out becomes C:\out\, so C:\outside\x does not match.
            /// </summary>
            private bool IsInsideExtractFolder(string strPath)
            {
                string strBase = Path.GetFullPath(m_strPathExtractTo);
                if (!strBase.EndsWith("\\"))
                    strBase += "\\";

                string strFull = Path.GetFullPath(strPath);
                return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
            }

            public void SetTotal(ulong total)
            {
            }

            public void SetCompleted(ref ulong completeValue)
            {
            }

            /// <summary>
            /// Leaves outStream null, so nothing is written, for non-extract requests, folders,
            /// failed paths, and in selected mode for indexes not in the list.
            /// </summary>
            public int GetStream(uint nIndex, out ISequentialOutStream outStream, AskMode askExtractMode)
            {
                outStream = null;
                if (null == m_oManager)
                    return 0;

                if (askExtractMode != AskMode.kExtract)
                    return 0;

                if (m_bExtractAll)
                {
                    if (CreateFileStream(nIndex))
                        outStream = m_oFileStream;
                }
                else
                {
                    // A found index is removed once its stream exists, so each index is served at
                    // most once and the list stays sorted.
                    int index = m_arrFileIndexes.BinarySearch(nIndex);
                    if (index >= 0)
                    {
                        if (CreateFileStream(nIndex))
                        {
                            outStream = m_oFileStream;
                            m_arrFileIndexes.RemoveAt(index);
                        }
                    }
                }
                return 0;
            }

            public void PrepareOperation(AskMode askExtractMode)
            {
            }

            /// <summary>
            /// Closes the file for the item just finished, whatever the result code; the result
            /// itself is not checked.
            /// </summary>
            public void SetOperationResult(OperationResult resultEOperationResult)
            {
                if (null != m_oFileStream)
                {
                    m_oFileStream.Dispose();
                    m_oFileStream = null;
                }
            }

            /// <summary>
            /// Handlers are asked only while Password is empty, so a password once entered is
            /// reused for later items and extractions.
            /// </summary>
            public int CryptoGetTextPassword(out string strPassword)
            {
                if (null != m_oManager)
                {
                    if (m_oManager.Password.Length < 1)
                    {
                        if (null != m_oManager.RequestPassword)
                            m_oManager.RequestPassword(this, null);
                    }
                    strPassword = m_oManager.Password;
                    return 0;
                }
                strPassword = "";
                return 0;
            }
        }


        /// <summary>
        /// A count of UInt32.MaxValue tells 7-Zip to process every item and ignore the index array;
        /// the 0 asks for extraction rather than testing. Returns true once the library call
        /// returns without throwing, not per item.
        /// </summary>
        public bool ExtractAll(string strPathExtractTo, bool bKeepFolderStructure)
        {
            if (m_oLibrary == null || null == m_oArchive)
                return false;

            try
            {
                m_oArchiveCallback = new ArchiveCallbackExtract(this, strPathExtractTo, bKeepFolderStructure);
                m_oArchive.Extract(new uint[1], UInt32.MaxValue, 0, m_oArchiveCallback);
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Uses the all-items callback, so whichever item the library hands back for this single
        /// index is written.
        /// </summary>
        public bool ExtractItem(uint nFileIndex, string strPathExtractTo, bool bKeepFolderStructure)
        {
            if (m_oLibrary == null || null == m_oArchive)
                return false;

            try
            {
                m_oArchiveCallback = new ArchiveCallbackExtract(this, strPathExtractTo, bKeepFolderStructure);
                m_oArchive.Extract(new uint[] { nFileIndex }, 1, 0, m_oArchiveCallback);
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Collects the uint Tags of the node and all its descendants, sorts them, and extracts
        /// only those. Example: in an archive of 10 items, 6 selected is more than 10 / 2 = 5, so
        /// the library walks every item and the callback filters; 4 selected are passed to the
        /// library directly. An empty selection returns true without extracting.
        /// </summary>
        public bool ExtractTree(TreeNode oNodeRoot, string strPathExtractTo, bool bKeepFolderStructure)
        {
            if (oNodeRoot == null || m_oLibrary == null || null == m_oArchive)
                return false;

            List<uint> arrIndexes = new List<uint>();
            ExtractTreeCollectIndexes(oNodeRoot, arrIndexes);
            if (arrIndexes.Count < 1)
                return true;

            arrIndexes.Sort();

            try
            {
                if (arrIndexes.Count > (GetItemCount() / 2)) // more than half the archive
                {
                    m_oArchiveCallback = new ArchiveCallbackExtract(this, arrIndexes, strPathExtractTo, bKeepFolderStructure);
                    // The filtered callback hands out no stream for indexes outside the list while
                    // the library walks the whole archive.
                    m_oArchive.Extract(new uint[1], UInt32.MaxValue, 0, m_oArchiveCallback);
                }
                else
                {
                    uint[] arrFiles = arrIndexes.ToArray();
                    m_oArchiveCallback = new ArchiveCallbackExtract(this, arrIndexes, strPathExtractTo, bKeepFolderStructure);

                    m_oArchive.Extract(arrFiles, (uint)arrFiles.Length, 0, m_oArchiveCallback);
                }
                return true;
            }
            catch { }
            return false;
        }

        private void ExtractTreeCollectIndexes(TreeNode oNodeRoot, List<uint> arrIndexes)
        {
            if (null == oNodeRoot)
                return;

            // Only nodes tagged by GetItemsTree carry an index; folder nodes made just for path
            // segments have no Tag and are skipped, but their children are still visited.
            if (oNodeRoot.Tag != null && oNodeRoot.Tag.GetType() == typeof(uint))
                arrIndexes.Add((uint)oNodeRoot.Tag);

            for (int i = 0; i < oNodeRoot.Nodes.Count; i++)
                ExtractTreeCollectIndexes(oNodeRoot.Nodes[i], arrIndexes);
        }
        
    
        /// <summary>
        /// Adds one node per archive item and tags it with the item index. Consecutive items in the
        /// same lowercase directory take a shortcut: docs\a.txt is placed by full path, then
        /// docs\b.txt is added by file name under the parent of the a.txt node. Top-level items
        /// have no parent node and always take the full-path route. Returns false for a null
        /// collection or an empty or unopened archive.
        /// </summary>
        public bool GetItemsTree(TreeNodeCollection oNodeCollection)
        {
            if (null == oNodeCollection)
                return false;

            uint nCount = GetItemCount();
            if (nCount < 1)
                return false;

            TreeNode oLastNode          = null;
            string   strLastDirectory   = "";

            for(uint i = 0; i < nCount; i++)
            {
                string strPath = GetItemPath(i);
                if (null == strPath || strPath.Length < 1)
                    continue;

                string strDirCurr = Path.GetDirectoryName(strPath).ToLower();
                if (null != oLastNode && null != oLastNode.Parent && strDirCurr == strLastDirectory)
                {
                    TreeNode oCurrent = NodeCreateFromPath(Path.GetFileName(strPath), oLastNode.Parent.Nodes);
                    if (null == oCurrent)
                        continue;
                    oCurrent.Tag = i;
                    continue;
                }
               
                TreeNode oNewLast = NodeCreateFromPath(strPath, oNodeCollection);
                if (null == oNewLast)
                    continue;
                oNewLast.Tag = i;
                oLastNode = oNewLast;
                strLastDirectory = strDirCurr;
            }
            return true;
        }

        /// <summary>
        /// Walks or creates one node per backslash-separated segment and returns the last one.
        /// Nodes are looked up by Name, which holds the lowercase segment, while Text keeps the
        /// original case, so Docs\A.txt and docs\a.txt share nodes. An empty segment, as in a\\b or
        /// after a trailing backslash, returns null; nodes already created for earlier segments
        /// stay.
        /// </summary>
        private TreeNode NodeCreateFromPath(string strPath, TreeNodeCollection oNodesRoot)
        {
            try
            {
                if (null == strPath || strPath.Length < 1)
                    return null;

                string      strFinal=       "";
                string[]    arrOriginal =   strPath.Split('\\');
                string[]    arrLower =      strPath.ToLower().Split('\\');

                if (null == arrLower || arrLower.Length < 1)
                    return null;

                TreeNode            nodeFromPathFinal   = null;
                TreeNodeCollection  oCurrentNodes       = oNodesRoot;
                for (int i = 0; i < arrLower.Length; i++)
                {
                    if (null == arrLower[i] || arrLower[i].Length < 1)
                        return null;
                    
                    nodeFromPathFinal = oCurrentNodes[arrLower[i]];
                    if (null == nodeFromPathFinal)
                    {
                        nodeFromPathFinal = new TreeNode(arrOriginal[i]);
                        nodeFromPathFinal.Name = arrLower[i];
                        oCurrentNodes.Add(nodeFromPathFinal);
                    }

                    if (i == (arrLower.Length - 1))
                        return nodeFromPathFinal;

                    oCurrentNodes = nodeFromPathFinal.Nodes;
                }
            }
            catch { }
            return null;
        }
    }
}
