/*
 * My Mobile Device: the root of a connected device's folders.
 */
namespace SE.IO.Items
{
	public class ItemVirtualMyMobileDevice : ItemVirtual
	{
		public override bool IsContainer { get { return true; } }

		private SE.IO.RAPI.RAPI m_oRapi = new SE.IO.RAPI.RAPI();

		/// <summary>The device connection that the device folders are listed through.</summary>
		public SE.IO.RAPI.RAPI RAPI { get { return m_oRapi; } }

		public ItemVirtualMyMobileDevice()
		{
			Names.Name = Common.c_strNameMyMobileDevice;
		}
	}
}
