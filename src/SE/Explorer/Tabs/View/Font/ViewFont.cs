/*
 * A font viewer tab that lists the .ttf files near an opened file and shows the selected font
 * either as sample strings or as a character map. Open fills the list through FindFilesNear and
 * then loads the selected entry with OpenFile. After that, the Prev/Next buttons and arrow keys
 * move the list's SelectedIndex, and the list's selection-change handler calls OpenFile to load
 * the new font. Both views sit in the same rectangle inside labelBorder2, so which one the user
 * sees depends only on which was last brought to front.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SE.Controls.Fonts;
namespace SE.Explorer.Tabs.View.Font
{
	public class ViewFont : SE.Explorer.Tabs.View.ExplorerWindowFileViewBase
	{
		private System.ComponentModel.IContainer components = null;
		private SE.Controls.Strips.ToolStripCustom toolStripButtons;
		private SE.Controls.Fonts.ViewStrings viewStrings;
		private SE.Controls.Strips.StatusStripCustom statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue2;
		private SE.Controls.SplitContainer splitContainer1;
		private SE.Explorer.Tabs.View.Image.ListViewImages listViewFiles;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.Label labelBorder1;
		private System.Windows.Forms.Label labelBorder2;
		private System.Windows.Forms.ToolStripButton toolButtonShowFiles;
		private System.Windows.Forms.ToolStripSeparator toolSeparator0;
		private System.Windows.Forms.ToolStripButton toolStripButtonStrings;
		private SE.Controls.Fonts.ViewCharMap viewCharMap;
		private System.Windows.Forms.ToolStripButton toolStripButtonCharMap;
		private System.Windows.Forms.ToolStripButton toolButtonPrev;
		private System.Windows.Forms.ToolStripButton toolButtonNext;
		private System.Windows.Forms.ToolStripSeparator toolSeparator3;

		/// <summary>
		/// Shared by OpenFile, which asks it for a PrivateFontCollection by path and then for that
		/// collection's display name.
		/// </summary>
		private SE.Controls.Fonts.FontManager m_oFontManager = new FontManager();

		#region Initialize

		public ViewFont()
		{
			InitializeComponent();

			#region Strings

			viewStrings.BackColor = SystemColors.Window;
			// Insets the view one pixel on each side so the Fixed3D border of labelBorder2 stays
			// visible. Because the label is docked Fill and the view is anchored on all sides, the
			// view follows the panel when it resizes. This replaces the position and size set
			// during component setup.
			viewStrings.Location = new Point( labelBorder2.Location.X + 1, labelBorder2.Location.Y + 1 );
			viewStrings.Size = new Size(  labelBorder2.Width - 2, labelBorder2.Height - 2 );
			viewStrings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// Starts with the strings view on top, which matches the Quick View button being
			// checked at setup.
			viewStrings.BringToFront();

			#endregion

			#region Character Map

			viewCharMap.BackColor = SystemColors.Window;
			viewCharMap.Location = new Point( labelBorder2.Location.X + 1, labelBorder2.Location.Y + 1 );
			viewCharMap.Size = new Size(  labelBorder2.Width - 2, labelBorder2.Height - 2 );
			viewCharMap.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			#endregion

			#region Font Files List

			// Gives the list the same one-pixel inset inside labelBorder1.
			listViewFiles.Location = new Point( labelBorder1.Location.X + 1, labelBorder1.Location.Y + 1 );
			listViewFiles.Size = new Size( labelBorder1.Width - 2, labelBorder1.Height - 2 );

			listViewFiles.MultiSelect = false;
			listViewFiles.HideSelection = false;
			
			// Overrides the Standard type assigned during component setup.
			listViewFiles.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.DetailsNameAndIconOnly;
			listViewFiles.FullRowSelect = true;
			listViewFiles.HeaderStyle = ColumnHeaderStyle.None;

			listViewFiles.OptionsLoad( SE.Explorer.Classes.Options.Main );

			#endregion
		}

		#endregion

		#region Class::Clean Up

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewFont));
			this.toolStripButtons = new SE.Controls.Strips.ToolStripCustom();
			this.toolButtonShowFiles = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonPrev = new System.Windows.Forms.ToolStripButton();
			this.toolButtonNext = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonStrings = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCharMap = new System.Windows.Forms.ToolStripButton();
			this.viewStrings = new SE.Controls.Fonts.ViewStrings();
			this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
			this.toolStatusValue1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStatusValue2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new SE.Controls.SplitContainer();
			this.listViewFiles = new SE.Explorer.Tabs.View.Image.ListViewImages();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.labelBorder1 = new System.Windows.Forms.Label();
			this.viewCharMap = new SE.Controls.Fonts.ViewCharMap();
			this.labelBorder2 = new System.Windows.Forms.Label();
			this.toolStripButtons.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripButtons
			// 
			this.toolStripButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonShowFiles,
            this.toolSeparator0,
            this.toolButtonPrev,
            this.toolButtonNext,
            this.toolSeparator3,
            this.toolStripButtonStrings,
            this.toolStripButtonCharMap});
			this.toolStripButtons.Location = new System.Drawing.Point(0, 0);
			this.toolStripButtons.Name = "toolStripButtons";
			this.toolStripButtons.Padding = new System.Windows.Forms.Padding(0);
			this.toolStripButtons.Size = new System.Drawing.Size(704, 25);
			this.toolStripButtons.TabIndex = 0;
			this.toolStripButtons.Text = "Navigation";
			// 
			// toolButtonShowFiles
			// 
			this.toolButtonShowFiles.Checked = true;
			this.toolButtonShowFiles.CheckOnClick = true;
			this.toolButtonShowFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolButtonShowFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonShowFiles.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonShowFiles.Image")));
			this.toolButtonShowFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonShowFiles.Name = "toolButtonShowFiles";
			this.toolButtonShowFiles.Size = new System.Drawing.Size(86, 22);
			this.toolButtonShowFiles.Text = "Show Font Files";
			this.toolButtonShowFiles.Click += new System.EventHandler(this.toolButtonShowFiles_Click);
			// 
			// toolSeparator0
			// 
			this.toolSeparator0.Name = "toolSeparator0";
			this.toolSeparator0.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButtonPrev
			// 
			this.toolButtonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonPrev.Image = global::SE.Controls.Properties.Resources.PlayerPrev;
			this.toolButtonPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonPrev.Name = "toolButtonPrev";
			this.toolButtonPrev.Size = new System.Drawing.Size(23, 22);
			this.toolButtonPrev.Text = "Previous File";
			this.toolButtonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolButtonPrev.Click += new System.EventHandler(this.toolButtonPrev_Click);
			// 
			// toolButtonNext
			// 
			this.toolButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonNext.Image = global::SE.Controls.Properties.Resources.PlayerNext;
			this.toolButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonNext.Name = "toolButtonNext";
			this.toolButtonNext.Size = new System.Drawing.Size(23, 22);
			this.toolButtonNext.Text = "Next File";
			this.toolButtonNext.Click += new System.EventHandler(this.toolButtonNext_Click);
			// 
			// toolSeparator3
			// 
			this.toolSeparator3.Name = "toolSeparator3";
			this.toolSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonStrings
			// 
			this.toolStripButtonStrings.Checked = true;
			this.toolStripButtonStrings.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonStrings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonStrings.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStrings.Image")));
			this.toolStripButtonStrings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonStrings.Name = "toolStripButtonStrings";
			this.toolStripButtonStrings.Size = new System.Drawing.Size(65, 22);
			this.toolStripButtonStrings.Text = "Quick View";
			this.toolStripButtonStrings.Click += new System.EventHandler(this.toolStripButtonStrings_Click);
			// 
			// toolStripButtonCharMap
			// 
			this.toolStripButtonCharMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonCharMap.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCharMap.Image")));
			this.toolStripButtonCharMap.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCharMap.Name = "toolStripButtonCharMap";
			this.toolStripButtonCharMap.Size = new System.Drawing.Size(81, 22);
			this.toolStripButtonCharMap.Text = "Character Map";
			this.toolStripButtonCharMap.Click += new System.EventHandler(this.toolStripButtonCharMap_Click);
			// 
			// viewStrings
			// 
			this.viewStrings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.viewStrings.BackColor = System.Drawing.SystemColors.Control;
			this.viewStrings.Location = new System.Drawing.Point(58, 88);
			this.viewStrings.Name = "viewStrings";
			this.viewStrings.Size = new System.Drawing.Size(129, 132);
			this.viewStrings.TabIndex = 1;
			this.viewStrings.TabStop = false;
			this.viewStrings.Text = "The quick brown fox jumps over the lazy dog";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStatusValue1,
            this.toolStatusValue2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 426);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(704, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStatusValue1
			// 
			this.toolStatusValue1.Name = "toolStatusValue1";
			this.toolStatusValue1.Size = new System.Drawing.Size(685, 17);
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
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listViewFiles);
			this.splitContainer1.Panel1.Controls.Add(this.labelBorder1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.viewCharMap);
			this.splitContainer1.Panel2.Controls.Add(this.viewStrings);
			this.splitContainer1.Panel2.Controls.Add(this.labelBorder2);
			this.splitContainer1.Size = new System.Drawing.Size(704, 401);
			this.splitContainer1.SplitterDistance = 228;
			this.splitContainer1.TabIndex = 12;
			this.splitContainer1.TabStop = false;
			// 
			// listViewFiles
			// 
			this.listViewFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName});
			this.listViewFiles.Location = new System.Drawing.Point(1, 1);
			this.listViewFiles.Name = "listViewFiles";
			this.listViewFiles.SelectedIndex = -1;
			this.listViewFiles.Size = new System.Drawing.Size(226, 398);
			this.listViewFiles.TabIndex = 0;
			this.listViewFiles.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.Standard;
			this.listViewFiles.UseCompatibleStateImageBehavior = false;
			this.listViewFiles.View = System.Windows.Forms.View.Details;
			this.listViewFiles.SelectedIndexChanged += new System.EventHandler(this.listViewFiles_SelectedIndexChanged);
			// 
			// columnName
			// 
			this.columnName.Text = "FileName";
			this.columnName.Width = 175;
			// 
			// labelBorder1
			// 
			this.labelBorder1.BackColor = System.Drawing.SystemColors.Window;
			this.labelBorder1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder1.Location = new System.Drawing.Point(0, 0);
			this.labelBorder1.Name = "labelBorder1";
			this.labelBorder1.Size = new System.Drawing.Size(228, 401);
			this.labelBorder1.TabIndex = 10;
			// 
			// viewCharMap
			// 
			this.viewCharMap.AutoScroll = true;
			this.viewCharMap.AutoScrollMinSize = new System.Drawing.Size(140, 573475);
			this.viewCharMap.BackColor = System.Drawing.SystemColors.Control;
			this.viewCharMap.Location = new System.Drawing.Point(223, 88);
			this.viewCharMap.Name = "viewCharMap";
			this.viewCharMap.Size = new System.Drawing.Size(147, 132);
			this.viewCharMap.TabIndex = 12;
			this.viewCharMap.TabStop = false;
			// 
			// labelBorder2
			// 
			this.labelBorder2.BackColor = System.Drawing.SystemColors.Window;
			this.labelBorder2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder2.Location = new System.Drawing.Point(0, 0);
			this.labelBorder2.Name = "labelBorder2";
			this.labelBorder2.Size = new System.Drawing.Size(472, 401);
			this.labelBorder2.TabIndex = 11;
			// 
			// ViewFont
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStripButtons);
			this.Name = "ViewFont";
			this.Size = new System.Drawing.Size(704, 448);
			this.toolStripButtons.ResumeLayout(false);
			this.toolStripButtons.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Interface implementations

		#region Widgets::Command Handlers

		private void toolButtonShowFiles_Click( object sender, EventArgs e )
		{
			// CheckOnClick has already flipped Checked before Click runs, so an unchecked button
			// collapses the file-list panel.
			splitContainer1.Panel1Collapsed = !toolButtonShowFiles.Checked;
		}
		
		private void toolButtonPrev_Click( object sender, EventArgs e )
		{
			// Wraps to the end: adding Count keeps the value non-negative. With Count 5 and index
			// 0, (5+0-1)%5 = 4; with no selection (-1) it gives 3.
			if ( listViewFiles.Items.Count > 0 )
				listViewFiles.SelectedIndex = ( listViewFiles.Items.Count + listViewFiles.SelectedIndex - 1 ) % listViewFiles.Items.Count;
		}
		
		private void toolButtonNext_Click( object sender, EventArgs e )
		{
			// Wraps to the start: with Count 5 and index 4, (5+4+1)%5 = 0; with no selection (-1)
			// it also gives 0.
			if ( listViewFiles.Items.Count > 0 )
				listViewFiles.SelectedIndex = ( listViewFiles.Items.Count + listViewFiles.SelectedIndex + 1 ) % listViewFiles.Items.Count;
		}

		/// <summary>
		/// These two buttons lack CheckOnClick, so each handler sets both check marks itself to
		/// keep exactly one mode checked.
		/// </summary>
		private void toolStripButtonStrings_Click( object sender, EventArgs e )
		{
			viewStrings.BringToFront();

			toolStripButtonStrings.Checked = true;
			toolStripButtonCharMap.Checked = false;
		}

		private void toolStripButtonCharMap_Click( object sender, EventArgs e )
		{
			viewCharMap.BringToFront();

			toolStripButtonStrings.Checked = false;
			toolStripButtonCharMap.Checked = true;
		}
		
		private void listViewFiles_SelectedIndexChanged( object sender, EventArgs e )
		{
			OpenFile( listViewFiles.SelectedIndex );
		}

		#endregion

		/// <summary>
		/// Any exception from the base open, the search or the font load ends as a false return.
		/// </summary>
		public override bool Open( string strFullName )
		{
			try
			{
				base.Open( strFullName );

				if ( !FindFilesNear( strFullName ) )
					return false;

				return OpenFile( listViewFiles.SelectedIndex );
			}
			catch {}

			return false;
		}

		public override bool ProcessKeyDown( KeyEventArgs oEventArgs )
		{
			// Tab without Ctrl moves focus from a view back to the list. From the list it goes to
			// the character map only in Character Map mode; in Quick View mode the key is still
			// consumed but focus stays on the list.
			if ( !oEventArgs.Control && oEventArgs.KeyCode == Keys.Tab )
			{
				oEventArgs.Handled = true;
				if ( viewCharMap.Focused || viewStrings.Focused )
					listViewFiles.Select();
				else if ( toolStripButtonCharMap.Checked )
					viewCharMap.Select();
				
				return true;
			}
			// A focused character map gets first claim on the key, so the arrows it uses do not
			// switch files.
			if ( viewCharMap.Focused )
			{
				if ( viewCharMap.ProcessKeyDown( oEventArgs ) )
					return true;
			}
			// Left/Up and Right/Down step through the files with the same wrap-around as the
			// toolbar buttons.
			if ( oEventArgs.KeyCode == Keys.Left || oEventArgs.KeyCode == Keys.Up )
			{
				oEventArgs.Handled = true;
				toolButtonPrev_Click( this, null );
				return true;
			}
			else if ( oEventArgs.KeyCode == Keys.Right || oEventArgs.KeyCode == Keys.Down )
			{
				oEventArgs.Handled = true;
				toolButtonNext_Click( this, null );
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Returns false without changing the status bar when the index is out of range, the item
		/// has no Tag, the font manager returns null or either view rejects the fonts. Because of
		/// ||, the character map is not opened when the strings view fails.
		/// </summary>
		private bool OpenFile( int nFileIndex )
		{
			if ( nFileIndex < 0 || nFileIndex >= listViewFiles.Items.Count )
				return false;

			if ( null == listViewFiles.Items[ nFileIndex ].Tag )
				return false;

			SE.IO.Items.ItemBase oItem = listViewFiles.Items[ nFileIndex ].Tag as SE.IO.Items.ItemBase;

			string strFullName = oItem.Names.FullName;

			System.Drawing.Text.PrivateFontCollection oFonts = m_oFontManager.GetFont( strFullName );

			if ( null == oFonts )
				return false;

			if ( !viewStrings.Open( oFonts ) || !viewCharMap.Open( oFonts ) )
				return false;
				
			listViewFiles.EnsureVisible( nFileIndex );
			listViewFiles.Items[ nFileIndex ].Focused = true;
			listViewFiles.Focus();
			listViewFiles.Select();

			toolStatusValue1.Text = strFullName;
			toolStatusValue2.Text = m_oFontManager.GetFontName( oFonts );

			return true;
		}

		/// <summary>
		/// Rebuilds the list inside BeginUpdate/EndUpdate from the .ttf search around the given
		/// path, then selects the index the search reports.
		/// </summary>
		private bool FindFilesNear( string strFilePath )
		{
			SE.IO.File.Searching.FileList oFileNames = SE.IO.File.Searching.FileExtensionSearcher.Search( strFilePath, ".ttf" );

			listViewFiles.BeginUpdate();
			listViewFiles.ItemsClear();

			for ( int nFileIndex = 0; nFileIndex < oFileNames.Count; nFileIndex ++ )
				listViewFiles.AddItem( oFileNames[ nFileIndex ].Name, oFileNames[ nFileIndex ].FilePath, null );
			
			listViewFiles.SelectItem( oFileNames.SelectedIndex );
			listViewFiles.EndUpdate( SE.Explorer.Tabs.Management.FileManager.Panels.List.Views.ViewBase.UpdateTypes.All );

			return true;
		}

		#endregion
	}
}
