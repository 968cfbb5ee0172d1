/*
 * Stand-in (README "Stand-ins"): the types of the shell-namespace wrapper used by the File
 * Explorer; they name the parameters of the COM interfaces (IShellFolder, IStorage, IStream).
 */
namespace SE.Controls.Explorer.ShellDll
{
    public static class ShellAPI
    {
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
