/*
 * Describes one file inside a cabinet, built from the native file-in-cabinet record during
 * iteration. It splits the record into name, folder, size and a DOS timestamp. Two items are equal
 * when folder and name match ignoring case, which CabFile relies on when it looks up an item's
 * index.
 */
using System;
using System.IO;
using System.Collections.Generic;

using SE.Imports;

namespace SE.IO.Archive.CAB
{
	public class CabItem
	{
		public string					Name
		{
			get 
			{ 
				return m_strName; 
			}
			set 
			{ 
				m_strName = value; 
			}
		}

		public string					Path
		{
			get 
			{ 
				return m_strPath; 
			}
			set 
			{ 
				m_strPath = value; 
			}
		}

		/// <summary>
		/// Inserts the platform separator only when Path is non-empty, so a root-level file's full
		/// name is just its name.
		/// </summary>
		public string					FullName
		{
			get 
			{ 
				if (m_strPath.Length > 0)
					return m_strPath + System.IO.Path.DirectorySeparatorChar + m_strName;
				
				return m_strName;
			}
		}
			
		public uint						Size
		{
			get 
			{ 
				return m_nSize;	
			}
			set 
			{ 
				m_nSize = value; 
			}
		}

		public DateTime					Date
		{
			get 
			{ 
				return m_oDate; 
			}
			set 
			{ 
				m_oDate = value; 
			}
		}

		private string					m_strName		= "";
		private string					m_strPath		= "";
		private uint					m_nSize			= 0;
		private DateTime				m_oDate			= System.DateTime.Now;

		#region 类方法
		
		/// <summary>
		/// Always throws, so items can only come from cabinet records.
		/// </summary>
		public CabItem()
		{
			throw new System.NotSupportedException();
		}

		public CabItem(Kernel32.FILE_IN_CABINET_INFO fileInCabinetInfo)
		{
			// Leading backslashes are stripped before splitting, so "\sub\a.txt" gives Name
			// "a.txt" and Path "sub".
			string strName		= fileInCabinetInfo.NameInCabinet;
			while (strName.StartsWith(@"\"))
				strName			= strName.Substring(1, strName.Length - 1);

			Name				= System.IO.Path.GetFileName(strName);
			Path				= System.IO.Path.GetDirectoryName(strName);
			Size				= fileInCabinetInfo.FileSize;
			Date				= GetDateTime(fileInCabinetInfo.DosDate, fileInCabinetInfo.DosTime);
		}

		/// <summary>
		/// Converts the packed DOS date and time to a FILETIME, then to a SYSTEMTIME, and builds
		/// the DateTime field by field.
		/// </summary>
		private DateTime GetDateTime(ushort date, ushort time)
		{
			Kernel32.FILETIME		filetime	= new Kernel32.FILETIME();
			Kernel32.SYSTEMTIME		systemTime	= new Kernel32.SYSTEMTIME();

			Kernel32.DosDateTimeToFileTime(date, time, filetime);
			Kernel32.FileTimeToSystemTime(filetime, systemTime);

			DateTime oDateTime = new DateTime((int)systemTime.wYear, (int)systemTime.wMonth, (int)systemTime.wDay, 
											(int)systemTime.wHour, (int)systemTime.wMinute, (int)systemTime.wSecond, (int)systemTime.wMilliseconds);

			return oDateTime;
		}

		public override string ToString()
		{
			return FullName;
		}

		/// <summary>
		/// The hash is the size, clamped to Int32.MaxValue.
		/// </summary>
		public override int GetHashCode()
		{
			return (Size > Int32.MaxValue) ? Int32.MaxValue : (int)Size;
		}

		public override bool Equals( object obj )
		{
			if (null == obj)
				return false;

			if (GetType() != obj.GetType())
				return false;

			CabItem caller	= (CabItem)obj;

			return ((string.Compare(Path, caller.Path, true) == 0) && (string.Compare(Name, caller.Name, true) == 0));
		}
		#endregion
	}

	public class CabItems : List<CabItem>
	{
		public CabItems() : base()
		{
		}
	}
}
