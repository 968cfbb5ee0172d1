/*
 * One tile of the resource browser: the item's image at its own size with the item's name below
 * it, framed when selected. A click focuses the tile, and getting the focus raises AfterFocused,
 * which the list turns into a selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Controls.ResourceBrowser.Views
{
  public class ViewImage : Control
  {
    public event EventHandler AfterFocused = null;

    private Classes.Item m_oItem = null;
    private bool m_bSelected = false;

    public ViewImage(Classes.Item oItem)
    {
      m_oItem = oItem;
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);

      Size oSize = oItem.GetSize();
      this.Size = new Size(Math.Max(oSize.Width, 40) + 8, oSize.Height + 22);
    }

    public Classes.Item Item
    {
      get {return(m_oItem);}
    }

    public bool Selected
    {
      get {return(m_bSelected);}
      set {m_bSelected = value;}
    }

    public bool IsFocused
    {
      get {return(this.Focused);}
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      this.Focus();
      base.OnMouseDown(e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      if(null != AfterFocused) AfterFocused(this, e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      e.Graphics.Clear(m_bSelected ? SystemColors.GradientInactiveCaption : this.BackColor);
      m_oItem.DrawImage(e.Graphics, 0, 4, this.Width, this.Height - 22);

      Rectangle oText = new Rectangle(0, this.Height - 18, this.Width, 16);
      TextRenderer.DrawText(e.Graphics, m_oItem.Name, this.Font, oText, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);

      if(m_bSelected) e.Graphics.DrawRectangle(SystemPens.Highlight, 0, 0, this.Width - 1, this.Height - 1);
    }
  }
}
