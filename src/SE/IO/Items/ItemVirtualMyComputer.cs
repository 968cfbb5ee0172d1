/*
 * My Computer: its children are the drives. Update brings them in line with the system's drives
 * on the caller's thread, keeping the nodes of drives that are still there.
 */
namespace SE.IO.Items
{
	public class ItemVirtualMyComputer : ItemVirtual
	{
		public override bool IsContainer { get { return true; } }

		public ItemVirtualMyComputer()
		{
			Names.Name		= Common.c_strNameMyComputer;
			Images.Image16	= SE.Controls.Properties.Resources.Folder16;
			Images.Image32	= SE.Controls.Properties.Resources.Folder32;
		}

		public override void Update()
		{
			if (!Updates.Begin(UpdateTypes.Started))
				return;

			bool bUpdated = false;

			try
			{
				SE.IO.Drives.Items oDrives = new SE.IO.Drives.Items();

				for (int i = Items.Count - 1; i >= 0; i--)
				{
					if (oDrives.Find(Items[i].Names.FullName) < 0)
					{
						Items.RemoveAt(i);
						bUpdated = true;
					}
				}

				for (int i = 0; i < oDrives.Count; i++)
				{
					ItemDrive oDrive = new ItemDrive();

					if (oDrive.FromFullName(oDrives[i].RootDirectory) && Items.FindByItem(oDrive) < 0)
					{
						oDrive.Parent = this;
						Items.Add(oDrive);
						bUpdated = true;
					}
				}

				if (bUpdated)
					Items.SortByName();
			}
			finally
			{
				Updates.End(bUpdated ? UpdateTypes.Completed : UpdateTypes.None);
			}
		}
	}
}
