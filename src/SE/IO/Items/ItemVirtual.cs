/*
 * Base of the nodes that stand for no path: the tree's roots, temporary panels, FTP servers.
 */
namespace SE.IO.Items
{
	public class ItemVirtual : ItemBase
	{
		public ItemVirtual()
		{
			m_eItemType		= ItemTypes.Virtual;
			Attributes.Size	= -1;
		}
	}
}
