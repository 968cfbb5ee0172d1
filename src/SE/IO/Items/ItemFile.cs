/*
 * Wraps one file path as a non-container item, filling name, full path and extension from a
 * FileInfo. Validity and parent folder are rechecked on disk at each access.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SE.IO.Items
{
	public class ItemFile : ItemBase
	{
		protected string m_strExtension = "";
		
		public override bool IsValid { get { return System.IO.File.Exists(Names.FullName); } }
		public override bool IsContainer { get { return false; } }
		public string Extension { get { return m_strExtension; } }
		/// <summary>
		/// Gives null both for a missing file and when building the FileInfo throws.
		/// </summary>
		public DirectoryInfo Folder {get { try { return (!IsValid ? null : new FileInfo(Names.FullName).Directory); } catch { return null; } }}
		
		public ItemFile()
		{
			m_eItemType = ItemTypes.File;
		}	
		public override string GetUri() {
			if (Names.FullName.StartsWith("file://", StringComparison.InvariantCultureIgnoreCase)) return Names.FullName;
			else return "file://" + Names.FullName;
		}
		public bool		FromFullName(string strFullName)
		{
			FileInfo oInfo = null;
			try {
				oInfo = new FileInfo(strFullName);
				return FromFileInfo(oInfo);
			} catch { }
			
			return false;
		}
		
		/// <summary>
		/// With bQuick the existence check and attribute loading are skipped, so a missing file can
		/// still be filled; true is returned even if a setter throws midway.
		/// </summary>
		public bool		FromFileInfo(FileInfo oInfo, bool bQuick = false)
		{
			if (null == oInfo) return false;
			if (!bQuick) {
				if (!oInfo.Exists) return false;
			}
				
			try {
				m_strExtension		= oInfo.Extension;
				Names.Name			= oInfo.Name;
				Names.FullName		= oInfo.FullName;
				Attributes.Selected	= false;
				if (!bQuick) Attributes.FromFileInfo(oInfo);
				Items.Clear();
			} catch {}
			
			return true;
		}
	}
}
