/*
 * A folder of the connected Windows CE device; its full name is the device path.
 */
namespace SE.IO.Items
{
	public class ItemVirtualRapiFolder : ItemVirtual
	{
		public override bool IsContainer { get { return true; } }

		public ItemVirtualRapiFolder()
		{
			Images.Image16 = SE.Controls.Properties.Resources.Folder16;
			Images.Image32 = SE.Controls.Properties.Resources.Folder32;
		}

		public bool FromFullName(string strFullName)
		{
			Names.FullName = strFullName;
			Names.Name = strFullName.Substring(strFullName.LastIndexOf('\\') + 1);
			return Names.Name.Length > 0;
		}
	}
}
