/*
 * Stand-in (README "Stand-ins"): the shell32 calls and types of the shell-namespace wrapper used by
 * the File Explorer. Only the desktop folder is asked for; the types name the parameters of the
 * COM interfaces (IShellFolder, IStorage, IStream). On Linux stubs/win32 answers the failure value.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.Controls.Explorer.ShellDll
{
    public static class ShellAPI
    {
        public const int S_OK = 0;

        /// <summary>
        /// Gets the IShellFolder of the desktop, the root of the shell namespace.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHGetDesktopFolder(out IntPtr ppshf);

        public enum SFGAO : uint { }
        public enum SHCONTF : uint { }
        public enum SHGNO : uint { }
        public enum STGM : uint { }
        public enum STGMOVE : uint { }
        public enum STGC : uint { }
        public enum STATFLAG : uint { }
        public enum LOCKTYPE : uint { }

        public struct FILETIME { }
        public struct STATSTG { }
    }
}
