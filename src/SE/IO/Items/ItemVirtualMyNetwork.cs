/*
 * My Network Places: its children are the machines of the network, listed by EnumerateComputers
 * on background threads.
 */
using SE.IO.Enumeration.Network;

namespace SE.IO.Items
{
	public class ItemVirtualMyNetwork : ItemVirtual
	{
		public override bool IsContainer { get { return true; } }

		public ItemVirtualMyNetwork()
		{
			Names.Name		= Common.c_strNameMyNetwork;
			Images.Image16	= SE.Controls.Properties.Resources.Folder16;
			Images.Image32	= SE.Controls.Properties.Resources.Folder32;
		}

		public override void Update()
		{
			if (!Updates.Begin(UpdateTypes.Started))
				return;

			Items.Clear();
			EnumerateComputers.Enumerate(this, true);
		}
	}
}
