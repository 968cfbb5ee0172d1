using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Forms
{
    public class FormSearchTopFiles : FormSearchBase
    {
        public TopFiles SearchResult { get { return m_oSearchResult; } }

        private TopFiles m_oSearchResult = new TopFiles();

        protected override void Process()
        {
            m_oSearchResult.Clear();
            Process(new DirectoryInfo(m_sFolderRoot));
        }

        private void Process(DirectoryInfo oFolderRoot)
        {
            m_sLastPath = oFolderRoot.FullName;

            Application.DoEvents();
            if (m_bCancel)
                return;

            try
            {
                FileInfo[] oFiles = oFolderRoot.GetFiles();
                for (int n = 0; n < oFiles.Length; n++)
                    m_oSearchResult.Add(oFiles[n].FullName, oFiles[n].Length);

                DirectoryInfo[] oFolders = oFolderRoot.GetDirectories();
                for (int n = 0; n < oFolders.Length; n++)
                {
                    try
                    {
                        if (!m_bScanSystem && (oFolders[n].Attributes & FileAttributes.System) == FileAttributes.System)
                            continue;

                        if (!m_bScanHidden && (oFolders[n].Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                            continue;

                        Process(oFolders[n]);
                        m_nPathsProcessed++;

                        if (m_bCancel)
                            return;
                    }
                    catch {}
                }
            }
            catch {}
        }

        public class TopFile
        {
            public string Path = "";
            public double Size = 0;

            public TopFile(string sPath, double dSize)
            {
                Path = sPath;
                Size = dSize;
            }
        }

        /// <summary>
        /// The largest files found, largest first after Normalize.
        /// </summary>
        public class TopFiles : List<TopFile>
        {
            public const int MaximumCount = 100;

            public void Add(string sPath, double dSize)
            {
                Add(new TopFile(sPath, dSize));
                if (Count >= 2 * MaximumCount)
                    Normalize();
            }

            public void Normalize()
            {
                Sort(delegate(TopFile oX, TopFile oY) { return oY.Size.CompareTo(oX.Size); });
                if (Count > MaximumCount)
                    RemoveRange(MaximumCount, Count - MaximumCount);
            }
        }
    }
}
