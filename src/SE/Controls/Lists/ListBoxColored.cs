/*
 * Owner-drawn single-selection list whose rows are Item objects. Each row is filled from a shared
 * palette by index and can show a line-number column ahead of its text. AutoResizeColumns measures
 * the items to set the width of that column and the horizontal scroll extent. Until it is called
 * after items change, the numbers, the divider and the text do not sit in their columns.
 * Mouse-wheel messages are not handled by the list but forwarded to the MouseWheelEx handler, and
 * SetHorizontalScroll lets the host set the horizontal position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Controls.Lists
{
    /// <summary>
    /// ListBox s možností vybarvení položek
    /// </summary>
    public class ListBoxColored : ListBox
    {
        public class PaletteColor
        {
            public Color        Color;
            /// <summary>
            /// Created once from the colour and reused for every row fill that picks this entry.
            /// </summary>
            public SolidBrush   Brush   = null;

            public PaletteColor(Color oColor)
            {
                this.Color  = oColor;
                this.Brush  = new SolidBrush(oColor);
            }
        }

        public class PaletteColors : List<PaletteColor>
        {
            /// <summary>
            /// Lets callers add a plain Color, building the entry and its brush here. The entry's
            /// position in the list is the BackColorIndex that items use.
            /// </summary>
            public void Add(Color oColor)
            {
                base.Add(new PaletteColor(oColor));
            }
        }

        // Member
        private int                 m_nSizeNumbers      = 0;
        /// <summary>
        /// Both widths stay 0 until AutoResizeColumns runs. m_nSizeNumbers is the number column
        /// width that offsets the text and the divider; m_nSizeTotal is the full row width handed
        /// to HorizontalExtent.
        /// </summary>
        private int                 m_nSizeTotal        = 0;

        private bool                m_bShowLineNumbers  = true;
        private bool                m_bShowScrollVertical   = false;

        private StringFormat        m_oStringFormat     = new StringFormat();

        private PaletteColors       m_oPalette          = new PaletteColors();

        /// <summary>
        /// Public delegate field that WndProc calls with the wheel delta; when it is null, wheel
        /// input is dropped.
        /// </summary>
        public              MouseEventHandler   MouseWheelEx    = null;

        public bool ShowScrollVertical
        {
            get { return m_bShowScrollVertical; }
            set 
            {
                if (value == m_bShowScrollVertical)
                    return;
                m_bShowScrollVertical = value;
                
                // Recreating the handle makes the window be built again from CreateParams.
                if (this.Handle != IntPtr.Zero)
                    this.RecreateHandle();
            }
        }

        public bool ShowLineNumbers
        {
            get { return m_bShowLineNumbers; }
            // Read only at draw time, so existing rows show the change when they are next painted.
            set { m_bShowLineNumbers = value; }
        }

        public PaletteColors Palette
        {
            // Returned directly, so callers fill or change the palette in place.
            get { return m_oPalette; }  
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // This bit is cleared from the window style unless the vertical scrollbar is shown.
                int     nFlags      = 0x00200000;
                CreateParams oRet   = base.CreateParams;
                if (!m_bShowScrollVertical)
                    oRet.Style          &= (~nFlags);
                
                return oRet;
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public ListBoxColored()
        {
            this.DrawMode      = DrawMode.OwnerDrawFixed;
            this.SelectionMode = SelectionMode.One;

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            m_oStringFormat.Alignment       = StringAlignment.Near;
            m_oStringFormat.LineAlignment   = StringAlignment.Center;
            m_oStringFormat.FormatFlags     = StringFormatFlags.MeasureTrailingSpaces 
                                                | StringFormatFlags.NoWrap;
        }

        ///////////////////////////////////////////////////////////////////////////

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {
                int nIndex  = e.Index;
                if (nIndex < 0)     
                    return;

                Item oItem = (Item)this.Items[nIndex];

                bool bItemSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                int nX  = e.Bounds.Left;
                int nY  = e.Bounds.Top;
                int nW  = e.Bounds.Width;
                int nH  = e.Bounds.Height;

                if (bItemSelected)
                    e.Graphics.FillRectangle(  SystemBrushes.MenuHighlight, nX, nY, nW, nH );
                else
                {
                    // An index of -1 (the Item default) or any index outside the palette falls
                    // back to the window colour; with three palette entries, for example, index 3
                    // uses the window colour.
                    if (oItem.BackColorIndex < 0 || oItem.BackColorIndex >= m_oPalette.Count)
                        e.Graphics.FillRectangle(  SystemBrushes.Window, nX, nY, nW, nH );
                    else
                        e.Graphics.FillRectangle(  m_oPalette[oItem.BackColorIndex].Brush, nX, nY, nW, nH);

                    // The divider between the numbers and the text sits at x + m_nSizeNumbers - 1
                    // and is drawn only on unselected rows.
                    if (m_bShowLineNumbers)
                        e.Graphics.DrawLine(SystemPens.Control, nX + m_nSizeNumbers - 1, nY, nX + m_nSizeNumbers - 1, nY + nH);
                }

                this.DrawItemNormal(e.Graphics, e.Bounds, e.Index, oItem, bItemSelected);

                return;
            }
            catch{}

            // Reached only when drawing threw, such as for an entry that is not an Item; the error
            // is swallowed and base drawing is used.
            base.OnDrawItem(e);
        }

        ///////////////////////////////////////////////////////////////////////////

        protected override void WndProc(ref Message msg)
        {
            int     nMouseWheelMsg  = 522; 

            // Wheel messages never reach base.WndProc, so the list never scrolls itself on the
            // wheel; all other messages pass through.
            if (msg.Msg == nMouseWheelMsg)
            {
                // The delta is the signed high word of WParam, and the arithmetic shift keeps its
                // sign: a WParam of 0xFF880000 gives -120.
                int nDelta = unchecked((int)(long)msg.WParam) >> 16;
                // A zero delta or a missing handler ends here with the message still consumed.
                if (nDelta != 0 && null != (object)this.MouseWheelEx)
                    this.MouseWheelEx(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, nDelta));
            }
            else
                base.WndProc(ref msg);
        }

        ///////////////////////////////////////////////////////////////////////////

        private void DrawItemNormal(Graphics oGraphics, Rectangle oRectangle, int nItemIndex, Item oItem, bool bItemSelected)
        {
            int x  = oRectangle.Left;
            int y  = oRectangle.Top;
            int ny = (oRectangle.Y + oRectangle.Height / 2);

            if (m_bShowLineNumbers)
            {
                Rectangle oNumberRectangle = new Rectangle(x, y, oRectangle.Width - x, oRectangle.Height);

                if (bItemSelected)
                    oGraphics.DrawString((nItemIndex + 1).ToString(), 
                                         this.Font, 
                                         SystemBrushes.HighlightText, 
                                         oNumberRectangle, 
                                         m_oStringFormat);
                else
                    oGraphics.DrawString((nItemIndex + 1).ToString(), 
                                         this.Font, 
                                         SystemBrushes.WindowText, 
                                         oNumberRectangle, 
                                         m_oStringFormat);

                // Text starts after the number column; before AutoResizeColumns this width is 0
                // and the text overlaps the numbers.
                x   += m_nSizeNumbers;
            }
            
            // A row with empty text still has its number drawn.
            if (null == (object)oItem.Text || oItem.Text.Length < 1)  
                return;

            Rectangle oTextRectangle    = new Rectangle(x, y, oRectangle.Width - x, oRectangle.Height);
            
            if (bItemSelected)
                oGraphics.DrawString(oItem.Text , 
                                     this.Font, 
                                     SystemBrushes.HighlightText, 
                                     oTextRectangle, 
                                     m_oStringFormat);
            else
                oGraphics.DrawString(oItem.Text , 
                                     this.Font, 
                                     SystemBrushes.WindowText, 
                                     oTextRectangle, 
                                     m_oStringFormat);
        }

        ///////////////////////////////////////////////////////////////////////////

        public void AutoResizeColumns()
        {
            try
            {
                // The average character width is taken from five wide W glyphs, so the width
                // estimates err on the wide side.
                string      sTest   = "WWWWW";
                Graphics    oGFX    = this.CreateGraphics();
                SizeF       oSize   = oGFX.MeasureString(sTest, this.Font);
                oGFX.Dispose();
                float       nAvgChar= oSize.Width / sTest.Length; 

                // The number column fits the digits of the item count plus 3 pixels: an average of
                // 8 and 250 items (3 digits) give 3 + 24 = 27.
                m_nSizeNumbers  = 3 + (int)Math.Ceiling(nAvgChar * this.Items.Count.ToString().Length);

                int nMaxChars   = 0;
                // An entry that is not an Item, or a null Text, throws inside the try and leaves
                // both widths and the extent unchanged.
                for (int i = 0; i < this.Items.Count; i ++)
                    nMaxChars   = Math.Max(nMaxChars, (this.Items[i] as Item).Text.Length);

                // The total is the number column, a 1-pixel divider and the longest text. A
                // longest text of 60 characters at 8 gives 27 + 1 + 480 = 508. The floor of 100
                // keeps a short list from getting a tiny extent.
                m_nSizeTotal    = m_nSizeNumbers + 1 + (int)Math.Ceiling(nAvgChar * nMaxChars);
                m_nSizeTotal    = Math.Max(100, m_nSizeTotal);

                // HorizontalExtent sets how far the list can scroll sideways.
                this.HorizontalExtent   = m_nSizeTotal;
            }
            catch
            {}
        }

        ///////////////////////////////////////////////////////////////////////////

        public void SetHorizontalScroll(int nPos)
        {
            int     nMsg    = 276;                  // WM_HSCROLL
            int     nHead   = 4;

            // Packs nPos into the high word and nHead into the low word: nPos 100 gives 6553600 |
            // 4 = 6553604.
            long    nAll    = (nPos << 16) | (nHead & 0xFFFF);

            // Reading Handle creates the window if it does not exist yet.
            SE.Imports.User32.SendMessage(this.Handle, nMsg, (int)nAll, 0);
        }

        ///////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Prvek která obsahuje položku
        /// </summary>
        public class Item
        {
            /// <summary>
            /// -1 by default, which means the row uses no palette colour.
            /// </summary>
            public int      BackColorIndex  = -1;
            public string   Text            = "";
            public object   Tag             = "";

            public Item(string sText, int nBackColorIndex)
            {
                this.Text               = sText;
                this.BackColorIndex     = nBackColorIndex;
            }

            public override string ToString()
            {
                if (null != (object)this.Text)
                    return this.Text;

                return "";
            }
        }
    }
}
