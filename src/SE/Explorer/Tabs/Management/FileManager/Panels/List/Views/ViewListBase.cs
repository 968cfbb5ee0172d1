using System;
using System.Drawing;
using System.Windows.Forms;
using SE.IO;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
public class ViewListBase : ViewUpdateImages
{
// ============================================================================
/// <summary>
/// Processes a key down.
/// </summary>
/// <param name="oEventArgs">The event args.</param>
/// <returns>true if the event was processed, otherwise false</returns>
public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
{
if(!this.IsValid)
	return false;

if(!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift
   && oEventArgs.KeyCode == Keys.Left)
	{
	if(this.m_oBaseView.SelectedIndex < 0)
		return false;

	if(!this.m_oBaseView.HasManyColumns)
		{
		this.m_oBaseView.SelectedIndex = 0;
		oEventArgs.Handled = true;
		}
	else
		{
		if(this.m_oBaseView.Items[this.m_oBaseView.SelectedIndex].Position.X 
		   == this.m_oBaseView.Items[0].Position.X)
			{
			this.m_oBaseView.SelectedIndex = 0;
			oEventArgs.Handled = true;
			}
		}
	}
else if(!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift
   && oEventArgs.KeyCode == Keys.Right)
	{
	if(this.m_oBaseView.SelectedIndex < 0)
		return false;

	if(!this.m_oBaseView.HasManyColumns)
		{
		this.m_oBaseView.SelectedIndex = this.m_oBaseView.Items.Count - 1;
		oEventArgs.Handled = true;
		}
	else
		{
		if(this.m_oBaseView.Items[this.m_oBaseView.SelectedIndex].Position.X 
		   == this.m_oBaseView.Items[this.m_oBaseView.Items.Count - 1].Position.X)
			{
			this.m_oBaseView.SelectedIndex = this.m_oBaseView.Items.Count - 1;
			oEventArgs.Handled = true;
			}
		}
	}

return oEventArgs.Handled;
} // ProcessKeyDown

// ============================================================================
/// <summary>
/// Draws item background.
/// </summary>
/// <param name="e">The draw list view item event arguments.</param>
protected void DrawItemBackground(DrawListViewItemEventArgs e)
{
e.DrawBackground();
} // DrawItemBackground

// ============================================================================
/// <summary>
/// Draws item hilight.
/// </summary>
/// <param name="e">The DrawListViewItemEventArgs.</param>
/// <param name="fItemLeft">The item left location.</param>
/// <param name="fItemTop">The item top location.</param>
/// <param name="fItemWidth">The item width.</param>
/// <param name="fItemHeight">The item height.</param>
protected void DrawItemHilight(DrawListViewItemEventArgs e,
   float fItemLeft, float fItemTop, float fItemWidth, float fItemHeight)
{
if(e.Item.Selected)
	{
	if(this.m_oBaseView.Focused)
		e.Graphics.FillRectangle(this.m_oPaintSettings.BrushItemHighlight, fItemLeft, 
			fItemTop, fItemWidth, fItemHeight);
	else
		e.Graphics.FillRectangle(this.m_oPaintSettings.BrushItemInactive, fItemLeft,
			fItemTop, fItemWidth, fItemHeight);
	}

if(e.Item.Focused)
	e.Graphics.DrawRectangle(this.m_oPaintSettings.PenItemFocused, fItemLeft, fItemTop,
		fItemWidth - 1, fItemHeight - 1);
} // DrawItemHilight

// ============================================================================
/// <summary>
/// Draws item text.
/// </summary>
/// <param name="e">The DrawListViewItemEventArgs.</param>
/// <param name="fItemLeft">The item left.</param>
/// <param name="fItemTop">The item top.</param>
/// <param name="fItemWidth">The item width.</param>
/// <param name="fItemHeight">The item height.</param>
protected void DrawItemText(DrawListViewItemEventArgs e, ItemBase oItem,
   float fItemLeft, float fItemTop, float fItemWidth, float fItemHeight)
{
// Draw the text
RectangleF oTextRect = new RectangleF(fItemLeft, fItemTop,
   fItemWidth, fItemHeight);

StringFormat oTextFormat = new StringFormat();
oTextFormat.Alignment = StringAlignment.Near;
oTextFormat.LineAlignment = StringAlignment.Center;
oTextFormat.Trimming = StringTrimming.EllipsisCharacter;
oTextFormat.FormatFlags = StringFormatFlags.NoWrap;

Brush oTextBrush = null;

if(oItem.ItemType == ItemTypes.File)
	{
	if(oItem.Attributes.Selected == true)
		oTextBrush = this.m_oPaintSettings.BrushFileSelected;
	else if(!e.Item.Selected)
		oTextBrush = this.m_oPaintSettings.BrushFile;
	else if(this.m_oBaseView.Focused)
		oTextBrush = this.m_oPaintSettings.BrushItemHighlightText;
	}
else
	{
	if(oItem.Attributes.Selected == true)
		oTextBrush = this.m_oPaintSettings.BrushFolderSelected;
	else if(!e.Item.Selected)
		oTextBrush = this.m_oPaintSettings.BrushFolder;
	else if(this.m_oBaseView.Focused)
		oTextBrush = this.m_oPaintSettings.BrushItemHighlightText;
	}

if(null == oTextBrush)
	oTextBrush = this.m_oPaintSettings.BrushItemText;

e.Graphics.DrawString(e.Item.Text, e.Item.Font, oTextBrush,
	oTextRect, oTextFormat);
oTextFormat.Dispose();
} // DrawItemText

// ============================================================================
/// <summary>
/// Sets the column's width automatically.
/// </summary>
/// <param name="nSpacing">The spacing in pixels.</param>
/// <param name="nMaxSize">The max size.</param>
protected void SetColumnsWidthAuto(int nSpacing, int nMaxSize)
{
try
	{
	if(null == this.m_oBaseView)
		return;

	Graphics g = this.m_oBaseView.CreateGraphics();
	if(null == g)
		return;

	int nMaxWidth = 0;
	for(int i = 0; i < this.m_oBaseView.Items.Count; i++)
		{
		int nCurWidth = (int)(2.5 + g.MeasureString(this.m_oBaseView.Items[i].Text,
		   this.m_oBaseView.Items[i].Font).Width);
		nMaxWidth = Math.Max(nMaxWidth, nCurWidth);
		}

	g.Dispose();
	this.SetColumnsWidth(Math.Min(nMaxSize, nMaxWidth + nSpacing));
	}
catch{}
} // SetColumnsWidthAuto

// ============================================================================
/// <summary>
/// Sets columns width.
/// </summary>
/// <param name="nPixels">The pixels.</param>
protected void SetColumnsWidth(int nPixels)
{
try
	{
	if(null == this.m_oBaseView)
		return;

	if(this.m_oBaseView.Columns.Count < 1)
		this.m_oBaseView.Columns.Add(new ColumnHeader(""));

	if(nPixels > 0)
		this.m_oBaseView.Columns[0].Width = nPixels;

	this.m_oBaseView.Sorting = SortOrder.None;
	}
catch{}
} // SetColumnsWidth

} // ViewListBase
}
