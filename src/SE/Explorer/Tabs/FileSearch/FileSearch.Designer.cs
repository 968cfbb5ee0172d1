namespace SE.Explorer.Tabs.FileSearch
{
    partial class FileSearch
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSearch));
            this.timerSearch = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new SE.Controls.SplitContainer();
            this.viewSearchMain1 = new SE.Explorer.Tabs.FileSearch.ViewSearchMain();
            this.toolStripSearch = new SE.Controls.ToolStrip();
            this.toolButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolButtonFilter = new System.Windows.Forms.ToolStripButton();
            this.toolButtonAdvanced = new System.Windows.Forms.ToolStripButton();
            this.listViewItems = new SE.Explorer.Tabs.FileSearch.ListViewSearch();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnFolder = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.contextMenuAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStripSearch.SuspendLayout();
            this.contextMenuAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerSearch
            // 
            this.timerSearch.Tick += new System.EventHandler(this.timerSearch_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.viewSearchMain1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStripSearch);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listViewItems);
            this.splitContainer1.Size = new System.Drawing.Size(557, 407);
            this.splitContainer1.SplitterDistance = 111;
            this.splitContainer1.TabIndex = 7;
            this.splitContainer1.TabStop = false;
            // 
            // viewSearchMain1
            // 
            this.viewSearchMain1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewSearchMain1.Location = new System.Drawing.Point(0, 25);
            this.viewSearchMain1.Name = "viewSearchMain1";
            this.viewSearchMain1.SearchText = "";
            this.viewSearchMain1.SearchWhere = "C:\\";
            this.viewSearchMain1.Size = new System.Drawing.Size(557, 86);
            this.viewSearchMain1.TabIndex = 6;
            // 
            // toolStripSearch
            // 
            this.toolStripSearch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonSettings,
            this.toolSeparator2,
            this.toolButtonSearch,
            this.toolButtonFilter,
            this.toolButtonAdvanced});
            this.toolStripSearch.Location = new System.Drawing.Point(0, 0);
            this.toolStripSearch.Name = "toolStripSearch";
            this.toolStripSearch.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripSearch.RenderStyle = SE.Controls.ToolStrip.RenderStyles.Flat;
            this.toolStripSearch.Size = new System.Drawing.Size(557, 25);
            this.toolStripSearch.TabIndex = 5;
            this.toolStripSearch.Text = "Search";
            // 
            // toolButtonSettings
            // 
            this.toolButtonSettings.AutoSize = false;
            this.toolButtonSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButtonSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonSettings.Image")));
            this.toolButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSettings.Name = "toolButtonSettings";
            this.toolButtonSettings.Size = new System.Drawing.Size(68, 22);
            this.toolButtonSettings.Text = "Settings";
            this.toolButtonSettings.Click += new System.EventHandler(this.toolButtonSettings_Click);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonSearch
            // 
            this.toolButtonSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonSearch.Image")));
            this.toolButtonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSearch.Name = "toolButtonSearch";
            this.toolButtonSearch.Size = new System.Drawing.Size(60, 22);
            this.toolButtonSearch.Text = "Search";
            this.toolButtonSearch.Click += new System.EventHandler(this.toolButtonSearch_Click);
            // 
            // toolButtonFilter
            // 
            this.toolButtonFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButtonFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButtonFilter.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonFilter.Image")));
            this.toolButtonFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonFilter.Name = "toolButtonFilter";
            this.toolButtonFilter.Size = new System.Drawing.Size(35, 22);
            this.toolButtonFilter.Text = "Filter";
            this.toolButtonFilter.Visible = false;
            // 
            // toolButtonAdvanced
            // 
            this.toolButtonAdvanced.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolButtonAdvanced.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButtonAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonAdvanced.Image")));
            this.toolButtonAdvanced.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonAdvanced.Name = "toolButtonAdvanced";
            this.toolButtonAdvanced.Size = new System.Drawing.Size(59, 22);
            this.toolButtonAdvanced.Text = "Advanced";
            this.toolButtonAdvanced.Visible = false;
            // 
            // listViewItems
            // 
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnFolder,
            this.columnSize,
            this.columnDate});
            this.listViewItems.ContextMenuStrip = this.contextMenuAction;
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewItems.HideSelection = false;
            this.listViewItems.Location = new System.Drawing.Point(0, 0);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.Size = new System.Drawing.Size(557, 292);
            this.listViewItems.TabIndex = 8;
            this.listViewItems.TabStop = false;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.Layout += new System.Windows.Forms.LayoutEventHandler(this.listViewItems_Layout);
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 150;
            // 
            // columnFolder
            // 
            this.columnFolder.Text = "In Folder";
            this.columnFolder.Width = 200;
            // 
            // columnSize
            // 
            this.columnSize.Text = "Size";
            this.columnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnDate
            // 
            this.columnDate.Text = "Date Modified";
            this.columnDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnDate.Width = 120;
            // 
            // contextMenuAction
            // 
            this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView});
            this.contextMenuAction.Name = "contextMenuAction";
            this.contextMenuAction.Size = new System.Drawing.Size(189, 54);
            this.contextMenuAction.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuAction_Opening);
            // 
            // contextMenuActionOpen
            // 
            this.contextMenuActionOpen.Name = "contextMenuActionOpen";
            this.contextMenuActionOpen.Size = new System.Drawing.Size(188, 22);
            this.contextMenuActionOpen.Text = "Open In File Manager";
            this.contextMenuActionOpen.Click += new System.EventHandler(this.contextMenuActionOpen_Click);
            // 
            // contextMenuActionSeparator1
            // 
            this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
            this.contextMenuActionSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // contextMenuActionView
            // 
            this.contextMenuActionView.Name = "contextMenuActionView";
            this.contextMenuActionView.Size = new System.Drawing.Size(188, 22);
            this.contextMenuActionView.Text = "View";
            // 
            // FileSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ExplorerWindowFileSearch";
            this.Size = new System.Drawing.Size(557, 407);
            this.Load += new System.EventHandler(this.PanelSearch_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStripSearch.ResumeLayout(false);
            this.toolStripSearch.PerformLayout();
            this.contextMenuAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private ListViewSearch listViewItems;

        private ViewSearchMain viewSearchMain1;
        private SE.Controls.SplitContainer splitContainer1;
        private SE.Controls.ToolStrip toolStripSearch;
        private System.Windows.Forms.ToolStripButton toolButtonSettings;
        private System.Windows.Forms.ToolStripButton toolButtonFilter;
        private System.Windows.Forms.ToolStripButton toolButtonAdvanced;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private System.Windows.Forms.ToolStripButton toolButtonSearch;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnFolder;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.Timer timerSearch;
        private System.Windows.Forms.ColumnHeader columnDate;
        private System.Windows.Forms.ContextMenuStrip contextMenuAction;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
    }
}
