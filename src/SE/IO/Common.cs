/*
 * Keeps one lazily built virtual tree whose Desktop root holds My Computer, My Network Places and
 * My Temporary Panels. My FTP Servers and My Mobile Device are created alongside the tree but left
 * unparented. Every tree property calls Update first, so the first access to any of them builds
 * the whole tree. AppendPath walks a local or UNC path down this tree one segment at a time,
 * reusing existing nodes and inserting, sorting and signalling new ones. Temporary panels are
 * mirrored from the window manager's open windows.
 */
using System;
using System.IO;
using System.Windows.Forms;

using SE.Imports;
using SE.Explorer.Controls;
using SE.IO.Items;

namespace SE.IO
{
	public class Common
	{
		public const string c_strNameDesktop		= "Desktop";
		public const string c_strNameMyComputer		= "My Computer";
		public const string c_strNameMyNetwork		= "My Network Places";
		public const string c_strNameFileLists		= "My Temporary Panels";
		public const string c_strNameMyFtpServers	= "My FTP Servers";
		public const string c_strNameMyMobileDevice	= "My Mobile Device";

		public const string c_strPrefixFile			= "file://";
		public const string c_strPrefixNetwork		= "network://";
		public const string c_strPrefixFtp			= "ftp://";
		public const string c_strPrefixHttp			= "http://";
		public const string c_strPrefixRapi			= "rapi://";

		protected static ItemVirtualDesktop			m_oDesktop				= null;
		protected static ItemVirtualMyComputer		m_oMyComputer			= null;
		protected static ItemVirtualMyNetwork		m_oMyNetworkPlaces		= null;
		protected static ItemVirtualFileLists		m_oMyFileLists			= null;
		protected static ItemVirtualMyFtpServers	m_oMyFtpServers			= null;
		protected static ItemVirtualMyMobileDevice	m_oMyMobileDevice		= null;

		/// <summary>
		/// Generated once when the type is initialized, so every reader gets the same unique name
		/// for the life of the process.
		/// </summary>
		protected static string						m_strGlobalStopEventName= System.Guid.NewGuid().ToString();

		#region 属性存取

		public static ItemVirtualDesktop Desktop
		{
			get 
			{
				Update();
				return m_oDesktop;
			}
		}

		public static ItemVirtualMyComputer MyComputer
		{
			get 
			{
				Update();
				return m_oMyComputer;
			}
		}
		
		public static ItemVirtualMyNetwork MyNetworkPlaces
		{
			get 
			{
				Update();
				return m_oMyNetworkPlaces;
			}
		}

		public static ItemVirtualFileLists MyFileLists
		{
			get 
			{
				Update();
				return m_oMyFileLists;
			}
		}

		public static ItemVirtualMyFtpServers MyFtpServers
		{
			get 
			{
				Update();
				return m_oMyFtpServers;
			}
		}

		public static ItemVirtualMyMobileDevice MyMobileDevice
		{
			get 
			{
				Update();
				return m_oMyMobileDevice;
			}
		}

		public static string GlobalStopEventName
		{
			get
			{
				return m_strGlobalStopEventName;
			}
		}

		#endregion

		#region 虚拟目录管理

		/// <summary>
		/// Each node is created only while its field is null, so repeated calls keep the same
		/// instances. The Desktop children are added only when Desktop has none, which prevents
		/// duplicates on later calls.
		/// </summary>
		protected static void Update()
		{
			if (null == m_oDesktop)				m_oDesktop				= new ItemVirtualDesktop();
			if (null == m_oMyComputer)			{ m_oMyComputer			= new ItemVirtualMyComputer();  m_oMyComputer.Parent		= m_oDesktop; }
			if (null == m_oMyNetworkPlaces)		{ m_oMyNetworkPlaces	= new ItemVirtualMyNetwork();   m_oMyNetworkPlaces.Parent	= m_oDesktop; }
			if (null == m_oMyFileLists)			{ m_oMyFileLists		= new ItemVirtualFileLists();   m_oMyFileLists.Parent		= m_oDesktop; }
			if (null == m_oMyFtpServers)		{ m_oMyFtpServers		= new ItemVirtualMyFtpServers(); }
			if (null == m_oMyMobileDevice)		{ m_oMyMobileDevice     = new ItemVirtualMyMobileDevice(); }

			if (m_oDesktop != null && m_oDesktop.Items.Count < 1)
			{
				m_oDesktop.Items.Add(m_oMyComputer);
				m_oDesktop.Items.Add(m_oMyNetworkPlaces);
				m_oDesktop.Items.Add(m_oMyFileLists);
			}
		}

		#endregion

		#region 静态方法

		/// <summary>
		/// Checks run in the order file, directory, UNC machine, so what exists on disk wins over
		/// the path's shape. A directory name of at most three characters, such as "C:\", counts as
		/// a drive. Anything that matches nothing, including a missing local path, is Virtual.
		/// </summary>
		public static ItemTypes GetItemType(string strFullName)
		{
			if (System.IO.File.Exists(strFullName))
				return ItemTypes.File;
			else if (Directory.Exists(strFullName))
			{
				if (strFullName.Length <= 3)
					return ItemTypes.Drive;
				else
					return ItemTypes.Folder;
			}
			else if( Common.IsNetworkMachine( strFullName ) )
				return ItemTypes.Network;
			
			return ItemTypes.Virtual;
		}

