/*
 * Wraps the root folder of one drive ("C:\", or "/" on Linux) as a container item of My Computer.
 */
using System;
using System.IO;

namespace SE.IO.Items
{
	public class ItemDrive : ItemFolder
	{
		public ItemDrive()
		{
			m_eItemType = ItemTypes.Drive;
		}

		/// <summary>
		/// The label shows the volume label and the root, e.g. "System (C:\)", or the root alone.
		/// </summary>
		public new bool FromFullName(string strRoot)
		{
			if (!base.FromFullName(strRoot))
				return false;

			Names.Name = Names.FullName;

			try
			{
				string strVolume = new DriveInfo(Names.FullName).VolumeLabel;

				if (!string.IsNullOrEmpty(strVolume) && strVolume != Names.FullName)
					Names.Label = strVolume + " (" + Names.FullName + ")";
			}
			catch { }

			return true;
		}
	}
}
