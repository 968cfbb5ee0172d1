/*
 * Single-selection list of file and folder entries whose rows are painted by OnDrawItem in two
 * passes. Each ListItem carries an optional index into the Palette; DrawItemBack blends the
 * control background with that palette colour and then with the selected, inactive, focused and
 * hovered overlays through MixColors, and DrawItemFore draws an optional 1-based line number, a
 * 16-pixel file or folder icon and the text. Row height, icon spacing and overlay colours all come
 * from the one RenderSettings instance, so changing its Margin moves both the row height and the
 * icon offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Controls
{
    public class ListBoxCompare : ListBoxCustom
    {
		/// <summary>
		/// Pairs a colour with a SolidBrush made from it; DrawItemBack reads only the Color for
		/// blending.
		/// </summary>
		public class PaletteColor
		{
			public Color Color = new Color();
			public SolidBrush Brush = null;

			public PaletteColor(Color oColor)
			{
				Color = oColor;
				Brush = new SolidBrush(oColor);
			}
		}

		/// <summary>
		/// Adding a plain Color wraps it in a PaletteColor; ListItem.BackColor values are indexes
		/// into this list.
		/// </summary>
		public class PaletteColors : List<PaletteColor>
		{
			public void Add(Color oColor)
			{
				base.Add(new PaletteColor(oColor));
			}
		}

        public class ListItem : ListBoxItem
        {
            #region Data

            /// <summary>
            /// -1 means no palette tint; any value of 0 or more must be a valid index into Palette
            /// when the row is drawn.
            /// </summary>
            public int BackColor = -1;
            public bool IsFolder = true;

            #endregion

            #region Cst & Dst

            public ListItem(string sText, bool bIsFolder, int nBackColor)
                : base(sText)
            {
                IsFolder = bIsFolder;
                BackColor = nBackColor;
            }

            #endregion
        }

        /// <summary>
        /// Shared drawing resources. The four brushes are read only through a cast to SolidBrush in
        /// DrawItemBack, where their alpha decides how strongly each state overlay is blended, so
        /// each must stay a SolidBrush for the cast to succeed.
        /// </summary>
        public class RenderSettings
        {
            public Brush BrushSelected = null;
            public Brush BrushHovered = null;
            public Brush BrushInactive = null;
            public Brush BrushFocused = null;
            public Pen PenHovered = null;
            public Pen PenFocused = null;

            public Bitmap BitmapFile16 = null;
            public Bitmap BitmapFolder16 = null;

            /// <summary>
            /// Pixels of padding left and right of the icon and above and below it; with 2 the row
            /// height is 16 + 2 * 2 = 20.
            /// </summary>
            public int Margin = 2;

            public RenderSettings()
            {
                // Alpha sets the blend weight: 192 of 255 for selected and inactive, 128 for
                // hovered, only 48 for focus, so focus is a faint tint.
                BrushSelected = new SolidBrush(Color.FromArgb(192, SystemColors.MenuHighlight));
                BrushHovered = new SolidBrush(Color.FromArgb(128, SystemColors.HotTrack));
                BrushInactive = new SolidBrush(Color.FromArgb(192, SystemColors.Control));
                BrushFocused = new SolidBrush(Color.FromArgb(48, SystemColors.WindowText));
                PenHovered = new Pen(SystemColors.HotTrack);
                PenFocused = new Pen(SystemColors.WindowText);

                BitmapFile16 = SE.Controls.Properties.Resources.File16;
                BitmapFolder16 = SE.Controls.Properties.Resources.Folder16;
            }
        }

        #region Props

        public PaletteColors Palette
        {
            get
            {
                return m_oPalette;
            }
        }

        /// <summary>
        /// Same value as SelectedIndex, since the list allows one selection.
        /// </summary>
        public int FocusedIndex
        {
            get
            {
                return this.SelectedIndex;
            }
            set
            {
                // Out-of-range values, including -1, are ignored, so this setter cannot clear the
                // selection.
                if (value < 0 || value >= this.Items.Count)
                    return;
                // BeginUpdate and EndUpdate hold off repainting while the selection changes.
                BeginUpdate();
                this.SelectedIndex = value;
                EndUpdate();
            }
        }

        #endregion

        #region Cst & Dst

        public ListBoxCompare()
        {
            // m_oRenderSettings is set by a field initializer, so it already exists when the
            // constructor body runs.
            ItemHeight = 16 + 2 * m_oRenderSettings.Margin;
            this.SelectionMode = SelectionMode.One;

            // Text sits at the left and is centred vertically; NoWrap keeps each row on one line
            // and EllipsisPath shortens a too-long path by removing characters from its middle.
            m_oStringFormat.Alignment = StringAlignment.Near;
            m_oStringFormat.LineAlignment = StringAlignment.Center;
            m_oStringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            m_oStringFormat.Trimming = StringTrimming.EllipsisPath;
        }

        #endregion

        #region Mtd: UI

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // One wheel notch down gives Delta -120, so nDelta is 6 and TopIndex moves six rows
            // toward the end; integer division turns any delta smaller than 20 into no scroll.
            int nDelta = -e.Delta / 20;
            int n = this.TopIndex + nDelta;
            if (this.TopIndex != n)
                this.TopIndex = n;
            base.OnMouseWheel(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {
                int nItemIndex = e.Index;
                // A negative index means there is no item to paint.
                if (nItemIndex < 0)
                    return;

                // Items must be ListItem; any other type, like any other failure while drawing,
                // ends in the empty catch below and leaves the row as far as it was painted.
                ListItem oItem = (ListItem)Items[nItemIndex];

                bool bItemSelected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);
                bool bItemFocused = ((e.State & DrawItemState.Focus) == DrawItemState.Focus);
                bool bItemInactive = ((e.State & DrawItemState.Inactive) == DrawItemState.Inactive);
                bool bItemHovered = ((e.State & DrawItemState.HotLight) == DrawItemState.HotLight);

                int nItemLeft = e.Bounds.Left;
                int nItemTop = e.Bounds.Top;
                int nItemWidth = e.Bounds.Width;
                int nItemHeight = e.Bounds.Height;

                // Order matters: background fill first, then the separator line for the
                // line-number column, then number, icon and text, since each later step paints
                // over the earlier one.
                DrawItemBack(e.Graphics, nItemLeft, nItemTop, nItemWidth, nItemHeight, e.Index, oItem, bItemSelected, bItemInactive, bItemHovered, bItemFocused);
                if (m_bShowLineNumbers)
                    e.Graphics.DrawLine(SystemPens.Window, nItemLeft + m_nSizeNumbers - 1, nItemTop, nItemLeft + m_nSizeNumbers - 1, nItemTop + nItemHeight);
                DrawItemFore(e.Graphics, nItemLeft, nItemTop, nItemWidth, nItemHeight, e.Index, oItem, bItemSelected, bItemInactive, bItemHovered, bItemFocused);
            }
            catch
            {
            }

            return;
        }

        private void DrawItemBack(Graphics oGraphics, int nItemLeft, int nItemTop, int nItemWidth, int nItemHeight, int nItemIndex, ListItem oItem, bool bItemSelected, bool bItemInactive, bool bItemHovered, bool bItemFocused)
        {
            Color oResultColor = this.BackColor;

            // Layers are blended onto the control background in fixed order: palette tint, then
            // selected or, only when not selected, inactive, then focus, then hover; each step
            // weights by the overlay's alpha, so later layers show most.
            if (oItem.BackColor >= 0)
                oResultColor = MixColors(oResultColor, m_oPalette[oItem.BackColor].Color);

            if (bItemSelected)
                oResultColor = MixColors(oResultColor, ((SolidBrush)m_oRenderSettings.BrushSelected).Color);
            else if (bItemInactive)
                oResultColor = MixColors(oResultColor, ((SolidBrush)m_oRenderSettings.BrushInactive).Color);

            if (bItemFocused)
                oResultColor = MixColors(oResultColor, ((SolidBrush)m_oRenderSettings.BrushFocused).Color);

            if (bItemHovered)
                oResultColor = MixColors(oResultColor, ((SolidBrush)m_oRenderSettings.BrushHovered).Color);

            using (SolidBrush oResultBrush = new SolidBrush(oResultColor))
                oGraphics.FillRectangle(oResultBrush, nItemLeft, nItemTop, nItemWidth, nItemHeight);

            if (bItemFocused)
                oGraphics.DrawRectangle(m_oRenderSettings.PenFocused, nItemLeft, nItemTop, nItemWidth - 1, nItemHeight - 1);
            if (bItemHovered)
                oGraphics.DrawRectangle(m_oRenderSettings.PenHovered, nItemLeft, nItemTop, nItemWidth - 1, nItemHeight - 1);
        }

        private void DrawItemFore(Graphics oGraphics, int nItemLeft, int nItemTop, int nItemWidth, int nItemHeight, int nItemIndex, ListItem oItem, bool bItemSelected, bool bItemInactive, bool bItemHovered, bool bItemFocused)
        {
            // Vertical centre of the row, where icons are centred; for the default 20-pixel row at
            // top 0 the centre is 10 and a 16-pixel icon starts at y = 2.
            int nActualTop = nItemTop + nItemHeight / 2;
            Rectangle oRectangle;

            if (m_bShowLineNumbers)
            {
                oRectangle = new Rectangle(nItemLeft, nItemTop, nItemWidth - nItemLeft, nItemHeight);
                if (bItemSelected)
                    oGraphics.DrawString((nItemIndex + 1).ToString(), this.Font, SystemBrushes.HighlightText, oRectangle, m_oStringFormat);
                else
                    oGraphics.DrawString((nItemIndex + 1).ToString(), this.Font, SystemBrushes.WindowText, oRectangle, m_oStringFormat);

                // Everything after the number column shifts right by that column's width.
                nItemLeft += m_nSizeNumbers;
            }

            // Empty text draws no icon or text, leaving only the background and any line number.
            if (oItem.Text.Length < 1)
                return;

            if (!oItem.IsFolder)
            {
                // With left 0 and margin 2, the icon is drawn at x = 2 and the text starts at 2 +
                // 16 + 2 = 20.
                nItemLeft += m_oRenderSettings.Margin;
                oGraphics.DrawImage(m_oRenderSettings.BitmapFile16, nItemLeft, nActualTop - m_oRenderSettings.BitmapFile16.Height / 2);
                nItemLeft += m_oRenderSettings.BitmapFile16.Width + m_oRenderSettings.Margin;
            }
            else
            {
                nItemLeft += m_oRenderSettings.Margin;
                oGraphics.DrawImage(m_oRenderSettings.BitmapFolder16, nItemLeft, nActualTop - m_oRenderSettings.BitmapFolder16.Height / 2);
                nItemLeft += m_oRenderSettings.BitmapFolder16.Width + m_oRenderSettings.Margin;
            }

            oRectangle = new Rectangle(nItemLeft, nItemTop, nItemWidth - nItemLeft, nItemHeight);
            // Selected rows use the highlight text colour and hovered rows the menu text colour;
            // focused and plain rows both use the window text colour.
            if (bItemSelected)
                oGraphics.DrawString(oItem.Text, this.Font, SystemBrushes.HighlightText, oRectangle, m_oStringFormat);
            else if (bItemHovered)
                oGraphics.DrawString(oItem.Text, this.Font, SystemBrushes.MenuText, oRectangle, m_oStringFormat);
            else if (bItemFocused)
                oGraphics.DrawString(oItem.Text, this.Font, SystemBrushes.WindowText, oRectangle, m_oStringFormat);
            else
                oGraphics.DrawString(oItem.Text, this.Font, SystemBrushes.WindowText, oRectangle, m_oStringFormat);
        }

        // http://en.wikipedia.org/wiki/Alpha_compositing#Alpha_blending
        // C = αFg + (1 − α)Bg.
        private Color MixColors(Color oColor1, Color oColor2)
        {
            // Only the second colour's alpha is the weight; the first colour's alpha is ignored
            // and the result is always opaque. Example: a white background under a 48-alpha black
            // overlay gives (255 * 207 + 0 * 48) / 255 = 207 per channel. Alpha 0 returns the
            // first colour, alpha 255 the second; integer division truncates and results stay
            // within 0 to 255.
            int nRed1 = oColor1.R;
            int nGreen1 = oColor1.G;
            int nBlue1 = oColor1.B;
            int nAlpha2 = oColor2.A;
            int nRed2 = oColor2.R;
            int nGreen2 = oColor2.G;
            int nBlue2 = oColor2.B;

            int nRed = (nRed1 * (255 - nAlpha2) + nAlpha2 * nRed2) / 255;
            int nGreen = (nGreen1 * (255 - nAlpha2) + nAlpha2 * nGreen2) / 255;
            int nBlue = (nBlue1 * (255 - nAlpha2) + nAlpha2 * nBlue2) / 255;
            return Color.FromArgb(nRed, nGreen, nBlue);
        }

        #endregion

        #region Mtd: Help UI

        public int GetItemsVisible()
        {
            // Example: Height 200, a 17-pixel scroll bar and 20-pixel rows give floor(183 / 20) =
            // 9. The scroll bar height is subtracted whether or not one is shown, and a partly
            // visible row is not counted.
            return (int)Math.Floor((double)(this.Height - SystemInformation.HorizontalScrollBarHeight) / (double)this.ItemHeight);
        }

        #endregion

        #region Data

        /// <summary>
        /// Owned by the control; callers fill it through the Palette property and refer to entries
        /// by index from ListItem.BackColor.
        /// </summary>
        private PaletteColors m_oPalette = new PaletteColors();
        private StringFormat m_oStringFormat = new StringFormat();
        private RenderSettings m_oRenderSettings = new RenderSettings();

        #endregion
    }
}
