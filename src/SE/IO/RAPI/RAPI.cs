/*
 * rapi.dll: the connection to a Windows CE device (ActiveSync) and its folder listings. Device
 * paths use backslashes, as on the device. Common.Connect connects the shared device object,
 * waiting up to the given number of seconds.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace SE.IO.RAPI
{
	[Flags]
	public enum RAPIFileAttributes : uint
	{
		ReadOnly = 0x0001,
		Hidden = 0x0002,
		System = 0x0004,
		Directory = 0x0010,
		Archive = 0x0020,
		Normal = 0x0080,
		Temporary = 0x0100
	}

	public class FileInformation
	{
		public string FileName = "";
		public RAPIFileAttributes FileAttributes = RAPIFileAttributes.Normal;
		public long FileSize = 0;
	}

	public sealed class CERegistryKey
	{
		private uint m_hKey;
		private string m_strName;
		private bool m_bRoot;
		private bool m_bWritable;

		public CERegistryKey(uint hKey, string strName, bool bRoot, bool bWritable)
		{
			m_hKey = hKey;
			m_strName = strName;
			m_bRoot = bRoot;
			m_bWritable = bWritable;
		}
	}

	public class RAPI
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct RAPIINIT
		{
			public int cbSize;
			public IntPtr heRapiInit;
			public int hrRapiInit;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct CE_FIND_DATA
		{
			public uint dwFileAttributes;
			public ComTypes.FILETIME ftCreationTime;
			public ComTypes.FILETIME ftLastAccessTime;
			public ComTypes.FILETIME ftLastWriteTime;
			public uint nFileSizeHigh;
			public uint nFileSizeLow;
			public uint dwOID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string cFileName;
		}

		[DllImport("rapi.dll")]
		private static extern int CeRapiInitEx(IntPtr pRapiInit);

		[DllImport("rapi.dll")]
		private static extern int CeRapiUninit();

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CeFindFirstFile(string lpFileName, out CE_FIND_DATA lpFindFileData);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeFindNextFile(IntPtr hFindFile, out CE_FIND_DATA lpFindFileData);

		[DllImport("rapi.dll")]
		private static extern bool CeFindClose(IntPtr hFindFile);

		private bool m_bConnected = false;

		public bool Connected
		{
			get { return m_bConnected; }
		}

		public bool Connect(int nTimeoutSeconds)
		{
			if (m_bConnected) return true;

			// The device writes the result into the structure later, so it lives in unmanaged memory.
			int nSize = Marshal.SizeOf(typeof(RAPIINIT));
			IntPtr pInit = Marshal.AllocHGlobal(nSize);
			try
			{
				RAPIINIT oInit = new RAPIINIT();
				oInit.cbSize = nSize;
				Marshal.StructureToPtr(oInit, pInit, false);
				if (0 != CeRapiInitEx(pInit)) return false;

				oInit = (RAPIINIT)Marshal.PtrToStructure(pInit, typeof(RAPIINIT));
				bool bSignaled;
				using (ManualResetEvent oEvent = new ManualResetEvent(false))
				{
					oEvent.SafeWaitHandle = new SafeWaitHandle(oInit.heRapiInit, false);
					bSignaled = oEvent.WaitOne(nTimeoutSeconds * 1000);
				}
				oInit = (RAPIINIT)Marshal.PtrToStructure(pInit, typeof(RAPIINIT));
				m_bConnected = bSignaled && 0 == oInit.hrRapiInit;
				if (!m_bConnected) CeRapiUninit();
				return m_bConnected;
			}
			finally
			{
				Marshal.FreeHGlobal(pInit);
			}
		}

		public ShortFileList EnumFilesShort(string strPattern)
		{
			ShortFileList list = new ShortFileList();
			CE_FIND_DATA oData;
			IntPtr hFind = CeFindFirstFile(strPattern, out oData);
			if (hFind == IntPtr.Zero || hFind == new IntPtr(-1)) return list;
			do
			{
				FileInformation oInfo = new FileInformation();
				oInfo.FileName = oData.cFileName;
				oInfo.FileAttributes = (RAPIFileAttributes)oData.dwFileAttributes;
				oInfo.FileSize = ((long)oData.nFileSizeHigh << 32) | oData.nFileSizeLow;
				ShortFileInformation oShort = new ShortFileInformation();
				oShort.FromFileInformation(oInfo);
				list.Add(oShort);
			}
			while (CeFindNextFile(hFind, out oData));
			CeFindClose(hFind);
			return list;
		}
	}

	public static class Common
	{
		public static bool Connect(ref RAPI oRapi, int nTimeoutSeconds)
		{
			if (null == oRapi) oRapi = new RAPI();
			try
			{
				return oRapi.Connect(nTimeoutSeconds);
			}
			catch
			{
			}
			return false;
		}
	}
}
