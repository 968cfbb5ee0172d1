/*
 * One drive of SE.IO.Drives.Items: its root, label, file system and sizes, read once from
 * DriveInfo. A drive that is not ready keeps empty values.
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
		private long		m_nSizeTotal		= 0;
		private long		m_nSizeFree			= 0;

		public Item(DriveInfo oInfo)
		{
			m_strName		= oInfo.Name;
			m_eDriveType	= oInfo.DriveType;

			try
			{
				m_strVolumeLabel	= oInfo.VolumeLabel;
				m_strDriveFormat	= oInfo.DriveFormat;
				m_nSizeTotal		= oInfo.TotalSize;
				m_nSizeFree			= oInfo.TotalFreeSpace;
			}
			catch { }
		}

		public string		Name			{ get { return m_strName; } }
		public string		RootDirectory	{ get { return m_strName; } }
		public string		VolumeLabel		{ get { return m_strVolumeLabel; } }
		public string		DriveFormat		{ get { return m_strDriveFormat; } }
		public DriveType	DriveType		{ get { return m_eDriveType; } }
		public long			SizeTotal		{ get { return m_nSizeTotal; } }
		public long			SizeFree		{ get { return m_nSizeFree; } }
		public long			SizeUsed		{ get { return m_nSizeTotal - m_nSizeFree; } }

		public override string ToString()
		{
			return m_strName;
		}
	}
}
