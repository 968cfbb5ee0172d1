using System;
using System.Windows.Forms;

namespace SE.Controls.Strips.Tabs
{
	/// <summary>
	/// A strip of tab buttons: one button is the selected tab.
	/// Selecting a tab (by click or by code) raises ItemClicked and SelectedTabChanged.
	/// </summary>
	public class TabStrip : ToolStripCustom
	{
		private TabStripButton	m_oSelectedTab	=	null;
		private bool			m_bFlipButtons	=	false;

		public event EventHandler<SelectedTabChangedEventArgs> SelectedTabChanged;

		public bool FlipButtons
		{
			get { return m_bFlipButtons; }
			set { m_bFlipButtons = value; }
		}

		public TabStripButton SelectedTab
		{
			get { return m_oSelectedTab; }
			set
			{
				if(!SetSelectedTab(value) || value == null)
					return;
				base.OnItemClicked(new ToolStripItemClickedEventArgs(value));
			}
		}

		protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
		{
			if(e.ClickedItem is TabStripButton)
				SetSelectedTab(e.ClickedItem as TabStripButton);
			base.OnItemClicked(e);
		}

		protected override void OnItemRemoved(ToolStripItemEventArgs e)
		{
			base.OnItemRemoved(e);
			if(e.Item == m_oSelectedTab)
				SetSelectedTab(null);
		}

		private bool SetSelectedTab(TabStripButton oTab)
		{
			if(oTab != null && !Items.Contains(oTab))
				return false;

			m_oSelectedTab	=	oTab;
			foreach(ToolStripItem oItem in Items)
				if(oItem is TabStripButton)
					(oItem as TabStripButton).Checked	=	(oItem == oTab);

			if(SelectedTabChanged != null)
				SelectedTabChanged(this, new SelectedTabChangedEventArgs(oTab));
			return true;
		}
	}

	/// <summary>
	/// A button of a TabStrip; its Tag holds what the tab stands for.
	/// </summary>
	public class TabStripButton : ToolStripButton
	{
	}
}
