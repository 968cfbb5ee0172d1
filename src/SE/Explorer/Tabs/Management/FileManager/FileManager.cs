#region Usings..

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SE.Controls;
using SE.Explorer;
using SE.Explorer.Controls;
using SE.Explorer.Handlers;
using SE.Explorer.Plugins;
using SE.Explorer.Tabs.Management.FileManager.Controls;
using SE.Explorer.Tabs.Management.FileManager.Panels;
using SE.Explorer.Tabs.Management.FileManager.Panels.List;
using SE.Explorer.Tabs.Management.FileManager.Panels.Sorting;
using SE.IO;
using SE.IO.Items;

#endregion

namespace SE.Explorer.Tabs.Management.FileManager
{
	public class FileManager : ExplorerWindow
	{				
		#region Classes: Windows..

		private SE.Controls.ToolStrip toolStripAddress;
		private ToolStripLabel toolLabelAddress;
		private ToolStripSeparator toolSeparator1;
		private ToolStripDropDownButton toolButtonView;
		private ToolStripButton toolButtonMoveUp;
		private ToolStripAddressBox toolComboPath;
		private SE.Controls.ToolStrip toolStripCommands;
		private SE.Controls.SplitContainer splitContainer1;
		private ToolStripDropDownButton toolButonCommandNew;
		private ToolStripMenuItem toolButonCommandNewFolder;
		private ToolStripMenuItem toolButonCommandNewTextFile;
		private ToolStripButton toolButonCommandRename;
		private ToolStripButton toolButonCommandRefresh;
		private ToolStripSeparator toolSeparator2;
		private ToolStripButton toolButonCommandCopy;
		private ToolStripButton toolButonCommandMove;
		private ToolStripButton toolButonCommandDelete;
		private ToolStripDropDownButton toolButonCommandView;
		private ToolStripMenuItem toolButtonViewThumbnailsSmall;
		private ToolStripMenuItem toolButtonViewFileListWithIcons;
		private ToolStripMenuItem toolButtonViewFileListNoIcons;
		private ToolStripSeparator toolButtonViewSeparator1;
		private ToolStripMenuItem toolButtonViewDetailsSize;
		private ToolStripMenuItem toolButtonViewThumbnailsLarge;
		private ToolStripSeparator toolButtonViewSeparator0;
		private ToolStripMenuItem toolButtonViewDetailsSizeAttributes;
		private ToolStripSeparator toolSeparator3;
		private ToolStripButton toolButonCommandProperties;
		private ToolStripSeparator toolButtonViewSeparator2;
		private ToolStripMenuItem toolButtonViewTreeSimple;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Methods: Windows..

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileManager));
			this.toolStripAddress = new SE.Controls.ToolStrip();
			this.toolButtonView = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButtonViewFileListNoIcons = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewFileListWithIcons = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonViewDetailsSize = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewDetailsSizeAttributes = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonViewThumbnailsSmall = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewThumbnailsLarge = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonMoveUp = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolLabelAddress = new System.Windows.Forms.ToolStripLabel();
			this.toolComboPath = new ToolStripAddressBox();
			this.toolStripCommands = new SE.Controls.ToolStrip();
			this.toolButonCommandNew = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButonCommandNewFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButonCommandNewTextFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButonCommandView = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButonCommandRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButonCommandRename = new System.Windows.Forms.ToolStripButton();
			this.toolButonCommandCopy = new System.Windows.Forms.ToolStripButton();
			this.toolButonCommandMove = new System.Windows.Forms.ToolStripButton();
			this.toolButonCommandDelete = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButonCommandProperties = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1 = new SE.Controls.SplitContainer();
			this.toolButtonViewSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonViewTreeSimple = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripAddress.SuspendLayout();
			this.toolStripCommands.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripAddress
			// 
			this.toolStripAddress.CanOverflow = false;
			this.toolStripAddress.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonView,
            this.toolSeparator1,
            this.toolLabelAddress,
            this.toolComboPath});
			this.toolStripAddress.Location = new System.Drawing.Point(0, 0);
			this.toolStripAddress.Name = "toolStripAddress";
			this.toolStripAddress.Padding = new System.Windows.Forms.Padding(0);
			this.toolStripAddress.RenderStyle = SE.Controls.ToolStrip.RenderStyles.Flat;
			this.toolStripAddress.Size = new System.Drawing.Size(718, 25);
			this.toolStripAddress.TabIndex = 0;
			this.toolStripAddress.Text = "toolStrip1";
			// 
			// toolButtonView
			// 
			this.toolButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonViewFileListNoIcons,
            this.toolButtonViewFileListWithIcons,
            this.toolButtonViewSeparator0,
            this.toolButtonViewDetailsSize,
            this.toolButtonViewDetailsSizeAttributes,
            this.toolButtonViewSeparator1,
            this.toolButtonViewThumbnailsSmall,
            this.toolButtonViewThumbnailsLarge,
            this.toolButtonViewSeparator2,
            this.toolButtonViewTreeSimple});
			this.toolButtonView.Image = ((System.Drawing.Image)(SE.Controls.Properties.Resources.ViewType));
			this.toolButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonView.Name = "toolButtonView";
			this.toolButtonView.Size = new System.Drawing.Size(29, 22);
			this.toolButtonView.Text = "Views";
			// 
			// toolButtonViewFileListNoIcons
			// 
			this.toolButtonViewFileListNoIcons.Name = "toolButtonViewFileListNoIcons";
			this.toolButtonViewFileListNoIcons.Size = new System.Drawing.Size(207, 22);
			this.toolButtonViewFileListNoIcons.Text = "List : No Icons";
			this.toolButtonViewFileListNoIcons.Click += new System.EventHandler(this.toolButtonViewFileListNoIcons_Click);
			// 
			// toolButtonViewFileListWithIcons
			// 
			this.toolButtonViewFileListWithIcons.Name = "toolButtonViewFileListWithIcons";
			this.toolButtonViewFileListWithIcons.Size = new System.Drawing.Size(207, 22);
			this.toolButtonViewFileListWithIcons.Text = "List : With Icons";
			this.toolButtonViewFileListWithIcons.Click += new System.EventHandler(this.toolButtonViewFileListWithIcons_Click);
			// 
			// toolButtonViewSeparator0
			// 
			this.toolButtonViewSeparator0.Name = "toolButtonViewSeparator0";
			this.toolButtonViewSeparator0.Size = new System.Drawing.Size(204, 6);
			// 
			// toolButtonViewDetailsSize
			// 
			this.toolButtonViewDetailsSize.Name = "toolButtonViewDetailsSize";
			this.toolButtonViewDetailsSize.Size = new System.Drawing.Size(207, 22);
			this.toolButtonViewDetailsSize.Text = "Details : Size Only";
			this.toolButtonViewDetailsSize.Click += new System.EventHandler(this.toolButtonViewDetailsSize_Click);
			// 
			// toolButtonViewDetailsSizeAttributes
			// 
			this.toolButtonViewDetailsSizeAttributes.Name = "toolButtonViewDetailsSizeAttributes";
			this.toolButtonViewDetailsSizeAttributes.Size = new System.Drawing.Size(207, 22);
			this.toolButtonViewDetailsSizeAttributes.Text = "Details : Size && Attributes";
			this.toolButtonViewDetailsSizeAttributes.Click += new System.EventHandler(this.toolButtonViewDetailsSizeAttributes_Click);
			// 
			// toolButtonViewSeparator1
			// 
			this.toolButtonViewSeparator1.Name = "toolButtonViewSeparator1";
			this.toolButtonViewSeparator1.Size = new System.Drawing.Size(204, 6);
			// 
			// toolButtonViewThumbnailsSmall
			// 
			this.toolButtonViewThumbnailsSmall.Name = "toolButtonViewThumbnailsSmall";
			this.toolButtonViewThumbnailsSmall.Size = new System.Drawing.Size(207, 22);
			this.toolButtonViewThumbnailsSmall.Text = "Thumbnails : Small";
			this.toolButtonViewThumbnailsSmall.Click += new System.EventHandler(this.toolButtonViewThumbnailsSmall_Click);
			// 
			// toolButtonViewThumbnailsLarge
			// 
			this.toolButtonViewThumbnailsLarge.Name = "toolButtonViewThumbnailsLarge";
			this.toolButtonViewThumbnailsLarge.Size = new System.Drawing.Size(207, 22);
			this.toolButtonViewThumbnailsLarge.Text = "Thumbnails : Large";
			this.toolButtonViewThumbnailsLarge.Click += new System.EventHandler(this.toolButtonViewThumbnailsLarge_Click);
			// 
			// toolButtonMoveUp
			// 
			this.toolButtonMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonMoveUp.Image = ((System.Drawing.Image)(SE.Controls.Properties.Resources.FolderMoveUp));
			this.toolButtonMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonMoveUp.Name = "toolButtonMoveUp";
			this.toolButtonMoveUp.Size = new System.Drawing.Size(23, 22);
			this.toolButtonMoveUp.Text = "Up";
			this.toolButtonMoveUp.Click += new System.EventHandler(this.toolButtonMoveUp_Click);
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Name = "toolSeparator1";
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolLabelAddress
			// 
			this.toolLabelAddress.Name = "toolLabelAddress";
			this.toolLabelAddress.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.toolLabelAddress.Size = new System.Drawing.Size(46, 22);
			this.toolLabelAddress.Text = "Address";
			this.toolLabelAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolComboPath
			// 
			this.toolComboPath.AutoSize = false;
			this.toolComboPath.Name = "toolComboPath";
			this.toolComboPath.Size = new System.Drawing.Size(100, 25);
			// 
			// toolStripCommands
			// 
			this.toolStripCommands.CanOverflow = false;
			this.toolStripCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStripCommands.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripCommands.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButonCommandNew,
            this.toolButonCommandView,
            this.toolButonCommandRefresh,
            this.toolSeparator2,
            this.toolButonCommandRename,
            this.toolButonCommandCopy,
            this.toolButonCommandMove,
            this.toolButonCommandDelete,
            this.toolSeparator3,
            this.toolButonCommandProperties});
			this.toolStripCommands.Location = new System.Drawing.Point(0, 394);
			this.toolStripCommands.Name = "toolStripCommands";
			this.toolStripCommands.Padding = new System.Windows.Forms.Padding(0);
			this.toolStripCommands.RenderStyle = SE.Controls.ToolStrip.RenderStyles.Flat;
			this.toolStripCommands.Size = new System.Drawing.Size(718, 25);
			this.toolStripCommands.TabIndex = 1;
			this.toolStripCommands.Text = "toolStrip1";
			// 
			// toolButonCommandNew
			// 
			this.toolButonCommandNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButonCommandNewFolder,
            this.toolButonCommandNewTextFile});
			this.toolButonCommandNew.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandNew.Image")));
			this.toolButonCommandNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandNew.Name = "toolButonCommandNew";
			this.toolButonCommandNew.Size = new System.Drawing.Size(41, 22);
			this.toolButonCommandNew.Text = "New";
			// 
			// toolButonCommandNewFolder
			// 
			this.toolButonCommandNewFolder.Name = "toolButonCommandNewFolder";
			this.toolButonCommandNewFolder.Size = new System.Drawing.Size(126, 22);
			this.toolButonCommandNewFolder.Text = "Folder";
			this.toolButonCommandNewFolder.Click += new System.EventHandler(this.toolButonCommandNewFolder_Click);
			// 
			// toolButonCommandNewTextFile
			// 
			this.toolButonCommandNewTextFile.Name = "toolButonCommandNewTextFile";
			this.toolButonCommandNewTextFile.Size = new System.Drawing.Size(126, 22);
			this.toolButonCommandNewTextFile.Text = "Text File";
			this.toolButonCommandNewTextFile.Click += new System.EventHandler(this.toolButonCommandNewTextFile_Click);
			// 
			// toolButonCommandView
			// 
			this.toolButonCommandView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandView.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandView.Image")));
			this.toolButonCommandView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandView.Name = "toolButonCommandView";
			this.toolButonCommandView.Size = new System.Drawing.Size(42, 22);
			this.toolButonCommandView.Text = "View";
			this.toolButonCommandView.ToolTipText = "View selected file (F3)";
			this.toolButonCommandView.DropDownOpening += new System.EventHandler(this.toolButonCommandView_DropDownOpening);
			// 
			// toolButonCommandRefresh
			// 
			this.toolButonCommandRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandRefresh.Image")));
			this.toolButonCommandRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandRefresh.Name = "toolButonCommandRefresh";
			this.toolButonCommandRefresh.Size = new System.Drawing.Size(49, 22);
			this.toolButonCommandRefresh.Text = "Refresh";
			this.toolButonCommandRefresh.ToolTipText = "Refresh file list (Ctrl+F5)";
			this.toolButonCommandRefresh.Click += new System.EventHandler(this.toolButonCommandRefresh_Click);
			// 
			// toolSeparator2
			// 
			this.toolSeparator2.Name = "toolSeparator2";
			this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButonCommandRename
			// 
			this.toolButonCommandRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandRename.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandRename.Image")));
			this.toolButonCommandRename.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandRename.Name = "toolButonCommandRename";
			this.toolButonCommandRename.Size = new System.Drawing.Size(50, 22);
			this.toolButonCommandRename.Text = "Rename";
			this.toolButonCommandRename.ToolTipText = "Rename currently selected file or folder (F2)";
			this.toolButonCommandRename.Click += new System.EventHandler(this.toolButonCommandRename_Click);
			// 
			// toolButonCommandCopy
			// 
			this.toolButonCommandCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandCopy.Image")));
			this.toolButonCommandCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandCopy.Name = "toolButonCommandCopy";
			this.toolButonCommandCopy.Size = new System.Drawing.Size(36, 22);
			this.toolButonCommandCopy.Text = "Copy";
			this.toolButonCommandCopy.ToolTipText = "Copy selected files and folders (F5)";
			this.toolButonCommandCopy.Click += new System.EventHandler(this.toolButonCommandCopy_Click);
			// 
			// toolButonCommandMove
			// 
			this.toolButonCommandMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandMove.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandMove.Image")));
			this.toolButonCommandMove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandMove.Name = "toolButonCommandMove";
			this.toolButonCommandMove.Size = new System.Drawing.Size(37, 22);
			this.toolButonCommandMove.Text = "Move";
			this.toolButonCommandMove.ToolTipText = "Move selected files and folders (F6)";
			this.toolButonCommandMove.Click += new System.EventHandler(this.toolButonCommandMove_Click);
			// 
			// toolButonCommandDelete
			// 
			this.toolButonCommandDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandDelete.Image")));
			this.toolButonCommandDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandDelete.Name = "toolButonCommandDelete";
			this.toolButonCommandDelete.Size = new System.Drawing.Size(42, 22);
			this.toolButonCommandDelete.Text = "Delete";
			this.toolButonCommandDelete.ToolTipText = "Delete selected files and folders (F8)";
			this.toolButonCommandDelete.Click += new System.EventHandler(this.toolButonCommandDelete_Click);
			// 
			// toolSeparator3
			// 
			this.toolSeparator3.Name = "toolSeparator3";
			this.toolSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButonCommandProperties
			// 
			this.toolButonCommandProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButonCommandProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandProperties.Image")));
			this.toolButonCommandProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButonCommandProperties.Name = "toolButonCommandProperties";
			this.toolButonCommandProperties.Size = new System.Drawing.Size(60, 22);
			this.toolButonCommandProperties.Text = "Properties";
			this.toolButonCommandProperties.ToolTipText = "Show properties for selected file or folder";
			this.toolButonCommandProperties.Click += new System.EventHandler(this.toolButonCommandProperties_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Size = new System.Drawing.Size(718, 369);
			this.splitContainer1.SplitterDistance = 356;
			this.splitContainer1.SplitterWidth = 3;
			this.splitContainer1.TabIndex = 4;
			this.splitContainer1.TabStop = false;
			// 
			// toolButtonViewSeparator2
			// 
			this.toolButtonViewSeparator2.Name = "toolButtonViewSeparator2";
			this.toolButtonViewSeparator2.Size = new System.Drawing.Size(204, 6);
			// 
			// toolButtonViewTreeSimple
			// 
			this.toolButtonViewTreeSimple.Name = "toolButtonViewTreeSimple";
			this.toolButtonViewTreeSimple.Size = new System.Drawing.Size(207, 22);
			this.toolButtonViewTreeSimple.Text = "Tree : Simple";
			this.toolButtonViewTreeSimple.Click += new System.EventHandler(this.toolButtonViewTreeSimple_Click);
			// 
			// FileManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStripCommands);
			this.Controls.Add(this.toolStripAddress);
			this.Name = "FileManager";
			this.Size = new System.Drawing.Size(718, 419);
			this.SizeChanged += new System.EventHandler(this.PanelFiles_SizeChanged);
			this.toolStripAddress.ResumeLayout(false);
			this.toolStripAddress.PerformLayout();
			this.toolStripCommands.ResumeLayout(false);
			this.toolStripCommands.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// just one panel active at a time
		private bool m_bPanel1Focused = true;
				
		// two file panels
		private PanelHost m_oPanel1 = new PanelHost();
		private PanelHost m_oPanel2 = new PanelHost();

		// button panels of the address strip
		private ToolStripPanelFolders m_oToolStripFolders = new ToolStripPanelFolders();
		private ToolStripPanelDrives m_oToolStripDrives = new ToolStripPanelDrives();
		private ToolStripPanelNetwork m_oToolStripNetwork = new ToolStripPanelNetwork();

		public PanelHost ActivePanel
		{
			get { return m_bPanel1Focused ? this.Panel1 : this.Panel2; }
		}

		public PanelHost Panel1
		{
			get { return m_oPanel1; }
		}

		public PanelHost Panel2
		{
			get { return m_oPanel2; }
		}

		#region Construction..
		public FileManager()
		{
			InitializeComponent();
			LayoutCreatePanels();
		}
		#endregion

		#region Events..
		private void PanelFiles_SizeChanged(object sender, EventArgs e)
		{
			LayoutResizeStripBar();
		}

		private void Panel1_GotFocus(object sender, EventArgs e)
		{
			if (!m_bPanel1Focused )
			{
				m_bPanel1Focused = true;
				this.SetFocus();
			}
		}

		private void Panel2_GotFocus(object sender, EventArgs e)
		{
			if (m_bPanel1Focused)
			{
				m_bPanel1Focused = false;
				this.SetFocus();
			}
		}
		
		private void PanelN_SelectedItemChanged(string strWindowID, ItemBase oNewItem, bool bOpened)
		{
			if (oNewItem != null) toolComboPath.Text = oNewItem.Names.FullName;
		}
		
		#endregion

		#region Toolstrip Events
		private void toolButtonMoveUp_Click(object sender, EventArgs e)
		{
			this.ActivePanel.ViewMoveUp();
		}
		#endregion
		#region Drop-downs : Options..
		private void toolButtonViewFileListNoIcons_Click(object sender, EventArgs e)
		{
			this.ActivePanel.Type = ViewTypes.ListNoIcons;
		}

		private void toolButtonViewFileListWithIcons_Click(object sender, EventArgs e)
		{
			this.ActivePanel.Type = ViewTypes.ListWithIcons;
		}

		private void toolButtonViewThumbnailsSmall_Click(object sender, EventArgs e)
		{
			this.ActivePanel.Type = ViewTypes.ThumbnailsSmall;
		}

		private void toolButtonViewThumbnailsLarge_Click(object sender, EventArgs e)
		{
			this.ActivePanel.Type = ViewTypes.ThumbnailsLarge;
		}

		private void toolButtonViewDetailsSize_Click(object sender, EventArgs e)
		{
			this.ActivePanel.Type = ViewTypes.DetailsSize;
		}

		private void toolButtonViewDetailsSizeAttributes_Click(object sender, EventArgs e)
		{
			this.ActivePanel.Type = ViewTypes.DetailsSizeAndAttributes;
		}

		private void toolButtonViewTreeSimple_Click(object sender, EventArgs e)
		{
			this.ActivePanel.Type = ViewTypes.TreeSimple;
		}

		#endregion

		#region Command buttons events
		private void toolButonCommandProperties_Click(object sender, EventArgs e)
		{
			try
			{
				string strFocusedPath = "";
				this.ActivePanel.ItemGetFocused(ref strFocusedPath);
				if (strFocusedPath != null & strFocusedPath.Length > 0) EventsManager.Main.ShowView(this.ID, strFocusedPath, "SE.Explorer.Tabs.View.Properties.ViewProperties");
			}
			catch 
			{
			}
		}
		private void toolButonCommandNewFolder_Click(object sender, EventArgs e)
		{
			this.ExecuteCreateFolder();
		}

		private void toolButonCommandNewTextFile_Click(object sender, EventArgs e)
		{
			this.ExecuteCreateFile();
		}

		private void toolButonCommandView_DropDownOpening(object sender, EventArgs e)
		{
			try
			{
				string strFocusedPath = "";
				this.ActivePanel.ItemGetFocused(ref strFocusedPath);
				if (strFocusedPath != null & strFocusedPath.Length > 0)
				{
					//based on item selected action menu is created
					PluginsMenu.CreatePluginsMenu(this.ID, toolButonCommandView.DropDownItems, strFocusedPath);
				}
			}
			catch 
			{
			}
		}

		private void toolButonCommandRefresh_Click(object sender, EventArgs e)
		{
			if (this.ActivePanel.Item != null) this.ActivePanel.Item.Update();
		}

		private void toolButonCommandRename_Click(object sender, EventArgs e)
		{
			this.ActivePanel.ItemRename();
		}

		private void toolButonCommandCopy_Click(object sender, EventArgs e)
		{
			this.ExecuteFilesCopy(false);
		}

		private void toolButonCommandMove_Click(object sender, EventArgs e)
		{
			this.ExecuteFilesCopy(true);
		}

		private void toolButonCommandDelete_Click(object sender, EventArgs e)
		{
			this.ExecuteFilesDelete();
		}

		private void toolButtonViewSort_Click(object sender, EventArgs e)
		{
			this.ActivePanel.SortType = (SortTypes)(sender as ToolStripItem).Tag;
		}

		private void ToolStripPanel_ItemClicked(object sender, EventArgs e)
		{
			if (sender is ItemBase)
				this.ActivePanel.ItemSetCurrent(sender as ItemBase, true);
			else if (ToolStripPanelFolders.c_nCommandMoveRoot.Equals(sender))
				this.ExecuteMoveRoot();
			else if (ToolStripPanelFolders.c_nCommandMoveUp.Equals(sender))
				this.ActivePanel.ViewMoveUp();
			this.SetFocus();
		}
		#endregion		

		#region DockControl Abstract methods implemented...

		private void LayoutResizeStripBar()
		{
			try
			{
				// resize used up space...
				int iNewWidth = toolStripAddress.DisplayRectangle.Right - toolLabelAddress.Bounds.Right - toolComboPath.Margin.Horizontal - 2;

				if (toolComboPath.Width != iNewWidth && iNewWidth > 0)
					toolComboPath.TextBox.Width = toolComboPath.Width = iNewWidth;
			}
			catch
			{
			}
		}

		private void LayoutCreatePanels()
		{
			this.SuspendLayout();
			
			this.splitContainer1.Panel1.Controls.Add( this.Panel1 );
			this.Panel1.Name = "Panel1";
			this.Panel1.Location = new System.Drawing.Point( 0, 0 );
			this.Panel1.Size = new System.Drawing.Size( 300, 300 );
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel1.Type = ViewTypes.ListWithIcons;
			this.Panel1.SelectedItemChanged += new SelectedItemChangedHandler( PanelN_SelectedItemChanged );
			this.Panel1.GotFocus += new EventHandler(Panel1_GotFocus);

			this.splitContainer1.Panel2.Controls.Add( this.Panel2 );
			this.Panel2.Name = "Panel2";
			this.Panel2.Location = new System.Drawing.Point( 0, 0 );
			this.Panel2.Size = new System.Drawing.Size( 300, 300 );
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Type = ViewTypes.ListWithIcons;
			this.Panel2.SelectedItemChanged += new SelectedItemChangedHandler( PanelN_SelectedItemChanged );
			this.Panel2.GotFocus += new EventHandler(Panel2_GotFocus);

			// folders, drives and network buttons follow the Views button
			m_oToolStripFolders.Create(this.toolStripAddress, this.toolButtonView, false);
			m_oToolStripDrives.Create(this.toolStripAddress, m_oToolStripFolders.LastItem, true);
			m_oToolStripNetwork.Create(this.toolStripAddress, m_oToolStripDrives.LastItem, true);
			m_oToolStripFolders.ItemClicked += new EventHandler(ToolStripPanel_ItemClicked);
			m_oToolStripDrives.ItemClicked += new EventHandler(ToolStripPanel_ItemClicked);
			m_oToolStripNetwork.ItemClicked += new EventHandler(ToolStripPanel_ItemClicked);

			// sort orders at the end of the Views menu
			this.toolButtonView.DropDownItems.Add(new ToolStripSeparator());
			string[] arrSortNames = { "Name", "Name, Descending", "Extension", "Extension, Descending", "Size", "Size, Descending", "Date Modified", "Date Modified, Descending" };
			for (int i = 0; i < arrSortNames.Length; i++)
				this.toolButtonView.DropDownItems.Add("Sort : " + arrSortNames[i], null, toolButtonViewSort_Click).Tag = (SortTypes)(i + 1);

			this.ResumeLayout();
		}
		#endregion

		public override bool CanClose
		{
			get { return false; }
		}
		public override string WindowName
		{
			get
			{
				return "FileManager"; 
			}
		}
		public override string FullPath
		{
			get
			{
				return "";
			}
		}
		public override string TitleText
		{
			get
			{
				// as the options choose: the active folder's name, full path or short path
				ItemBase oItem = this.ActivePanel.Item;
				int nTitleType = SE.Explorer.Classes.Options.Main.FileManagerTitleType;
				if (nTitleType == 1 && oItem.Names.Label.Length > 0)
					return oItem.Names.Label;
				if (nTitleType == 2 && oItem.Names.FullName.Length > 0)
					return oItem.Names.FullName;
				if (nTitleType == 3 && oItem.Names.FullName.Length > 0)
					return SE.Classes.Strings.Utils.PathToShortPath(oItem.Names.FullName, 40, 2);
				return "File Manager";
			}
		}
		public override string TitleTooltip
		{
			get { return "File Mananger. Manage your local and network files and folders"; }
		}
		public override System.Drawing.Image TitleImage
		{
			get
			{
				return global::SE.Controls.Properties.Resources.FileManager;
			}
			
		}
		public override bool Close()
		{
			return false;
		}

		public override bool SetFocus()
		{
			this.ActivePanel.SetFocus();
			this.toolComboPath.Text = this.ActivePanel.Item.Names.FullName;
			this.LayoutResizeStripBar();			
			return true;
		}

		public override bool OptionsLoad(SE.Classes.Options oOptionsRoot)
		{
			( this.splitContainer1.Panel1.Controls[0] as PanelHost ).OptionsLoad( oOptionsRoot.GetOptions("Panel1") );
			( this.splitContainer1.Panel2.Controls[0] as PanelHost ).OptionsLoad( oOptionsRoot.GetOptions("Panel2") );
			m_bPanel1Focused = oOptionsRoot.GetValueBool("Panel1Active", true);

			if( this.Panel1.Item.Names.FullName == this.Panel2.Item.Names.FullName )
			{
				this.Panel1.ViewRefresh();
				this.Panel2.ViewRefresh();
			}
			
			return true;
		}
		public override bool OptionsLoadDefaults()
		{
			( this.splitContainer1.Panel1.Controls[0] as PanelHost ).OptionsLoadDefaults();
			( this.splitContainer1.Panel2.Controls[0] as PanelHost ).OptionsLoadDefaults();
			return true;
		}
		public override bool OptionsSave(SE.Classes.Options oOptionsRoot)
		{
			( this.splitContainer1.Panel1.Controls[0] as PanelHost ).OptionsSave( oOptionsRoot.GetOptions("Panel1") );
			( this.splitContainer1.Panel2.Controls[0] as PanelHost ).OptionsSave( oOptionsRoot.GetOptions("Panel2") );
			oOptionsRoot.SetValueBool("Panel1Active", this.ActivePanel == this.splitContainer1.Panel1.Controls[0]);

			return true;
		}
		public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			if( this.toolComboPath.Focused )
			{
				if (this.toolComboPath.ProcessKeyDown(oEventArgs))
					return true;
				if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Return)
				{
					// a typed path that does not exist leaves the panel where it was
					if (Directory.Exists(this.toolComboPath.Text) || File.Exists(this.toolComboPath.Text) || SE.IO.Common.IsNetworkResource(this.toolComboPath.Text))
						this.ItemSetCurrent( this.toolComboPath.Text );
					oEventArgs.Handled = true;
				}
				return oEventArgs.Handled;
			}

			//go to root: CTRL+\
			if (oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.OemPipe)
			{
				this.ExecuteMoveRoot();
				oEventArgs.Handled = true; return true;
			}
			//go up: BACKSPACE
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Back)
			{
				this.ActivePanel.ViewMoveUp();
				oEventArgs.Handled = true; return true;
			}
			//toggle panels: CTRL+U
			if (oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.U)
			{
				Control c1 = this.splitContainer1.Panel1.Controls[0];
				Control c2 = this.splitContainer1.Panel2.Controls[0];
				
				this.splitContainer1.Panel1.Controls.Clear();
				this.splitContainer1.Panel1.Controls.Add(c2);

				this.splitContainer1.Panel2.Controls.Clear();
				this.splitContainer1.Panel2.Controls.Add(c1);

				oEventArgs.Handled = true; return true;
			}
			//toggle path: TAB
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Tab)
			{
				if (m_bPanel1Focused) 
				{
					m_bPanel1Focused = false;
					this.SetFocus();
					oEventArgs.Handled = true;
					return true;
				
				}
				else
				{
					m_bPanel1Focused = true;
					this.SetFocus();
					oEventArgs.Handled = true;
					return true;
				}
			}
			//ALT+F1 or ALT+F2 - select drive and path in left or right panel
			if (!oEventArgs.Control && oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F1)
			{
				if (!m_bPanel1Focused)
				{
					m_bPanel1Focused = true;
					this.SetFocus();
				}
				this.Panel1.ItemSetCurrent(SE.IO.Common.MyComputer, true);
				oEventArgs.Handled = true;
				return true;
			}
			if (!oEventArgs.Control && oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F2)
			{
				if (m_bPanel1Focused)
				{
					m_bPanel1Focused = false;
					this.SetFocus();
				}
				this.Panel2.ItemSetCurrent(SE.IO.Common.MyComputer, true);
				oEventArgs.Handled = true;
				return true;
			}

			//F2 - rename..
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F2)
			{
				this.ActivePanel.ItemRename();
				oEventArgs.Handled = true;
				return true;
			}

			//F3 - view
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F3)
			{
				oEventArgs.Handled = true;
				this.ExecuteViewFile();
				return true;
			}

			//F4 - view
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F4)
			{
				oEventArgs.Handled = true;
				this.ExecuteViewFile();
				return true;
			}

			//F5 / CTRL+F5 - refresh/copy..
			if (oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F5)
			{
				this.toolButonCommandRefresh_Click(this, null);
				oEventArgs.Handled = true;
				return true;
			}
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F5)
			{
				this.ExecuteFilesCopy(false);
				oEventArgs.Handled = true;
				return true;
			}
			//F6 - move
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F6)
			{
				this.ExecuteFilesCopy(true);
				oEventArgs.Handled = true;
				return true;
			}

			//F7 - search / create folder
			if (!oEventArgs.Control && oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F7)
			{
				oEventArgs.Handled = true;
				ExecuteSearchFiles();
				return true;
			}
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F7)
			{
				ExecuteCreateFolder();
				oEventArgs.Handled = true;
				return true;
			}
			//F8/SHIFT+DEL - delete
			if ((!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F8) ||
						(!oEventArgs.Control && !oEventArgs.Alt && oEventArgs.Shift && oEventArgs.KeyCode == Keys.Delete))
			{
				this.ExecuteFilesDelete();
				oEventArgs.Handled = true;
				return true;
			}
			oEventArgs.Handled = this.ActivePanel.ProcessKeyDown(oEventArgs);
			return oEventArgs.Handled;
		}

		#region Public methods..
		public void ItemSetCurrent( string strFullName) 
		{
			this.ActivePanel.ItemSetCurrent(strFullName);
		}

		/// <summary>
		/// public implementation of the interface function to get the files to copy/move and the target directory path
		/// </summary>
		/// <param name="arrSources">list of selected file/directory full paths in the current pane</param>
		/// <param name="strResult">target current directory path in the other pane</param>
		public bool ExecuteGetFileCopyInfo(ref List<string> arrSources, ref string strResult)
		{
			arrSources.Clear();
			strResult = "";
			try 
			{
				//Source=active...
				if (m_bPanel1Focused)
				{
					this.Panel1.ItemGetSelected(arrSources);
					//Target=opposite
					strResult = this.Panel2.Item.Names.FullName;
				}
				else
				{
					this.Panel2.ItemGetSelected(arrSources);
					//Target=opposite
					strResult = this.Panel1.Item.Names.FullName;
				}
				return arrSources.Count>0 && strResult.Length>0;
			} 
			catch 
			{
			}
			return false;
		}
		
		/// <summary>
		/// public implementation of the interface function to move the files 
		/// </summary>
		/// <param name="arrSources">list of selected file/directory full paths in the current pane</param>
		/// <param name="strResult">target current directory path in the other pane</param>
		public bool ExecuteGetFileMoveInfo(ref List<string> arrSources, ref string strResult)
		{
			return this.ExecuteGetFileCopyInfo(ref arrSources, ref strResult);
		}
		
		
		/// <summary>
		/// public implementation of the interface function to get the list of files to delete
		/// </summary>
		/// <param name="arrSources">list of selected file/directory full paths in the current pane</param>
		public bool ExecuteGetFileDeleteInfo(ref List<string> arrSources)
		{
			arrSources.Clear();
			try 
			{
				this.ActivePanel.ItemGetSelected(arrSources);
				
				return arrSources.Count>0;
			} 
			catch 
			{
			}
			return false;
		}

		private void ExecuteViewFile()
		{
			string strFocusedPath = "";
			this.ActivePanel.ItemGetFocused(ref strFocusedPath);
			if (strFocusedPath != null & strFocusedPath.Length > 0) EventsManager.Main.ShowView(this.ID, strFocusedPath, "");
		}

		private void ExecuteSearchFiles()
		{
			string strTargetDir = "";
			if (this.ActivePanel.Item.ItemType == ItemTypes.Folder || this.ActivePanel.Item.ItemType == ItemTypes.Drive || this.ActivePanel.Item.ItemType == ItemTypes.Network ) 
			{
				//only work for directories and drives
				strTargetDir= this.ActivePanel.Item.Names.FullName;
			}
			EventsManager.Main.ShowSearch(this.ID, strTargetDir);
		}

		private void ExecuteCreateFolder()
		{
			string DefParentPath = this.ActivePanel.Item.Names.FullName;
			string DefPath = Path.Combine(DefParentPath, "New Folder");
			if (Directory.Exists(DefPath))
			{
				int iNdx = 1;
				string DefPath1 = DefPath + " " + iNdx .ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
				while (Directory.Exists(DefPath1))
				{
					iNdx = iNdx + 1;
					DefPath1 = DefPath + " " + iNdx.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
				}
				DefPath = DefPath1;
			}
			try
			{
				DirectoryInfo DirsNew = Directory.CreateDirectory(DefPath);
				this.ActivePanel.ItemSetFocused(DirsNew.Name);
			}
			catch
			{
			}
		}

		private void ExecuteCreateFile()
		{
			string DefPath = Path.Combine(this.ActivePanel.Item.Names.FullName, "New Text File");
			string DefPath1 = DefPath + ".txt";
			for (int iNdx = 1; File.Exists(DefPath1) || Directory.Exists(DefPath1); iNdx++)
				DefPath1 = DefPath + " " + iNdx.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ".txt";
			try
			{
				File.Create(DefPath1).Close();
				this.ActivePanel.ItemSetFocused(Path.GetFileName(DefPath1));
			}
			catch
			{
			}
		}

		private void ExecuteFilesCopy(bool bMove)
		{
			List<string> arrSources = new List<string>();
			string strTarget = "";
			if (!this.ExecuteGetFileCopyInfo(ref arrSources, ref strTarget))
				return;
			if (bMove)
				EventsManager.Main.FilesMove(arrSources, strTarget);
			else
				EventsManager.Main.FilesCopy(arrSources, strTarget);
		}

		private void ExecuteFilesDelete()
		{
			List<string> arrSources = new List<string>();
			if (this.ExecuteGetFileDeleteInfo(ref arrSources))
				EventsManager.Main.FilesDelete(arrSources, true);
		}

		// the top most root view of the current location
		private void ExecuteMoveRoot()
		{
			ItemBase oItem = this.ActivePanel.Item;
			if (oItem.ItemType == ItemTypes.Virtual)
				this.ActivePanel.ItemSetCurrent(SE.IO.Common.Desktop, true);
			else if (oItem.ItemType == ItemTypes.Network || SE.IO.Common.IsNetworkResource(oItem.Names.FullName))
				this.ActivePanel.ItemSetCurrent(SE.IO.Common.MyNetworkPlaces, true);
			else
				this.ActivePanel.ItemSetCurrent(SE.IO.Common.MyComputer, true);
		}

		#endregion
	}
}
