namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
    partial class ViewTopTypes
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.splitContainer1 = new SE.Controls.SplitContainer();
            this.chartColumns = new SE.Controls.Charts.Columns.ChartColumns();
            this.contextMenuCharts = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuChartsFilesSizes = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuChartsFilesCount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonChartType = new System.Windows.Forms.ToolStripDropDownButton();
            this.listViewItems = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSizePercent = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFiles = new System.Windows.Forms.ColumnHeader();
            this.contextMenuList = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuListFindFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonFindFiles = new System.Windows.Forms.ToolStripButton();
            this.labelBorder2 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuCharts.SuspendLayout();
            this.contextMenuList.SuspendLayout();
            this.toolStripCustom1.SuspendLayout();
            this.SuspendLayout();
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
            this.splitContainer1.Panel2.Controls.Add(this.listViewItems);
            this.splitContainer1.Size = new System.Drawing.Size(698, 398);
            this.splitContainer1.SplitterDistance = 199;
            this.splitContainer1.TabIndex = 0;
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
            this.chartColumns.Size = new System.Drawing.Size(698, 199);
            this.chartColumns.TabIndex = 1;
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
            // listViewItems
            // 
            this.listViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderSize,
            this.columnHeaderSizePercent,
            this.columnHeaderFiles});
            this.listViewItems.ContextMenuStrip = this.contextMenuList;
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HideSelection = false;
            this.listViewItems.Location = new System.Drawing.Point(1, 1);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.Size = new System.Drawing.Size(696, 193);
            this.listViewItems.TabIndex = 0;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 200;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 100;
            // 
            // columnHeaderSizePercent
            // 
            this.columnHeaderSizePercent.Text = "% of Parent";
            this.columnHeaderSizePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSizePercent.Width = 100;
            // 
            // columnHeaderFiles
            // 
            this.columnHeaderFiles.Text = "Files";
            this.columnHeaderFiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderFiles.Width = 80;
            // 
            // contextMenuList
            // 
            this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuListFindFiles});
            this.contextMenuList.Name = "contextMenuAction";
            this.contextMenuList.Size = new System.Drawing.Size(233, 26);
            this.contextMenuList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuList_Opening);
            // 
            // contextMenuListFindFiles
            // 
            this.contextMenuListFindFiles.Name = "contextMenuListFindFiles";
            this.contextMenuListFindFiles.Size = new System.Drawing.Size(232, 22);
            this.contextMenuListFindFiles.Text = "Find all files of type \"All Types\"";
            this.contextMenuListFindFiles.Click += new System.EventHandler(this.contextMenuListFindFiles_Click);
            // 
            // toolStripCustom1
            // 
            this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonChartType,
            this.toolStripSeparator1,
            this.toolButtonFindFiles});
            this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
            this.toolStripCustom1.Name = "toolStripCustom1";
            this.toolStripCustom1.Size = new System.Drawing.Size(700, 25);
            this.toolStripCustom1.TabIndex = 16;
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
            this.toolButtonFindFiles.Size = new System.Drawing.Size(174, 22);
            this.toolButtonFindFiles.Text = "Find all files of type \"All Types\"";
            this.toolButtonFindFiles.Click += new System.EventHandler(this.toolButtonFindFiles_Click);
            // 
            // labelBorder2
            // 
            this.labelBorder2.BackColor = System.Drawing.SystemColors.Window;
            this.labelBorder2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBorder2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBorder2.Location = new System.Drawing.Point(0, 0);
            this.labelBorder2.Name = "labelBorder2";
            this.labelBorder2.Size = new System.Drawing.Size(700, 400);
            this.labelBorder2.TabIndex = 17;
            // 
            // ViewTopTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripCustom1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.labelBorder2);
            this.Name = "ViewTopTypes";
            this.Size = new System.Drawing.Size(700, 400);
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

        private SE.Controls.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView listViewItems;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderSizePercent;
        private System.Windows.Forms.ColumnHeader columnHeaderFiles;
        private SE.Controls.Strips.ToolStripCustom toolStripCustom1;
        private System.Windows.Forms.ToolStripButton toolButtonFindFiles;
        private SE.Controls.Strips.ContextMenuStripCustom contextMenuList;
        private System.Windows.Forms.ToolStripMenuItem contextMenuListFindFiles;
        private System.Windows.Forms.Label labelBorder2;
        private SE.Controls.Charts.Columns.ChartColumns chartColumns;
        private SE.Controls.Strips.ContextMenuStripCustom contextMenuCharts;
        private System.Windows.Forms.ToolStripMenuItem contextMenuChartsFilesSizes;
        private System.Windows.Forms.ToolStripMenuItem contextMenuChartsFilesCount;
        private System.Windows.Forms.ToolStripDropDownButton toolButtonChartType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

    }
}
