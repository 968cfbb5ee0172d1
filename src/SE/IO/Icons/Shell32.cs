/*
 * Win32 declarations for asking the shell for file information such as icons, display names and
 * type names through SHGetFileInfo. The SHGFI flags are ORed into uFlags to choose what is filled
 * into SHFILEINFO. The FILE_ATTRIBUTE values go in dwFileAttributes together with
 * SHGFI_USEFILEATTRIBUTES, which lets the shell answer from those attributes without reading the
 * path.
 */
using System;
using System.Runtime.InteropServices; // used for Marshal attribute

namespace SE.IO.Icons
{
    public class Shell32
    {
        public const Int32 MAX_PATH = 256;
        public const UInt32 SHGFI_ICON = 0x000000100;     // get icon
        public const UInt32 SHGFI_DISPLAYNAME = 0x000000200;     // get display name
        public const UInt32 SHGFI_TYPENAME = 0x000000400;     // get type name
        public const UInt32 SHGFI_ATTRIBUTES = 0x000000800;     // get attributes
        public const UInt32 SHGFI_ICONLOCATION = 0x000001000;     // get icon location
        public const UInt32 SHGFI_EXETYPE = 0x000002000;     // return exe type
        public const UInt32 SHGFI_SYSICONINDEX = 0x000004000;     // get system icon index
        public const UInt32 SHGFI_LINKOVERLAY = 0x000008000;     // put a link overlay on icon
        public const UInt32 SHGFI_SELECTED = 0x000010000;     // show icon in selected state
        public const UInt32 SHGFI_ATTR_SPECIFIED = 0x000020000;     // get only specified attributes

        /// <summary>
        /// Large icon has the value 0, so it is what you get whenever SHGFI_SMALLICON is not set.
        /// </summary>
        public const UInt32 SHGFI_LARGEICON = 0x000000000;     // get large icon
        public const UInt32 SHGFI_SMALLICON = 0x000000001;     // get small icon
        public const UInt32 SHGFI_OPENICON = 0x000000002;     // get open icon
        public const UInt32 SHGFI_SHELLICONSIZE = 0x000000004;     // get shell size icon
        public const UInt32 SHGFI_PIDL = 0x000000008;     // pszPath is a pidl
        public const UInt32 SHGFI_USEFILEATTRIBUTES = 0x000000010;     // use passed dwFileAttribute
        public const UInt32 SHGFI_ADDOVERLAYS = 0x000000020;     // apply the appropriate overlays
        public const UInt32 SHGFI_OVERLAYINDEX = 0x000000040;     // Get the index of the overlay
        public const UInt32 FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        public const UInt32 FILE_ATTRIBUTE_NORMAL = 0x00000080;

        /// <summary>
        /// The struct uses sequential layout, and both it and the import use the default character
        /// set, so the fixed-size string buffers match what the call writes. When SHGFI_ICON is
        /// requested, hIcon is a new handle owned by the caller and must be freed with
        /// User32.DestroyIcon.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SHFILEINFO
        {
            public const Int32 NAMESIZE = 80;
            public IntPtr hIcon;
            public Int32 iIcon;
            public UInt32 dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NAMESIZE)]
            public String szTypeName;
        };

        /// <summary>
        /// cbFileInfo must be the marshalled size of SHFILEINFO. The meaning of the return value
        /// depends on uFlags, and it is zero when the call fails.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern IntPtr SHGetFileInfo
            (string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
    }
}
