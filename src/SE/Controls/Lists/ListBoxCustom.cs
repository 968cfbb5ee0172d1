/*
 * Owner-drawn single-selection list whose rows are Item objects. A row that can be selected draws
 * an optional icon, centred vertically, and then its text. A row that cannot be selected and has
 * no text draws as a horizontal separator line. Each key press records a direction, and when the
 * selection lands on a row that cannot be selected, the selection-change handler moves it one step
 * further in that direction. When ShowShortFolderPaths is on, folder rows (recognised by the type
 * of their Tag) have their text shortened to fit the row width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Controls.Lists
{
    public class ListBoxCustom : ListBox
    {
        // Member
        private bool                    m_bKeyDirectionUp       = true;

        /// <summary>
        /// Shared by every DrawString call: text starts at the left, is centred vertically and
        /// never wraps.
        /// </summary>
        private StringFormat            m_oStringFormat         = new StringFormat();

        private bool                    m_bShowShortFolderPaths = false;

        public bool ShowShortFolderPaths
        {
            get { return m_bShowShortFolderPaths; }
            set 
            {
                // An unchanged value returns early to avoid a needless repaint; a real change
                // invalidates so every row redraws with the new path form.
                if (value == m_bShowShortFolderPaths)
                    return;
                m_bShowShortFolderPaths = value;
                this.Invalidate();
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public ListBoxCustom()
        {
            // Fixed owner draw makes every row 16 pixels high and sends all row painting through
            // OnDrawItem.
            this.DrawMode      = DrawMode.OwnerDrawFixed;
            this.ItemHeight    = 16;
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

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            int nIndex = this.SelectedIndex;

            // No selection (-1) or an index past the end leaves the selection as it is.
            if (nIndex < 0 || nIndex >= this.Items.Count)   
                return;

            Item oItem = (Item)this.Items[nIndex];

            if (oItem.CanSelect)    
                return;

            // Setting SelectedIndex raises this handler again, so a run of rows that cannot be
            // selected is skipped one at a time. For example, with row 0 selectable, rows 1 and 2
            // separators and row 3 selectable, Down from row 0 lands on 1, then 2, then 3. At the
            // first or last row there is nowhere to move, and the row that cannot be selected
            // stays selected.
            if (m_bKeyDirectionUp && (nIndex - 1) >= 0)
                this.SelectedIndex = (nIndex - 1);
            else if (!m_bKeyDirectionUp && (nIndex + 1) < this.Items.Count)
                this.SelectedIndex = (nIndex + 1);
        }

        ///////////////////////////////////////////////////////////////////////////

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Left, Up, Page Up and Home count as moving up; every other key, including Down and
            // End, counts as moving down. The direction is set before base handling because that
            // handling is what changes the selection.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up
                || e.KeyCode == Keys.Prior || e.KeyCode == Keys.Home)
                m_bKeyDirectionUp = true;
            else
                m_bKeyDirectionUp = false;

            base.OnKeyDown(e);
        }
            
        ///////////////////////////////////////////////////////////////////////////

        protected override void OnDrawItem(DrawItemEventArgs e)
        {         
            try
            {
                int nIndex  = e.Index;
                if (nIndex < 0)     
                    return;

                Item oItem  = (Item)this.Items[nIndex];
                // A row that cannot be selected never paints as highlighted, even when the list
                // reports it as selected.
                bool bItemSelected  = ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                                        && oItem.CanSelect;
               
                if (bItemSelected)
                    e.Graphics.FillRectangle(  SystemBrushes.MenuHighlight, e.Bounds );
                else
                    e.Graphics.FillRectangle(  SystemBrushes.Window, e.Bounds );

                // A row that cannot be selected but has text still draws like a normal row; only
                // such rows with empty text become separators.
                if (oItem.CanSelect || oItem.Text.Length > 0)
                    this.DrawItemNormal(e.Graphics, e.Bounds, oItem, bItemSelected);
                else
                    this.DrawItemSeparator(e.Graphics, e.Bounds, oItem);

                return;
            }
            catch{}

            // Reached only when drawing threw, for example when an entry is not an Item; the
            // exception is swallowed and base drawing is used instead.
            base.OnDrawItem(e);
        }

        ///////////////////////////////////////////////////////////////////////////

        private void DrawItemNormal(Graphics oGraphics, Rectangle oRectangle, Item oItem, bool bItemSelected)
        {
            int x  = oRectangle.Left;
            int y  = oRectangle.Top;
            int ny = (oRectangle.Y + oRectangle.Height / 2);

            if (null != oItem.Image)
            {
                x++;

                // The icon is centred on the row's middle. With row Top 32 and height 16, ny is
                // 40, so a 16-pixel icon starts at y 32. With Left 0 the icon is drawn at x 1 and
                // the text then starts at x 18.
                int nImageY = ny - oItem.Image.Height / 2;
                oGraphics.DrawImage(oItem.Image, x, nImageY, oItem.Image.Width, oItem.Image.Height);

                x += oItem.Image.Width + 1;
            }

            if (null == (object)oItem.Text || oItem.Text.Length < 1)  
                return;

            string sText    = oItem.Text;

            if (m_bShowShortFolderPaths
                && null != oItem.Tag
                && oItem.Tag.GetType() == typeof(SE.IO.Items.ItemFolder))
            {
                // Estimates how many characters fit, using three quarters of the font size as the
                // average character width: width 200 and size 8.25 give 200 / 6.1875, truncated to
                // 32.
                int nNumChars   = (int)(oRectangle.Width / (this.Font.Size * 0.75));

                if (nNumChars > 0)
                {
                    sText   = SE.Classes.Strings.Utils.PathToShortPath(sText, nNumChars, 2);
                    // An empty shortened result falls back to the full text.
                    if (sText.Length < 1)   sText   = oItem.Text;
                }
            }

            Rectangle oTextRectangle = new Rectangle(x, y, oRectangle.Width - x, oRectangle.Height);

            if (bItemSelected)
                oGraphics.DrawString(sText, this.Font, SystemBrushes.HighlightText, oTextRectangle, m_oStringFormat);
            else
                oGraphics.DrawString(sText, this.Font, SystemBrushes.WindowText, oTextRectangle, m_oStringFormat);
        }

        ///////////////////////////////////////////////////////////////////////////

        private void DrawItemSeparator(Graphics oGraphics, Rectangle oRectangle, Item oItem)
        {
            int ny = (oRectangle.Y + oRectangle.Height / 2);
            oGraphics.DrawLine(SystemPens.ButtonFace, oRectangle.Left, ny, oRectangle.Right, ny);
        }

        ///////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Prvek která obsahuje položku
        /// </summary>
        public class Item
        {
            /// <summary>
            /// False marks a row that the keyboard selection skips and that is never highlighted.
            /// </summary>
            public bool     CanSelect   = true;

            public string   Text        = "";
            public Image    Image       = null;

            /// <summary>
            /// A folder row is recognised only when Tag is exactly an SE.IO.Items.ItemFolder;
            /// subclasses do not match.
            /// </summary>
            public object   Tag         = "";

            public override string ToString()
            {
                // ListBox displays and searches items by ToString, so a null Text yields an empty
                // string.
                if (null != (object)this.Text)
                    return this.Text;

                return "";
            }
        }
    }
}
