using System;
using System.Windows.Forms;
using System.Drawing;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
public class ViewListNoIcons : ViewListBase
{
// ============================================================================
/// <summary>
/// Initializes a new instance of the <see cref="T:ViewListNoIcons"/> class.
/// </summary>
public ViewListNoIcons()
{
this.m_bCheckImages16 = false;
this.m_bCheckImages96 = false;
} // ViewListNoIcons

// ============================================================================
/// <summary>
/// Creates the specified base view.
/// </summary>
/// <param name="oBaseView">The base view.</param>
/// <param name="oPaintSettings">The paint settings.</param>
/// <returns></returns>
public override bool Create(ViewShellItems oBaseView,
   PaintSettings oPaintSettings)
{
if(!base.Create(oBaseView, oPaintSettings))
	return false;

this.m_oBaseView.View = System.Windows.Forms.View.List;
this.m_oBaseView.SmallImageList.ImageSize = new Size(1, 1);

return true;
} // Create

// ============================================================================
/// <summary>
/// Updates with the specified update type.
/// </summary>
/// <param name="eUpdateType">Type of the update.</param>
/// <returns></returns>
public override bool Update(ViewBase.UpdateTypes eUpdateType)
{
base.Update(eUpdateType);

this.SetColumnsWidthAuto(4, 230);

return true;
} // Update

// ============================================================================
/// <summary>
/// Draws an item.
/// </summary>
/// <param name="e">The draw list view item event arguments.</param>
/// <returns></returns>
public override bool DrawItem(DrawListViewItemEventArgs e)
{
if(e.Item == null || null == e.Item.Tag)
	return false;

ItemBase oItem = e.Item.Tag as ItemBase;
if(null == oItem)
	return false;

if(!this.IsValid)
	return false;

// Draw the background
this.DrawItemBackground(e);

// Get local caches
float fItemLeft = (int)(0.5 + e.Bounds.Left);
float fItemTop = (int)(0.5 + e.Bounds.Top);
float fItemWidth = (int)(2.5 + e.Graphics.MeasureString(e.Item.Text, e.Item.Font).Width);
float fItemHeight = (int)(0.5 + e.Bounds.Height);

// Correct the item width to fit the bounds width
fItemWidth -= Math.Max(0, fItemLeft + fItemWidth - e.Bounds.Right + 1);

// Draw the hilight
this.DrawItemHilight(e, fItemLeft, fItemTop, fItemWidth, fItemHeight);

// Draw the text
this.DrawItemText(e, oItem, fItemLeft, fItemTop, fItemWidth, fItemHeight);

return true;
} // DrawItem

} // ViewListNoIcons
}
