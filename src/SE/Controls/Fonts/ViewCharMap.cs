/*
 * Draws a grid of cells, one per character code from 0 through 65535, in the family that ViewBase
 * loaded, and tracks one selected cell by row and column. Mouse clicks and drags, the keys in
 * ProcessKeyDown and characters typed through WM_CHAR all lead to SelectCharByRowColumn, which
 * clamps the cell, scrolls it into view and repaints. Resizing recomputes the columns and rows and
 * reselects the same character code in the new layout. A 50 ms timer repaints whenever the scroll
 * position changes, and copying puts the selected character on the clipboard as Unicode text.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using SE;
using SE.Classes;

namespace SE.Controls.Fonts
{
    /// <summary>
    /// View CharMap class
    /// </summary>
    public class ViewCharMap : ViewBase
    {
        /// <summary>
        /// Windows message carrying a typed character's code in WParam; intercepted in
        /// PreProcessMessage.
        /// </summary>
        private const int WM_CHAR = 0x0102;

        /// <summary>
        /// Point size of the drawn glyphs; each cell side is derived from it as (int)(2 + 2 * 16 +
        /// 1) = 35 pixels.
        /// </summary>
        private float m_fFontSize = 16;
        private int m_nCellWidth = 1;
        private int m_nCellHeight = 1;
        /// <summary>
        /// The starting layout of 32 columns by 2048 rows covers 65536 codes; both values are
        /// recomputed in OnClientSizeChanged.
        /// </summary>
        private int m_nColumns = 32;
        private int m_nRows = 2048;

        /// <summary>
        /// The selection as grid coordinates; the character code is derived as column + row *
        /// m_nColumns wherever it is needed.
        /// </summary>
        private int m_nCurrentRow = 0;
        private int m_nCurrentColumn = 0;

        /// <summary>
        /// Polls the scroll position every 50 ms so that any scroll change leads to a full repaint
        /// within one tick.
        /// </summary>
        private Timer m_oTimerRefresh = new Timer();
        /// <summary>
        /// Scroll position at the last paint or tick; it starts at (-1, -1) so the first tick at
        /// the initial (0, 0) position repaints.
        /// </summary>
        private Point m_oRefreshPosition = new Point(-1, -1);

        public ViewCharMap()
        {
            m_oTimerRefresh.Interval = 50;
            m_oTimerRefresh.Tick += new EventHandler(timerRefresh_Tick);
            m_oTimerRefresh.Enabled = true;
            Disposed += delegate { m_oTimerRefresh.Dispose(); };

            // The context menu's only item copies the current selection, the same action as Ctrl+C
            // or Ctrl+Insert.
            ToolStripMenuItem oMenuItemCopy = new ToolStripMenuItem("Copy to Clipboard");
            ContextMenuStrip = new ContextMenuStrip();

            oMenuItemCopy.Click += new EventHandler(contextCopyChar_Click);
            ContextMenuStrip.Items.Add(oMenuItemCopy);
        }

        private void contextCopyChar_Click(object sender, EventArgs e)
        {
            // Example: with 20 columns, column 5 of row 3 gives 5 + 3 * 20 = 65.
            int nChar = m_nCurrentColumn + m_nCurrentRow * m_nColumns;
            Clipboard.SetText(
                ((char)nChar).ToString(),
                TextDataFormat.UnicodeText);
        }

        /// <summary>
        /// Both focus handlers repaint because the selected cell is filled with a different system
        /// brush when the control has focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);

            // Captured before m_nColumns changes so the same character stays selected after the
            // grid reflows.
            int nChar = m_nCurrentColumn + m_nColumns * m_nCurrentRow;

            m_nCellWidth = (int)(2 + 2 * m_fFontSize + 1);
            m_nCellHeight = (int)(2 + 2 * m_fFontSize + 1);

            // Example: a 700 pixel wide client fits 700 / 35 = 20 columns and needs (65536 + 19) /
            // 20 = 3277 rows; a narrow client still gets 4 columns and scrolls horizontally.
            m_nColumns = Math.Max(4, ClientSize.Width / m_nCellWidth);
            m_nRows = Math.Max(1, (65536 + m_nColumns - 1) / m_nColumns);

            // Makes the whole grid scrollable; PerformLayout applies it so the scroll bar ranges
            // are current before the selection is scrolled into view.
            AutoScrollMinSize = new Size(m_nCellWidth * m_nColumns, m_nCellHeight * m_nRows);
            this.PerformLayout();

            SelectCharByChar(nChar, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.Clear(BackColor);
            PaintText(e.Graphics, ClientRectangle, ForeColor);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Dragging with the left button keeps moving the selection under the cursor.
            if (e.Button == MouseButtons.Left)
                SelectCharByMouse();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectCharByMouse();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Scrolls by the wheel delta in pixels, so a positive delta scrolls up; ScrollToPoint
            // clamps the result to the scroll range.
            ScrollToPoint(HorizontalScroll.Value, VerticalScroll.Value + -e.Delta);
        }

        /// <summary>
        /// Marks the event handled and returns true only for the copy and navigation keys below,
        /// and returns false for any other key. Movement goes through SelectCharByRowColumn, which
        /// clamps at the grid edges instead of wrapping.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            // Ctrl+C and Ctrl+Insert both copy; adding Alt or Shift makes neither match.
            if (oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift
                && oEventArgs.KeyCode == Keys.C
                || oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift
                && oEventArgs.KeyCode == Keys.Insert)
            {
                oEventArgs.Handled = true;
                contextCopyChar_Click(this, null);
                return true;
            }
            else if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift
                && (oEventArgs.KeyCode == Keys.Left
                || oEventArgs.KeyCode == Keys.Up
                || oEventArgs.KeyCode == Keys.Right
                || oEventArgs.KeyCode == Keys.Down))
            {
                oEventArgs.Handled = true;

                // Each arrow changes one coordinate by one; Left in column 0 asks for column -1,
                // which is clamped back to 0, so the selection stays.
                int nColumnInc = 0;
                if (oEventArgs.KeyCode == Keys.Left)
                    nColumnInc = -1;
                else if (oEventArgs.KeyCode == Keys.Right)
                    nColumnInc = 1;

                int nRowInc = 0;
                if (oEventArgs.KeyCode == Keys.Up)
                    nRowInc = -1;
                else if (oEventArgs.KeyCode == Keys.Down)
                    nRowInc = 1;

                SelectCharByRowColumn(m_nCurrentColumn + nColumnInc, m_nCurrentRow + nRowInc, true);
                return true;
            }
            else if (!oEventArgs.Alt && !oEventArgs.Shift
                && oEventArgs.KeyCode == Keys.Home)
            {
                oEventArgs.Handled = true;

                // Home goes to the row's first column, and Ctrl+Home to code 0 at the top left.
                if (!oEventArgs.Control)
                    SelectCharByRowColumn(0, m_nCurrentRow, true);
                else
                    SelectCharByRowColumn(0, 0, true);
                return true;
            }
            else if (!oEventArgs.Alt && !oEventArgs.Shift
                && oEventArgs.KeyCode == Keys.End)
            {
                oEventArgs.Handled = true;

                // End goes to the row's last column, and Ctrl+End to the last cell of the last
                // row.
                if (!oEventArgs.Control)
                    SelectCharByRowColumn(m_nColumns - 1, m_nCurrentRow, true);
                else
                    SelectCharByRowColumn(m_nColumns - 1, m_nRows - 1, true);
                return true;
            }
            else if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift
                && oEventArgs.KeyCode == Keys.Prior)
            {
                oEventArgs.Handled = true;

                // Half a visible page, but at least 2 rows: a 350 pixel high client with 35 pixel
                // cells gives 350 / 70 = 5 rows.
                int nHalfRows = Math.Max(2, ClientRectangle.Height / (2 * m_nCellHeight));

                SelectCharByRowColumn(m_nCurrentColumn, m_nCurrentRow - nHalfRows, true);
                return true;
            }
            else if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift
                && oEventArgs.KeyCode == Keys.Next)
            {
                oEventArgs.Handled = true;

                int nHalfRows = Math.Max(2, ClientRectangle.Height / (2 * m_nCellHeight));

                SelectCharByRowColumn(m_nCurrentColumn, m_nCurrentRow + nHalfRows, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Typed characters are taken here before normal dispatch; every other message goes to the
        /// base handling.
        /// </summary>
        public override bool PreProcessMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_CHAR:
                    return PreProcessWmChar(ref m);
            }
            return base.PreProcessMessage(ref m);
        }

        private bool PreProcessWmChar(ref Message m)
        {
            // Selects the cell whose code equals the typed character, so a character with code 65
            // selects cell 65; returning true marks the message as processed.
            SelectCharByChar(m.WParam.ToInt32(), true);
            return true;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // Repaints only when the scroll position has moved since the last paint or tick.
            if (AutoScrollPosition.X != m_oRefreshPosition.X
                || AutoScrollPosition.Y != m_oRefreshPosition.Y)
            {
                m_oRefreshPosition = AutoScrollPosition;
                Invalidate();
            }
        }

        private void PaintText(Graphics oGraphics, Rectangle oRectangle, Color oColor)
        {
            if (null == m_oFontFamily)
                return;

            // Recorded here so that the timer does not repaint again for a scroll position this
            // paint already shows.
            m_oRefreshPosition = AutoScrollPosition;
            SolidBrush oBrush = null;
            Pen oPenGrid = null;
            Font oDrawFont = null;
            StringFormat oFormat = null;
            try
            {
                oBrush = new SolidBrush(oColor);

                // create the pen and font
                oPenGrid = new Pen(Common.ColorDarker(BackColor), 1);
                oDrawFont = new Font(m_oFontFamily, m_fFontSize, m_eFontStyle);
                oFormat = new StringFormat();
                oFormat.Alignment = StringAlignment.Center;
                oFormat.LineAlignment = StringAlignment.Center;

                // First row and column touching the visible area, from the scroll offsets in
                // pixels.
                int nRow = VerticalScroll.Value / m_nCellHeight;
                int nColumn = HorizontalScroll.Value / m_nCellWidth;

                int nVertRow = nRow;
                while (true)
                {
                    // The cell's position in the grid minus the scroll offset gives its position
                    // on screen.
                    int nTop = oRectangle.Top + nVertRow * m_nCellHeight - VerticalScroll.Value;
                    int nBottom = nTop + m_nCellHeight;
                    // A row is drawn while its top is inside the area, so a partly visible last
                    // row is still drawn.
                    if (nTop > oRectangle.Bottom)
                    {
                        // done drawing
                        break;
                    }

                    // Code of the first drawn cell in this row; it advances by one with each
                    // column.
                    int nVertChar = (nVertRow) * m_nColumns + nColumn;

                    int nHorzColumn = nColumn;
                    while (true)
                    {
                        int nLeft = oRectangle.Left + nHorzColumn * m_nCellWidth - HorizontalScroll.Value;
                        int nRight = nLeft + m_nCellWidth;
                        // A column is drawn only if its right edge fits and its code is at most
                        // 65535, so a partly visible last column stays blank.
                        if (nRight > oRectangle.Right || nVertChar > 65535)
                        {
                            // done drawing this row
                            break;
                        }

                        // The highlight brush depends on focus, which is why focus changes
                        // repaint.
                        if (nVertRow == m_nCurrentRow && nHorzColumn == m_nCurrentColumn)
                        {
                            // draw selected box
                            if (Focused)
                                oGraphics.FillRectangle(SystemBrushes.MenuHighlight, nLeft, nTop,
                                    m_nCellWidth, m_nCellHeight);
                            else
                                oGraphics.FillRectangle(SystemBrushes.MenuBar, nLeft, nTop,
                                    m_nCellWidth, m_nCellHeight);
                        }

                        // draw the grid
                        oGraphics.DrawLine(oPenGrid, nLeft, nBottom, nRight, nBottom);
                        // Each cell draws only its bottom and right edges; the cells above and to
                        // the left supply the other two.
                        oGraphics.DrawLine(oPenGrid, nRight, nTop, nRight, nBottom);

                        // draw the char
                        string sChar = ((char)nVertChar).ToString();
                        // A glyph that fails to draw is skipped so the rest of the grid is still
                        // drawn.
                        try
                        {
                            oGraphics.DrawString(sChar, oDrawFont, oBrush,
                                new RectangleF(nLeft, nTop, m_nCellWidth, m_nCellHeight), oFormat);
                        }
                        catch
                        {
                        }

                        ++nHorzColumn;
                        ++nVertChar;
                    }

                    ++nVertRow;
                }
            }
            catch
            {
            }
            finally
            {
                if (null != oFormat)
                    oFormat.Dispose();
                if (null != oDrawFont)
                    oDrawFont.Dispose();
                if (null != oPenGrid)
                    oPenGrid.Dispose();
                if (null != oBrush)
                    oBrush.Dispose();
            }
        }

        private void SelectCharByMouse()
        {
            // Takes focus so the highlight uses the focused brush and later keys reach this
            // control.
            Select();

            // Reads the current cursor position instead of event coordinates, so both mouse
            // handlers can share this method.
            Point oPoint = PointToClient(Cursor.Position);

            // Adding the scroll offset turns client pixels into grid pixels, and Floor keeps
            // points left of or above the area negative so clamping sends them to 0. Example: x =
            // 100 with offset 0 and 35 pixel cells gives column 2.
            int nSelectedColumn = (int)Math.Floor((double)(oPoint.X + HorizontalScroll.Value) / (double)m_nCellWidth);
            int nSelectedRow = (int)Math.Floor((double)(oPoint.Y + VerticalScroll.Value) / (double)m_nCellHeight);

            SelectCharByRowColumn(nSelectedColumn, nSelectedRow, true);
        }

        private void SelectCharByChar(int nChar, bool bEnsureVisible)
        {
            // Example: code 65 with 20 columns gives column 5 and row 3.
            int nSelectedColumn = nChar % m_nColumns;
            int nSelectedRow = nChar / m_nColumns;

            SelectCharByRowColumn(nSelectedColumn, nSelectedRow, bEnsureVisible);
        }

        private void SelectCharByRowColumn(int nSelectedColumn, int nSelectedRow, bool bEnsureVisible)
        {
            // Clamping keeps every caller inside the grid, including drags outside the control and
            // paging past either end.
            nSelectedColumn = Math.Max(0, Math.Min(m_nColumns - 1, nSelectedColumn));
            nSelectedRow = Math.Max(0, Math.Min(m_nRows - 1, nSelectedRow));
            nSelectedColumn = Math.Min(nSelectedColumn, 65535 - nSelectedRow * m_nColumns);

            // An unchanged cell neither scrolls nor repaints.
            if (m_nCurrentRow == nSelectedRow
                && m_nCurrentColumn == nSelectedColumn)
            {
                return;
            }

            m_nCurrentRow = nSelectedRow;
            m_nCurrentColumn = nSelectedColumn;

            if (bEnsureVisible)
            {
                // ensure visible
                Rectangle oRectangle = ClientRectangle;
                int nTop = oRectangle.Top + m_nCurrentRow * m_nCellHeight - VerticalScroll.Value;
                int nLeft = oRectangle.Left + m_nCurrentColumn * m_nCellWidth - HorizontalScroll.Value;
                int nBottom = nTop + m_nCellHeight;
                int nRight = nLeft + m_nCellWidth;
                // Only the vertical direction is brought into view. A cell below the area gets its
                // bottom aligned with the client bottom: row 12 with 35 pixel cells in a 350 pixel
                // high client scrolls to 13 * 35 - 350 = 105. A cell above the area gets its top
                // aligned with the client top.
                if (nBottom > oRectangle.Bottom)
                    ScrollToPoint(HorizontalScroll.Value, (m_nCurrentRow + 1) * m_nCellHeight - ClientRectangle.Height);
                else if (nTop < oRectangle.Top)
                    ScrollToPoint(HorizontalScroll.Value, m_nCurrentRow * m_nCellHeight);
            }

            Invalidate();
        }

        private void ScrollToPoint(int nX, int nY)
        {
            // Each position is clamped to its scroll bar's range, and a bar is set only when its
            // value changes.
            if (nX > HorizontalScroll.Maximum)
                nX = HorizontalScroll.Maximum;
            if (nX < HorizontalScroll.Minimum)
                nX = HorizontalScroll.Minimum;
            if (nX != HorizontalScroll.Value)
            {
                // work-around double scroll: .NET Bug
                HorizontalScroll.Value = nX;
                HorizontalScroll.Value = nX;
            }

            if (nY > VerticalScroll.Maximum)
                nY = VerticalScroll.Maximum;
            if (nY < VerticalScroll.Minimum)
                nY = VerticalScroll.Minimum;
            if (nY != VerticalScroll.Value)
            {
                // work-around double scroll: .NET Bug
                VerticalScroll.Value = nY;
                VerticalScroll.Value = nY;
            }
        }
    }
}
