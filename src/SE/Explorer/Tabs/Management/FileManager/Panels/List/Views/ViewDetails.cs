/*
 * Renders a details-style list of file-system items. It rebuilds the host list's columns from a
 * set of flags, caches each row's formatted size, attribute and date text, and owner-draws rows
 * and cells. Set ViewType before Create, because Create builds one column per enabled flag and
 * records each column's type in m_oColumnTypes at the same index. UpdateItemDetails later reads
 * that list to decide which cached string goes into each subitem. Update keeps the per-row cache
 * sized to the item count, the draw handlers fill cells lazily the first time a row is painted,
 * and column 0 is stretched to the free width whenever the control or a column resizes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using IO = System.IO;

using SE.Controls.Lists;
using SE.IO;
using SE.IO.Items;
using SE.Explorer.Controls;
using SE.Explorer.Tabs;

using SE.Explorer.Tabs.Management.FileManager.Panels.List.Views;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
    public class ViewDetails : ViewUpdateImages
    {
        #region Types

        /// <summary>
        /// Each value is a single bit, so several can be combined with | and tested with &amp;;
        /// Unknown is zero and enables no column.
        /// </summary>
        public enum DetailsTypes
        {
            Unknown = 0x00000000,
            Name = 0x00000001,
            Folder = 0x00000002,
            Size = 0x00000004,
            Attributes = 0x00000008,
            DateCreated = 0x00000010,
            DateModified = 0x00000020,
            DateAccessed = 0x00000040,
        }

        #endregion

        #region Privates

        /// <summary>
        /// The default matches the initial show flags below: Name, Size and Attributes on,
        /// everything else off.
        /// </summary>
        private DetailsTypes m_eViewType = DetailsTypes.Name | DetailsTypes.Size | DetailsTypes.Attributes;
        /// <summary>
        /// These are decoded copies of m_eViewType's bits. Create reads them when building columns,
        /// and UpdateItemDetails reads them when deciding what to compute.
        /// </summary>
        private bool m_bShowName = true;
        private bool m_bShowFolder = false;
        private bool m_bShowSize = true;
        private bool m_bShowAttributes = true;
        private bool m_bShowDateCreated = false;
        private bool m_bShowDateModified = false;
        private bool m_bShowDateAccessed = false;

        /// <summary>
        /// Per-row cache of formatted column text. An empty string means the value has not been
        /// computed yet, which is how UpdateItemDetails decides whether to fill it.
        /// </summary>
        private class ListItemInfo
        {
            public string Size
            {
                get { return m_strSize; }
                set { m_strSize = value; }
            }

            public string Attributes
            {
                get { return m_strAttributes; }
                set { m_strAttributes = value; }
            }

            public string DateCreated
            {
                get { return m_strDateCreated; }
                set { m_strDateCreated = value; }
            }

            public string DateModified
            {
                get { return m_strDateModified; }
                set { m_strDateModified = value; }
            }

            public string DateAccessed
            {
                get { return m_strDateAccessed; }
                set { m_strDateAccessed = value; }
            }

            private string m_strSize = "";
            private string m_strAttributes = "";
            private string m_strDateCreated = "";
            private string m_strDateModified = "";
            private string m_strDateAccessed = "";

            public ListItemInfo()
            {
            }
        }

        /// <summary>
        /// Holds one ListItemInfo per list row, matched by row index.
        /// </summary>
        private class ListItemInfos : List<ListItemInfo>
        {
            /// <summary>
            /// With bDontClear false, every cached entry is discarded and nCount blank ones are
            /// created. With it true, existing entries are kept and the list is trimmed or padded
            /// at the end: Count 5 and nCount 3 removes the last two, and Count 2 and nCount 4
            /// appends two blanks.
            /// </summary>
            public void Create(int nCount,
                               bool bDontClear)
            {
                if (!bDontClear)
                {
                    Clear();

                    for (int i = 0; i < nCount; i++)
                        Add(new ListItemInfo());
                }
                else
                {
                    if (Count > nCount)
                    {
                        while (nCount != Count)
                            RemoveAt(Count - 1);
                    }
                    else
                    {
                        while (nCount != Count)
                            Add(new ListItemInfo());
                    }
                }
            }
        }

        /// <summary>
        /// Sorter that reports every pair of items as equal.
        /// </summary>
        private class ListItemSorter : ListViewSorterBase
        {
            public ListItemSorter(ListView oView) : base(oView)
            {
            }

            protected override int OnCompare(object x,
                                             object y)
            {
                return 0;
            }
        }

        /// <summary>
        /// Row cache indexed by ListViewItem.Index; Update resizes it to the current item count.
        /// </summary>
        private ListItemInfos m_oItemsInfo = new ListItemInfos();
        /// <summary>
        /// Both formats centre text vertically, keep it on one line and end cut-off text with an
        /// ellipsis; DrawItemText picks one per column by alignment.
        /// </summary>
        private StringFormat m_oFormatNear = new StringFormat();
        private StringFormat m_oFormatFar = new StringFormat();
        /// <summary>
        /// Holds the type of each created column at the same index it has in m_oBaseView.Columns.
        /// </summary>
        private List<DetailsTypes> m_oColumnTypes = new List<DetailsTypes>();
        /// <summary>
        /// Update installs this as the list's sorter when details are reloaded and the list is not
        /// empty.
        /// </summary>
        private ListItemSorter m_oListSorter = null;

        #endregion

        #region Properties

        /// <summary>
        /// The setter only decodes the flags into the m_bShow fields; the columns change only when
        /// Create runs again.
        /// </summary>
        public DetailsTypes ViewType
        {
            get
            {
                return m_eViewType;
            }
            set
            {
                m_eViewType = value;
                m_bShowName = (m_eViewType & DetailsTypes.Name) == DetailsTypes.Name;
                m_bShowFolder = (m_eViewType & DetailsTypes.Folder) == DetailsTypes.Folder;
                m_bShowSize = (m_eViewType & DetailsTypes.Size) == DetailsTypes.Size;
                m_bShowAttributes = (m_eViewType & DetailsTypes.Attributes) == DetailsTypes.Attributes;
                m_bShowDateCreated = (m_eViewType & DetailsTypes.DateCreated) == DetailsTypes.DateCreated;
                m_bShowDateModified = (m_eViewType & DetailsTypes.DateModified) == DetailsTypes.DateModified;
                m_bShowDateAccessed = (m_eViewType & DetailsTypes.DateAccessed) == DetailsTypes.DateAccessed;
            }
        }

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Enables the inherited 16 image check and disables the 96 one, matching the 16×16 icons
        /// drawn here. It then prepares the near and far text formats, which differ only in
        /// horizontal alignment.
        /// </summary>
        public ViewDetails()
        {
            m_bCheckImages16 = true;
            m_bCheckImages96 = false;

            m_oFormatNear.Alignment = StringAlignment.Near;
            m_oFormatNear.LineAlignment = StringAlignment.Center;
            m_oFormatNear.Trimming = StringTrimming.EllipsisCharacter;
            m_oFormatNear.FormatFlags = StringFormatFlags.NoWrap;
            
            m_oFormatFar.Alignment = StringAlignment.Far;
            m_oFormatFar.LineAlignment = StringAlignment.Center;
            m_oFormatFar.Trimming = StringTrimming.EllipsisCharacter;
            m_oFormatFar.FormatFlags = StringFormatFlags.NoWrap;
        }
        #endregion

        #region Events

        /// <summary>
        /// Keeps column 0 filling the free width when the control is resized.
        /// </summary>
        private void BaseView_ClientSizeChanged(object sender,
                                                EventArgs e)
        {
            UpdateColumnSize();
        }

        /// <summary>
        /// UpdateColumnSize itself sets column 0's width, which raises this event again with index
        /// 0. Returning early for that column stops the handler from re-entering, while resizing
        /// any other column reflows column 0.
        /// </summary>
        private void BaseView_ColumnWidthChanged(object sender,
                                                 ColumnWidthChangedEventArgs e)
        {
            if (0 == e.ColumnIndex)
                return;

            UpdateColumnSize();
        }

        #endregion

        #region IViewShell

        /// <summary>
        /// Returns false without touching the list if the base setup fails. Otherwise it switches
        /// the list to Details mode with a 16×16 image list and rebuilds the columns from the show
        /// flags in a fixed order: Name, Folder, Size, Attributes, Created, Modified, Accessed. It
        /// then hooks the resize events and sizes column 0.
        /// </summary>
        public override bool Create(ViewShellItems oBaseView,
                                    PaintSettings oPaintSettings)
        {
            if (!base.Create(oBaseView, oPaintSettings))
                return false;

            // Clearing SubItems also removes the first subitem, which holds the item's text, so
            // the text is saved and restored. The other cells are rebuilt for the new column
            // layout by UpdateItemDetails when rows are drawn.
            for (int i = 0; i < m_oBaseView.Items.Count; i++)
            {
                string strText = m_oBaseView.Items[i].Text;
                m_oBaseView.Items[i].SubItems.Clear();
                m_oBaseView.Items[i].Text = strText;
            }

            m_oBaseView.SmallImageList = new ImageList();
            m_oBaseView.SmallImageList.ImageSize = new Size(16, 16);
            m_oBaseView.View = System.Windows.Forms.View.Details;

            // Create Columns
            m_oBaseView.Columns.Clear();
            m_oBaseView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_oBaseView.AllowColumnReorder = false;
            // This list is rebuilt here alongside Columns and must stay in step with it, since
            // both are read by index later.
            m_oColumnTypes.Clear();
            
            Graphics oGraphics = m_oBaseView.CreateGraphics();
            oGraphics.Dispose();

            // When present, Name is always column 0 and gets no explicit width; UpdateColumnSize
            // sets it at the end of Create.
            if (m_bShowName)
            {
                ColumnHeader oHeader = new ColumnHeader();
                oHeader.Text = "Name";
                m_oBaseView.Columns.Add(oHeader);
                m_oColumnTypes.Add(DetailsTypes.Name);
            }

            if (m_bShowFolder)
            {
                ColumnHeader oHeader = new ColumnHeader();
                oHeader.Text = "Folder";
                oHeader.TextAlign = HorizontalAlignment.Left;
                oHeader.Width = 200;
                m_oBaseView.Columns.Add(oHeader);
                m_oColumnTypes.Add(DetailsTypes.Folder);
            }
            
            if (m_bShowSize)
            {
                ColumnHeader oHeader = new ColumnHeader();
                oHeader.Text = "Size";
                // The right-aligned header makes DrawItemText use the far-aligned format for this
                // column's cells.
                oHeader.TextAlign = HorizontalAlignment.Right;
                oHeader.Width = 60;
                m_oBaseView.Columns.Add(oHeader);
                m_oColumnTypes.Add(DetailsTypes.Size);
            }

            if (m_bShowAttributes)
            {
                ColumnHeader oHeader = new ColumnHeader();
                oHeader.Text = "Attributes";
                oHeader.TextAlign = HorizontalAlignment.Right;
                oHeader.Width = 40;
                m_oBaseView.Columns.Add(oHeader);
                m_oColumnTypes.Add(DetailsTypes.Attributes);
            }
            
            if (m_bShowDateCreated)
            {
                ColumnHeader oHeader = new ColumnHeader();
                oHeader.Text = "Created";
                oHeader.TextAlign = HorizontalAlignment.Right;
                oHeader.Width = 100;
                m_oBaseView.Columns.Add(oHeader);
                m_oColumnTypes.Add(DetailsTypes.DateCreated);
            }
            
            if (m_bShowDateModified)
            {
                ColumnHeader oHeader = new ColumnHeader();
                oHeader.Text = "Modified";
                oHeader.TextAlign = HorizontalAlignment.Right;
                oHeader.Width = 100;
                m_oBaseView.Columns.Add(oHeader);
                m_oColumnTypes.Add(DetailsTypes.DateModified);
            }
            
            if (m_bShowDateAccessed)
            {
                ColumnHeader oHeader = new ColumnHeader();
                oHeader.Text = "Accessed";
                oHeader.TextAlign = HorizontalAlignment.Right;
                oHeader.Width = 100;
                m_oBaseView.Columns.Add(oHeader);
                m_oColumnTypes.Add(DetailsTypes.DateAccessed);
            }

            // Destroy removes these handlers again.
            m_oBaseView.ClientSizeChanged += new EventHandler(BaseView_ClientSizeChanged);
            m_oBaseView.ColumnWidthChanged += new ColumnWidthChangedEventHandler(BaseView_ColumnWidthChanged);
            
            UpdateColumnSize();
            
            return true;
        }

        /// <summary>
        /// A ReloadDetails update throws away all cached row text, so every row is recomputed on
        /// its next draw. Any other update only resizes the cache to the item count and keeps
        /// existing entries.
        /// </summary>
        public override bool Update(UpdateTypes eUpdateType)
        {
            base.Update(eUpdateType);

            if ((eUpdateType & UpdateTypes.ReloadDetails) == UpdateTypes.ReloadDetails)
            {
                m_oItemsInfo.Create(m_oBaseView.Items.Count, false);

                // With no items the sorter is detached; otherwise m_oListSorter is attached.
                if (m_oBaseView.Items.Count < 1)
                    m_oBaseView.ListViewItemSorter = null;
                else
                    m_oBaseView.ListViewItemSorter = m_oListSorter;
            }
            else
                m_oItemsInfo.Create(m_oBaseView.Items.Count, true);

            return true;
        }

        /// <summary>
        /// Exceptions from teardown are swallowed, and the result is always true. Unsubscribing
        /// with a new delegate works because delegates for the same instance method compare equal.
        /// </summary>
        public override bool Destroy()
        {
            try
            {
                base.Destroy();

                if (null != m_oBaseView)
                {
                    m_oBaseView.ClientSizeChanged -= new EventHandler(BaseView_ClientSizeChanged);
                    m_oBaseView.ColumnWidthChanged -= new ColumnWidthChangedEventHandler(BaseView_ColumnWidthChanged);
                }

                if (null != m_oListSorter)
                    m_oListSorter.Destroy();
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Returns false for an invalid view, an untagged row or a tag that is not an ItemBase.
        /// Otherwise it fills the row's details lazily, then paints the background across the whole
        /// row width (e.Item.Bounds.Width) so the cells drawn afterwards sit on it. A selected row
        /// uses the highlight brush when the list has focus and the inactive brush otherwise.
        /// </summary>
        public override bool DrawItem(DrawListViewItemEventArgs e)
        {
            if (!IsValid)
                return false;

            if (null == e.Item || null == e.Item.Tag)
                return false;

            ItemBase oItem = e.Item.Tag as ItemBase;
            
            if (null == oItem)
                return false;

            // Rows beyond the cache, which occur before Update has resized it, are painted without
            // their details being filled.
            if (e.Item.Index < m_oItemsInfo.Count)
                UpdateItemDetails(e.Item, oItem, m_oItemsInfo[e.Item.Index]);
            
            Rectangle oBounds = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Item.Bounds.Width, e.Bounds.Height);
            
            if (e.Item.Selected)
            {
                if (m_oBaseView.Focused)
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemHighlight, oBounds);
                else
                    e.Graphics.FillRectangle(m_oPaintSettings.BrushItemInactive, oBounds);
            }
            else
                e.Graphics.FillRectangle(m_oPaintSettings.BrushItem, oBounds);

            // Width and height are reduced by one so the outline stays inside the row bounds.
            if (e.Item.Focused)
                e.Graphics.DrawRectangle(m_oPaintSettings.PenItemFocused, oBounds.Left, oBounds.Top, oBounds.Width - 1, oBounds.Height - 1);

            return true;
        }

        /// <summary>
        /// Column 0 gets the icon followed by the text; DrawItemImage moves nItemLeft and
        /// nItemWidth past the icon so the text starts after it. Other columns draw text only,
        /// across the full cell.
        /// </summary>
        public override bool DrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (!IsValid)
                return false;

            if (null == e.Item || null == e.Item.Tag)
                return false;

            ItemBase oItem = e.Item.Tag as ItemBase;
            
            if (null == oItem)
                return false;

            int nItemLeft = e.Bounds.Left;
            int nItemTop = e.Bounds.Top;
            int nItemWidth = e.Bounds.Width;
            int nItemHeight = e.Bounds.Height;

            if (e.ColumnIndex >= 1)
            {
                DrawItemText(e, oItem, ref nItemLeft, ref nItemTop, ref nItemWidth, ref nItemHeight);
            }
            else
            {
                DrawItemImage(e, oItem, ref nItemLeft, ref nItemTop, ref nItemWidth, ref nItemHeight);
                DrawItemText(e, oItem, ref nItemLeft, ref nItemTop, ref nItemWidth, ref nItemHeight);
            }
            
            return true;
        }

        public override bool DrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Left and Right without modifiers move the selection by one screenful of rows: the
        /// control height divided by the first item's height, guarded against zero. For example,
        /// Height 320 and row height 16 give 20, so from index 25 Left selects 5 and Right selects
        /// 45, clamped to 0 and to the last index. The method returns whether the key was handled,
        /// so every other key returns false.
        /// </summary>
        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (!IsValid)
                return false;

            if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift &&
                oEventArgs.KeyCode == Keys.Left)
            {
                if (m_oBaseView.SelectedIndex < 0)
                    return false;

                int nColumns = m_oBaseView.Height / System.Math.Max(1, m_oBaseView.Items[0].Bounds.Height);
                int nIndex = System.Math.Max(0, m_oBaseView.SelectedIndex - nColumns);

                m_oBaseView.SelectedIndex = nIndex;
                oEventArgs.Handled = true;
            }
            else
            if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift &&
                oEventArgs.KeyCode == Keys.Right)
            {
                if (m_oBaseView.SelectedIndex < 0)
                    return false;

                // Right also refuses to move when the list reports no top item.
                if (null == m_oBaseView.TopItem)
                    return false;

                int nColumns = m_oBaseView.Height / System.Math.Max(1, m_oBaseView.Items[0].Bounds.Height);
                int nIndex = System.Math.Min(m_oBaseView.Items.Count - 1, m_oBaseView.SelectedIndex + nColumns);

                m_oBaseView.SelectedIndex = nIndex;
                oEventArgs.Handled = true;
            }

            return oEventArgs.Handled;
        }
        #endregion

        #region Draw Helpers

        /// <summary>
        /// The ".." parent entry and items with no small image get no icon, and their text then
        /// starts at the cell's left edge. The icon is drawn at 16×16 one pixel in, and the text
        /// area is shifted right by 17 pixels.
        /// </summary>
        protected void DrawItemImage(DrawListViewSubItemEventArgs e,
                                     ItemBase oItem,
                                     ref int nItemLeft,
                                     ref int nItemTop,
                                     ref int nItemWidth,
                                     ref int nItemHeight)
        {
            if ("..".Equals(e.Item.Text))
                return;

            Image oImage = oItem.Images.Small;

            if (null == oImage)
                return;

            e.Graphics.DrawImage(oImage, nItemLeft + 1, e.Bounds.Top, 16, 16);

            nItemLeft += 17;
            nItemWidth -= 17;
        }

        /// <summary>
        /// The ".." entry shows text only in column 0 and leaves its other cells blank. For other
        /// rows, a left-aligned column uses the near format and any other alignment uses the far
        /// format.
        /// </summary>
        protected void DrawItemText(DrawListViewSubItemEventArgs e,
                                    ItemBase oItem,
                                    ref int nItemLeft,
                                    ref int nItemTop,
                                    ref int nItemWidth,
                                    ref int nItemHeight)
        {
            Brush oBrush = GetTextBrush(e, oItem);
            Rectangle oBounds = new Rectangle(nItemLeft, nItemTop, nItemWidth, nItemHeight);
            if ("..".Equals(e.Item.Text))
            {
                if (0 == e.ColumnIndex)
                    e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, oBrush, oBounds, m_oFormatNear);
            }
            else
            if (m_oBaseView.Columns[e.ColumnIndex].TextAlign == HorizontalAlignment.Left)
                e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, oBrush, oBounds, m_oFormatNear);
            else
                e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, oBrush, oBounds, m_oFormatFar);
        }

        /// <summary>
        /// Fills a single row's details outside the draw path. It returns false when the row has no
        /// ItemBase tag or an exception occurs, and true otherwise, including when the row index is
        /// beyond the cache and nothing was filled.
        /// </summary>
        internal bool UpdateItemDetals(ListViewItem oListItem)
        {
            try
            {
                if (oListItem.Tag == null)
                    return false;
                ItemBase oItem = oListItem.Tag as ItemBase;
                if (null == oItem)
                    return false;
                if (oListItem.Index < m_oItemsInfo.Count)
                    UpdateItemDetails(oListItem, oItem, m_oItemsInfo[oListItem.Index]);
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// First fills the missing cache strings for the enabled columns, then copies them into the
        /// row's subitems. Size and attributes are computed once per cache entry. The three dates
        /// are computed together and recomputed while DateAccessed stays empty, which happens for
        /// items that are neither files nor folders or whose info could not be read.
        /// </summary>
        private void UpdateItemDetails(ListViewItem oListItem,
                                       ItemBase oItem,
                                       ListItemInfo oInfo)
        {
            if (m_bShowSize)
            {
                if (oInfo.Size.Length < 1)
                    oInfo.Size = GetSizeString(oItem);
            }

            if (m_bShowAttributes)
            {
                if (oInfo.Attributes.Length < 1)
                    oInfo.Attributes = GetAttributesString(oItem);
            }

            if (m_bShowDateAccessed ||
                m_bShowDateCreated ||
                m_bShowDateModified)
            {
                if (oInfo.DateAccessed.Length < 1)
                    GetDateStrings(oItem, ref oInfo);
            }

            // SubItems includes the item's own text at index 0. Once it has as many entries as
            // there are columns, every column already has a subitem and the row is left as it is.
            if (m_oColumnTypes.Count <= oListItem.SubItems.Count)
                return;

            // Index 0 is skipped because column 0 shows the item's own text. Subitems that already
            // hold text are kept, so only empty cells are filled.
            for (int i = 1; i < m_oColumnTypes.Count; i++)
            {
                if (i >= oListItem.SubItems.Count)
                    oListItem.SubItems.Add("");

                if (oListItem.SubItems[i].Text.Length >= 1)
                    continue;

                if (m_oColumnTypes[i] == DetailsTypes.Size)
                    oListItem.SubItems[i].Text = oInfo.Size;
                else
                if (m_oColumnTypes[i] == DetailsTypes.Attributes)
                    oListItem.SubItems[i].Text = oInfo.Attributes;
                else
                if (m_oColumnTypes[i] == DetailsTypes.DateModified)
                    oListItem.SubItems[i].Text = oInfo.DateModified;
                else
                if (m_oColumnTypes[i] == DetailsTypes.DateCreated)
                    oListItem.SubItems[i].Text = oInfo.DateCreated;
                else
                if (m_oColumnTypes[i] == DetailsTypes.DateAccessed)
                    oListItem.SubItems[i].Text = oInfo.DateAccessed;
                else
                if (m_oColumnTypes[i] == DetailsTypes.Folder)
                {
                    // Items without a parent leave the Folder cell empty.
                    if (null != oItem.Parent)
                        oListItem.SubItems[i].Text = oItem.Parent.Names.FullName;
                }
            }
        }

        /// <summary>
        /// Gives column 0 whatever width the other columns leave, with a floor of 100 pixels. The
        /// margin is 2, plus 2 for a single border or 4 for a 3D border, and a vertical scrollbar's
        /// width is always reserved. For example, Width 500, scrollbar 17, Fixed3D (margin 6) and
        /// Size 60 plus Attributes 40 give 500 − 17 − 6 − 100 = 377. A single column takes the
        /// whole inner width with no floor, and with no columns nothing changes.
        /// </summary>
        protected void UpdateColumnSize()
        {
            if (null == m_oBaseView)
                return;

            int nMargin = 2; // Size of Border

            if (m_oBaseView.BorderStyle == BorderStyle.FixedSingle)
                nMargin += 2;
            else
            if (m_oBaseView.BorderStyle == BorderStyle.Fixed3D)
                nMargin += 4;

            if (m_oColumnTypes.Count > 1)
            {
                int nWidthFree = m_oBaseView.Width
                               - SystemInformation.VerticalScrollBarWidth
                               - nMargin;

                for (int i = 1; i < m_oBaseView.Columns.Count; i++)
                    nWidthFree -= m_oBaseView.Columns[i].Width;

                m_oBaseView.Columns[0].Width = System.Math.Max(100, nWidthFree);
            }
            else
            if (1 == m_oBaseView.Columns.Count)
            {
                m_oBaseView.Columns[0].Width = m_oBaseView.Width
                                             - SystemInformation.VerticalScrollBarWidth
                                             - nMargin;
            }
        }

        /// <summary>
        /// Files use the file brushes, and every other item type uses the folder brushes. An item
        /// marked through its own Selected attribute gets the selected brush whatever the row
        /// selection. An unselected row gets the normal file or folder brush, and a selected row
        /// uses the highlight text brush while the list has focus and falls back to BrushItemText
        /// when it does not.
        /// </summary>
        protected Brush GetTextBrush(DrawListViewSubItemEventArgs e, ItemBase oItem)
        {
            Brush oBrush = null;

            if (ItemTypes.File == oItem.ItemType)
            {
                if (oItem.Attributes.Selected)
                    oBrush = m_oPaintSettings.BrushFileSelected;
                else
                if (!e.Item.Selected)
                    oBrush = m_oPaintSettings.BrushFile;
                else
                if (m_oBaseView.Focused)
                    oBrush = m_oPaintSettings.BrushItemHighlightText;
            }
            else
            {
                if (oItem.Attributes.Selected)
                    oBrush = m_oPaintSettings.BrushFolderSelected;
                else
                if (!e.Item.Selected)
                    oBrush = m_oPaintSettings.BrushFolder;
                else
                if (m_oBaseView.Focused)
                    oBrush = m_oPaintSettings.BrushItemHighlightText;
            }

            if (null == oBrush)
                oBrush = m_oPaintSettings.BrushItemText;

            return oBrush;
        }

        /// <summary>
        /// In Bytes mode a zero size is shown as "0"; all other sizes and modes are formatted by
        /// the item's attributes. An empty result is replaced by a type marker such as
        /// "&lt;DIR&gt;". An item of any other type keeps the empty string, so UpdateItemDetails
        /// tries again on the next draw.
        /// </summary>
        protected string GetSizeString(ItemBase oItem)
        {
            string strSize = " ";

            if (m_oPaintSettings.SizeType != SizeTypes.Bytes)
            {
                strSize = oItem.Attributes.GetSizeString(m_oPaintSettings.SizeType, true);
            }
            else
            {
                if (0 == oItem.Attributes.Size)
                    strSize = "0";
                else
                    strSize = oItem.Attributes.GetSizeString(m_oPaintSettings.SizeType, false);
            }

            if (strSize.Length < 1)
            {
                if (ItemTypes.File == oItem.ItemType)
                    strSize = "<FILE>";
                else
                if (ItemTypes.Folder == oItem.ItemType)
                    strSize = "<DIR>";
                else
                if (ItemTypes.Drive == oItem.ItemType)
                    strSize = "<DISK>";
                else
                if (ItemTypes.Network == oItem.ItemType)
                    strSize = "<NET-PC>";
            }

            return strSize;
        }

        /// <summary>
        /// The result always starts with a space, followed by R, H, S and A for the read-only,
        /// hidden, system and archive bits in that order; a read-only archived file gives " RA".
        /// Other item types, and any failure reading the attributes, give just the space, so the
        /// cached value is never empty.
        /// </summary>
        protected string GetAttributesString(ItemBase oItem)
        {
            string strAttributes = " ";

            try
            {
                if (oItem.ItemType == ItemTypes.File ||
                    oItem.ItemType == ItemTypes.Folder ||
                    oItem.ItemType == ItemTypes.Drive)
                {
                    // File.GetAttributes also accepts directory paths, which is why folders and
                    // drives go through it.
                    int nAttributes = (int)System.IO.File.GetAttributes(oItem.Names.FullName);

                    if ((nAttributes & (int)System.IO.FileAttributes.ReadOnly) != 0)
                        strAttributes += "R";

                    if ((nAttributes & (int)System.IO.FileAttributes.Hidden) != 0)
                        strAttributes += "H";

                    if ((nAttributes & (int)System.IO.FileAttributes.System) != 0)
                        strAttributes += "S";

                    if ((nAttributes & (int)System.IO.FileAttributes.Archive) != 0)
                        strAttributes += "A";
                }
            }
            catch
            {
                strAttributes = " ";
            }

            return strAttributes;
        }

        /// <summary>
        /// Fills all three dates as day.month.four-digit year with 24-hour hour:minute. Any
        /// exception, or an item that is neither a file nor a folder, leaves the fields as they
        /// were.
        /// </summary>
        private void GetDateStrings(ItemBase oItem, ref ListItemInfo oItemInfo)
        {
            if (oItem.ItemType == ItemTypes.File)
            {
                try
                {
                    System.IO.FileInfo oInfo = new System.IO.FileInfo(oItem.Names.FullName);
                    oItemInfo.DateCreated = oInfo.CreationTime.ToString("dd.MM.yyyy HH:mm");
                    oItemInfo.DateModified = oInfo.LastWriteTime.ToString("dd.MM.yyyy HH:mm");
                    oItemInfo.DateAccessed = oInfo.LastAccessTime.ToString("dd.MM.yyyy HH:mm");
                }
                catch { }
            }
            else
            if (oItem.ItemType == ItemTypes.Folder)
            {
                try
                {
                    System.IO.DirectoryInfo oInfo = new System.IO.DirectoryInfo(oItem.Names.FullName);
                    oItemInfo.DateCreated = oInfo.CreationTime.ToString("dd.MM.yyyy HH:mm");
                    oItemInfo.DateModified = oInfo.LastWriteTime.ToString("dd.MM.yyyy HH:mm");
                    oItemInfo.DateAccessed = oInfo.LastAccessTime.ToString("dd.MM.yyyy HH:mm");
                }
                catch { }
            }
        }
        #endregion
    }

}
