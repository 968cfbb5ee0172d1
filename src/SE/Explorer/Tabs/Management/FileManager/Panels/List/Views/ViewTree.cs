using System;
using System.Drawing;
using System.Windows.Forms;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
	/// <summary>
	/// Simple tree: one column of icons and names, each row indented by its IndentCount.
	/// </summary>
	public class ViewTree : ViewListBase
	{
		public ViewTree()
		{
			this.m_bCheckImages16 = true;
			this.m_bCheckImages96 = false;
		}

		public override bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
		{
			if(!base.Create(oBaseView, oPaintSettings))
				return false;

			this.m_oBaseView.Columns.Clear();
			this.m_oBaseView.HeaderStyle = ColumnHeaderStyle.None;
			this.m_oBaseView.View = System.Windows.Forms.View.Details;

			return true;
		}

		public override bool Update(ViewBase.UpdateTypes eUpdateType)
		{
			base.Update(eUpdateType);

			this.SetColumnsWidth(this.m_oBaseView.ClientSize.Width);

			return true;
		}

		public override bool DrawItem(DrawListViewItemEventArgs e)
		{
			if(e.Item == null || !this.IsValid)
				return false;

			ItemBase oItem = e.Item.Tag as ItemBase;
			if(null == oItem)
				return false;

			float fItemLeft = e.Bounds.Left + 16 * e.Item.IndentCount;
			float fItemTop = e.Bounds.Top;
			float fItemWidth = (int)(2.5 + e.Graphics.MeasureString(e.Item.Text, e.Item.Font).Width);
			float fItemHeight = e.Bounds.Height;

			this.DrawItemBackground(e);

			if(null != oItem.Images.Image16)
				e.Graphics.DrawImage(oItem.Images.Image16, fItemLeft, fItemTop, 16, 16);
			fItemLeft += 17;

			fItemWidth -= Math.Max(0, fItemLeft + fItemWidth - e.Bounds.Right + 1);

			this.DrawItemHilight(e, fItemLeft, fItemTop, fItemWidth, fItemHeight);
			this.DrawItemText(e, oItem, fItemLeft, fItemTop, fItemWidth, fItemHeight);

			return true;
		}

		public override bool DrawSubItem(DrawListViewSubItemEventArgs e)
		{
			// DrawItem has painted the whole row.
			return true;
		}
	}
}
