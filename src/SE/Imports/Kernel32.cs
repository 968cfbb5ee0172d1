/*
 * kernel32.dll: file search, modules, time conversions, and the setupapi cabinet structures.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SE.Imports
{
	public class Kernel32
	{
		public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct WIN32_FIND_DATA
		{
			public FileAttributes	dwFileAttributes;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
			public uint				nFileSizeHigh;
			public uint				nFileSizeLow;
			public uint				dwReserved0;
			public uint				dwReserved1;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string			cFileName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
			public string			cAlternateFileName;
		}

		/// <summary>
		/// Classes, so a call fills the object the caller passes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class FILETIME
		{
			public uint dwLowDateTime;
			public uint dwHighDateTime;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class SYSTEMTIME
		{
			public ushort wYear;
			public ushort wMonth;
			public ushort wDayOfWeek;
			public ushort wDay;
			public ushort wHour;
			public ushort wMinute;
			public ushort wSecond;
			public ushort wMilliseconds;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct FILE_IN_CABINET_INFO
		{
			public string	NameInCabinet;
			public uint		FileSize;
			public uint		Win32Error;
			public ushort	DosDate;
			public ushort	DosTime;
			public ushort	DosAttribs;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string	FullTargetName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct FILEPATHS
		{
			public string	Target;
			public string	Source;
			public uint		Win32Error;
			public uint		Flags;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "FindFirstFileW")]
		public static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "FindNextFileW")]
		public static extern bool FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

		[DllImport("kernel32.dll")]
		public static extern bool FindClose(IntPtr hFindFile);

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "LoadLibraryW")]
		public static extern IntPtr LoadLibrary(string lpFileName);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

		[DllImport("kernel32.dll")]
		public static extern bool FreeLibrary(IntPtr hModule);

		[DllImport("kernel32.dll")]
		public static extern bool DosDateTimeToFileTime(ushort wFatDate, ushort wFatTime, [Out] FILETIME lpFileTime);

		[DllImport("kernel32.dll")]
		public static extern bool FileTimeToSystemTime([In] FILETIME lpFileTime, [Out] SYSTEMTIME lpSystemTime);

		[DllImport("kernel32.dll")]
		public static extern void GetSystemTime([Out] SYSTEMTIME lpSystemTime);
	}
}
