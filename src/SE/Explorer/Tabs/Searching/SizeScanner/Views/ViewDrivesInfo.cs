/*
 * Tab view that lists each drive returned by SE.IO.Drives.Items as a tile with a pie chart of used
 * and free space, and offers open and properties actions for the selected drive. ViewUpdate fills
 * the list, storing each drive object in the item's Tag and its text lines in five sub-items. The
 * nested DriveListView then draws every tile from that Tag and those sub-items. UpdateStatus sums
 * the same Tags into a status line for OnStatusChange. GetCurrentItem turns the selection into the
 * drive's root directory for the menu and key handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;

using SE.Controls.Strips;
using SE.Explorer.Handlers;
using SE.IO.Drives;
using SE.IO.File;
using SE.IO.Items;
using SE.IO;

using SE.Classes.Strings;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
    //--------------------------------------------------------------------

    /// <summary>
    /// ViewDrivesInfo
    /// </summary>
    public class ViewDrivesInfo : ViewBase
    {  
        //--------------------------------------------------------------------

        private System.Windows.Forms.Label labelBorder2;
        private ToolStripCustom toolStripCustom1;
        private System.Windows.Forms.ToolStripDropDownButton toolButtonAction;
        private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderFolder;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private SE.Explorer.Tabs.Searching.SizeScanner.Views.ViewDrivesInfo.DriveListView listViewItems;
        private System.Windows.Forms.ColumnHeader columnHeaderSizePercent;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionProperties;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
        private System.ComponentModel.IContainer components = null;

        //--------------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewDrivesInfo()
        {
            InitializeComponent();

            this.contextMenuAction.Opening += new CancelEventHandler(contextMenuAction_Opening);
            this.contextMenuActionOpen.Click += new EventHandler(contextMenuActionOpen_Click);
        }

        //--------------------------------------------------------------------

        void contextMenuAction_Opening(object sender, CancelEventArgs e)
        {
            string sItem = this.GetCurrentItem();
            // One menu strip serves both as the toolbar button's drop-down and as the list's
            // context menu. With no usable selection, GetCurrentItem returns "" and the menu does
            // not open at all.
            if (sItem.Length < 1) e.Cancel = true;
        }

        //--------------------------------------------------------------------

        void contextMenuActionOpen_Click(object sender, EventArgs e)
        {
            string sItem = this.GetCurrentItem();
            if (sItem.Length < 1) return;

            // The drive's root directory is turned into an ItemBase by SE.IO.Common.AppendPath.
            // EventsManager is then asked to select it in the window identified by m_sWindowID.
            ItemBase oItem = SE.IO.Common.AppendPath(sItem);

            EventsManager.Main.SelectItem(this.m_sWindowID, oItem, true);
        }

        //--------------------------------------------------------------------

        private void contextMenuActionProperties_Click(object sender, EventArgs e)
        {
            // Same guard as Open: an empty string means there is no selected drive with an Item
            // tag, and no dialog is shown.
            string sItem = this.GetCurrentItem();
            if (sItem.Length < 1) return;

            // Show shell properties dialog.
            ShellOperations.ShowPropertiesDiaog(sItem);
        }

        //--------------------------------------------------------------------

        private void listViewItems_Enter(object sender, EventArgs e)
        {
            // Clearing OwnerItem when the list gets focus detaches the shared strip from the
            // toolbar button, so it opens as a plain context menu.
            // toolButtonAction_DropDownOpening attaches it again.
            this.contextMenuAction.OwnerItem = null;
        }

        //--------------------------------------------------------------------

        private void listViewItems_SizeChanged(object sender, EventArgs e)
        {
            int nItemW = 320;
            int nItemH = 120;
            // Tiles are fitted to the width with at least 320 px per column. For a 702 px client
            // width, size_w is 700, 700/320 gives 2 columns, and each tile becomes 350 by 120.
            // Below 320 px, Math.Max keeps a single column of the full width.
            int size_w = this.listViewItems.ClientSize.Width - 2;                           /// Sometings does not look nice without the '- 2'
            int nColumns = Math.Max(1, (size_w / nItemW));                                  /// Calculate the number of columns.
            int nWidth = (size_w / nColumns);

            // Disable draw and set tile size.
            this.listViewItems.BeginUpdate();
            this.listViewItems.TileSize = new System.Drawing.Size(nWidth, nItemH);
            this.listViewItems.Update();                                                    /// Do the update.
            this.listViewItems.EndUpdate();
        }

        //--------------------------------------------------------------------

        private void toolButtonAction_DropDownOpening(object sender, EventArgs e)
        {
            this.toolButtonAction.DropDown.OwnerItem = this.toolButtonAction;
        }
        
        //--------------------------------------------------------------------

        /// <summary>
        /// Get localbar strip
        /// </summary>
        /// <returns></returns>
        public override ToolStripCustom GetToolStrip()
        {
            // The strip holds the Drive Action button and is created with Visible false. This view
            // only hands it out.
            return this.toolStripCustom1;
        }

        //--------------------------------------------------------------------

        /// <summary>
        /// Clear view
        /// </summary>
        /// <returns></returns>
        public override bool ViewClear()
        {
            // With the list empty, UpdateStatus sends an empty status text.
            this.listViewItems.Items.Clear();
            this.UpdateStatus();
            return false;
        }
        
        //--------------------------------------------------------------------

        /// <summary>
        /// Update view
        /// </summary>
        /// <param name="sPathFolderRoot"></param>
        /// <param name="bScanHidden"></param>
        /// <param name="bScanSystem"></param>
        /// <returns></returns>
        public override bool ViewUpdate(string sPathFolderRoot, bool bScanHidden, bool bScanSystem)
        {
            // The list is rebuilt from scratch with redraw suspended. EndUpdate below still runs
            // when the outer catch swallows an exception.
            this.listViewItems.BeginUpdate();
            this.listViewItems.Items.Clear();

            try
            {
                SE.IO.Drives.Items arDrives = new SE.IO.Drives.Items();
                for (int i = 0; i < arDrives.Count; i++)
                {
                    try
                    {
                        ListViewItem oViewItem = new ListViewItem();
                        // The Tag keeps the drive object for drawing, UpdateStatus and
                        // GetCurrentItem. The sub-item order (label, file system, total, used,
                        // free) is the order in which DrawItemText reads SubItems[0] to [4], so
                        // the two must change together.
                        oViewItem.Tag = arDrives[i];
                        oViewItem.Text = arDrives[i].VolumeLabel + " (" + arDrives[i].Name + ")";
                        oViewItem.SubItems.Add("File system: " + arDrives[i].DriveFormat);
                        oViewItem.SubItems.Add("Total Size: " + SE.Classes.Common.FileSizeToLongString(arDrives[i].SizeTotal, false, false));
                        oViewItem.SubItems.Add("Used space: " + SE.Classes.Common.FileSizeToLongString(arDrives[i].SizeUsed, false, false) + " (" + this.GetPercentString(arDrives[i].SizeUsed, arDrives[i].SizeTotal) + ")");
                        oViewItem.SubItems.Add("Free space: " + SE.Classes.Common.FileSizeToLongString(arDrives[i].SizeFree, false, false) + " (" + this.GetPercentString(arDrives[i].SizeFree, arDrives[i].SizeTotal) + ")");

                        this.listViewItems.Items.Add(oViewItem);
                    }
                    catch
                    {
                    }
                }

                if (this.listViewItems.Items.Count > 0)
                {
                    // The first drive is selected and focused, so Enter and the menu act on it
                    // without a click.
                    this.listViewItems.Items[0].Selected = true;
                    this.listViewItems.Items[0].Focused = true;
                }
            }
            catch
            {
            }

            this.listViewItems.EndUpdate();

            // UpdateStatus runs after EndUpdate even when enumeration failed, so the status
            // reflects whatever the list now holds.
            this.UpdateStatus();

            return false;
        }
        
        //--------------------------------------------------------------------

        /// <summary>
        /// Key down event processor
        /// </summary>
        /// <param name="oEventArgs"></param>
        /// <returns></returns>
        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            // Open
            if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Return)
            {
                // Plain Enter with no modifier opens the selected drive. The click handler does
                // not use its arguments, so null is passed.
                oEventArgs.Handled = true;
                this.contextMenuActionOpen_Click(this, null);

                return true;
            }

            return false;
        }
        
        //--------------------------------------------------------------------

        /// <summary>
        /// Get path of the selected item
        /// </summary>
        /// <returns></returns>
        private string GetCurrentItem()
        {
            try
            {
                if (this.listViewItems.SelectedItems == null || this.listViewItems.SelectedItems.Count < 1) return "";
                // The Tag's type must be exactly Item, so a Tag of a derived type is rejected just
                // like null.
                if (this.listViewItems.SelectedItems[0].Tag == null || this.listViewItems.SelectedItems[0].Tag.GetType() != typeof(Item))
                    return "";

                // Any exception while reading the selection or RootDirectory is caught and gives
                // "", the same as having no selection.
                return ((Item)this.listViewItems.SelectedItems[0].Tag).RootDirectory;
            }
            catch
            {
            }

            return "";
        }

        //--------------------------------------------------------------------
        
        /// <summary>
        /// Update status label
        /// </summary>
        private void UpdateStatus()
        {

            string sText = "";

            /// Calculate Totals
            double nSizeTotal = 0;
            double nSizeUsed = 0;
            double nSizeFree = 0;

            // Totals are summed in double over all listed drives. An item whose Tag cannot be cast
            // is skipped by the catch.
            for (int i = 0; i < this.listViewItems.Items.Count; i++)
            {
                try
                {
                    SE.IO.Drives.Item oInfo = (SE.IO.Drives.Item)this.listViewItems.Items[i].Tag;
                    nSizeTotal += oInfo.SizeTotal;
                    nSizeUsed += oInfo.SizeUsed;
                    nSizeFree += oInfo.SizeFree;
                }
                catch
                {
                }
            }

            // With no drives, or with a total of zero, sText stays empty and OnStatusChange
            // receives "".
            if (this.listViewItems.Items.Count > 0 && nSizeTotal > 0)
            {
                sText = "Found " + this.listViewItems.Items.Count.ToString() + " drives with total disk space " + this.FileSizeToLongString((long)nSizeTotal, false, false);
                sText += "|";
                sText += "Used space: " + this.FileSizeToLongString((long)nSizeUsed, false, false) + " (" + this.GetPercentString((long)nSizeUsed, (long)nSizeTotal) + ")";
                sText += ". ";
                sText += "Free space: " + this.FileSizeToLongString((long)nSizeFree, false, false) + " (" + this.GetPercentString((long)nSizeFree, (long)nSizeTotal) + ")";
            }

            this.OnStatusChange(sText);

        }

        //--------------------------------------------------------------------
       
        private string GetPercentString(long nSize, long nTotal)
        {
            // A total below 1 returns "100%" instead of dividing by zero. For example, 25,000 used
            // of 100,000 gives "25.00%". The invariant culture keeps a dot as the decimal
            // separator in any locale.
            if (nTotal < 1)
                return "100%";

            return (100.0 * nSize / nTotal).ToString("0.00", NumberFormatInfo.InvariantInfo) + "%";
        }

        //--------------------------------------------------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // contextMenuAction is created with this.components as its container, so disposing the
            // container here also disposes the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------
        
        #region Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonAction = new System.Windows.Forms.ToolStripDropDownButton();
            this.labelBorder2 = new System.Windows.Forms.Label();
            this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFolder = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSizePercent = new System.Windows.Forms.ColumnHeader();
            this.listViewItems = new SE.Explorer.Tabs.Searching.SizeScanner.Views.ViewDrivesInfo.DriveListView();
            this.contextMenuActionProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuAction.SuspendLayout();
            this.toolStripCustom1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuAction
            // 
            this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionSeparator1,
            this.contextMenuActionProperties});
            this.contextMenuAction.Name = "contextMenuAction";
            this.contextMenuAction.Size = new System.Drawing.Size(179, 76);
            // 
            // contextMenuActionOpen
            // 
            this.contextMenuActionOpen.Name = "contextMenuActionOpen";
            this.contextMenuActionOpen.Size = new System.Drawing.Size(178, 22);
            this.contextMenuActionOpen.Text = "Open in File Manager";
            // 
            // toolButtonAction
            // 
            this.toolButtonAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButtonAction.DropDown = this.contextMenuAction;
            this.toolButtonAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonAction.Name = "toolButtonAction";
            this.toolButtonAction.Size = new System.Drawing.Size(78, 22);
            this.toolButtonAction.Text = "Drive Action";
            this.toolButtonAction.DropDownOpening += new System.EventHandler(this.toolButtonAction_DropDownOpening);
            // 
            // labelBorder2
            // 
            this.labelBorder2.BackColor = System.Drawing.SystemColors.Window;
            this.labelBorder2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBorder2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBorder2.Location = new System.Drawing.Point(0, 0);
            this.labelBorder2.Name = "labelBorder2";
            this.labelBorder2.Size = new System.Drawing.Size(726, 461);
            this.labelBorder2.TabIndex = 9;
            // 
            // toolStripCustom1
            // 
            this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonAction});
            this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
            this.toolStripCustom1.Name = "toolStripCustom1";
            this.toolStripCustom1.Size = new System.Drawing.Size(726, 25);
            this.toolStripCustom1.TabIndex = 15;
            this.toolStripCustom1.Text = "toolStripCustom1";
            this.toolStripCustom1.Visible = false;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "File";
            this.columnHeaderName.Width = 200;
            // 
            // columnHeaderFolder
            // 
            this.columnHeaderFolder.Text = "Folder";
            this.columnHeaderFolder.Width = 200;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 100;
            // 
            // columnHeaderSizePercent
            // 
            this.columnHeaderSizePercent.Text = "% of Disk";
            this.columnHeaderSizePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSizePercent.Width = 100;
            // 
            // listViewItems
            // 
            this.listViewItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderFolder,
            this.columnHeaderSize,
            this.columnHeaderSizePercent});
            this.listViewItems.ContextMenuStrip = this.contextMenuAction;
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewItems.HideSelection = false;
            this.listViewItems.Location = new System.Drawing.Point(2, 2);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.OwnerDraw = true;
            this.listViewItems.Size = new System.Drawing.Size(722, 457);
            this.listViewItems.TabIndex = 8;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Tile;
            this.listViewItems.SizeChanged += new System.EventHandler(this.listViewItems_SizeChanged);
            this.listViewItems.Enter += new System.EventHandler(this.listViewItems_Enter);
            // 
            // contextMenuActionProperties
            // 
            this.contextMenuActionProperties.Name = "contextMenuActionProperties";
            this.contextMenuActionProperties.Size = new System.Drawing.Size(178, 22);
            this.contextMenuActionProperties.Text = "Properties...";
            this.contextMenuActionProperties.Click += new System.EventHandler(this.contextMenuActionProperties_Click);
            // 
            // contextMenuActionSeparator1
            // 
            this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
            this.contextMenuActionSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // ViewDrivesInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripCustom1);
            this.Controls.Add(this.listViewItems);
            this.Controls.Add(this.labelBorder2);
            this.Name = "ViewDrivesInfo";
            this.Size = new System.Drawing.Size(726, 461);
            this.contextMenuAction.ResumeLayout(false);
            this.toolStripCustom1.ResumeLayout(false);
            this.toolStripCustom1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        //--------------------------------------------------------------------

        #region SE.Drives

        //--------------------------------------------------------------------

        /// <summary>
        /// DriveListView
        /// </summary>
        public class DriveListView : System.Windows.Forms.ListView
        {
            /// <summary>
            /// Both chart colors are half transparent (alpha 128). CreateResources builds the
            /// outline pens from the same colors made fully opaque.
            /// </summary>
            private Color m_oColorFree = Color.FromArgb(128, Color.Orange);          /// Color of free space in chart.
            private Color m_oColorUsed = Color.FromArgb(128, 32, 32, 32);            /// Color of used space in chart.
            private Brush m_oBrushFree = null;
            private Brush m_oBrushUsed = null;
            private Pen m_oPenFree = null;
            private Pen m_oPenUsed = null;
            private Font m_oFontTitle = null;
            private Font m_oFontText = null;

            /// <summary>
            /// m_fTotalHeight is the height of the tile's text block, computed in CreateResources.
            /// It sizes both the text block and the pie, so the two line up.
            /// </summary>
            private float m_fTotalHeight = 0;           /// Height of text in list.

            //--------------------------------------------------------------------

            public DriveListView()
            {
                // All drawing is done in OnDrawItem. AllPaintingInWmPaint with
                // OptimizedDoubleBuffer paints through an off-screen buffer, which avoids flicker
                // when tiles are redrawn.
                this.OwnerDraw = true;
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            }

            //--------------------------------------------------------------------

            /// <summary>
            /// OnDrawItem
            /// </summary>
            /// <param name="e"></param>
            protected override void OnDrawItem(System.Windows.Forms.DrawListViewItemEventArgs e)
            {
                base.OnDrawItem(e);

                try
                {
                    // Fonts, brushes and pens are created on the first draw and reused afterwards.
                    // Tiles whose Tag is not exactly an Item are then skipped.
                    this.CreateResources();

                    // Is the item tag NULL?
                    if (e.Item.Tag == null || e.Item.Tag.GetType() != typeof(Item)) return;

                    Item oInfo = (Item)e.Item.Tag;          /// Drive info.
                    
                    e.Graphics.SmoothingMode = SmoothingMode.Default;
                    // The background is painted first. A selected or focused tile then gets an
                    // overlay of ForeColor at alpha 16, which tints it only slightly.
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);     /// Cover background.

                    /// Draw selection box.
                    if (e.Item.Selected || e.Item.Focused)
                    {
                        using (SolidBrush oBrushSelection = new SolidBrush(Color.FromArgb(16, this.ForeColor)))
                            e.Graphics.FillRectangle(oBrushSelection, e.Bounds);
                    }

                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    /// Calculate chart area.
                    Rectangle oRectangleChart = new Rectangle();
                    // The chart box is a square at the tile's left, with a side of the tile height
                    // minus 5. The text area starts one tile height plus 2 px from the left edge.
                    // For example, a 120 px tall tile gives a 115 px chart box and text starting
                    // 122 px in.
                    oRectangleChart.X = e.Bounds.Left + 2;
                    oRectangleChart.Y = e.Bounds.Top + 2;
                    oRectangleChart.Width = e.Bounds.Height - 5;
                    oRectangleChart.Height = e.Bounds.Height - 5;

                    /// Calculate text area.
                    Rectangle oRectangleText = new Rectangle();
                    oRectangleText.X = e.Bounds.Left + e.Bounds.Height + 2;
                    oRectangleText.Y = e.Bounds.Top;
                    oRectangleText.Width = e.Bounds.Width - oRectangleText.X;
                    oRectangleText.Height = e.Bounds.Height;

                    /// Draw chart pie.
                    this.DrawItemChart(e.Graphics, oRectangleChart, oInfo);
                    // Both the chart and the text are centred vertically on a block of height
                    // m_fTotalHeight, so they share one height.
                    this.DrawItemText(e.Graphics, oRectangleText, e.Item);
                }
                catch
                {
                }
            }

            //--------------------------------------------------------------------

            /// <summary>
            /// Callback for draw item chart pie
            /// </summary>
            /// <param name="oGraphics"></param>
            /// <param name="oRectangleChart"></param>
            /// <param name="oInfo"></param>
            private void DrawItemChart(Graphics oGraphics, Rectangle oRectangleChart, Item oInfo)
            {
                // Used comes before free in both lists, so the used slice starts at angle 0 and
                // the free slice follows it. Colors are matched to values by index.
                List<double> arValues = new List<double>();         /// List of values.
                arValues.Add(oInfo.SizeUsed);
                arValues.Add(oInfo.SizeFree);

                List<Color> arColors = new List<Color>();           /// List of colors.
                arColors.Add(this.m_oColorUsed);
                arColors.Add(this.m_oColorFree);

                float fx = (float)(((float)oRectangleChart.Left+(float)oRectangleChart.Right) / 2.0f);
                float fy = (float)(((float)oRectangleChart.Top + (float)oRectangleChart.Bottom) / 2.0f);
                RectangleF oRectangleT = new RectangleF();          /// Chart area.
                // The pie is a square of side m_fTotalHeight, centred in the chart box and floored
                // to whole pixels. Its diameter therefore equals the text block height rather than
                // the box size.
                oRectangleT.X = (float)Math.Floor(fx - this.m_fTotalHeight / 2.0f);
                oRectangleT.Y = (float)Math.Floor(fy - this.m_fTotalHeight / 2.0f);
                oRectangleT.Width = this.m_fTotalHeight;
                oRectangleT.Height = this.m_fTotalHeight;

                // Draw the chart pie
                this.DrawChartPie(oGraphics, oRectangleT, arValues, arColors, 0, 2.5f);
            }

            //--------------------------------------------------------------------

            /// <summary>
            /// Callback for draw item text
            /// </summary>
            /// <param name="oGraphics"></param>
            /// <param name="oRectangleText"></param>
            /// <param name="oItem"></param>
            private void DrawItemText(Graphics oGraphics, Rectangle oRectangleText, ListViewItem oItem)
            {
                /// Create brushes.
                using (Brush oBrushNormalText = new SolidBrush(this.ForeColor))
                using (Brush oBrushSubText = new SolidBrush(Color.FromArgb(225, this.ForeColor)))
                {

                // The text block is centred vertically. Each line then advances by the floored
                // font height plus 2, with an extra 4 px before the total-size line; these are the
                // same steps CreateResources adds up.
                float fy = (float)(((float)oRectangleText.Top + (float)oRectangleText.Bottom) / 2.0f);
                PointF oPoint = new PointF(oRectangleText.Left, (float)Math.Floor(fy - this.m_fTotalHeight / 2.0f));   /// Set initial drawing point for text.
                oGraphics.DrawString(oItem.SubItems[0].Text, this.m_oFontTitle, oBrushNormalText, oPoint);
                oPoint.Y += (float)Math.Floor(this.m_oFontTitle.GetHeight() + 2.0f);
                oGraphics.DrawString(oItem.SubItems[1].Text, this.m_oFontText, oBrushSubText, oPoint);
                oPoint.Y += (float)Math.Floor(this.m_oFontText.GetHeight() + 2.0f);
                oPoint.Y += 4;
                // The total-size line gets an empty gray square, while the used and free lines get
                // squares filled with the pie colors, acting as a legend.
                oGraphics.DrawRectangle(Pens.DarkGray, oPoint.X + 1, oPoint.Y + 1, 10, 10);
                oGraphics.DrawString(oItem.SubItems[2].Text, this.m_oFontText, oBrushSubText, new PointF(oPoint.X + 16, oPoint.Y));
                oPoint.Y += (float)Math.Floor(this.m_oFontText.GetHeight() + 2.0f);
                oGraphics.FillRectangle(this.m_oBrushUsed, oPoint.X + 1, oPoint.Y + 1, 10, 10);                 /// Draw used color pie sample.
                oGraphics.DrawRectangle(this.m_oPenUsed, oPoint.X + 1, oPoint.Y + 1, 10, 10);
                oGraphics.DrawString(oItem.SubItems[3].Text, this.m_oFontText, oBrushSubText, new PointF(oPoint.X + 16, oPoint.Y));
                oPoint.Y += (float)Math.Floor(this.m_oFontText.GetHeight() + 2.0f);
                oGraphics.FillRectangle(this.m_oBrushFree, oPoint.X + 1, oPoint.Y + 1, 10, 10);                 /// Draw free color pie sample.
                oGraphics.DrawRectangle(this.m_oPenFree, oPoint.X + 1, oPoint.Y + 1, 10, 10);
                oGraphics.DrawString(oItem.SubItems[4].Text, this.m_oFontText, oBrushSubText, new PointF(oPoint.X + 16, oPoint.Y));
                }
            }

            //--------------------------------------------------------------------

            // Draws a pie chart, taking each value in arValues and converting it to a
            // percentage of the total value of all the items in arValues. 
            // The sub-pie representing that value is filled with the corresponding
            // color in arColors. fStartAngle is the angle to start drawing the first
            // item, and fExtrudePixels is how far away from the center point to move
            // each pie piece.
            private void DrawChartPie(Graphics oGraphics, RectangleF oRectangle, List<double> arValues, List<Color> arColors, float fStartAngle, float fExtrudePixels)
            {
                // Values and colors must pair one to one, and there must be at least one value;
                // otherwise nothing is drawn.
                if (arValues.Count != arColors.Count || arValues.Count < 1) return;

                // Get the center and size of the circle. 
                float cx, cy;       // Center of circle. 
                float xr, yr;       // X and Y radii of circle. 
                xr = (oRectangle.Right - oRectangle.Left) / 2f;
                yr = (oRectangle.Bottom - oRectangle.Top) / 2f;

                // The radius is the smaller of the two half-sides. A rectangle under 4 px tall is
                // not drawn.
                float r = Math.Min(xr, yr);
                if (yr < 2) return;

                cx = (oRectangle.Left + oRectangle.Right) / 2f;
                cy = (oRectangle.Top + oRectangle.Bottom) / 2f;

                // Convert the values to percentages.
                double[] angles = new double[arValues.Count + 1];
                // angles holds running totals, not degrees. For used 30 and free 70, angles is [0,
                // 30, 100] and total is 100, so slice 0 spans 0 to 108 degrees and slice 1 spans
                // 108 to 360.
                angles[0] = 0;
                double total = 0;
                for (int i = 0; i < arValues.Count; i++)
                {
                    total = total + arValues[i];
                    angles[i + 1] = total;
                }

                // Draw the pie pieces.
                if (total < 0.001)
                {
                    // No data. Draw dummy chart.
                    oGraphics.DrawEllipse(Pens.DarkGray, cx - r, cy - r, 2 * r, 2 * r);

                    return;
                }

                for (int i = 0; i < arValues.Count; i++)
                {
                    float first_angle = (float)(360.0 * angles[i] / total);
                    float second_angle = (float)(360.0 * angles[i + 1] / total);

                    // Slices narrower than 0.1 degree are skipped. For example, when used space is
                    // zero, no used slice is drawn and the free slice spans 360 degrees.
                    if (Math.Abs(second_angle - first_angle) < 0.1)
                        continue;

                    // Create a rectangle to bound the whole ellipse.
                    RectangleF rect = new RectangleF(cx - r, cy - r, 2 * r, 2 * r);

                    // Make a brush and pen to fill the pie sector.
                    using (SolidBrush sector_brush = new SolidBrush(arColors[i]))
                    using (Pen sector_pen = new Pen(Color.FromArgb(255, arColors[i]), 1))

                    // Fill the pie.
                    if (Math.Abs(second_angle - first_angle - 360) < 0.1 || Math.Abs(second_angle - first_angle + 360) < 0.1)
                    {
                        // Just one pie chart is selected - 100%
                        oGraphics.FillEllipse(sector_brush, rect);
                        oGraphics.DrawEllipse(sector_pen, rect);

                        // Once one slice spans the whole circle, no other slice can have any area,
                        // so the method stops here.
                        return;
                    }
                    else if (fExtrudePixels > 0)
                    {
                        // Pull the pie sector away from the center.
                        double theta = 3.1415 * (fStartAngle + 0.5 * (first_angle + second_angle)) / 180.0;
                        // theta is the slice's middle angle converted to radians. The slice is
                        // moved fExtrudePixels (2.5 px from DrawItemChart) along that direction,
                        // which leaves a small gap between slices.
                        float extra_dx = (float)(fExtrudePixels * Math.Cos(theta));
                        float extra_dy = (float)(fExtrudePixels * Math.Sin(theta));
                        rect.X += extra_dx;
                        rect.Y += extra_dy;
                        oGraphics.FillPie(sector_brush, rect.Left, rect.Top, rect.Width, rect.Height, fStartAngle + first_angle, second_angle - first_angle);
                        oGraphics.DrawPie(sector_pen, rect.Left, rect.Top, rect.Width, rect.Height, fStartAngle + first_angle, second_angle - first_angle);
                    }
                    else
                    {
                        // Draw normally.
                        oGraphics.FillPie(sector_brush, rect.Left, rect.Top, rect.Width, rect.Height, fStartAngle + first_angle, second_angle - first_angle);
                        // Without extrusion, slice edges are drawn as radii. Every slice after the
                        // first draws its start radius, and the last slice also draws its end
                        // radius.
                        oGraphics.DrawArc(sector_pen, rect.Left, rect.Top, rect.Width, rect.Height, fStartAngle + first_angle, second_angle - first_angle);
                        if (i != 0)
                        {
                            // Draw the radii.
                            float dx = (float)(r * Math.Cos(3.1415 * (fStartAngle + first_angle) / 180));
                            float dy = (float)(r * Math.Sin(3.1415 * (fStartAngle + first_angle) / 180));
                            oGraphics.DrawLine(sector_pen, cx + dx, cy + dy, cx, cy);
                            if (i == arValues.Count - 1)
                            {
                                dx = (float)(r * Math.Cos(3.1415 * (fStartAngle + second_angle) / 180));
                                dy = (float)(r * Math.Sin(3.1415 * (fStartAngle + second_angle) / 180));
                                oGraphics.DrawLine(sector_pen, cx + dx, cy + dy, cx, cy);
                            }
                        }
                    }
                }
            }

            //--------------------------------------------------------------------
            
            /// <summary>
            /// Create resources.
            /// </summary>
            private void CreateResources()
            {
                // m_oFontText doubles as the "already created" flag, so everything below runs once
                // per control.
                if (null != this.m_oFontText) return;

                this.m_oBrushFree = new SolidBrush(this.m_oColorFree);
                this.m_oBrushUsed = new SolidBrush(this.m_oColorUsed);
                this.m_oPenFree = new Pen(Color.FromArgb(255, this.m_oColorFree), 1);
                this.m_oPenUsed = new Pen(Color.FromArgb(255, this.m_oColorUsed), 1);

                this.m_oFontTitle = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Pixel);
                this.m_oFontText = new Font("Tahoma", 11, FontStyle.Regular, GraphicsUnit.Pixel);

                // The sum mirrors DrawItemText: the title line and three text lines each take
                // their floored height plus 2, then the 4 px gap, and the last text line is
                // counted without its 2 px.
                this.m_fTotalHeight = (float)Math.Floor(m_oFontTitle.GetHeight() + 2.0f)+
                                (float)Math.Floor(m_oFontText.GetHeight() + 2.0f) + 
                                4.0f +
                                (float)Math.Floor(m_oFontText.GetHeight() + 2.0f) +
                                (float)Math.Floor(m_oFontText.GetHeight() + 2.0f) +
                                (float)Math.Floor(m_oFontText.GetHeight() + 0.0f);
            }
        }

        //--------------------------------------------------------------------
        
        #endregion

        //--------------------------------------------------------------------
    }

    //--------------------------------------------------------------------
}
