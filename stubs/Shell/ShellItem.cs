/*
 * Stand-in (README "Stand-ins"): an item of the shell namespace for the File Explorer's browser.
 * Only the desktop, the namespace's root, is made, and only when shell32 hands out its folder; the
 * Windows shell host would list the folders below it. On Linux shell32 answers failure, so there
 * is no item and the browser stays empty.
 */
using System;

namespace SE.Controls.Explorer.ShellDll
{
    public class ShellItem : IComparable
    {
        private static ShellItem s_oDesktop = null;

        private ShellItem m_oParentItem = null;
        private IntPtr m_pShellFolder = IntPtr.Zero;
        private string m_sText = "";
        private string m_sPath = "";

        private ShellItem(ShellItem oParentItem, IntPtr pShellFolder, string sText, string sPath)
        {
            m_oParentItem = oParentItem;
            m_pShellFolder = pShellFolder;
            m_sText = sText;
            m_sPath = sPath;
        }

        /// <summary>
        /// The desktop, or null when the shell namespace can't be had.
        /// </summary>
        public static ShellItem DesktopItem
        {
            get
            {
                IntPtr pShellFolder;
                if (null == s_oDesktop && ShellAPI.S_OK == ShellAPI.SHGetDesktopFolder(out pShellFolder))
                    s_oDesktop = new ShellItem(null, pShellFolder, "Desktop", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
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

        public int ImageIndex
        {
            get { return 0; }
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
