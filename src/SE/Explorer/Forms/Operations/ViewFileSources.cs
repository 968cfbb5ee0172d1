/*
 * Wraps a file list with a toolbar and a context menu that change which items are checked. The
 * Select All and Select None buttons and the matching menu items share handlers that forward to
 * ListViewFiles methods, and Select Inverse is reachable only from the menu. A toggle button
 * copies its checked state into the list's ShowLongPaths, which starts false. Other code reaches
 * the list through the ListView property.
 */
namespace SE.Explorer.Forms.Operations
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Microsoft.Win32;

    using SE.Controls.Strips;

	/// <summary>
	/// View files transfered between local folder / device
	/// </summary>
	public class ViewFileSources : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Items
        /// </summary>
        public ListViewFiles ListView
        {
            // Returns the inner list itself, not a copy, so callers fill it and read its checks
            // directly.
            get { return (listViewItems); }
        }

		#region Define

		private SE.Controls.Strips.ToolStripCustom toolStripActions;
		private System.Windows.Forms.ToolStripButton toolStripButtonCheckAll;
		private System.Windows.Forms.ToolStripButton toolStripButtonUncheckAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButtonView;
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuItems;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemsSelectAll;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemsSelectNone;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemsSelectInverse;
		/// <summary>
		/// Fills the space under the toolbar and owns the context menu, so right-clicking the list
		/// offers the select commands.
		/// </summary>
		private ListViewFiles listViewItems;
		private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Construct
        /// </summary>
        public ViewFileSources()
		{
			InitializeComponent();
		}

        #endregion

        #region Commands

        /// <summary>
        /// Check all lines
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void toolStripButtonCheckAll_Click(object sender, EventArgs e)
        {
            // Called by both the toolbar Select All button and the Select All menu item.
            listViewItems.ItemsSelectAll();
        }
        /// <summary>
        /// Uncheck all lines
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void toolStripButtonUncheckAll_Click(object sender, EventArgs e)
        {
            // Shared by the toolbar Select None button and its menu item.
            listViewItems.ItemsSelectNone();
        }
        /// <summary>
        /// Invert check selection
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void toolStripButtonCheckInvert_Click(object sender, EventArgs e)
        {
            // Only the Select Inverse menu item calls this, because the toolbar has no inverse
            // button.
            listViewItems.ItemsSelectInvert();
        }
        /// <summary>
        /// Event: Trigger changed to visualise half or full paths
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void toolStripButtonView_CheckedChanged(object sender, EventArgs e)
        {
            // CheckOnClick makes each click flip Checked and raise this event, so the list follows
            // the button: checked shows full paths, unchecked shows the shorter form. Both start
            // false, so they agree from the start.
            listViewItems.ShowLongPaths = toolStripButtonView.Checked;
        }

        #endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// components is the container the context menu was created in, so disposing it
				// also disposes the menu.
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewFileSources));
            this.contextMenuItems = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuItemsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemsSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemsSelectInverse = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewItems = new ListViewFiles();
            this.toolStripActions = new SE.Controls.Strips.ToolStripCustom();
            this.toolStripButtonCheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUncheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonView = new System.Windows.Forms.ToolStripButton();
            this.contextMenuItems.SuspendLayout();
            this.toolStripActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuItems
            // 
            this.contextMenuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemsSelectAll,
            this.contextMenuItemsSelectNone,
            this.contextMenuItemsSelectInverse});
            this.contextMenuItems.Name = "contextMenuItems";
            this.contextMenuItems.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuItems.Size = new System.Drawing.Size(155, 70);
            // 
            // contextMenuItemsSelectAll
            // 
            this.contextMenuItemsSelectAll.Name = "contextMenuItemsSelectAll";
            this.contextMenuItemsSelectAll.Size = new System.Drawing.Size(154, 22);
            this.contextMenuItemsSelectAll.Text = "Select All";
            this.contextMenuItemsSelectAll.Click += new System.EventHandler(this.toolStripButtonCheckAll_Click);
            // 
            // contextMenuItemsSelectNone
            // 
            this.contextMenuItemsSelectNone.Name = "contextMenuItemsSelectNone";
            this.contextMenuItemsSelectNone.Size = new System.Drawing.Size(154, 22);
            this.contextMenuItemsSelectNone.Text = "Select None";
            this.contextMenuItemsSelectNone.Click += new System.EventHandler(this.toolStripButtonUncheckAll_Click);
            // 
            // contextMenuItemsSelectInverse
            // 
            this.contextMenuItemsSelectInverse.Name = "contextMenuItemsSelectInverse";
            this.contextMenuItemsSelectInverse.Size = new System.Drawing.Size(154, 22);
            this.contextMenuItemsSelectInverse.Text = "Select Inverse";
            this.contextMenuItemsSelectInverse.Click += new System.EventHandler(this.toolStripButtonCheckInvert_Click);
            // 
            // listViewItems
            // 
            this.listViewItems.ContextMenuStrip = this.contextMenuItems;
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.Location = new System.Drawing.Point(0, 25);
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.ShowLongPaths = false;
            this.listViewItems.Size = new System.Drawing.Size(404, 204);
            this.listViewItems.TabIndex = 5;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            // 
            // toolStripActions
            // 
            this.toolStripActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCheckAll,
            this.toolStripButtonUncheckAll,
            this.toolStripSeparator1,
            this.toolStripButtonView});
            this.toolStripActions.Location = new System.Drawing.Point(0, 0);
            this.toolStripActions.Name = "toolStripActions";
            this.toolStripActions.Size = new System.Drawing.Size(404, 25);
            this.toolStripActions.TabIndex = 2;
            // 
            // toolStripButtonCheckAll
            // 
            this.toolStripButtonCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCheckAll.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCheckAll.Image")));
            this.toolStripButtonCheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCheckAll.Name = "toolStripButtonCheckAll";
            this.toolStripButtonCheckAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCheckAll.Text = "Select All";
            this.toolStripButtonCheckAll.Click += new System.EventHandler(this.toolStripButtonCheckAll_Click);
            // 
            // toolStripButtonUncheckAll
            // 
            this.toolStripButtonUncheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUncheckAll.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUncheckAll.Image")));
            this.toolStripButtonUncheckAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUncheckAll.Name = "toolStripButtonUncheckAll";
            this.toolStripButtonUncheckAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUncheckAll.Text = "Select None";
            this.toolStripButtonUncheckAll.Click += new System.EventHandler(this.toolStripButtonUncheckAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonView
            // 
            this.toolStripButtonView.CheckOnClick = true;
            this.toolStripButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonView.Name = "toolStripButtonView";
            this.toolStripButtonView.Size = new System.Drawing.Size(84, 22);
            this.toolStripButtonView.Text = "Show full paths";
            this.toolStripButtonView.ToolTipText = "Show or hide full paths of folders and files";
            this.toolStripButtonView.CheckedChanged += new System.EventHandler(this.toolStripButtonView_CheckedChanged);
            // 
            // ViewFileSources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewItems);
            this.Controls.Add(this.toolStripActions);
            this.Name = "ViewFileSources";
            this.Size = new System.Drawing.Size(404, 229);
            this.contextMenuItems.ResumeLayout(false);
            this.toolStripActions.ResumeLayout(false);
            this.toolStripActions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
