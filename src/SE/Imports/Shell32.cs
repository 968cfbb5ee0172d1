/*
 * shell32.dll: shell file operations and ShellExecuteEx.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.Imports
{
	public class Shell32
	{
		public const uint	FO_MOVE					= 0x0001;
		public const uint	FO_COPY					= 0x0002;
		public const uint	FO_DELETE				= 0x0003;

		public const ushort	FOF_SILENT				= 0x0004;
		public const ushort	FOF_NOCONFIRMATION		= 0x0010;
		public const ushort	FOF_ALLOWUNDO			= 0x0040;

		public const uint	SEE_MASK_INVOKEIDLIST	= 0x000C;
		public const int	SW_SHOWNORMAL			= 1;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct SHFILEOPSTRUCT
		{
			public IntPtr	hwnd;
			public uint		wFunc;
			public string	pFrom;
			public string	pTo;
			public ushort	fFlags;
			public bool		fAnyOperationsAborted;
			public IntPtr	hNameMappings;
			public string	lpszProgressTitle;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct SHELLEXECUTEINFO
		{
			public int		cbSize;
			public uint		fMask;
			public IntPtr	hwnd;
			public string	lpVerb;
			public string	lpFile;
			public string	lpParameters;
			public string	lpDirectory;
			public int		nShow;
			public IntPtr	hInstApp;
			public IntPtr	lpIDList;
			public string	lpClass;
			public IntPtr	hkeyClass;
			public uint		dwHotKey;
			public IntPtr	hIcon;
			public IntPtr	hProcess;
		}

		[DllImport("shell32.dll", CharSet = CharSet.Unicode, EntryPoint = "SHFileOperationW")]
		public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode, EntryPoint = "ShellExecuteExW")]
		public static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);
	}
}
