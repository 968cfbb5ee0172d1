/*
 * Wraps SetupIterateCabinet and routes every notification through one callback. Open runs a
 * listing pass that fills Items and raises FileFound. The extract methods run a second pass that
 * picks entries, lets FileExtractBefore cancel them and redirects each one under the output
 * directory. Open must succeed first, because it sets Name and fills the list that entries are
 * matched against.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;

using SE.Imports;
using SE.IO.Archive.CAB.API;

namespace SE.IO.Archive.CAB
{
	public class CabFile
	{
		public event EventHandler		FileFound;
		public event EventHandler		FileExtractBefore;
		public event EventHandler		FileExtractComplete;

		private string					m_strName							= "";
		private CabItems				m_oItems							= new CabItems();
		
		private string					m_strOutputDirectory				= "";
		private bool					m_bIgnoreInsidePath					= false;
		private int						m_nExtractFileIndex					= -1;
		private bool					m_bExtractAll						= false;

		public string					Name
		{
			get
			{
				return m_strName;
			}
		}

		public CabItems					Items
		{
			get
			{
				return m_oItems;
			}
		}

		/// <summary>
		/// Items is cleared first, and Name is stored only after a successful iteration; a missing
		/// file or any exception returns false.
		/// </summary>
		public bool Open(string strFileName)
		{
			try
			{
				if (System.IO.File.Exists(strFileName) == false)
					return false;

				m_oItems.Clear();
				
				if (SetupApiWrapper.SetupIterateCabinet(strFileName, 0, new PSP_FILE_CALLBACK(CallBack), 0) == false)
					return false;

				m_strName			= strFileName;

				return true;
			}
			catch
			{}

			return false;
		}

		public void Close()
		{
			m_oItems.Clear();
		}

		public bool ExtractAll(string strOutputPath, bool bIgnoreInsidePath)
		{
			m_strOutputDirectory	= strOutputPath;
			m_bIgnoreInsidePath		= bIgnoreInsidePath;
			m_bExtractAll			= true;
			m_nExtractFileIndex		= 0;

			// The last argument is the callback context, 1 here and 0 in Open, which OnFileFound
			// uses to tell extraction from listing.
			return SetupApiWrapper.SetupIterateCabinet(Name, 0, new PSP_FILE_CALLBACK(CallBack), 1);
		}

		/// <summary>
		/// All overloads end here; an out-of-range index, including -1 from Find or IndexOf,
		/// returns false without iterating.
		/// </summary>
		public bool ExtractItem(int nIndex, string strOutputPath, bool bIgnoreInsidePath)
		{
			if (nIndex < 0 || nIndex >= m_oItems.Count)
				return false;

			m_strOutputDirectory	= strOutputPath;
			m_bIgnoreInsidePath		= bIgnoreInsidePath;
			m_bExtractAll			= false;
			m_nExtractFileIndex		= nIndex;

			return SetupApiWrapper.SetupIterateCabinet(Name, 0, new PSP_FILE_CALLBACK(CallBack), 1);
		}

		public bool ExtractItem(string strFullName, string strOutputPath, bool bIgnoreInsidePath)
		{
			int nIndex = Find(strFullName);
			return ExtractItem(nIndex, strOutputPath, bIgnoreInsidePath);
		}

		public bool ExtractItem(CabItem oItem, string strOutputPath, bool bIgnoreInsidePath)
		{
			int nIndex = m_oItems.IndexOf(oItem);
			return ExtractItem(nIndex, strOutputPath, bIgnoreInsidePath);
		}

		public int Find(string strFullName)
		{
			for (int i = 0; i < m_oItems.Count; i ++)
			{
				if (string.Compare(m_oItems[i].FullName, strFullName, true) == 0)
					return i;
			}

			return -1;
		}

		private uint CallBack(uint nAction, uint nNotification, IntPtr param1, IntPtr param2)
		{
			if (SetupApiWrapper.SPFILENOTIFY_FILEINCABINET == nNotification)
				return OnFileFound(nAction, nNotification, param1, param2);
			else if (SetupApiWrapper.SPFILENOTIFY_FILEEXTRACTED == nNotification)
				return OnFileExtractComplete(param1);
			
			return 0;
		}

		/// <summary>
		/// In the listing pass each entry is stored and skipped, so nothing is written. In the
		/// extract pass an entry is matched to its listed index through CabItem equality. If the
		/// entry is wanted, not cancelled and its target stays inside the output directory, the
		/// target is written back into the native record so it is extracted there.
		/// </summary>
		private uint OnFileFound(uint nAction, uint nNotification, IntPtr param1, IntPtr param2)
		{
			Kernel32.FILE_IN_CABINET_INFO fileInCabinetInfo			= (Kernel32.FILE_IN_CABINET_INFO)Marshal.PtrToStructure(param1, typeof(Kernel32.FILE_IN_CABINET_INFO));
			CabItem oItem											= new CabItem(fileInCabinetInfo);

			if (SetupApiWrapper.FILEOP_ABORT == nAction)	//发现文件
			{
				m_oItems.Add(oItem);

				if (FileFound != null)
					FileFound(oItem, EventArgs.Empty);
	
				return SetupApiWrapper.FILEOP_SKIP;
			}
			else if (SetupApiWrapper.FILEOP_DOIT == nAction)	//解压缩文件
			{
				if (m_bExtractAll == false && m_nExtractFileIndex != m_oItems.IndexOf(oItem))
					return SetupApiWrapper.FILEOP_SKIP;

				if (OnFileExtractBefore(oItem) != SetupApiWrapper.FILEOP_DOIT)
					return SetupApiWrapper.FILEOP_SKIP;

				string strTargetName = MakeExtractFileName(oItem);

				if (null == strTargetName)
					return SetupApiWrapper.FILEOP_SKIP;

				fileInCabinetInfo.FullTargetName = strTargetName;
				Marshal.StructureToPtr(fileInCabinetInfo, param1, false);

				return SetupApiWrapper.FILEOP_DOIT;
			}
			
			return 0;
		}

		private uint OnFileExtractBefore(CabItem oItem)
		{
			if (FileExtractBefore != null)
			{
				CancelEventArgs oCancelEventArgs = new CancelEventArgs( false );

				FileExtractBefore(oItem, oCancelEventArgs);

				if (oCancelEventArgs.Cancel)
					return SetupApiWrapper.FILEOP_SKIP;
			}
			
			return SetupApiWrapper.FILEOP_DOIT;
		}

		private uint OnFileExtractComplete(IntPtr param1)
		{
			Kernel32.FILEPATHS filePaths							= (Kernel32.FILEPATHS)Marshal.PtrToStructure(param1, typeof(Kernel32.FILEPATHS));

			// The sender is the target path. The error code is returned as the callback result.
			if (FileExtractComplete != null && filePaths.Win32Error == 0)
				FileExtractComplete(filePaths.Target, EventArgs.Empty);

			return filePaths.Win32Error;
		}

		/// <summary>
		/// "C:\out\" with Path "sub" and Name "a.txt" becomes "C:\out\sub\a.txt" once doubled
		/// backslashes collapse. The subfolder is created only after the containment check passes.
		/// </summary>
		private string MakeExtractFileName(CabItem oItem)
		{
			string strFullName									= m_strOutputDirectory;
			string strFolderName								= null;
			
			if (m_bIgnoreInsidePath == false && oItem.Path != null && oItem.Path.Length > 0)
			{
				strFullName										= strFullName + System.IO.Path.DirectorySeparatorChar + oItem.Path;
				strFolderName									= strFullName;
			}

			strFullName											= strFullName + System.IO.Path.DirectorySeparatorChar + oItem.Name;
			strFullName											= CollapseSeparators(strFullName);

			if (IsInsideOutputDirectory(strFullName) == false)
				return null;

			if (strFolderName != null && System.IO.Directory.Exists(strFolderName) == false)
				System.IO.Directory.CreateDirectory(strFolderName);

			return strFullName;
		}

		/// <summary>
		/// With output "C:\out", an entry "..\x\f" resolves to "C:\x\f" and is rejected, because
		/// the target must be longer than the base and start with it. Exceptions also reject.
		/// </summary>
		private bool IsInsideOutputDirectory(string strFullName)
		{
			try
			{
				string strSeparator								= System.IO.Path.DirectorySeparatorChar.ToString();
				string strBase									= System.IO.Path.GetFullPath(CollapseSeparators(m_strOutputDirectory + strSeparator));

				if (strBase.EndsWith(strSeparator) == false)
					strBase										= strBase + strSeparator;

				string strTarget								= System.IO.Path.GetFullPath(strFullName);

				return strTarget.Length > strBase.Length && strTarget.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
			}
			catch
			{}

			return false;
		}

		private static string CollapseSeparators(string strPath)
		{
			bool bUnc											= strPath.StartsWith(@"\\");
			string strResult									= strPath.Replace(@"\\", @"\");

			return bUnc ? @"\" + strResult : strResult;
		}
	}
}