		/// <summary>
		/// Returns null for Virtual types and whenever the item's own loader rejects the path.
		/// </summary>
		public static ItemBase CreateItem(string strFullName)
		{
			ItemTypes type	= GetItemType(strFullName);

			if (type == ItemTypes.File)
			{
				ItemFile		temp	= new ItemFile();
	
				if (temp.FromFullName(strFullName))
					return temp;
			}
			else if (type == ItemTypes.Folder)
			{
				ItemFolder		temp	= new ItemFolder();
	
				if (temp.FromFullName(strFullName))
					return temp;
			}
			else if (type == ItemTypes.Drive)
			{
				ItemDrive		temp	= new ItemDrive();
	
				if (temp.FromFullName(strFullName))
					return temp;
			}
			else if( type == ItemTypes.Network )
			{
				ItemNetwork		temp	= new ItemNetwork();

				if(	temp.FromNetworkResource(strFullName) )
					return temp;
			}

			return null;
		}

		public static bool IsLocalOrNetworkItem(string strFullName)
		{
			if (null == strFullName || strFullName.Length < 1)
				return false;

			if (strFullName.StartsWith("\\") || strFullName.StartsWith(Path.DirectorySeparatorChar.ToString()))
				return true;

			if (strFullName.IndexOf(":\\") == 1)
				return true;

			return false;
		}

		public static bool IsNetworkResource(string strFullName)
		{
			return (strFullName.StartsWith("\\\\"));
		}

		/// <summary>
		/// Uses the position of the last backslash. "\\srv" has it at index 1 and is a machine;
		/// "\\srv\share" or "\\srv\" has it further on and counts as a network folder instead.
		/// </summary>
		public static bool IsNetworkMachine( string strFullName )
		{
			int nIndex	= strFullName.LastIndexOf('\\');

			if( strFullName.StartsWith("\\\\") && nIndex == 1 )
				return true;

			return false;
		}

		public static bool IsNetworkFolder(string strFullName)
		{
			int nIndex	= strFullName.LastIndexOf('\\');
			
			if (strFullName.StartsWith("\\\\") && nIndex > 1 )
				return true;

			return false;
		}

		/// <summary>
		/// Takes the text between the leading "\\" and the next backslash, or up to the end when
		/// there is none. "\\srv\share\x" gives "srv", and a non-UNC path gives an empty string.
		/// </summary>
		public static string GetMachineName( string strFullName )
		{
			if( strFullName.StartsWith( "\\\\" ) == false )
				return "";

			int nIndex	= strFullName.IndexOf('\\', 2);

			if (nIndex < 0 || nIndex >= strFullName.Length)
				nIndex	= strFullName.Length;

			return strFullName.Substring(2, nIndex - 2);
		}

		/// <summary>
		/// Returns the deepest node the path could be resolved to; on failure it stops at the last
		/// node reached instead of returning null.
		/// </summary>
		public static ItemBase AppendPath(string strFullName)
		{
			if (IsNetworkResource( strFullName ) ) 
				return AppendPathNetwork(strFullName);
			else
				return AppendPathLocal(strFullName);
		}

		protected static ItemBase AppendPathNetwork(string strFullName)
		{
			ItemNetwork network	= new ItemNetwork();
			
			if( network.FromNetworkResource( strFullName ) == false )
				return Common.MyNetworkPlaces;

			// The machine node is reused if FindByItem locates it, otherwise added, sorted and
			// ended with Completed.
			int nNetworkIndex	= Common.MyNetworkPlaces.Items.FindByItem(network);

			if (nNetworkIndex < 0)
			{
				network.Parent	= Common.MyNetworkPlaces;
				Common.MyNetworkPlaces.Items.Add(network);
				Common.MyNetworkPlaces.Items.SortByName();
				Common.MyNetworkPlaces.Updates.End(UpdateTypes.Completed);
			}
			else
				network	= Common.MyNetworkPlaces.Items[nNetworkIndex] as ItemNetwork;

			if (Common.IsNetworkMachine(strFullName))
				return network;
			else
			{
				// Cuts the machine node's full name plus one separator; if that name is "\\srv",
				// then "\\srv\share\dir" continues as "share\dir".
				string strPartialName	= strFullName.Remove(0, network.Names.FullName.Length + 1);
				return AppendPathFolders(strPartialName, network);
			}
		}
		
