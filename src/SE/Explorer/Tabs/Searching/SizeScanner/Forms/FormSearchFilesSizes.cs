/*
 * Counts files by size class under a root folder. Process resets ten size buckets and then walks
 * the folder tree depth first, adding each file's length to the first bucket whose upper bound
 * exceeds it. The walk uses the root folder, scan options, cancel flag, current path and
 * processed-folder counter inherited from FormSearchBase.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Forms
{
    public partial class FormSearchFilesSizes : FormSearchBase
    {
        public FilesSizes SearchResult { get { return m_oSearchResult; } }

        private FilesSizes m_oSearchResult = new FilesSizes();

        protected override void Process()
        {
            // Resetting the buckets first keeps a repeated scan from adding onto earlier totals.
            m_oSearchResult.Create();
            Process(new System.IO.DirectoryInfo(m_sFolderRoot));
        }

        private void Process(System.IO.DirectoryInfo oFolderRoot)
        {
            m_sLastPath = oFolderRoot.FullName;

            // Pumping messages lets the UI set the cancel flag mid-scan; the flag is checked on
            // entry and after each subfolder.
            System.Windows.Forms.Application.DoEvents();
            if (m_bCancel)
                return;

            try
            {
                System.IO.FileInfo[] oFiles = oFolderRoot.GetFiles();
                if (oFiles != null && oFiles.Length > 0)
                    for (int n = 0; n < oFiles.Length; n++)
                        m_oSearchResult.Add(oFiles[n].Length);

                System.IO.DirectoryInfo[] oFolders = oFolderRoot.GetDirectories();
                if (oFolders != null && oFolders.Length > 0)
                {
                    for (int n = 0; n < oFolders.Length; n++)
                    {
                        try
                        {
                            // The system and hidden filters apply only to subfolders. Every file
                            // in a visited folder is counted, and the root itself is never
                            // filtered.
                            if (!m_bScanSystem && (oFolders[n].Attributes & System.IO.FileAttributes.System) == System.IO.FileAttributes.System)
                                continue;

                            if (!m_bScanHidden && (oFolders[n].Attributes & System.IO.FileAttributes.Hidden) == System.IO.FileAttributes.Hidden)
                                continue;

                            Process(oFolders[n]);
                            // A folder is counted once its whole subtree has been walked; filtered
                            // folders don't count.
                            m_nPathsProcessed++;

                            if (m_bCancel)
                                return;
                        }
                        catch {}
                    }
                }
            }
            catch {}
        }

        public class FileSize
        {
            public long Minimum = 0;
            public long Maximum = 0;
            public int Count = 0;
            public double Size = 0;

            public FileSize(long nMinimum, long nMaximum)
            {
                Minimum = nMinimum;
                Maximum = nMaximum;
            }

            public void Add(double dSize)
            {
                Size += dSize;
                Count++;
            }
        }

        public class FilesSizes : List<FileSize>
        {
            public void Create()
            {
                Clear();
                Add(new FileSize(0, 1024));
                Add(new FileSize(1024, 10240));
                Add(new FileSize(10240, 102400));
                Add(new FileSize(102400, 1048576));
                Add(new FileSize(1048576, 5242880));
                Add(new FileSize(5242880, 10485760));
                Add(new FileSize(10485760, 104857600));
                Add(new FileSize(104857600, 1073741824));
                Add(new FileSize(1073741824, 5368709120));
                // Bounds rise in ascending order and act as exclusive upper limits, so a 1024-byte
                // file lands in the second bucket.
                Add(new FileSize(5368709120, 1099511627776));
            }

            public void Add(long nSize)
            {
                // Minimum is not consulted, so the order of the buckets matters. A file of
                // 1099511627776 bytes or more matches no bucket and is not counted.
                for (int n = 0; n < Count; n++)
                {
                    if (nSize < this[n].Maximum)
                    {
                        this[n].Add(nSize);
                        return;
                    }
                }
            }
        }
    }
}
