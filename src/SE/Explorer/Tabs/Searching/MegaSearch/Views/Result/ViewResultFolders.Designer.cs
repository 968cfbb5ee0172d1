namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Result
{
    partial class ViewResultFolders
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new SE.Controls.Lists.ListViewCustom();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.ContextMenuStrip = this.contextMenuAction;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(765, 383);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Path";
            this.columnHeader2.Width = 300;
            // 
            // contextMenuAction
            // 
            this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView,
            this.contextMenuActionSeparator2,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete});
            this.contextMenuAction.Name = "contextMenuAction";
            this.contextMenuAction.Size = new System.Drawing.Size(187, 126);
            // 
            // contextMenuActionOpen
            // 
            this.contextMenuActionOpen.Name = "contextMenuActionOpen";
            this.contextMenuActionOpen.Size = new System.Drawing.Size(186, 22);
            this.contextMenuActionOpen.Text = "Open in File Manager";
            // 
            // contextMenuActionSeparator1
            // 
            this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
            this.contextMenuActionSeparator1.Size = new System.Drawing.Size(183, 6);
            // 
            // contextMenuActionView
            // 
            this.contextMenuActionView.Name = "contextMenuActionView";
            this.contextMenuActionView.Size = new System.Drawing.Size(186, 22);
            this.contextMenuActionView.Text = "View";
            // 
            // contextMenuActionSeparator2
            // 
            this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
            this.contextMenuActionSeparator2.Size = new System.Drawing.Size(183, 6);
            // 
            // contextMenuFileCopy
            // 
            this.contextMenuFileCopy.Name = "contextMenuFileCopy";
            this.contextMenuFileCopy.Size = new System.Drawing.Size(186, 22);
            this.contextMenuFileCopy.Text = "Copy";
            // 
            // contextMenuFileMove
            // 
            this.contextMenuFileMove.Name = "contextMenuFileMove";
            this.contextMenuFileMove.Size = new System.Drawing.Size(186, 22);
            this.contextMenuFileMove.Text = "Move";
            // 
            // contextMenuFileDelete
            // 
            this.contextMenuFileDelete.Name = "contextMenuFileDelete";
            this.contextMenuFileDelete.Size = new System.Drawing.Size(186, 22);
            this.contextMenuFileDelete.Text = "Delete";
            // 
            // ViewResultFolders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Name = "ViewResultFolders";
            this.Size = new System.Drawing.Size(765, 383);
            this.contextMenuAction.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private SE.Controls.Lists.ListViewCustom listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator2;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileCopy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileMove;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileDelete;
    }
}
