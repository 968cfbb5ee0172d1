/*
 * One drive of SE.IO.Drives.Items: its root, label and file system, read once from DriveInfo; its
 * sizes are read from the drive each time (Items keeps an item while the drive stays), so what is
 * shown follows the disk as it fills. A drive that is not ready answers empty values.
 */
using System;
using System.IO;

namespace SE.IO.Drives
{
	public class Item
	{
		private string		m_strName			= "";
		private string		m_strVolumeLabel	= "";
		private string		m_strDriveFormat	= "";
		private DriveType	m_eDriveType		= DriveType.Unknown;
		private DriveInfo	m_oInfo				= null;

		public Item(DriveInfo oInfo)
		{
			m_strName		= oInfo.Name;
			m_eDriveType	= oInfo.DriveType;
			m_oInfo			= oInfo;

			try
			{
				m_strVolumeLabel	= oInfo.VolumeLabel;
				m_strDriveFormat	= oInfo.DriveFormat;
			}
			catch { }
		}

		public string		Name			{ get { return m_strName; } }
		public string		RootDirectory	{ get { return m_strName; } }
		public string		VolumeLabel		{ get { return m_strVolumeLabel; } }
		public string		DriveFormat		{ get { return m_strDriveFormat; } }
		public DriveType	DriveType		{ get { return m_eDriveType; } }
		public long			SizeTotal		{ get { try { return m_oInfo.TotalSize; } catch { return 0; } } }
		public long			SizeFree		{ get { try { return m_oInfo.TotalFreeSpace; } catch { return 0; } } }
		public long			SizeUsed		{ get { return SizeTotal - SizeFree; } }

		public override string ToString()
		{
			return m_strName;
		}
	}
}
