/*
 * The Properties view of a file or folder: a "General" page (InfoGeneral: name, path, size, dates,
 * attributes) and an "Advanced" page (InfoAdvanced: version and extended details). The Advanced
 * page is dropped when it has nothing to show. Open fails when the General page cannot be filled.
 */
using System;
using System.Windows.Forms;

using SE.Explorer.Tabs.View.Properties.Views;

namespace SE.Explorer.Tabs.View.Properties
{
	public class ViewProperties : ExplorerWindowFileViewBase
	{
		private TabControl tabControl1 = new TabControl();
		private TabPage tabPageGeneral = new TabPage("General");
		private TabPage tabPageAdvanced = new TabPage("Advanced");
		private InfoGeneral infoGeneral1 = new InfoGeneral();
		private InfoAdvanced infoAdvanced1 = new InfoAdvanced();

		public ViewProperties()
		{
			infoGeneral1.Dock = DockStyle.Fill;
			infoAdvanced1.Dock = DockStyle.Fill;
			tabPageGeneral.Controls.Add(infoGeneral1);
			tabPageAdvanced.Controls.Add(infoAdvanced1);
			tabControl1.Dock = DockStyle.Fill;
			tabControl1.TabPages.Add(tabPageGeneral);
			tabControl1.TabPages.Add(tabPageAdvanced);
			Controls.Add(tabControl1);
		}

		public override bool Open(string strFullName)
		{
			try
			{
				base.Open(strFullName);

				if (!infoGeneral1.Open(strFullName)) return false;
				if (!infoAdvanced1.Open(strFullName)) tabControl1.TabPages.Remove(tabPageAdvanced);

				return true;
			}
			catch
			{
			}
			return false;
		}

		public override bool Close()
		{
			infoGeneral1.Close();

			return base.Close();
		}
	}
}
