using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SE.Classes;
using SE.Controls.Strips;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;
using SE.Explorer.Tabs.Searching.SizeScanner.Forms;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
    public class ViewFilesSizes : ViewBase
    {
        private Label labelBorder2;
        private SE.Controls.SplitContainer splitContainer1;
        private SE.Controls.Charts.Columns.ChartColumns chartColumns;
        private ListView listViewItems;
        private ColumnHeader columnHeaderSizeRange;
        private ColumnHeader columnHeaderFiles;
        private ColumnHeader columnHeaderFilesPercent;
        private ColumnHeader columnHeaderSize;
        private ColumnHeader columnHeaderSizePercent;
        
        private ContextMenuStripCustom contextMenuCharts;
        private ToolStripMenuItem contextMenuChartsFilesSizes;
        private ToolStripMenuItem contextMenuChartsFilesCount;

        private FormSearchFilesSizes m_oFormSearch = new FormSearchFilesSizes();

        private ChartTypes m_eChartType = ChartTypes.FilesSizes;
        public enum ChartTypes
        {
            FilesSizes,
            FilesCount
        }

        private SE.Controls.Strips.ToolStripCustom toolStripCustom1;
        private System.Windows.Forms.ToolStripDropDownButton toolButtonChartType;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolButtonFindFiles;
        private System.ComponentModel.IContainer components = null;

        private ContextMenuStripCustom contextMenuList;
        private ToolStripMenuItem contextMenuListFindFiles;

        
        public ViewFilesSizes()
        {
            InitializeComponent();

            this.chartColumns.Chart.Title =     "Files count";
            this.chartColumns.Chart.Maximum =   1000;

            this.chartColumns.FontTitle =       new Font(this.chartColumns.Font.FontFamily.Name, 15, FontStyle.Bold, GraphicsUnit.Pixel);
            this.chartColumns.FontTicks =       new Font(this.chartColumns.Font.FontFamily.Name, 10, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chartColumns.FontValues =      new Font(this.chartColumns.Font.FontFamily.Name, 11, FontStyle.Bold, GraphicsUnit.Pixel);
            this.chartColumns.PenAxis =         new Pen(Color.FromArgb(128, 0, 0, 0), 1);
            this.chartColumns.BrushSelection =  new SolidBrush(Color.FromArgb(128, SystemColors.MenuHighlight));
            this.chartColumns.PenSelection =    new Pen(Color.FromArgb(100 * 255 / 100, SystemColors.MenuHighlight), 1);
            this.chartColumns.ValueClicked +=   new MouseEventHandler(this.chartColumns_ValueClicked);

            this.m_eChartType = ChartTypes.FilesSizes;

            UpdateToolbar();
        }

        private void contextMenuCharts_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.contextMenuChartsFilesCount.Checked = (this.m_eChartType == ChartTypes.FilesCount);
            this.contextMenuChartsFilesSizes.Checked = (this.m_eChartType == ChartTypes.FilesSizes);
        }
        private void contextMenuChartsFilesSizes_Click(object sender, EventArgs e)
        {
            this.m_eChartType = ChartTypes.FilesSizes;
            UpdateChart();
        }
        private void contextMenuChartsFilesCount_Click(object sender, EventArgs e)
        {
            this.m_eChartType = ChartTypes.FilesCount;
            UpdateChart();
        }

        private void contextMenuList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !this.contextMenuListFindFiles.Enabled;
        }
        private void contextMenuListFindFiles_Click(object sender, EventArgs e)
        {
            toolButtonFindFiles_Click(sender, e);
        }

        private void chartColumns_ValueClicked(object sender, MouseEventArgs e)
        {
            this.contextMenuCharts.OwnerItem = null;

            if (sender == null || sender.GetType() != typeof(int) || e.Button != MouseButtons.Left || e.Clicks != 1) return;

            int nIndex = (int)sender;
            if (nIndex < 0) return;

            this.SelectChartColumn(nIndex);
            this.SelectListItem(nIndex);
        }
        private void toolButtonChartType_DropDownOpening(object sender, EventArgs e)
        {
            //the context menu is being set by the toolbar button
            this.toolButtonChartType.DropDown.OwnerItem = this.toolButtonChartType;
        }
        private void toolButtonFindFiles_Click(object sender, EventArgs e)
        {
            string sType = this.GetCurrentSearchType();
            if (sType.Length < 1) return;
            if (this.listViewItems.SelectedIndices.Count < 1) return;

            int nIndex = this.listViewItems.SelectedIndices[0];
            if (nIndex < 0 || nIndex >= this.m_oFormSearch.SearchResult.Count) return;

            //launch the search
            FormSearchFiles oFormSearch = new FormSearchFiles();
            oFormSearch.SetSearchParams("Search Files", this.m_oFormSearch.FolderRoot, true, "", true, "*", false, DateTime.MinValue, DateTime.MaxValue, true, this.m_oFormSearch.SearchResult[nIndex].Minimum, this.m_oFormSearch.SearchResult[nIndex].Maximum);
            oFormSearch.ScanHidden = this.m_oFormSearch.ScanHidden;
            oFormSearch.ScanSystem = this.m_oFormSearch.ScanSystem;
            oFormSearch.ShowDialog();

            SE.Explorer.Handlers.EventsManager.Main.ShowTemporaryPanel(m_sWindowID, oFormSearch.SearchResult, "Files with size \"" + sType + "\" in \"" + this.m_oFormSearch.FolderRoot + "\"", 29);
            oFormSearch.Dispose();
        }

        private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewItems.SelectedIndices.Count < 1) SelectChartColumn(-1); else SelectChartColumn(listViewItems.SelectedIndices[0]);
        }

        public override bool ViewClear()
        {
            this.listViewItems.Items.Clear();
            this.UpdateStatus();

            return false;
        }
        public override bool ViewUpdate(string sPathFolderRoot, bool bScanHidden, bool bScanSystem)
        {
            this.m_oFormSearch.Dispose();
            this.m_oFormSearch = new FormSearchFilesSizes();
            this.m_oFormSearch.SetSearchParams(sPathFolderRoot, bScanHidden, bScanSystem);
            this.m_oFormSearch.ShowDialog();

            this.listViewItems.BeginUpdate();
            this.listViewItems.Items.Clear();

            double dTotalSize = this.GetTotalSize(sPathFolderRoot);
            double dTotalFiles = 0;
            
            for (int i = 0; i < this.m_oFormSearch.SearchResult.Count; i++) dTotalFiles += this.m_oFormSearch.SearchResult[i].Count;
            
            for (int i = 0; i < this.m_oFormSearch.SearchResult.Count; i++) this.listViewItems.Items.Add(ListViewCreateItem(this.m_oFormSearch.SearchResult[i].Minimum, this.m_oFormSearch.SearchResult[i].Maximum, this.m_oFormSearch.SearchResult[i].Count, this.m_oFormSearch.SearchResult[i].Size, dTotalFiles, dTotalSize));            
            if (this.listViewItems.Items.Count > 0) { this.listViewItems.Items[0].Selected = true; this.listViewItems.Items[0].Focused = true; }

            this.listViewItems.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listViewItems.AutoResizeColumn(3, ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listViewItems.EndUpdate();

            this.UpdateChart();
            this.UpdateStatus();

            return false;
        }

        public override ToolStripCustom GetToolStrip()
        {
            return this.toolStripCustom1;
        }

        private ListViewItem ListViewCreateItem(long nMinimum, long nMaximum, int nCount, double dSize, double dTotalFiles, double dTotalSize)
        {
            try
            {
                ListViewItem oItem = new ListViewItem();
                                
                oItem.ImageIndex = 0;
                oItem.StateImageIndex = 0;
                oItem.Text = FileSizeToLongString(nMinimum, true, false) + " - " + FileSizeToLongString(nMaximum, true, false);
                oItem.SubItems.Add(nCount.ToString());
                if (dTotalFiles < 0.1) oItem.SubItems.Add("100 %"); else oItem.SubItems.Add((100 * nCount / dTotalFiles).ToString("0.00") + " %");
                oItem.SubItems.Add(FileSizeToLongString((long)dSize, true, true));
                if (dTotalSize < 0.1) oItem.SubItems.Add("100 %"); else oItem.SubItems.Add((100 * dSize / dTotalSize).ToString("0.00") + " %");
                
                return oItem;
            }
            catch
            {
                //nothing
            }
            return null;
        }

        private void SelectChartColumn(int nSelectedIndex)
        {
            for (int i = 0; i < this.chartColumns.Chart.Values.Count; i++) this.chartColumns.Chart.Values[i].Selected = (i == nSelectedIndex);
            this.chartColumns.Invalidate();
            UpdateToolbar();
        }
        private void SelectListItem(int nSelectedIndex)
        {
            if (nSelectedIndex >= 0 && nSelectedIndex < this.listViewItems.Items.Count) { this.listViewItems.Items[nSelectedIndex].Selected = true; this.listViewItems.Items[nSelectedIndex].Focused = true; }
            else this.listViewItems.SelectedItems.Clear();
            UpdateToolbar();
        }

        private void UpdateChart()
        {
            this.chartColumns.Chart.Values.Clear();
            this.chartColumns.Chart.Ticks.Clear();
            int nSelectedIndex = (this.listViewItems.SelectedIndices.Count < 1 ? -1 : this.listViewItems.SelectedIndices[0]);

            if (this.m_eChartType == ChartTypes.FilesSizes)
            {
                this.chartColumns.Chart.Title = "Sizes";

                double dMaximum = 0;
                for (int i = 0; i < this.m_oFormSearch.SearchResult.Count; i++) dMaximum = Math.Max(dMaximum, this.m_oFormSearch.SearchResult[i].Size);
                this.chartColumns.Chart.Maximum = dMaximum;

                for (int i = 0; i <= 4; i++)
                {
                    double dSize = dMaximum * i / 4;
                    string sSize = SE.Classes.Common.FileSizeToLongString((long)dSize, false, false);
                    this.chartColumns.Chart.Ticks.Add(new SE.Controls.Charts.Columns.ChartColumns.ChartTick(dSize, sSize));
                }

                for (int i = 0; i < this.m_oFormSearch.SearchResult.Count; i++)
                {
                    double dSize = this.m_oFormSearch.SearchResult[i].Size;
                    string sTitle = this.listViewItems.Items[i].SubItems[0].Text;
                    string sValue = SE.Classes.Common.FileSizeToLongString((long)dSize, false, false);
                    this.chartColumns.Chart.Values.Add(new SE.Controls.Charts.Columns.ChartColumns.ChartValue(dSize, sTitle, sValue, Color.Indigo));
                    this.chartColumns.Chart.Values[i].Selected = (i == nSelectedIndex);
                }
            }
            else if (this.m_eChartType == ChartTypes.FilesCount)
            {
                this.chartColumns.Chart.Title = "Files count";

                int nMaximum = 0;
                for (int i = 0; i < this.m_oFormSearch.SearchResult.Count; i++) nMaximum = Math.Max(nMaximum, this.m_oFormSearch.SearchResult[i].Count);
                this.chartColumns.Chart.Maximum = nMaximum;

                for (int i = 0; i <= 4; i++) this.chartColumns.Chart.Ticks.Add(new SE.Controls.Charts.Columns.ChartColumns.ChartTick(nMaximum * i / 4));

                for (int i = 0; i < this.m_oFormSearch.SearchResult.Count; i++)
                {
                    this.chartColumns.Chart.Values.Add(new SE.Controls.Charts.Columns.ChartColumns.ChartValue(this.m_oFormSearch.SearchResult[i].Count, this.listViewItems.Items[i].SubItems[0].Text, Color.Indigo));
                    this.chartColumns.Chart.Values[i].Selected = (i == nSelectedIndex);
                }
            }

            this.chartColumns.RefreshView();
        }
        private void UpdateStatus()
        {
            string sStatus = "";
            if (this.listViewItems.Items.Count > 0)
            {
                int nFiles = 0;
                double dTotalSize = 0;

                for (int i = 0; i < this.m_oFormSearch.SearchResult.Count; i++)
                {
                    nFiles += this.m_oFormSearch.SearchResult[i].Count;
                    dTotalSize += this.m_oFormSearch.SearchResult[i].Size;
                }

                sStatus = "Scanned folder: \"" + this.m_oFormSearch.FolderRoot + "\"|Files processed: " + nFiles.ToString() + " with total size " + FileSizeToLongString((long)dTotalSize, false, true);
            }

            OnStatusChange(sStatus);
        }
        
        private void UpdateToolbar()
        {
            string sType = this.GetCurrentSearchType();

            if (sType.Length < 1) { this.toolButtonFindFiles.Text = "Find all files with size \"0 B - 1024 GB\""; this.toolButtonFindFiles.Enabled = false; } else { this.toolButtonFindFiles.Text = "Find all files with size \"" + sType + "\""; this.toolButtonFindFiles.Enabled = true; }
            this.contextMenuListFindFiles.Text = this.toolButtonFindFiles.Text;
            this.contextMenuListFindFiles.Enabled = this.toolButtonFindFiles.Enabled;
        }
        private string GetCurrentSearchType()
        {
            if (this.listViewItems.SelectedItems.Count < 1) return ""; else return this.listViewItems.SelectedItems[0].Text;
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_oFormSearch != null))
            {
                m_oFormSearch.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelBorder2 = new System.Windows.Forms.Label();
            this.splitContainer1 = new SE.Controls.SplitContainer();
            this.chartColumns = new SE.Controls.Charts.Columns.ChartColumns();
            this.contextMenuCharts = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuChartsFilesSizes = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuChartsFilesCount = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewItems = new System.Windows.Forms.ListView();
            this.columnHeaderSizeRange = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFiles = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilesPercent = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSizePercent = new System.Windows.Forms.ColumnHeader();
            this.contextMenuList = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuListFindFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonChartType = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonFindFiles = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuCharts.SuspendLayout();
            this.contextMenuList.SuspendLayout();
            this.toolStripCustom1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBorder2
            // 
            this.labelBorder2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBorder2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBorder2.Location = new System.Drawing.Point(0, 0);
            this.labelBorder2.Name = "labelBorder2";
            this.labelBorder2.Size = new System.Drawing.Size(402, 402);
            this.labelBorder2.TabIndex = 9;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(1, 1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chartColumns);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.listViewItems);
            this.splitContainer1.Size = new System.Drawing.Size(400, 400);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 12;
            // 
            // chartColumns
            // 
            this.chartColumns.ContextMenuStrip = this.contextMenuCharts;
            this.chartColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartColumns.FontTicks = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chartColumns.FontTitle = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chartColumns.FontValues = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chartColumns.Location = new System.Drawing.Point(0, 0);
            this.chartColumns.Name = "chartColumns";
            this.chartColumns.Size = new System.Drawing.Size(400, 200);
            this.chartColumns.TabIndex = 0;
            this.chartColumns.Text = "chartColumns1";
            // 
            // contextMenuCharts
            // 
            this.contextMenuCharts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuChartsFilesSizes,
            this.contextMenuChartsFilesCount});
            this.contextMenuCharts.Name = "contextMenuAction";
            this.contextMenuCharts.OwnerItem = this.toolButtonChartType;
            this.contextMenuCharts.Size = new System.Drawing.Size(164, 70);
            this.contextMenuCharts.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuCharts_Opening);
            // 
            // contextMenuChartsFilesSizes
            // 
            this.contextMenuChartsFilesSizes.Name = "contextMenuChartsFilesSizes";
            this.contextMenuChartsFilesSizes.Size = new System.Drawing.Size(163, 22);
            this.contextMenuChartsFilesSizes.Text = "View Sizes";
            this.contextMenuChartsFilesSizes.Click += new System.EventHandler(this.contextMenuChartsFilesSizes_Click);
            // 
            // contextMenuChartsFilesCount
            // 
            this.contextMenuChartsFilesCount.Name = "contextMenuChartsFilesCount";
            this.contextMenuChartsFilesCount.Size = new System.Drawing.Size(163, 22);
            this.contextMenuChartsFilesCount.Text = "View Files Count";
            this.contextMenuChartsFilesCount.Click += new System.EventHandler(this.contextMenuChartsFilesCount_Click);
            // 
            // listViewItems
            // 
            this.listViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSizeRange,
            this.columnHeaderFiles,
            this.columnHeaderFilesPercent,
            this.columnHeaderSize,
            this.columnHeaderSizePercent});
            this.listViewItems.ContextMenuStrip = this.contextMenuList;
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewItems.HideSelection = false;
            this.listViewItems.Location = new System.Drawing.Point(1, 1);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.Size = new System.Drawing.Size(398, 194);
            this.listViewItems.TabIndex = 0;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
            // 
            // columnHeaderSizeRange
            // 
            this.columnHeaderSizeRange.Text = "Size";
            this.columnHeaderSizeRange.Width = 100;
            // 
            // columnHeaderFiles
            // 
            this.columnHeaderFiles.Text = "Files";
            this.columnHeaderFiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderFiles.Width = 80;
            // 
            // columnHeaderFilesPercent
            // 
            this.columnHeaderFilesPercent.Text = "% of Files";
            this.columnHeaderFilesPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderFilesPercent.Width = 70;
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
            this.columnHeaderSizePercent.Width = 70;
            // 
            // contextMenuList
            // 
            this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuListFindFiles});
            this.contextMenuList.Name = "contextMenuAction";
            this.contextMenuList.Size = new System.Drawing.Size(261, 26);
            this.contextMenuList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuList_Opening);
            // 
            // contextMenuListFindFiles
            // 
            this.contextMenuListFindFiles.Name = "contextMenuListFindFiles";
            this.contextMenuListFindFiles.Size = new System.Drawing.Size(260, 22);
            this.contextMenuListFindFiles.Text = "Find all files with size \"0 B - 1024 GB\"";
            this.contextMenuListFindFiles.Click += new System.EventHandler(this.contextMenuListFindFiles_Click);
            // 
            // toolButtonChartType
            // 
            this.toolButtonChartType.DropDown = this.contextMenuCharts;
            this.toolButtonChartType.Image = global::SE.Controls.Properties.Resources.ChartType16;
            this.toolButtonChartType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonChartType.Name = "toolButtonChartType";
            this.toolButtonChartType.Size = new System.Drawing.Size(90, 22);
            this.toolButtonChartType.Text = "Chart Type";
            this.toolButtonChartType.DropDownOpening += new System.EventHandler(this.toolButtonChartType_DropDownOpening);
            // 
            // toolStripCustom1
            // 
            this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonChartType,
            this.toolStripSeparator1,
            this.toolButtonFindFiles});
            this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
            this.toolStripCustom1.Name = "toolStripCustom1";
            this.toolStripCustom1.Size = new System.Drawing.Size(402, 25);
            this.toolStripCustom1.TabIndex = 13;
            this.toolStripCustom1.Text = "toolStripCustom1";
            this.toolStripCustom1.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonFindFiles
            // 
            this.toolButtonFindFiles.Image = global::SE.Controls.Properties.Resources.Search;
            this.toolButtonFindFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonFindFiles.Name = "toolButtonFindFiles";
            this.toolButtonFindFiles.Size = new System.Drawing.Size(202, 22);
            this.toolButtonFindFiles.Text = "Find all files with size \"0 B - 1024 GB\"";
            this.toolButtonFindFiles.Click += new System.EventHandler(this.toolButtonFindFiles_Click);
            // 
            // ViewFilesSizes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripCustom1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.labelBorder2);
            this.Name = "ViewFilesSizes";
            this.Size = new System.Drawing.Size(402, 402);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuCharts.ResumeLayout(false);
            this.contextMenuList.ResumeLayout(false);
            this.toolStripCustom1.ResumeLayout(false);
            this.toolStripCustom1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
