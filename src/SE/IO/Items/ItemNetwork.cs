/*
 * Wraps one machine of the network ("\\srv") as a container item whose shares are listed by
 * EnumerateFolders.
 */
using System;

using SE.IO.Enumeration.Network;

namespace SE.IO.Items
{
	public class ItemNetwork : ItemBase
	{
		public override bool IsContainer { get { return true; } }

		public ItemNetwork()
		{
			m_eItemType = ItemTypes.Network;
		}

		/// <summary>
		/// Takes the machine part of a UNC name, so "\\srv\share\dir" gives the node "\\srv".
		/// </summary>
		public bool FromNetworkResource(string strRemoteName)
		{
			if (null == strRemoteName || Common.GetMachineName(strRemoteName).Length < 1)
				return false;

			Names.Name		= Common.GetMachineName(strRemoteName);
			Names.FullName	= "\\\\" + Names.Name;
			Items.Clear();
			return true;
		}

		public override void Update()
		{
			if (!Updates.Begin(UpdateTypes.Started))
				return;

			Items.Clear();
			EnumerateFolders.Enumerate(this, true);
		}
	}
}
