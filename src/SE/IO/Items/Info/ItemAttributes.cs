/*
 * The attributes of an item: the user's mark, its size in bytes (-1 when it has none) and the
 * time of its last write (ticks).
 */
using System.IO;

namespace SE.IO.Items.Info
{
	public class ItemAttributes
	{
		private bool	m_bSelected			= false;
		private long	m_nSize				= -1;
		private long	m_nLastWriteTime	= 0;

		public bool Selected
		{
			get { return m_bSelected; }
			set { m_bSelected = value; }
		}

		public long Size
		{
			get { return m_nSize; }
			set { m_nSize = value; }
		}

		public long LastWriteTime
		{
			get { return m_nLastWriteTime; }
			set { m_nLastWriteTime = value; }
		}

		public bool FromFileInfo(FileInfo oInfo)
		{
			if (null == oInfo)
				return false;

			m_nSize				= oInfo.Length;
			m_nLastWriteTime	= oInfo.LastWriteTime.Ticks;
			return true;
		}

		/// <summary>
		/// "" when the item has no size, so callers show their own mark for folders, drives and machines.
		/// </summary>
		public string GetSizeString(SizeTypes eType, bool bShowUnits)
		{
			if (m_nSize < 0)
				return "";

			return SE.Classes.Common.FileSizeToString(m_nSize, eType, bShowUnits);
		}
	}
}
