/*
 * Wraps one folder path (local, or a share "\\srv\share") as a container item whose children are
 * loaded by FolderItems on a background thread.
 */
using System;
using System.IO;

using SE.IO.Enumeration;

namespace SE.IO.Items
{
	public class ItemFolder : ItemBase
	{
		public override bool IsValid		{ get { return Directory.Exists(Names.FullName); } }
		public override bool IsContainer	{ get { return true; } }

		public ItemFolder()
		{
			m_eItemType = ItemTypes.Folder;
		}

		public bool FromFullName(string strFullName)
		{
			try
			{
				return FromFolderInfo(new DirectoryInfo(strFullName), false);
			}
			catch { }

			return false;
		}

		/// <summary>
		/// With bQuick the existence check and attribute loading are skipped, as for ItemFile.
		/// </summary>
		public bool FromFolderInfo(DirectoryInfo oInfo, bool bQuick)
		{
			if (null == oInfo) return false;
			if (!bQuick && !oInfo.Exists) return false;

			try
			{
				Names.Name				= oInfo.Name;
				Names.FullName			= oInfo.FullName;
				Attributes.Selected		= false;
				if (!bQuick) Attributes.LastWriteTime = oInfo.LastWriteTime.Ticks;
				Items.Clear();
			}
			catch { }

			return true;
		}

		public override void Update()
		{
			if (Updates.Begin(UpdateTypes.Started))
				FolderItems.Update(this, Common.GlobalStopEventName);
		}
	}
}
