/*
 * The root of the tree; Common.Update adds My Computer, My Network Places and My Temporary Panels.
 */
namespace SE.IO.Items
{
	public class ItemVirtualDesktop : ItemVirtual
	{
		public override bool IsContainer { get { return true; } }

		public ItemVirtualDesktop()
		{
			Names.Name		= Common.c_strNameDesktop;
			Images.Image16	= SE.Controls.Properties.Resources.Folder16;
			Images.Image32	= SE.Controls.Properties.Resources.Folder32;
		}
	}
}
