using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SE.IO.Icons
{
	/// <summary>
	/// Reads the shell's icon of a file as a bitmap.
	/// </summary>
	public class IconReader
	{
		public enum IconSize
		{
			Large	=	0,
			Small	=	1
		}

		// Gets the icon of a file, null if the shell has none
		public static Bitmap GetFileBitmap(string strPath, IconSize eSize)
		{
			return GetBitmap(strPath, 0, eSize);
		}

		// Gets the small and the large icon of a file
		public static bool GetFileBitmap(string strPath, ref Bitmap oSmall, ref Bitmap oLarge)
		{
			oSmall	=	GetFileBitmap(strPath, IconSize.Small);
			oLarge	=	GetFileBitmap(strPath, IconSize.Large);
			return oSmall != null && oLarge != null;
		}

		// Gets an icon from the shell; with file attributes the path needn't exist (icon by extension)
		internal static Bitmap GetBitmap(string strPath, uint nFileAttributes, IconSize eSize)
		{
			Shell32.SHFILEINFO	oInfo	=	new Shell32.SHFILEINFO();
			uint	nFlags	=	Shell32.SHGFI_ICON | (eSize == IconSize.Small ? Shell32.SHGFI_SMALLICON : Shell32.SHGFI_LARGEICON);
			if(nFileAttributes != 0)
				nFlags	|=	Shell32.SHGFI_USEFILEATTRIBUTES;

			if(Shell32.SHGetFileInfo(strPath, nFileAttributes, ref oInfo, (uint)Marshal.SizeOf(oInfo), nFlags) == IntPtr.Zero || oInfo.hIcon == IntPtr.Zero)
				return null;

			Bitmap	oBitmap	=	null;
			using(Icon oIcon = Icon.FromHandle(oInfo.hIcon))
				oBitmap	=	oIcon.ToBitmap();
			User32.DestroyIcon(oInfo.hIcon);
			return oBitmap;
		}
	}
}
