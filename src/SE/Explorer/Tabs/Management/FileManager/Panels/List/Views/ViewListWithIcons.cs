using System;
using System.Windows.Forms;
using System.Drawing;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
public class ViewListWithIcons : ViewListBase
{
// ============================================================================
/// <summary>
/// Initializes a new instance of the <see cref="T:ViewListWithIcons"/>
/// class.
/// </summary>
public ViewListWithIcons()
{
this.m_bCheckImages16 = true;
this.m_bCheckImages96 = false;
} // ViewListWithIcons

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

this.SetColumnsWidthAuto(22, 250);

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

// Get local caches
float fItemLeft = (int)(0.5 + e.Bounds.Left);
float fItemTop = (int)(0.5 + e.Bounds.Top);
float fItemWidth = (int)(2.5 + e.Graphics.MeasureString(e.Item.Text, e.Item.Font).Width);
float fItemHeight = (int)(0.5 + e.Bounds.Height);

// Draw the background
this.DrawItemBackground(e);

// Draw the image
if(e.Item.Text != "..")
	{
	if(null != oItem.Images.Image16)
		e.Graphics.DrawImage(oItem.Images.Image16, fItemLeft, fItemTop, 16, 16);
	fItemLeft += 17;
	}

// Correct the item width to fit the bounds width
fItemWidth -= Math.Max(0, fItemLeft + fItemWidth - e.Bounds.Right + 1);

// Draw the hilight
this.DrawItemHilight(e, fItemLeft, fItemTop, fItemWidth, fItemHeight);

// Draw the text
this.DrawItemText(e, oItem, fItemLeft, fItemTop, fItemWidth, fItemHeight);

return true;
} // DrawItem

} // ViewListWithIcons
}
