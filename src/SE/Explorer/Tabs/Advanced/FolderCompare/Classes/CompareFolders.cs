/*
 * Compares two folder trees and records their differences in Items. Compare() seeds
 * m_oCompareFolders with the two root paths, and the private Compare appends each pair of
 * same-named subfolders to that list, so the whole tree is walked level by level. At each level,
 * folders and files found on only one side are recorded, and so are files whose size differs. When
 * CompareFilesContent is set, equal-size files whose block CRCs differ are recorded too. Progress
 * is raised with the current path as the sender, and setting Cancel stops the walk at the next
 * check.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Classes
{
    public class CompareFolders
    {
        /// <summary>
        /// Raised with the path being worked on as the sender and null event arguments, so handlers
        /// must cast the sender to a string.
        /// </summary>
        public event EventHandler Progress;
        protected void OnProgress(String sPath)
        {
            if (null != Progress)
            {
                Progress(sPath, null);
            }
        }

        public Boolean Cancel
        {
            get
            {
                return m_bCancel;
            }
            set
            {
                m_bCancel = value;
            }
        }

        public Boolean CompareFilesContent
        {
            get
            {
                return m_bCompareFilesContent;
            }
            set
            {
                m_bCompareFilesContent = value;
            }
        }

        public String Path1
        {
            get
            {
                return m_sPath1;
            }
            set
            {
                m_sPath1 = value;
            }
        }

        public String Path2
        {
            get
            {
                return m_sPath2;
            }
            set
            {
                m_sPath2 = value;
            }
        }

        public CompareItems Items
        {
            get
            {
                return m_oItems;
            }
        }

        /// <summary>
        /// Each pair in m_oCompareFolders sits at indices i-1 and i. The list grows while the loop
        /// runs, so subfolder pairs get processed too. For example, [A,B] becomes [A,B,A\x,B\x]
        /// after the first pass, and then i=3 compares A\x with B\x.
        /// </summary>
        public void Compare()
        {
            m_oCompareFolders.Clear();
            // Paths equal ignoring case mean there is nothing to compare, and the pair list is
            // left empty.
            if (0 == String.Compare(m_sPath1, m_sPath2, true))
            {
                return;
            }
            m_oCompareFolders.Add(m_sPath1);
            m_oCompareFolders.Add(m_sPath2);
            for (Int32 i = 1; i < m_oCompareFolders.Count && !m_bCancel; i += 2)
            {
                Compare(m_oCompareFolders[i - 1], m_oCompareFolders[i]);
            }
        }

        /// <summary>
        /// Works in two phases, folders and then files, each in its own try. A failure while
        /// listing or matching folders still lets the file phase run. Exceptions inside a phase are
        /// swallowed, and entries added before the failure are kept.
        /// </summary>
        private void Compare(String sFolder1, String sFolder2)
        {
            try
            {
                var listFolders1 = FindFilesFolders(sFolder1, true);
                // Both lists must be sorted with the same default comparer so that BinarySearch on
                // listFolders2 can find a name from listFolders1.
                listFolders1.Sort();
                //
                var listFolders2 = FindFilesFolders(sFolder2, true);
                listFolders2.Sort();
                //
                for (Int32 i = 0; i < listFolders1.Count; i += 1)
                {
                    OnProgress(sFolder1);
                    if (m_bCancel)
                    {
                        return;
                    }
                    Int32 i2 = listFolders2.BinarySearch(listFolders1[i]);
                    if (i2 >= 0)
                    {
                        // Matched subfolders are queued as a new pair rather than compared here,
                        // which keeps the walk iterative.
                        m_oCompareFolders.Add(Path.Combine(sFolder1, listFolders1[i]));
                        m_oCompareFolders.Add(Path.Combine(sFolder2, listFolders2[i2]));
                        // Removing the match leaves listFolders2 holding only names that have no
                        // partner in sFolder1. The loop below reports those names as existing only
                        // on the second side.
                        listFolders2.RemoveAt(i2);
                    }
                    else
                    {
                        // The first argument is true for folder entries and false for file
                        // entries. An empty string marks the side where the entry is missing.
                        m_oItems.Add(true, Path.Combine(sFolder1, listFolders1[i]), "");
                    }
                }
                for (Int32 i = 0; i < listFolders2.Count; i += 1)
                {
                    m_oItems.Add(true, "", Path.Combine(sFolder2, listFolders2[i]));
                }
            }
            catch
            {
            }
            try
            {
                var listFiles1 = FindFilesFolders(sFolder1, false);
                listFiles1.Sort();
                var listFiles2 = FindFilesFolders(sFolder2, false);
                listFiles2.Sort();
                for (Int32 i = 0; i < listFiles1.Count; i += 1)
                {
                    OnProgress(sFolder1);
                    if (m_bCancel)
                    {
                        return;
                    }
                    Int32 i2 = listFiles2.BinarySearch(listFiles1[i]);
                    if (i2 >= 0)
                    {
                        String sFile1 = Path.Combine(sFolder1, listFiles1[i]);
                        String sFile2 = Path.Combine(sFolder2, listFiles2[i2]);
                        // Any error while reading either file, such as a locked file, is recorded
                        // as a difference rather than aborting the folder.
                        try
                        {
                            listFiles2.RemoveAt(i2);
                            // A size mismatch is enough to report a difference, so the slower CRC
                            // pass only runs on files of equal length.
                            if (!CompareFilesWithSize(sFile1, sFile2))
                            {
                                m_oItems.Add(false, sFile1, sFile2);
                            }
                            else if (m_bCompareFilesContent)
                            {
                                // Int32.MaxValue as the block limit means, in practice, that the
                                // whole file is read.
                                if (!CompareFilesWithHash(sFile1, sFile2, Int32.MaxValue))
                                {
                                    m_oItems.Add(false, sFile1, sFile2);
                                }
                            }
                        }
                        catch
                        {
                            m_oItems.Add(false, sFile1, sFile2);
                        }
                    }
                    else
                    {
                        m_oItems.Add(false, Path.Combine(sFolder1, listFiles1[i]), "");
                    }
                }
                for (Int32 i = 0; i < listFiles2.Count; i += 1)
                {
                    m_oItems.Add(false, "", Path.Combine(sFolder2, listFiles2[i]));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns bare names, not full paths, of either the subfolders or the files directly
        /// inside sFolder, chosen by the Directory attribute. The "." and ".." entries are skipped.
        /// A failure during enumeration returns whatever was collected up to that point, possibly
        /// an empty list.
        /// </summary>
        private List<String> FindFilesFolders(String sFolder, Boolean bFolders)
        {
            var items = new List<String>();
            try
            {
                foreach (SE.Imports.Kernel32.WIN32_FIND_DATA item in SE.IO.Enumeration.FindFiles.Find(sFolder))
                {
                    if ("..".Equals(item.cFileName) || ".".Equals(item.cFileName))
                    {
                    }
                    else if ((item.dwFileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        if (bFolders)
                        {
                            items.Add(item.cFileName);
                        }
                    }
                    else
                    {
                        if (!bFolders)
                        {
                            items.Add(item.cFileName);
                        }
                    }
                }
            }
            catch
            {
            }
            return items;
        }

        /// <summary>
        /// Throws if either file cannot be queried. The caller's catch turns that into a reported
        /// difference.
        /// </summary>
        private Boolean CompareFilesWithSize(String sPath1, String sPath2)
        {
            var f1 = new FileInfo(sPath1);
            var f2 = new FileInfo(sPath2);
            return f1.Length == f2.Length;
        }

        /// <summary>
        /// Reads both files in 4096-byte blocks and compares the CRC32 of each pair of buffers. It
        /// returns false on the first differing read count or CRC, on cancel, or on any exception.
        /// It returns true when both streams end together or nBlocksMax blocks have matched.
        /// </summary>
        private Boolean CompareFilesWithHash(String sPath1, String sPath2, Int32 nBlocksMax)
        {
            FileStream fileStream1 = null;
            FileStream fileStream2 = null;
            try
            {
                fileStream1 = new FileStream(sPath1, FileMode.Open, FileAccess.Read);
                fileStream2 = new FileStream(sPath2, FileMode.Open, FileAccess.Read);
                var crc1 = new SE.Classes.Algorithms.CRC.CRC32();
                var crc2 = new SE.Classes.Algorithms.CRC.CRC32();
                Byte[] buffer1 = new Byte[4096];
                Byte[] buffer2 = new Byte[4096];
                const Int32 nNotifyFrequency = 1000;
                Int32 i = 0;
                while (i < nBlocksMax)
                {
                    Int32 n1 = fileStream1.Read(buffer1, 0, 4096);
                    Int32 n2 = fileStream2.Read(buffer2, 0, 4096);
                    // Differing read counts mean the files end at different points. Equal zero
                    // counts mean both ended together.
                    if (n1 != n2)
                    {
                        return false;
                    }
                    else if (n1 < 1)
                    {
                        break;
                    }
                    // Fires on blocks 999, 1999 and so on, that is, about every 4 MB read. A
                    // cancel here returns false, so the pair is recorded as different.
                    if (nNotifyFrequency - 1 == i % nNotifyFrequency)
                    {
                        OnProgress(sPath1);
                        if (m_bCancel)
                        {
                            return false;
                        }
                    }
                    if (crc1.Compute(buffer1) != crc2.Compute(buffer2))
                    {
                        return false;
                    }
                    i += 1;
                }
                return true;
            }
            catch
            {
            }
            finally
            {
                // Closing in finally releases both handles on every return path, including early
                // returns and exceptions.
                if (null != fileStream1)
                {
                    fileStream1.Close();
                }
                if (null != fileStream2)
                {
                    fileStream2.Close();
                }
            }
            return false;
        }

        private Boolean m_bCancel = false;
        /// <summary>
        /// Content comparison is on unless a caller turns it off.
        /// </summary>
        private Boolean m_bCompareFilesContent = true;
        private String m_sPath1 = "";
        private String m_sPath2 = "";
        /// <summary>
        /// A flat list of folder pairs that Compare() fills and walks. Index 2k holds a folder from
        /// the first tree and 2k+1 its counterpart.
        /// </summary>
        private List<String> m_oCompareFolders = new List<String>();
        private CompareItems m_oItems = new CompareItems();
    }
}