		protected static ItemBase AppendPathLocal(string strFullName)
		{
			string strRoot				= Path.GetPathRoot(strFullName);

			// Only a rooted path with a drive ("C:\", or "/") is accepted; anything else falls back
			// to My Computer.
			if (string.IsNullOrEmpty(strRoot) || strRoot.StartsWith("\\"))
				return Common.MyComputer;

			if (!strRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
				strRoot					+= Path.DirectorySeparatorChar;

			ItemDrive drive				= new ItemDrive();
			
			if (drive.FromFullName(strRoot) == false)
				return Common.MyComputer;

			int nDriveIndex				= Common.MyComputer.Items.FindByItem(drive);

			if (nDriveIndex < 0)
			{
				drive.Parent			= Common.MyComputer;
				Common.MyComputer.Items.Add(drive);
				Common.MyComputer.Items.SortByName();
				Common.MyComputer.Updates.End(UpdateTypes.Completed);
			}
			else
				drive					= Common.MyComputer.Items[nDriveIndex] as ItemDrive;

			if (strFullName.Length <= strRoot.Length)
				return drive;
			else
			{
				// Drops the drive prefix, so "C:\a\b" continues as "a\b" under the drive node.
				string strPartialName	= strFullName.Remove(0, strRoot.Length);
				return AppendPathFolders(strPartialName, drive);
			}
		}

		protected static ItemBase AppendPathFolders(string strFullName, ItemBase oAppendTo)
		{
			if (null == strFullName || strFullName.Length < 1)
				return oAppendTo;

			// Any exception from the disk checks or item loaders is swallowed, and the current
			// node is returned.
			try
			{ 
				int nFolderIndex			= -1;
				// Segments before a backslash are always treated as folders; only the last segment
				// is tried as a file, then as a folder. An empty segment, as in "a\\b", ends the
				// walk at the current node.
				int nSlashIndex				= strFullName.IndexOf(Path.DirectorySeparatorChar);
			
				if (nSlashIndex >= 0)
				{
					string strSub			= strFullName.Substring(0, nSlashIndex);
					
					if (null == strSub || strSub.Length < 1)
						return oAppendTo;
					
					string strRemain		= strFullName.Remove(0, nSlashIndex + 1);
					
					nFolderIndex			= oAppendTo.Items.FindByName(strSub);
					
					if (nFolderIndex >= 0)
						return AppendPathFolders(strRemain, oAppendTo.Items[nFolderIndex]);
					
					ItemFolder folder		= new ItemFolder();
					
					// If an intermediate folder cannot be loaded, the rest of the path is ignored.
					if (folder.FromFullName(Path.Combine(oAppendTo.Names.FullName, strSub)) == false)
						return oAppendTo;

					folder.Parent			= oAppendTo;
					oAppendTo.Items.Add(folder);
					oAppendTo.Items.SortByName();
					oAppendTo.Updates.End(UpdateTypes.Completed);
					
					return AppendPathFolders(strRemain, folder);
				}
					
				nFolderIndex				= oAppendTo.Items.FindByName(strFullName);
				
				if (nFolderIndex >= 0)
					return oAppendTo.Items[nFolderIndex];

				// A last segment that is neither a file nor a directory leaves the tree unchanged.
				string strFullPathName = Path.Combine(oAppendTo.Names.FullName, strFullName);
					
				if (System.IO.File.Exists(strFullPathName))
				{
					ItemFile file			= new ItemFile();
					
					if (file.FromFullName(strFullPathName) == false)
						return oAppendTo;

					file.Parent				= oAppendTo;
					oAppendTo.Items.Add(file);
					oAppendTo.Items.SortByName();
					oAppendTo.Updates.End(UpdateTypes.Completed);
					
					return file;
				}

				if (Directory.Exists(strFullPathName))
				{
					ItemFolder folder		= new ItemFolder();

					if (folder.FromFullName(strFullPathName) == false)
						return oAppendTo;

					folder.Parent			= oAppendTo;
					oAppendTo.Items.Add(folder);
					oAppendTo.Items.SortByName();
					oAppendTo.Updates.End(UpdateTypes.Completed);
					
					return folder;
				}
			}
			catch
			{}
			
			return oAppendTo;
		}

		/// <summary>
		/// Returns null if either argument is null. The new list is appended unsorted and without
		/// an update notification.
		/// </summary>
		public static ItemBase AppendFileList(ExplorerWindows oWindowsManager, SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel oWindow)
		{
			if (null == oWindow || null == oWindowsManager)
				return null;
			
			ItemVirtualFileList fileList			= new ItemVirtualFileList();
		
			fileList.Create(oWindowsManager, oWindow);
			fileList.Parent							= Common.MyFileLists;
			Common.MyFileLists.Items.Add(fileList);
			
			return fileList;
		}

		/// <summary>
		/// Rebuilds from scratch, adding one list per window whose exact runtime type is
		/// TemporaryPanel. Null windows and subclasses are skipped.
		/// </summary>
		public static void UpdateFileLists(ExplorerWindows oWindowsManager)
		{
			if (null == oWindowsManager)
				return;
			
			Common.MyFileLists.Items.Clear();

			for (int i = 0; i < oWindowsManager.WindowsCount; i ++)
			{
				ExplorerWindow window				= oWindowsManager[i];
					
				if (null == window || window.GetType() != typeof(SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel))
					continue;
					
				Common.AppendFileList(oWindowsManager, window as SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel);
			}
		}
		#endregion
	}
}
