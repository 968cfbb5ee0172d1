/*
 * My Mobile Device: the root of a connected device's folders.
 */
namespace SE.IO.Items
{
	public class ItemVirtualMyMobileDevice : ItemVirtual
	{
		public override bool IsContainer { get { return true; } }

		public ItemVirtualMyMobileDevice()
		{
			Names.Name = Common.c_strNameMyMobileDevice;
		}
	}
}
