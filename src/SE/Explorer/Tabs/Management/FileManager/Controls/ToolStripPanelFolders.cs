/*
 * Adds two fixed navigation buttons, root and up, to the tool strip after the base Create has set
 * it up. Each button's Tag holds one of the two command constants instead of an item, and both
 * buttons go to the inherited ToolStripButton_Click handler.
 */
using System;
using System.Windows.Forms;

using static SE.IO.Common;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Controls
{
	/// <summary>
	/// Class ToolStripPanelFolders
	/// </summary>
	public class ToolStripPanelFolders : ToolStripPanelItems
	{
		#region Fields

		/// <summary>
		/// These values are stored in the buttons' Tag to identify which navigation command was
		/// clicked.
		/// </summary>
		public const int c_nCommandMoveRoot = 1;
		public const int c_nCommandMoveUp = 2;

		private ToolStripButton m_oButtonRoot = new ToolStripButton();
		private ToolStripButton m_oButtonUp = new ToolStripButton();

		#endregion

		#region Protected Methods

		public override void Create(ToolStrip oToolStrip, ToolStripItem oToolStripItemStart, bool bAddLastSeparator)
		{
			base.Create(oToolStrip, oToolStripItemStart, bAddLastSeparator);

            if (null == m_oToolStrip) return;

			// The text carries the shortcut hint and is reused as the tooltip, because only the
			// image is displayed.
			m_oButtonRoot.Text = "Go to Root (Ctrl+\\)";
            m_oButtonRoot.Image = SE.Controls.Properties.Resources.FolderMoveRoot;
			m_oButtonRoot.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_oButtonRoot.Tag = c_nCommandMoveRoot;
			m_oButtonRoot.ToolTipText = m_oButtonRoot.Text;
			m_oButtonRoot.Click += new EventHandler(ToolStripButton_Click);

			m_oButtonUp.Text = "Up (Backspace)";
			m_oButtonUp.Image = SE.Controls.Properties.Resources.FolderMoveUp;
			m_oButtonUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_oButtonUp.Tag = c_nCommandMoveUp;
			m_oButtonUp.ToolTipText = m_oButtonUp.Text;
			m_oButtonUp.Click += new EventHandler(ToolStripButton_Click);

			AddToolStripItem(m_oButtonRoot);
			AddToolStripItem(m_oButtonUp);
		}

		#endregion
	}
}
