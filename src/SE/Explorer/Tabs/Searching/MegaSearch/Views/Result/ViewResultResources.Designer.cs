namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Result
{
    partial class ViewResultResources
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
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.resourceBrowser1 = new SE.Controls.ResourceBrowser.ResourceBrowser();
            this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionExport = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxFilter = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabelFilter = new System.Windows.Forms.ToolStripLabel();
            this.contextMenuAction.SuspendLayout();
            this.toolStripCustom1.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PNG File|*.png";
            this.saveFileDialog1.Title = "Save File";
            // 
            // resourceBrowser1
            // 
            this.resourceBrowser1.BackColor = System.Drawing.SystemColors.Window;
            this.resourceBrowser1.ContextMenuStrip = this.contextMenuAction;
            this.resourceBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceBrowser1.IsFocused = false;
            this.resourceBrowser1.Location = new System.Drawing.Point(0, 25);
            this.resourceBrowser1.Name = "resourceBrowser1";
            this.resourceBrowser1.Size = new System.Drawing.Size(765, 358);
            this.resourceBrowser1.TabIndex = 11;
            this.resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.ShowAll;
            // 
            // contextMenuAction
            // 
            this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionExport,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView,
            this.contextMenuActionSeparator2,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete});
            this.contextMenuAction.Name = "contextMenuAction";
            this.contextMenuAction.Size = new System.Drawing.Size(207, 148);
            // 
            // contextMenuActionOpen
            // 
            this.contextMenuActionOpen.Name = "contextMenuActionOpen";
            this.contextMenuActionOpen.Size = new System.Drawing.Size(206, 22);
            this.contextMenuActionOpen.Text = "Open in File Manager";
            // 
            // contextMenuActionExport
            // 
            this.contextMenuActionExport.Name = "contextMenuActionExport";
            this.contextMenuActionExport.Size = new System.Drawing.Size(206, 22);
            this.contextMenuActionExport.Text = "Export Selected Image...";
            // 
            // contextMenuActionSeparator1
            // 
            this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
            this.contextMenuActionSeparator1.Size = new System.Drawing.Size(203, 6);
            // 
            // contextMenuActionView
            // 
            this.contextMenuActionView.Name = "contextMenuActionView";
            this.contextMenuActionView.Size = new System.Drawing.Size(206, 22);
            this.contextMenuActionView.Text = "View";
            // 
            // contextMenuActionSeparator2
            // 
            this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
            this.contextMenuActionSeparator2.Size = new System.Drawing.Size(203, 6);
            // 
            // contextMenuFileCopy
            // 
            this.contextMenuFileCopy.Name = "contextMenuFileCopy";
            this.contextMenuFileCopy.Size = new System.Drawing.Size(206, 22);
            this.contextMenuFileCopy.Text = "Copy";
            // 
            // contextMenuFileMove
            // 
            this.contextMenuFileMove.Name = "contextMenuFileMove";
            this.contextMenuFileMove.Size = new System.Drawing.Size(206, 22);
            this.contextMenuFileMove.Text = "Move";
            // 
            // contextMenuFileDelete
            // 
            this.contextMenuFileDelete.Name = "contextMenuFileDelete";
            this.contextMenuFileDelete.Size = new System.Drawing.Size(206, 22);
            this.contextMenuFileDelete.Text = "Delete";
            // 
            // toolStripCustom1
            // 
            this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExport,
            this.toolStripComboBoxFilter,
            this.toolStripLabelFilter});
            this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
            this.toolStripCustom1.Name = "toolStripCustom1";
            this.toolStripCustom1.Size = new System.Drawing.Size(765, 25);
            this.toolStripCustom1.TabIndex = 10;
            this.toolStripCustom1.Text = "toolStripCustom1";
            this.toolStripCustom1.Visible = false;
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonExport.Image = SE.Controls.Properties.Resources.Save;
            this.toolStripButtonExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Size = new System.Drawing.Size(132, 22);
            this.toolStripButtonExport.Text = "Export Selected Image...";
            this.toolStripButtonExport.ToolTipText = "Export selected image to PNG file...";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripComboBoxFilter
            // 
            this.toolStripComboBoxFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripComboBoxFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxFilter.Items.AddRange(new object[] {
            "Show All",
            "16x16",
            "24x24",
            "32x32",
            "48x48",
            "64x64",
            "96x96",
            "128x128"});
            this.toolStripComboBoxFilter.Name = "toolStripComboBoxFilter";
            this.toolStripComboBoxFilter.Size = new System.Drawing.Size(75, 25);
            this.toolStripComboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxFilter_SelectedIndexChanged);
            // 
            // toolStripLabelFilter
            // 
            this.toolStripLabelFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelFilter.Name = "toolStripLabelFilter";
            this.toolStripLabelFilter.Size = new System.Drawing.Size(31, 22);
            this.toolStripLabelFilter.Text = "Filter";
            // 
            // ViewResultResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resourceBrowser1);
            this.Controls.Add(this.toolStripCustom1);
            this.Name = "ViewResultResources";
            this.Size = new System.Drawing.Size(765, 383);
            this.contextMenuAction.ResumeLayout(false);
            this.toolStripCustom1.ResumeLayout(false);
            this.toolStripCustom1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
        private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator2;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileCopy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileMove;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFileDelete;
        private SE.Controls.Strips.ToolStripCustom toolStripCustom1;
        private SE.Controls.ResourceBrowser.ResourceBrowser resourceBrowser1;
        private System.Windows.Forms.ToolStripButton toolStripButtonExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxFilter;
        private System.Windows.Forms.ToolStripLabel toolStripLabelFilter;
        private System.Windows.Forms.ToolStripMenuItem contextMenuActionExport;
    }
}
