/*
 * Stand-in (README "Stand-ins"): the shell's system image list for the File Explorer's browser.
 * It is asked from shell32 once; where the shell answers failure (Linux) there is no list, no
 * icon and the tree keeps its own images.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SE.IO.Icons;

namespace SE.Controls.Explorer.ShellDll
{
    public static class ShellImageList
    {
        private const int TVM_SETIMAGELIST = 0x1109;
        private static IntPtr s_hSmallImageList = GetSystemImageList(Shell32.SHGFI_SMALLICON);
        private static IntPtr s_hLargeImageList = GetSystemImageList(Shell32.SHGFI_LARGEICON);

        [DllImport("comctl32.dll")]
        private static extern IntPtr ImageList_GetIcon(IntPtr hImageList, int nIndex, int nFlags);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam);

        private static IntPtr GetSystemImageList(uint nFlags)
        {
            try
            {
                Shell32.SHFILEINFO oInfo = new Shell32.SHFILEINFO();
                return Shell32.SHGetFileInfo(".", 0, ref oInfo, (uint)Marshal.SizeOf(oInfo), Shell32.SHGFI_SYSICONINDEX | nFlags);
            }
            catch
            {
            }
            return IntPtr.Zero;
        }

        public static Icon GetIcon(int nIndex, bool bSmall)
        {
            IntPtr hImageList = bSmall ? s_hSmallImageList : s_hLargeImageList;
            if (IntPtr.Zero == hImageList)
                return null;
            IntPtr hIcon = ImageList_GetIcon(hImageList, nIndex, 0);
            return IntPtr.Zero == hIcon ? null : Icon.FromHandle(hIcon);
        }

        public static void SetSmallImageList(TreeView oTreeView)
        {
            if (IntPtr.Zero != s_hSmallImageList)
                SendMessage(oTreeView.Handle, TVM_SETIMAGELIST, IntPtr.Zero, s_hSmallImageList);
        }
    }
}
