/*
 * Lays out the control: a reorderable tab strip for window buttons, a command strip at top right
 * with close and window-list buttons, a panel hosting the windows, and two context menus owned by
 * the component container that Dispose releases.
 */
namespace SE.Explorer.Controls
{
	partial class ExplorerWindows
	{
		// Clean up any resources being used
		protected override void Dispose(bool disposing)
		{
			// Only on explicit disposal does this release the container, which owns both context
			// menus.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Required method for designer support
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelWindows = new System.Windows.Forms.Panel();
			this.contextMenuWindows = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextMenuTabs = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextMenuTabsCloseActive = new System.Windows.Forms.ToolStripMenuItem();
			this.tabCommands = new SE.Controls.Strips.Tabs.TabStrip();
			this.toolButtonClose = new System.Windows.Forms.ToolStripButton();
			this.toolButtonWindows = new System.Windows.Forms.ToolStripButton();
			this.tabWindows = new SE.Controls.Strips.Tabs.TabStripReorder();
			this.contextMenuTabs.SuspendLayout();
			this.tabCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelWindows
			// 
			this.panelWindows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelWindows.Location = new System.Drawing.Point(0, 25);
			this.panelWindows.Name = "panelWindows";
			this.panelWindows.Size = new System.Drawing.Size(491, 393);
			this.panelWindows.TabIndex = 2;
			// 
			// contextMenuWindows
			// 
			this.contextMenuWindows.Name = "contextMenuWindows";
			this.contextMenuWindows.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuWindows.Size = new System.Drawing.Size(61, 4);
			// 
			// contextMenuTabs
			// 
			this.contextMenuTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contextMenuTabsCloseActive});
			this.contextMenuTabs.Name = "contextMenuWindows";
			this.contextMenuTabs.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.contextMenuTabs.Size = new System.Drawing.Size(175, 26);
			// 
			// contextMenuTabsCloseActive
			// 
			this.contextMenuTabsCloseActive.Name = "contextMenuTabsCloseActive";
			this.contextMenuTabsCloseActive.Size = new System.Drawing.Size(174, 22);
			this.contextMenuTabsCloseActive.Text = "Close active window";
			this.contextMenuTabsCloseActive.Click += new System.EventHandler(this.contextMenuTabsCloseActive_Click);
			// 
			// tabCommands
			// 
			this.tabCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tabCommands.CanOverflow = false;
			this.tabCommands.Dock = System.Windows.Forms.DockStyle.None;
			this.tabCommands.FlipButtons = false;
			this.tabCommands.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolButtonClose,
			this.toolButtonWindows});
			this.tabCommands.Location = new System.Drawing.Point(451, 0);
			this.tabCommands.Name = "tabCommands";
			this.tabCommands.SelectedTab = null;
			this.tabCommands.Size = new System.Drawing.Size(40, 25);
			this.tabCommands.TabIndex = 3;
			this.tabCommands.Text = "Windows";
			// 
			// toolButtonClose
			// 
			this.toolButtonClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolButtonClose.AutoSize = false;
			this.toolButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonClose.Image = SE.Controls.Properties.Resources.ClosePanelBlack;
			this.toolButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonClose.Name = "toolButtonClose";
			this.toolButtonClose.Size = new System.Drawing.Size(16, 22);
			this.toolButtonClose.Text = "Close";
			this.toolButtonClose.ToolTipText = "Close active window";
			this.toolButtonClose.Click += new System.EventHandler(this.toolButtonClose_Click);
			// 
			// toolButtonWindows
			// 
			this.toolButtonWindows.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolButtonWindows.AutoSize = false;
			this.toolButtonWindows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonWindows.Image = SE.Controls.Properties.Resources.ShowPanelBlack;
			this.toolButtonWindows.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolButtonWindows.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonWindows.Name = "toolButtonWindows";
			this.toolButtonWindows.Size = new System.Drawing.Size(15, 22);
			this.toolButtonWindows.Text = "Windows";
			this.toolButtonWindows.ToolTipText = "Select active windows";
			this.toolButtonWindows.Click += new System.EventHandler(this.toolButtonWindows_Click);
			// 
			// tabWindows
			// 
			this.tabWindows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabWindows.AutoSize = false;
			this.tabWindows.CanOverflow = false;
			this.tabWindows.Dock = System.Windows.Forms.DockStyle.None;
			this.tabWindows.FlipButtons = false;
			this.tabWindows.Location = new System.Drawing.Point(0, 0);
			this.tabWindows.Name = "tabWindows";
			this.tabWindows.SelectedTab = null;
			this.tabWindows.Size = new System.Drawing.Size(451, 25);
			this.tabWindows.TabIndex = 1;
			this.tabWindows.Text = "Windows";
			// 
			// ExplorerWindows
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabCommands);
			this.Controls.Add(this.panelWindows);
			this.Controls.Add(this.tabWindows);
			this.Name = "ExplorerWindows";
			this.Size = new System.Drawing.Size(491, 418);
			this.contextMenuTabs.ResumeLayout(false);
			this.tabCommands.ResumeLayout(false);
			this.tabCommands.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private SE.Controls.Strips.Tabs.TabStripReorder tabWindows;
		private System.Windows.Forms.Panel panelWindows;
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuWindows;
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuTabs;
		private System.Windows.Forms.ToolStripMenuItem contextMenuTabsCloseActive;
		private SE.Controls.Strips.Tabs.TabStrip tabCommands;
		private System.Windows.Forms.ToolStripButton toolButtonClose;
		private System.Windows.Forms.ToolStripButton toolButtonWindows;
	}
}
