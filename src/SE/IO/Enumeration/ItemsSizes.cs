/*
 * Loads the size and last write time of the children of an item from the disk after FolderItems
 * has settled the child list (which it fills quickly, without attributes). The named stop event
 * ends the walk early. When any child's attributes changed the item's update ends Completed, so
 * the views show the sizes.
 */
using System;
using System.IO;

using SE.IO.Items;

namespace SE.IO.Enumeration
{
	public class ItemsSizes
	{
		public static void Update(ItemBase oItem, string strStopEventName)
		{
			if (null == oItem)
				return;

			AsyncStop oEventStop = new AsyncStop();
			oEventStop.OpenOrCreate(strStopEventName);

			bool bUpdated = false;

			for (int i = 0; i < oItem.Items.Count; i++)
			{
				if (oEventStop.IsSignaled())
					break;

				try
				{
					ItemBase oChild			= oItem.Items[i];
					long nSize				= oChild.Attributes.Size;
					long nLastWriteTime		= oChild.Attributes.LastWriteTime;

					if (oChild.ItemType == ItemTypes.File)
						oChild.Attributes.FromFileInfo(new FileInfo(oChild.Names.FullName));
					else if (oChild.ItemType == ItemTypes.Folder)
						oChild.Attributes.LastWriteTime = new DirectoryInfo(oChild.Names.FullName).LastWriteTime.Ticks;

					if (nSize != oChild.Attributes.Size || nLastWriteTime != oChild.Attributes.LastWriteTime)
						bUpdated = true;
				}
				catch { }
			}

			if (bUpdated)
				oItem.Updates.End(UpdateTypes.Completed);
		}
	}
}
