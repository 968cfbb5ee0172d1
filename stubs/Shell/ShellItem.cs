/*
 * Stand-in (README "Stand-ins"): an item of the File Explorer's browser, read from the file system
 * through System.IO instead of the shell namespace. The desktop is the root; its children are the
 * machine's drives, and a folder's children are its subfolders and, when asked, its files. A
 * folder that can't be read (permission denied) has no children.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SE.Controls.Explorer.ShellDll
{
    public class ShellItem : IComparable
    {
        private static ShellItem s_oDesktop = null;

        private ShellItem m_oParentItem = null;
        private string m_sText = "";
        private string m_sPath = "";
        private bool m_bIsFolder = true;

        private ShellItem(ShellItem oParentItem, string sText, string sPath, bool bIsFolder)
        {
            m_oParentItem = oParentItem;
            m_sText = sText;
            m_sPath = sPath;
            m_bIsFolder = bIsFolder;
        }

        /// <summary>
        /// The desktop, the root of the browser's tree.
        /// </summary>
        public static ShellItem DesktopItem
        {
            get
            {
                if (null == s_oDesktop)
                    s_oDesktop = new ShellItem(null, "Desktop", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), true);
                return s_oDesktop;
            }
        }

        public ShellItem ParentItem
        {
            get { return m_oParentItem; }
        }

        public string Text
        {
            get { return m_sText; }
        }

        public string Path
        {
            get { return m_sPath; }
        }

        public bool IsFolder
        {
            get { return m_bIsFolder; }
        }

        public int ImageIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// The drives of the desktop, or the subfolders of a folder (then its files if asked), each
        /// sorted by name.
        /// </summary>
        public List<ShellItem> GetItems(bool bFiles)
        {
            List<ShellItem> arFolders = new List<ShellItem>();
            List<ShellItem> arFiles = new List<ShellItem>();
            try
            {
                if (null == m_oParentItem)
                {
                    foreach (string sDrive in Directory.GetLogicalDrives())
                        arFolders.Add(new ShellItem(this, sDrive, sDrive, true));
                }
                else
                {
                    foreach (string sFolder in Directory.GetDirectories(m_sPath))
                        arFolders.Add(new ShellItem(this, System.IO.Path.GetFileName(sFolder), sFolder, true));
                    if (bFiles)
                        foreach (string sFile in Directory.GetFiles(m_sPath))
                            arFiles.Add(new ShellItem(this, System.IO.Path.GetFileName(sFile), sFile, false));
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
            arFolders.Sort();
            arFiles.Sort();
            arFolders.AddRange(arFiles);
            return arFolders;
        }

        public static string GetRealPath(ShellItem oItem)
        {
            return oItem.Path;
        }

        public int CompareTo(object oOther)
        {
            ShellItem oItem = oOther as ShellItem;
            return string.Compare(m_sText, null == oItem ? "" : oItem.Text, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
