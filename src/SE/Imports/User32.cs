/*
 * user32.dll: window messages, list header items, window state and system parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.Imports
{
	public class User32
	{
		public const int WM_CHAR					= 0x0102;

		public const int SPI_SETDESKWALLPAPER		= 20;
		public const int SPIF_UPDATEINIFILE			= 0x01;
		public const int SPIF_SENDWININICHANGE		= 0x02;

		public class Constants
		{
			public const int LVM_GETHEADER			= 0x101F;
			public const int HDM_GETITEM			= 0x120B;
			public const int HDM_SETITEM			= 0x120C;
			public const int HDF_SORTDOWN			= 0x0200;
			public const int HDF_SORTUP				= 0x0400;
		}

		public enum ShowCommands
		{
			SW_RESTORE = 9
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct HDITEM
		{
			public int		mask;
			public int		cxy;
			public string	pszText;
			public IntPtr	hbm;
			public int		cchTextMax;
			public int		fmt;
			public IntPtr	lParam;
			public int		iImage;
			public int		iOrder;
			public uint		type;
			public IntPtr	pvFilter;
		}

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int nMsg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		public static extern IntPtr SendMessageITEM(IntPtr hWnd, int nMsg, IntPtr wParam, ref HDITEM lParam);

		[DllImport("user32.dll")]
		public static extern bool LockWindowUpdate(IntPtr hWndLock);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool ShowWindow(IntPtr hWnd, ShowCommands nCmdShow);

		[DllImport("user32.dll")]
		public static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SystemParametersInfoW")]
		public static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);
	}
}
