/*
 * Adds one split button for network places. Clicking the main part sends the MyNetworkPlaces
 * object through the inherited click handler, and opening the drop-down builds one menu entry for
 * each current network item.
 */
using System;
using System.Windows.Forms;

using Common = SE.IO.Common;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Controls
{
	/// <summary>
	/// Class ToolStripPanelNetwork
	/// </summary>
	public class ToolStripPanelNetwork : ToolStripPanelItems
	{
		private ToolStripSplitButton m_oButton = new ToolStripSplitButton();

		#region Protected Methods

		public override void Create(ToolStrip oToolStrip, ToolStripItem oToolStripItemStart, bool bAddLastSeparator)
		{
			base.Create(oToolStrip, oToolStripItemStart, bAddLastSeparator);

            if (null == m_oToolStrip) return;

            m_oButton.Text = "Network";
            m_oButton.Image = Common.MyNetworkPlaces.Images.Image16;
            m_oButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_oButton.Tag = Common.MyNetworkPlaces;
            m_oButton.ToolTipText = Common.MyNetworkPlaces.Names.Name;
            m_oButton.ButtonClick += new EventHandler(ToolStripButton_Click);

            m_oButton.DropDownOpening += new EventHandler(ToolStripButton_DropDownOpening);

            AddToolStripItem(m_oButton);

			// Refreshed after the button is added; the menu is built from this list each time the
			// drop-down opens.
			Common.MyNetworkPlaces.Update();
		}

		void ToolStripButton_DropDownOpening(object sender, EventArgs e)
		{
			if (null == m_oButton) return;

			// Cleared and rebuilt on every opening so the menu matches the current
			// MyNetworkPlaces.Items; each entry carries its item in Tag and uses the same click
			// handler as the button.
			m_oButton.DropDownItems.Clear();

			for (int i = 0; i < Common.MyNetworkPlaces.Items.Count; i++)
			{
				ToolStripMenuItem oTSItem = new ToolStripMenuItem(Common.MyNetworkPlaces.Items[i].Names.Name);
				oTSItem.Image = Common.MyNetworkPlaces.Items[i].Images.Image16;
				oTSItem.Tag = Common.MyNetworkPlaces.Items[i];
				oTSItem.Click += new EventHandler(ToolStripButton_Click);
				m_oButton.DropDownItems.Add(oTSItem);
			}
		}

		#endregion
	}
}
