/*
 * Older single-column list renderer of the file panels, superseded by
 * Tabs/Management/FileManager/Panels/List/Views/ViewDetails.cs; kept out of the build.
 */
namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    /// <summary>
    /// Draws each list row in one stretched column: an optional small icon, the name left-aligned,
    /// the size right-aligned and, in SizeAndAttributes mode, a fixed attribute column at the far
    /// right.
    /// </summary>
    public class ViewDetails : ViewUpdateImages
    {
        /// <summary>
        /// Holds the cached display strings for one row. An empty string means the value has not
        /// been computed yet.
        /// </summary>
        private class ListItemInfo
        {
            public string Size { get { return m_strSize; } set { m_strSize = value; } }
            public string Attributes { get { return m_strAttributes; } set { m_strAttributes = value; } }

            private string m_strSize = "";
            private string m_strAttributes = "";
        }
        private class ListItemInfos : System.Collections.Generic.List<ListItemInfo>
        {
            /// <summary>
            /// Resets the cache to nCount empty entries, one per list item index. A zero or
            /// negative count leaves it empty.
            /// </summary>
            public void Create(int nCount)
            {
                Clear();
                for (int n = 0; n < nCount; n++)
                    Add(new ListItemInfo());
            }
        }
        public enum DetailsTypes
        {
            SizeOnly = 0,
            SizeAndAttributes = 1
        }
        private const int c_nIconSize = 16;
        /// <summary>
        /// Width in pixels reserved at the right of every row for the attribute letters in
        /// SizeAndAttributes mode.
        /// </summary>
        private const int c_nAttributesWidth = 48;

        public DetailsTypes ViewType { get { return m_eViewType; } set { m_eViewType = value; } }

        private DetailsTypes m_eViewType = DetailsTypes.SizeAndAttributes;
        private System.Drawing.StringFormat m_oFormatNear = new System.Drawing.StringFormat();
        private System.Drawing.StringFormat m_oFormatFar = new System.Drawing.StringFormat();
        private ListItemInfos m_oItemsInfo = new ListItemInfos();

        /// <summary>
        /// Builds two shared formats, both vertically centred, single-line and trimmed with an
        /// ellipsis. The near format is used for names; the far format keeps sizes and attributes
        /// flush right.
        /// </summary>
        public ViewDetails()
        {
            m_bCheckImages16 = true;
            m_bCheckImages96 = false;
            m_oFormatNear.Alignment = System.Drawing.StringAlignment.Near;
            m_oFormatNear.LineAlignment = System.Drawing.StringAlignment.Center;
            m_oFormatNear.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            m_oFormatNear.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            m_oFormatFar.Alignment = System.Drawing.StringAlignment.Far;
            m_oFormatFar.LineAlignment = System.Drawing.StringAlignment.Center;
            m_oFormatFar.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            m_oFormatFar.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
        }

        private void BaseView_ClientSizeChanged(object sender, System.EventArgs e)
        {
            UpdateColumnSize();
        }

        /// <summary>
        /// A false result from the base stops setup. Otherwise the view gets one headerless details
        /// column, and that column is resized on every client-size change so each row spans the
        /// view.
        /// </summary>
        public override bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
        {
            if (!base.Create(oBaseView, oPaintSettings))
                return false;

            m_oBaseView.View = System.Windows.Forms.View.Details;
            m_oBaseView.Columns.Clear();
            m_oBaseView.Columns.Add(new System.Windows.Forms.ColumnHeader());
            m_oBaseView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            m_oBaseView.ClientSizeChanged += new System.EventHandler(BaseView_ClientSizeChanged);
            UpdateColumnSize();

            return true;
        }

        public override bool Update()
        {
            base.Update();
            // The cache is rebuilt after the base update so every row starts uncomputed and is
            // filled lazily by the next paint. Sizes or attributes that change on disk appear only
            // after another Update.
            m_oItemsInfo.Create(m_oBaseView.Items.Count);
            return true;
        }

        public override bool Destroy()
        {
            base.Destroy();

            // Removing with a new delegate works because delegates compare by target and method,
            // so this detaches the handler added in Create.
            if (null != m_oBaseView)
                m_oBaseView.ClientSizeChanged -= new System.EventHandler(BaseView_ClientSizeChanged);

            return true;
        }

        /// <summary>
        /// The drawing order is background, then selection fill and focus frame, then icon, then
        /// text. The icon step moves the left edge and narrows the width through ref parameters so
        /// the text starts after the icon. Nothing is drawn, and false is returned, when the row
        /// has no ItemBase tag or the view is not valid.
        /// </summary>
        public override bool DrawItem(System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            if (null == e.Item || null == e.Item.Tag)
                return false;

            SE.IO.Items.ItemBase oItem = e.Item.Tag as SE.IO.Items.ItemBase;
            if (null == oItem)
                return false;

            if (!IsValid)
                return false;

            int nItemLeft = e.Bounds.Left;
            int nItemTop = e.Bounds.Top;
            int nItemWidth = e.Bounds.Width;
            int nItemHeight = e.Bounds.Height;

            DrawItemBackground(e);
            DrawItemHilight(e);
            DrawItemImage(e, oItem, ref nItemLeft, ref nItemTop, ref nItemWidth, ref nItemHeight);
            DrawItemText(e, oItem, ref nItemLeft, ref nItemTop, ref nItemWidth, ref nItemHeight);

            return true;
        }

        public override bool ProcessKeyDown(System.Windows.Forms.KeyEventArgs oEventArgs)
        {
            if (!IsValid)
                return false;

            // Left and Right, with no modifier held, jump by one screen column of rows instead of
            // moving sideways. Every other key returns false so the default handling applies.
            if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == System.Windows.Forms.Keys.Left)
            {
                if (m_oBaseView.SelectedIndex < 0) return false;
                // Rows per column is the view height divided by the first row's height, with
                // Max(1) guarding against a zero height. A height of 400 with 17-pixel rows gives
                // 23, so Left from index 30 selects 7; the result is clamped at 0.
                int nItemsPerCol = m_oBaseView.Height / System.Math.Max(1, m_oBaseView.Items[0].Bounds.Height);
                int nSelect = System.Math.Max(0, m_oBaseView.SelectedIndex - nItemsPerCol);
                m_oBaseView.SelectedIndex = nSelect;
                oEventArgs.Handled = true;
            }
            else if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == System.Windows.Forms.Keys.Right)
            {
                if (m_oBaseView.SelectedIndex < 0)
                    return false;
                if (null == m_oBaseView.TopItem)
                    return false;
                int nItemsPerCol = m_oBaseView.Height / System.Math.Max(1, m_oBaseView.Items[0].Bounds.Height);
                // Right clamps to the last item: with 40 items, index 30 plus 23 selects 39.
                int nSelect = System.Math.Min(m_oBaseView.Items.Count - 1, m_oBaseView.SelectedIndex + nItemsPerCol);
                m_oBaseView.SelectedIndex = nSelect;
                oEventArgs.Handled = true;
            }
            return oEventArgs.Handled;
        }

        protected void DrawItemBackground(System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            e.DrawBackground();
        }

        protected void DrawItemHilight(System.Windows.Forms.DrawListViewItemEventArgs e)
        {
            // Selected rows use the highlight brush while the list has focus and the inactive
            // brush otherwise. The focused row also gets a frame drawn one pixel smaller so its
            // right and bottom edges stay inside the bounds.
            if (e.Item.Selected)
            {
                if (m_oBaseView.Focused)
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemHighlight, e.Bounds);
                else
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemInactive, e.Bounds);
            }
            if (e.Item.Focused)
                e.Graphics.DrawRectangle(m_oPaintSettings.PenItemFocused, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
        }

        protected void DrawItemImage(System.Windows.Forms.DrawListViewItemEventArgs e, SE.IO.Items.ItemBase oItem, ref int nItemLeft, ref int nItemTop, ref int nItemWidth, ref int nItemHeight)
        {
            // The ".." parent entry gets no icon, so its text keeps the full row width.
            if (e.Item.Text == "..")
                return;

            System.Drawing.Image img = oItem.Images.Small;
            if (null == img)
                return;

            // The icon is drawn 16x16, one pixel in from the row's left, and the text area then
            // moves 17 pixels right. A row at left 0 and width 300 leaves text at 17 with width
            // 283; with no image there is no shift.
            e.Graphics.DrawImage(img, e.Bounds.Left + 1, e.Bounds.Top, c_nIconSize, c_nIconSize);
            nItemLeft = nItemLeft + c_nIconSize + 1;
            nItemWidth = nItemWidth - (c_nIconSize + 1);
        }

        /// <summary>
        /// Fills the row with a translucent file or folder colour when the item is marked.
        /// </summary>
        protected void DrawItemSelection(System.Windows.Forms.DrawListViewItemEventArgs e, IO.Items.ItemBase oItem)
        {
            if (oItem.Attributes.Selected)
            {
                if (oItem.ItemType == IO.ItemTypes.File)
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushFileSelectedTransparent, e.Bounds);
                else
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushFolderSelectedTransparent, e.Bounds);
            }
        }

        protected void DrawItemText(System.Windows.Forms.DrawListViewItemEventArgs e, SE.IO.Items.ItemBase oItem, ref int nItemLeft, ref int nItemTop, ref int nItemWidth, ref int nItemHeight)
        {
            System.Drawing.Brush brush = GetTextBrush(e, oItem);

            // The ".." entry is drawn as text only, without size or attributes, and does not use
            // the cache.
            if (e.Item.Text == "..")
            {
                System.Drawing.Rectangle rc = new System.Drawing.Rectangle(nItemLeft, nItemTop, nItemWidth, nItemHeight);
                e.Graphics.DrawString(e.Item.Text, e.Item.Font, brush, rc, m_oFormatNear);
                return;
            }

            // Rows whose index falls outside the cache, such as items added since the last Update,
            // draw no text.
            if (e.Item.Index < 0 || e.Item.Index >= m_oItemsInfo.Count)
                return;
            ListItemInfo oInfo = m_oItemsInfo[e.Item.Index];
            string strName = e.Item.Text;

            // The size column is as wide as the measured text plus 1 pixel. The name takes what
            // remains, with a minimum of 1 pixel.
            if (DetailsTypes.SizeOnly == m_eViewType)
            {
                if (oInfo.Size.Length < 1)
                    oInfo.Size = GetSizeString(oItem);
                System.Drawing.SizeF szInfo = e.Graphics.MeasureString(oInfo.Size, e.Item.Font);
                int nInfoWidth = (int)(1.0F + szInfo.Width);
                int nNameWidth = System.Math.Max(1, nItemWidth - nInfoWidth);
                System.Drawing.Rectangle rcName = new System.Drawing.Rectangle(nItemLeft, nItemTop, nNameWidth, nItemHeight);
                System.Drawing.Rectangle rcSize = new System.Drawing.Rectangle(rcName.Right, nItemTop, nInfoWidth, nItemHeight);
                e.Graphics.DrawString(strName, e.Item.Font, brush, rcName, m_oFormatNear);
                e.Graphics.DrawString(oInfo.Size, e.Item.Font, brush, rcSize, m_oFormatFar);
            }
            else if (DetailsTypes.SizeAndAttributes == m_eViewType)
            {
                // Trace with width 283: a size "1.2 MB" measuring 40.6 gives 41, the name gets 283
                // - 41 - 48 = 194, and the size and attribute rectangles follow it left to right.
                // Empty strings are recomputed on every paint, so an item with no attribute flags
                // is queried each time it is drawn.
                if (oInfo.Size.Length < 1) oInfo.Size = GetSizeString(oItem);
                if (oInfo.Attributes.Length < 1) oInfo.Attributes = GetAttributesString(oItem);
                System.Drawing.SizeF szInfo = e.Graphics.MeasureString(oInfo.Size, e.Item.Font);
                int nInfoWidth = (int)(1.0F + szInfo.Width);
                int nNameWidth = System.Math.Max(1, nItemWidth - nInfoWidth - c_nAttributesWidth);
                System.Drawing.Rectangle rcName = new System.Drawing.Rectangle(nItemLeft, nItemTop, nNameWidth, nItemHeight);
                System.Drawing.Rectangle rcSize = new System.Drawing.Rectangle(rcName.Right, nItemTop, nInfoWidth, nItemHeight);
                System.Drawing.Rectangle rcAttr = new System.Drawing.Rectangle(rcSize.Right, nItemTop, c_nAttributesWidth, nItemHeight);
                e.Graphics.DrawString(strName, e.Item.Font, brush, rcName, m_oFormatNear);
                e.Graphics.DrawString(oInfo.Size, e.Item.Font, brush, rcSize, m_oFormatFar);
                e.Graphics.DrawString(oInfo.Attributes, e.Item.Font, brush, rcAttr, m_oFormatFar);
            }
        }

        protected void UpdateColumnSize()
        {
            // A view with no columns is left alone. Otherwise the single column gets the view
            // width minus a vertical scrollbar and 2 pixels, so rows fill the view without a
            // horizontal scrollbar even when the vertical one shows.
            if (null == m_oBaseView || 1 > m_oBaseView.Columns.Count)
                return;

            m_oBaseView.Columns[0].Width = m_oBaseView.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 2;
        }

        /// <summary>
        /// A marked item uses its file or folder selected brush. Otherwise an unselected row uses
        /// the plain file or folder brush, and a selected row in a focused list uses highlight
        /// text. A selected row in an unfocused list falls back to BrushItemText, and anything that
        /// is not a File is treated as a folder.
        /// </summary>
        protected System.Drawing.Brush GetTextBrush(System.Windows.Forms.DrawListViewItemEventArgs e, IO.Items.ItemBase oItem)
        {
            System.Drawing.Brush brush = null;
            if (oItem.ItemType == IO.ItemTypes.File)
            {
                if (oItem.Attributes.Selected) brush = m_oPaintSettings.BrushFileSelected;
                else if (!e.Item.Selected) brush = m_oPaintSettings.BrushFile;
                else if (m_oBaseView.Focused) brush = m_oPaintSettings.BrushItemHighlightText;
            }
            else
            {
                if (oItem.Attributes.Selected) brush = m_oPaintSettings.BrushFolderSelected;
                else if (!e.Item.Selected) brush = m_oPaintSettings.BrushFolder;
                else if (m_oBaseView.Focused) brush = m_oPaintSettings.BrushItemHighlightText;
            }
            if (null == brush)
                brush = m_oPaintSettings.BrushItemText;
            return brush;
        }

        protected string GetSizeString(IO.Items.ItemBase oItem)
        {
            string strSize = "";
            // A nonzero SizeType passes true to the item's formatter. With zero, a size of 0
            // becomes "0" directly and other sizes pass false. An empty result is replaced by a
            // type tag such as "<DIR>", and other item types stay empty.
            if (0 != m_oPaintSettings.SizeType)
                strSize = oItem.Attributes.GetSizeString(m_oPaintSettings.SizeType, true);
            else
            {
                if (0 == oItem.Attributes.Size)
                    strSize = "0";
                else
                    strSize = oItem.Attributes.GetSizeString(m_oPaintSettings.SizeType, false);
            }
            if (strSize.Length < 1)
            {
                if (IO.ItemTypes.File == oItem.ItemType)
                    strSize = "<FILE>";
                else if (IO.ItemTypes.Folder == oItem.ItemType)
                    strSize = "<DIR>";
                else if (IO.ItemTypes.Drive == oItem.ItemType)
                    strSize = "<DISK>";
                else if (IO.ItemTypes.Network == oItem.ItemType)
                    strSize = "<NET-PC>";
            }
            return strSize;
        }

        protected string GetAttributesString(IO.Items.ItemBase oItem)
        {
            string strAttributes = "";
            try
            {
                // Only file, folder and drive items are queried; File.GetAttributes also accepts
                // directory paths. The letters follow a fixed order, so ReadOnly plus Archive
                // gives "RA", and any failure, such as a vanished path, yields an empty string.
                if (IO.ItemTypes.File == oItem.ItemType || IO.ItemTypes.Folder == oItem.ItemType || IO.ItemTypes.Drive == oItem.ItemType)
                {
                    int nAttributes = (int)System.IO.File.GetAttributes(oItem.Names.FullName);
                    if (0 != (nAttributes & (int)System.IO.FileAttributes.ReadOnly))
                        strAttributes += "R";
                    if (0 != (nAttributes & (int)System.IO.FileAttributes.System))
                        strAttributes += "S";
                    if (0 != (nAttributes & (int)System.IO.FileAttributes.Hidden))
                        strAttributes += "H";
                    if (0 != (nAttributes & (int)System.IO.FileAttributes.Archive))
                        strAttributes += "A";
                    if (0 != (nAttributes & (int)System.IO.FileAttributes.Compressed))
                        strAttributes += "C";
                    if (0 != (nAttributes & (int)System.IO.FileAttributes.Encrypted))
                        strAttributes += "E";
                }
            }
            catch { strAttributes = ""; }
            return strAttributes;
        }
    }
}
