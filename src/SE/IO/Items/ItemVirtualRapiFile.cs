/*
 * A file of the connected Windows CE device; its full name is the device path.
 */
namespace SE.IO.Items
{
	public class ItemVirtualRapiFile : ItemVirtual
	{
		public bool FromFullName(string strFullName)
		{
			Names.FullName = strFullName;
			Names.Name = strFullName.Substring(strFullName.LastIndexOf('\\') + 1);
			return Names.Name.Length > 0;
		}
	}
}
