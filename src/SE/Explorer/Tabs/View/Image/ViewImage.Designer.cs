namespace SE.Explorer.Tabs.View.Image
{
	partial class ViewImage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose ( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewImage));
			this.toolStripView = new SE.Controls.Strips.ToolStripCustom();
			this.toolButtonViews = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButtonViewFileListHide = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonViewDetailsFull = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonViewThumbnailsSmall = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonViewThumbnailsLarge = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonPrev = new System.Windows.Forms.ToolStripButton();
			this.toolButtonNext = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonSlideshow = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonShrinkToFit = new System.Windows.Forms.ToolStripButton();
			this.toolButtonActualSize = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.toolButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolButtonSetWallpaper = new System.Windows.Forms.ToolStripSplitButton();
			this.toolButtonSetWallpaperShrink = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonSetWallpaperStretch = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonSetWallpaperCenter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonSetWallpaperTile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
			this.toolStatusValue1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStatusValue2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new SE.Controls.SplitContainer();
			this.listViewImages1 = new ListViewImages();
			this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new SE.Controls.PictureBox();
			this.labelBorder2 = new System.Windows.Forms.Label();
			this.toolStripView.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuAction.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripView
			// 
			this.toolStripView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolButtonViews,
			this.toolSeparator0,
			this.toolButtonPrev,
			this.toolButtonNext,
			this.toolSeparator1,
			this.toolButtonSlideshow,
			this.toolSeparator2,
			this.toolButtonShrinkToFit,
			this.toolButtonActualSize,
			this.toolSeparator3,
			this.toolButtonZoomOut,
			this.toolButtonZoomIn,
			this.toolButtonSetWallpaper,
			this.toolSeparator4});
			this.toolStripView.Location = new System.Drawing.Point(0, 0);
			this.toolStripView.Name = "toolStripView";
			this.toolStripView.Padding = new System.Windows.Forms.Padding(0);
			this.toolStripView.Size = new System.Drawing.Size(633, 25);
			this.toolStripView.TabIndex = 2;
			this.toolStripView.Text = "Navigation";
			// 
			// toolButtonViews
			// 
			this.toolButtonViews.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolButtonViewFileListHide,
			this.toolButtonViewSeparator0,
			this.toolButtonViewDetailsFull,
			this.toolButtonViewSeparator1,
			this.toolButtonViewThumbnailsSmall,
			this.toolButtonViewThumbnailsLarge});
			this.toolButtonViews.Image = SE.Controls.Properties.Resources.ViewType;
			this.toolButtonViews.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonViews.Name = "toolButtonViews";
			this.toolButtonViews.Size = new System.Drawing.Size(103, 22);
			this.toolButtonViews.Text = "Show Image Files";
			// 
			// toolButtonViewFileListHide
			// 
			this.toolButtonViewFileListHide.Name = "toolButtonViewFileListHide";
			this.toolButtonViewFileListHide.Size = new System.Drawing.Size(204, 22);
			this.toolButtonViewFileListHide.Text = "Hide Image Files";
			this.toolButtonViewFileListHide.Click += new System.EventHandler(this.toolButtonViewFileListHide_Click);
			// 
			// toolButtonViewSeparator0
			// 
			this.toolButtonViewSeparator0.Name = "toolButtonViewSeparator0";
			this.toolButtonViewSeparator0.Size = new System.Drawing.Size(201, 6);
			// 
			// toolButtonViewDetailsFull
			// 
			this.toolButtonViewDetailsFull.Name = "toolButtonViewDetailsFull";
			this.toolButtonViewDetailsFull.Size = new System.Drawing.Size(204, 22);
			this.toolButtonViewDetailsFull.Text = "Show Files Details";
			this.toolButtonViewDetailsFull.Click += new System.EventHandler(this.toolButtonViewDetailsFull_Click);
			// 
			// toolButtonViewSeparator1
			// 
			this.toolButtonViewSeparator1.Name = "toolButtonViewSeparator1";
			this.toolButtonViewSeparator1.Size = new System.Drawing.Size(201, 6);
			// 
			// toolButtonViewThumbnailsSmall
			// 
			this.toolButtonViewThumbnailsSmall.Name = "toolButtonViewThumbnailsSmall";
			this.toolButtonViewThumbnailsSmall.Size = new System.Drawing.Size(204, 22);
			this.toolButtonViewThumbnailsSmall.Text = "Show Thumbnails : Small";
			this.toolButtonViewThumbnailsSmall.Click += new System.EventHandler(this.toolButtonViewThumbnailsSmall_Click);
			// 
			// toolButtonViewThumbnailsLarge
			// 
			this.toolButtonViewThumbnailsLarge.Name = "toolButtonViewThumbnailsLarge";
			this.toolButtonViewThumbnailsLarge.Size = new System.Drawing.Size(204, 22);
			this.toolButtonViewThumbnailsLarge.Text = "Show Thumbnails : Large";
			this.toolButtonViewThumbnailsLarge.Click += new System.EventHandler(this.toolButtonViewThumbnailsLarge_Click);
			// 
			// toolSeparator0
			// 
			this.toolSeparator0.Name = "toolSeparator0";
			this.toolSeparator0.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButtonPrev
			// 
			this.toolButtonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonPrev.Image = SE.Controls.Properties.Resources.PlayerPrev;
			this.toolButtonPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonPrev.Name = "toolButtonPrev";
			this.toolButtonPrev.Size = new System.Drawing.Size(23, 22);
			this.toolButtonPrev.Text = "Previous Image";
			this.toolButtonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolButtonPrev.ToolTipText = "Previous Image (Left Arrow)";
			this.toolButtonPrev.Click += new System.EventHandler(this.toolButtonPrev_Click);
			// 
			// toolButtonNext
			// 
			this.toolButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonNext.Image = SE.Controls.Properties.Resources.PlayerNext;
			this.toolButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonNext.Name = "toolButtonNext";
			this.toolButtonNext.Size = new System.Drawing.Size(23, 22);
			this.toolButtonNext.Text = "Next Image";
			this.toolButtonNext.ToolTipText = "Next Image (Right Arrow)";
			this.toolButtonNext.Click += new System.EventHandler(this.toolButtonNext_Click);
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Name = "toolSeparator1";
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButtonSlideshow
			// 
			this.toolButtonSlideshow.Image = SE.Controls.Properties.Resources.PlayerPlay;
			this.toolButtonSlideshow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonSlideshow.Name = "toolButtonSlideshow";
			this.toolButtonSlideshow.Size = new System.Drawing.Size(74, 22);
			this.toolButtonSlideshow.Text = "Slideshow";
			this.toolButtonSlideshow.ToolTipText = "Open slideshow";
			this.toolButtonSlideshow.Click += new System.EventHandler(this.toolButtonSlideshow_Click);
			// 
			// toolSeparator2
			// 
			this.toolSeparator2.Name = "toolSeparator2";
			this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButtonShrinkToFit
			// 
			this.toolButtonShrinkToFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonShrinkToFit.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonShrinkToFit.Image")));
			this.toolButtonShrinkToFit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonShrinkToFit.Name = "toolButtonShrinkToFit";
			this.toolButtonShrinkToFit.Size = new System.Drawing.Size(23, 22);
			this.toolButtonShrinkToFit.Text = "Best Fit";
			this.toolButtonShrinkToFit.ToolTipText = "Best Fit (Ctrl+B)";
			this.toolButtonShrinkToFit.Click += new System.EventHandler(this.toolButtonShrinkToFit_Click);
			// 
			// toolButtonActualSize
			// 
			this.toolButtonActualSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonActualSize.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonActualSize.Image")));
			this.toolButtonActualSize.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonActualSize.Name = "toolButtonActualSize";
			this.toolButtonActualSize.Size = new System.Drawing.Size(23, 22);
			this.toolButtonActualSize.Text = "Actual Size";
			this.toolButtonActualSize.ToolTipText = "Actual Size (Ctrl+A)";
			this.toolButtonActualSize.Click += new System.EventHandler(this.toolButtonActualSize_Click);
			// 
			// toolSeparator3
			// 
			this.toolSeparator3.Name = "toolSeparator3";
			this.toolSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButtonZoomOut
			// 
			this.toolButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonZoomOut.Image")));
			this.toolButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonZoomOut.Name = "toolButtonZoomOut";
			this.toolButtonZoomOut.Size = new System.Drawing.Size(23, 22);
			this.toolButtonZoomOut.Text = "Zoom Out";
			this.toolButtonZoomOut.ToolTipText = "Zoom Out (-)";
			this.toolButtonZoomOut.Click += new System.EventHandler(this.toolButtonZoomOut_Click);
			// 
			// toolButtonZoomIn
			// 
			this.toolButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonZoomIn.Image")));
			this.toolButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonZoomIn.Name = "toolButtonZoomIn";
			this.toolButtonZoomIn.Size = new System.Drawing.Size(23, 22);
			this.toolButtonZoomIn.Text = "Zoom In";
			this.toolButtonZoomIn.ToolTipText = "Zoom In (+)";
			this.toolButtonZoomIn.Click += new System.EventHandler(this.toolButtonZoomIn_Click);
			// 
			// toolButtonSetWallpaper
			// 
			this.toolButtonSetWallpaper.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolButtonSetWallpaper.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonSetWallpaper.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolButtonSetWallpaperShrink,
			this.toolButtonSetWallpaperStretch,
			this.toolButtonSetWallpaperCenter,
			this.toolButtonSetWallpaperTile});
			this.toolButtonSetWallpaper.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonSetWallpaper.Image")));
			this.toolButtonSetWallpaper.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonSetWallpaper.Name = "toolButtonSetWallpaper";
			this.toolButtonSetWallpaper.Size = new System.Drawing.Size(105, 22);
			this.toolButtonSetWallpaper.Text = "Set As Wallpaper";
			this.toolButtonSetWallpaper.ButtonClick += new System.EventHandler(this.toolButtonSetWallpaper_ButtonClick);
			// 
			// toolButtonSetWallpaperShrink
			// 
			this.toolButtonSetWallpaperShrink.Name = "toolButtonSetWallpaperShrink";
			this.toolButtonSetWallpaperShrink.Size = new System.Drawing.Size(120, 22);
			this.toolButtonSetWallpaperShrink.Text = "Shrink";
			this.toolButtonSetWallpaperShrink.Click += new System.EventHandler(this.toolButtonSetWallpaperShrink_Click);
			// 
			// toolButtonSetWallpaperStretch
			// 
			this.toolButtonSetWallpaperStretch.Name = "toolButtonSetWallpaperStretch";
			this.toolButtonSetWallpaperStretch.Size = new System.Drawing.Size(120, 22);
			this.toolButtonSetWallpaperStretch.Text = "Stretch";
			this.toolButtonSetWallpaperStretch.Click += new System.EventHandler(this.toolButtonSetWallpaperStretch_Click);
			// 
			// toolButtonSetWallpaperCenter
			// 
			this.toolButtonSetWallpaperCenter.Name = "toolButtonSetWallpaperCenter";
			this.toolButtonSetWallpaperCenter.Size = new System.Drawing.Size(120, 22);
			this.toolButtonSetWallpaperCenter.Text = "Center";
			this.toolButtonSetWallpaperCenter.Click += new System.EventHandler(this.toolButtonSetWallpaperCenter_Click);
			// 
			// toolButtonSetWallpaperTile
			// 
			this.toolButtonSetWallpaperTile.Name = "toolButtonSetWallpaperTile";
			this.toolButtonSetWallpaperTile.Size = new System.Drawing.Size(120, 22);
			this.toolButtonSetWallpaperTile.Text = "Tile";
			this.toolButtonSetWallpaperTile.Click += new System.EventHandler(this.toolButtonSetWallpaperTile_Click);
			// 
			// toolSeparator4
			// 
			this.toolSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolSeparator4.Name = "toolSeparator4";
			this.toolSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStatusValue1,
			this.toolStatusValue2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 418);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(633, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 6;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStatusValue1
			// 
			this.toolStatusValue1.Name = "toolStatusValue1";
			this.toolStatusValue1.Size = new System.Drawing.Size(614, 17);
			this.toolStatusValue1.Spring = true;
			this.toolStatusValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStatusValue2
			// 
			this.toolStatusValue2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStatusValue2.Name = "toolStatusValue2";
			this.toolStatusValue2.Size = new System.Drawing.Size(4, 17);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel1.Controls.Add(this.listViewImages1);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1MinSize = 120;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
			this.splitContainer1.Panel2.Controls.Add(this.labelBorder2);
			this.splitContainer1.Size = new System.Drawing.Size(633, 393);
			this.splitContainer1.SplitterDistance = 252;
			this.splitContainer1.TabIndex = 7;
			this.splitContainer1.TabStop = false;
			// 
			// listViewImages1
			// 
			this.listViewImages1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewImages1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewImages1.ContextMenuStrip = this.contextMenuAction;
			this.listViewImages1.FullRowSelect = true;
			this.listViewImages1.Location = new System.Drawing.Point(3, 2);
			this.listViewImages1.Name = "listViewImages1";
			this.listViewImages1.SelectedIndex = -1;
			this.listViewImages1.Size = new System.Drawing.Size(247, 391);
			this.listViewImages1.TabIndex = 6;
			this.listViewImages1.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.Standard;
			this.listViewImages1.UseCompatibleStateImageBehavior = false;
			this.listViewImages1.SelectedIndexChanged += new System.EventHandler(this.listViewImages1_SelectedIndexChanged);
			this.listViewImages1.MouseEnter += new System.EventHandler(this.listViewImages1_MouseEnter);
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
			this.contextMenuAction.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuAction_Opening);
			// 
			// contextMenuActionOpen
			// 
			this.contextMenuActionOpen.Name = "contextMenuActionOpen";
			this.contextMenuActionOpen.Size = new System.Drawing.Size(186, 22);
			this.contextMenuActionOpen.Text = "Open in File Manager";
			this.contextMenuActionOpen.Click += new System.EventHandler(this.contextMenuActionOpen_Click);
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
			this.contextMenuFileCopy.Click += new System.EventHandler(this.contextMenuFileCopy_Click);
			// 
			// contextMenuFileMove
			// 
			this.contextMenuFileMove.Name = "contextMenuFileMove";
			this.contextMenuFileMove.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileMove.Text = "Move";
			this.contextMenuFileMove.Click += new System.EventHandler(this.contextMenuFileMove_Click);
			// 
			// contextMenuFileDelete
			// 
			this.contextMenuFileDelete.Name = "contextMenuFileDelete";
			this.contextMenuFileDelete.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileDelete.Text = "Delete";
			this.contextMenuFileDelete.Click += new System.EventHandler(this.contextMenuFileDelete_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Window;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(252, 393);
			this.label1.TabIndex = 11;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox1.CenterX = -100000000D;
			this.pictureBox1.CenterY = -100000000D;
			this.pictureBox1.Location = new System.Drawing.Point(1, 1);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(375, 392);
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = "pictureBox1";
			this.pictureBox1.Zoom = 0.05D;
			// 
			// labelBorder2
			// 
			this.labelBorder2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder2.Location = new System.Drawing.Point(0, 0);
			this.labelBorder2.Name = "labelBorder2";
			this.labelBorder2.Size = new System.Drawing.Size(377, 393);
			this.labelBorder2.TabIndex = 10;
			// 
			// ViewImage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStripView);
			this.Controls.Add(this.statusStrip1);
			this.Name = "ViewImage";
			this.Size = new System.Drawing.Size(633, 440);
			this.toolStripView.ResumeLayout(false);
			this.toolStripView.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuAction.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private SE.Controls.Strips.ToolStripCustom toolStripView;
		private System.Windows.Forms.ToolStripButton toolButtonShrinkToFit;
		private System.Windows.Forms.ToolStripButton toolButtonActualSize;
		private System.Windows.Forms.ToolStripSeparator toolSeparator2;
		private System.Windows.Forms.ToolStripButton toolButtonZoomIn;
		private System.Windows.Forms.ToolStripButton toolButtonZoomOut;
		private SE.Controls.Strips.StatusStripCustom statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue2;
		private SE.Controls.SplitContainer splitContainer1;
		private SE.Controls.PictureBox pictureBox1;
		private System.Windows.Forms.ToolStripButton toolButtonPrev;
		private System.Windows.Forms.ToolStripButton toolButtonNext;
		private System.Windows.Forms.ToolStripSeparator toolSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolSeparator0;
		private System.Windows.Forms.ToolStripSeparator toolSeparator3;
		private System.Windows.Forms.ToolStripSplitButton toolButtonSetWallpaper;
		private System.Windows.Forms.ToolStripMenuItem toolButtonSetWallpaperStretch;
		private System.Windows.Forms.ToolStripMenuItem toolButtonSetWallpaperCenter;
		private System.Windows.Forms.ToolStripMenuItem toolButtonSetWallpaperTile;
		private System.Windows.Forms.ToolStripMenuItem toolButtonSetWallpaperShrink;
		private ListViewImages listViewImages1;
		private System.Windows.Forms.Label labelBorder2;
		private System.Windows.Forms.ToolStripButton toolButtonSlideshow;
		private System.Windows.Forms.ToolStripSeparator toolSeparator4;
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
		private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
		private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
		private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator2;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileCopy;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileMove;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileDelete;
		private System.Windows.Forms.ToolStripDropDownButton toolButtonViews;
		private System.Windows.Forms.ToolStripMenuItem toolButtonViewDetailsFull;
		private System.Windows.Forms.ToolStripSeparator toolButtonViewSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolButtonViewThumbnailsSmall;
		private System.Windows.Forms.ToolStripMenuItem toolButtonViewThumbnailsLarge;
		private System.Windows.Forms.ToolStripMenuItem toolButtonViewFileListHide;
		private System.Windows.Forms.ToolStripSeparator toolButtonViewSeparator0;
	}
}
