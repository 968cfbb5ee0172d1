/*
 * Image viewer tab. Opening a file fills the list with the image files that an extension search
 * returns for that path, and selects the index that search reports. Each list selection change
 * loads that entry into the picture box and refreshes the status bar, so selection is the single
 * path by which an image gets shown. Toolbar buttons, keyboard shortcuts and context menu items
 * all end up in the same handlers. The splitter position and the list view type (or hidden list)
 * are kept under the "ImageView" options node.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using SE.Classes;
using SE.Controls.Strips;
using SE.Explorer.Classes;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.FileManager.Panels.List;
using SE.Explorer.Tabs.Management.FileManager.Panels.List.Views;
using SE.IO;
using SE.IO.File.Searching;
using SE.IO.Items;

namespace SE.Explorer.Tabs.View.Image
{
	public partial class ViewImage : ExplorerWindowFileViewBase
	{
		public ViewImage ()
		{
			this.InitializeComponent ();
			
			// Single selection matters because ExecuteGetCurrentItem returns nothing unless
			// exactly one item is selected. HideSelection false keeps the current image
			// highlighted while focus is elsewhere. The type set here replaces the designer's
			// Standard view and holds until OptionsLoad reads a stored one.
			listViewImages1.MultiSelect = false;
			listViewImages1.HideSelection = false;
			listViewImages1.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.ThumbnailsLarge;
			listViewImages1.OptionsLoad ( SE.Explorer.Classes.Options.Main );
		}

		/// <summary>
		/// The plugin submenu is rebuilt on every opening for the current selection. View is
		/// disabled when no entries were added. Any exception is swallowed so the menu still opens.
		/// </summary>
		private void contextMenuAction_Opening ( object sender, System.ComponentModel.CancelEventArgs e )
		{
			try
			{
				string strSelectedItem = ExecuteGetCurrentItem ( false );
				SE.Explorer.Plugins.PluginsMenu.CreatePluginsMenu ( this.ID,
					contextMenuActionView.DropDownItems,
					strSelectedItem );
				contextMenuActionView.Enabled = contextMenuActionView.DropDownItems.Count > 0;
			}
			catch { }
		}

		private void contextMenuActionOpen_Click ( object sender, EventArgs e )
		{
			string strSelectedItem = ExecuteGetCurrentItem ( false );
			// An empty string is what ExecuteGetCurrentItem returns when there is no single tagged
			// selection, so there is nothing to act on.
			if ( strSelectedItem.Length < 1 )
				return;

			ItemBase item = SE.IO.Common.AppendPath ( strSelectedItem );
			EventsManager.Main.SelectItem ( this.ID, item, true );
		}

		private void contextMenuFileCopy_Click ( object sender, EventArgs e )
		{
			string strSelectedItem = ExecuteGetCurrentItem ( false );
			if ( strSelectedItem.Length < 1 )
				return;
			
			List<string> items = new List<string>();
			items.Add ( strSelectedItem );
			EventsManager.Main.FilesCopy ( items, "" );
		}
		
		private void contextMenuFileMove_Click ( object sender, EventArgs e )
		{
			string strSelectedItem = ExecuteGetCurrentItem ( false );
			if ( strSelectedItem.Length < 1 )
				return;
			
			List<string> items = new List<string>();
			items.Add ( strSelectedItem );
			EventsManager.Main.FilesMove ( items, "" );
		}
		
		private void contextMenuFileDelete_Click ( object sender, EventArgs e )
		{
			string strSelectedItem = ExecuteGetCurrentItem ( false );
			if ( strSelectedItem.Length < 1 )
				return;
			
			List<string> items = new List<string>();
			items.Add ( strSelectedItem );
			EventsManager.Main.FilesDelete ( items, true );
		}

		/// <summary>
		/// Collapsing hides only the list panel. Each of the three view handlers below reopens it,
		/// and OptionsSave stores this state as 0.
		/// </summary>
		private void toolButtonViewFileListHide_Click ( object sender, EventArgs e )
		{
			splitContainer1.Panel1Collapsed = true;
		}

		private void toolButtonViewDetailsFull_Click ( object sender, EventArgs e )
		{
			listViewImages1.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.DetailsSizeAndAttributesAndModified;
			if ( splitContainer1.Panel1Collapsed )
				splitContainer1.Panel1Collapsed = false;
		}

		private void toolButtonViewThumbnailsSmall_Click ( object sender, EventArgs e )
		{
			listViewImages1.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.ThumbnailsSmall;
			if (splitContainer1.Panel1Collapsed)
				splitContainer1.Panel1Collapsed = false;
		}

		private void toolButtonViewThumbnailsLarge_Click ( object sender, EventArgs e )
		{
			listViewImages1.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.ThumbnailsLarge;
			if (splitContainer1.Panel1Collapsed)
				splitContainer1.Panel1Collapsed = false;
		}

		private void toolButtonPrev_Click(object sender, EventArgs e)
		{
			// Only the list selection moves here; the image itself is loaded by the
			// SelectedIndexChanged handler calling OpenFile.
			OpenPrev();
		}

		private void toolButtonNext_Click(object sender, EventArgs e)
		{
			OpenNext();
		}
		
		private void toolButtonShrinkToFit_Click ( object sender, EventArgs e )
		{
			pictureBox1.ZoomShrinkToFit ( true );
		}
		
		private void toolButtonActualSize_Click ( object sender, EventArgs e )
		{
			pictureBox1.ZoomActualSize ( true );
		}
		
		private void toolButtonZoomIn_Click ( object sender, EventArgs e )
		{
			pictureBox1.ZoomIn ( true );
		}
		
		private void toolButtonZoomOut_Click ( object sender, EventArgs e )
		{
			pictureBox1.ZoomOut ( true );
		}
		
		private void toolButtonSetWallpaper_ButtonClick ( object sender, EventArgs e )
		{
			// The split button's own face uses the same Shrink style as its Shrink menu item.
			// FilePath is the image last loaded by OpenFile.
			SE.Classes.Wallpapers.SetWallpaper ( this.pictureBox1.FilePath, SE.Classes.Wallpapers.Style.Shrink );
		}

		private void toolButtonSetWallpaperShrink_Click ( object sender, EventArgs e )
		{
			SE.Classes.Wallpapers.SetWallpaper ( this.pictureBox1.FilePath, SE.Classes.Wallpapers.Style.Shrink );
		}
		
		private void toolButtonSetWallpaperStretch_Click ( object sender, EventArgs e )
		{
			SE.Classes.Wallpapers.SetWallpaper ( this.pictureBox1.FilePath, SE.Classes.Wallpapers.Style.Stretched );
		}
		
		private void toolButtonSetWallpaperCenter_Click ( object sender, EventArgs e )
		{
			SE.Classes.Wallpapers.SetWallpaper ( this.pictureBox1.FilePath, SE.Classes.Wallpapers.Style.Centered );
		}
		
		private void toolButtonSetWallpaperTile_Click ( object sender, EventArgs e )
		{
			SE.Classes.Wallpapers.SetWallpaper ( this.pictureBox1.FilePath, SE.Classes.Wallpapers.Style.Tiled );
		}
		
		private void toolButtonSlideshow_Click ( object sender, EventArgs e )
		{
			// Only items whose Tag is set are passed to the slideshow. The current selection is
			// handed in as the start index and read back after the modal dialog closes, so the
			// list ends on the slideshow's last image. The dialog is skipped when no paths were
			// collected, but its index is still read back.
			FormSlideshow f = new FormSlideshow();
			for ( int i = 0; i < listViewImages1.Items.Count; i ++ )
			{
				if ( null == listViewImages1.Items[i].Tag )
					continue;
				f.Items.Add ( ( listViewImages1.Items[i].Tag as ItemBase ).Names.FullName );
			}
			
			if ( listViewImages1.SelectedIndex >= 0 )
				f.SelectedIndex = listViewImages1.SelectedIndex;
			if ( f.Items.Count > 0 )
				f.ShowDialog ();
			if ( f.SelectedIndex >= 0 )
				listViewImages1.SelectItem ( f.SelectedIndex );
			f.Dispose ();
		}

		private void listViewImages1_SelectedIndexChanged ( object sender, EventArgs e )
		{
			OpenFile ( listViewImages1.SelectedIndex );
		}

		private void listViewImages1_MouseEnter ( object sender, EventArgs e )
		{
			listViewImages1.Focus();
		}

		/// <summary>
		/// FindFilesNear always returns true, so success here depends only on the list being
		/// non-empty. Any exception from the base open or the search yields false.
		/// </summary>
		public override bool Open ( string strFullName )
		{
			try
			{
				base.Open ( strFullName );
				return FindFilesNear ( strFullName ) && listViewImages1.Items.Count > 0;
			}
			catch {}
			return false;
		}
		
		public override bool Close ()
		{
			this.pictureBox1.Close();
			this.listViewImages1.Destroy();
			return true;
		}

		/// <summary>
		/// Enter counts only with no modifiers, while Left, Right, plus and minus match whatever
		/// modifiers are held; for example Ctrl+Left still goes to the previous image. B and A need
		/// Ctrl. Any other key focuses the list and is forwarded to it.
		/// </summary>
		public override bool ProcessKeyDown ( KeyEventArgs oEventArgs )
		{
			if ( false == oEventArgs.Control && false == oEventArgs.Alt && false == oEventArgs.Shift &&
				oEventArgs.KeyCode == Keys.Enter )
			{
				oEventArgs.Handled = true;
				contextMenuActionOpen_Click ( this, null );
				return true;
			}
			else if ( oEventArgs.KeyCode == Keys.Left )
			{
				oEventArgs.Handled = true;
				toolButtonPrev_Click( null, null );
				return true;
			}
			else if ( oEventArgs.KeyCode == Keys.Right )
			{
				oEventArgs.Handled = true;
				toolButtonNext_Click( null, null );
				return true;
			}
			else if ( oEventArgs.KeyCode == Keys.B && oEventArgs.Control )
			{
				oEventArgs.Handled = true;
				this.toolButtonShrinkToFit_Click( null, null );
				return true;
			}
			else if ( oEventArgs.KeyCode == Keys.A && oEventArgs.Control )
			{
				oEventArgs.Handled = true;
				this.toolButtonActualSize_Click( null, null );
				return true;
			}
			else if ( oEventArgs.KeyCode == Keys.Oemplus )
			{
				oEventArgs.Handled = true;
				this.toolButtonZoomIn_Click( null, null );
				return true;
			}
			else if ( oEventArgs.KeyCode == Keys.OemMinus )
			{
				oEventArgs.Handled = true;
				this.toolButtonZoomOut_Click( null, null );
				return true;
			}

			listViewImages1.Focus();
			return listViewImages1.ProcessKeyDown( oEventArgs );
		}

		public override bool OptionsLoad ( SE.Classes.Options oOptionsRoot )
		{
			base.OptionsLoad ( oOptionsRoot );
			// If there is no ImageView node, false is returned and the constructor's
			// ThumbnailsLarge view stays.
			SE.Classes.Options oOptions = oOptionsRoot.GetOptions ( "ImageView" );
			if ( null == oOptions || null == oOptions.XmlNode )
				return false;
			
			this.splitContainer1.SetSplitter ( oOptions.GetValueInt ( "Layout-SplitterDistance",50 ) );

			// A stored 0 means the list was hidden. Any other value, including the default of 12
			// when the key is missing, is cast directly to ViewTypes.
			int nValue = oOptions.GetValueInt ( "Layout-ShowFiles", (int)(12) );
			if ( 0 == nValue )
				toolButtonViewFileListHide_Click ( this, null );
			else
				listViewImages1.Type = ( ViewTypes )nValue;
			// Defaults are applied only on this success path.
			this.OptionsLoadDefaults();
			return true;
		}

		public override bool OptionsSave ( SE.Classes.Options oOptionsRoot )
		{
			base.OptionsSave ( oOptionsRoot );
			SE.Classes.Options oOptions = oOptionsRoot.GetOptions ( "ImageView" );
			if ( null == oOptions || null == oOptions.XmlNode )
				return false;
			
			// The encoding matches OptionsLoad: 0 for a collapsed list, otherwise the numeric view
			// type.
			oOptions.SetValueDouble ( "Layout-SplitterDistance", this.splitContainer1.GetSplitter() );
			if ( splitContainer1.Panel1Collapsed )
				oOptions.SetValueInt ( "Layout-ShowFiles", 0 );
			else
				oOptions.SetValueInt ( "Layout-ShowFiles", (int)(listViewImages1.Type) );
			return true;
		}
		
		public override bool SetFocus ()
		{
			listViewImages1.Focus();
			return true;
		}

		private bool OpenFile ( int nFileIndex )
		{
			// An index of -1, for example when the selection is cleared, stops here without
			// touching the picture box.
			if ( nFileIndex < 0 || nFileIndex >= listViewImages1.Items.Count )
				return false;
			if ( null == listViewImages1.Items[nFileIndex].Tag )
				return false;
			ItemBase item = listViewImages1.Items[nFileIndex].Tag as ItemBase;
			// The status bar is updated only after a successful open, so a failed load leaves the
			// previous path and size shown.
			if ( false == pictureBox1.Open ( item.Names.FullName ) )
				return false;
			UpdateStatus();
			return true;
		}

		private bool OpenPrev()
		{
			// This wraps to the last item. With 5 items and index 0 selected, -1 becomes 4; with
			// no selection, -2 also becomes 4. An empty list gives -1 and returns false.
			int nNew = listViewImages1.SelectedIndex - 1;
			if ( nNew < 0 )
				nNew = listViewImages1.Items.Count - 1;
			if ( nNew < 0 )
				return false;
			listViewImages1.SelectItem ( nNew );
			return true;
		}

		private bool OpenNext()
		{
			// This wraps to the first item. With 5 items, index 4 becomes 0 and no selection (-1)
			// becomes 0. An empty list gives 0, which is not less than 0, so false is returned.
			int nNew = listViewImages1.SelectedIndex + 1;
			if ( nNew >= listViewImages1.Items.Count )
				nNew = 0;
			if ( nNew >= listViewImages1.Items.Count )
				return false;
			listViewImages1.SelectItem ( nNew );
			return true;
		}
		
		private bool FindFilesNear ( string strFilePath )
		{
			FileList files = FileExtensionSearcher.Search ( strFilePath, ImageManager.GetStringFilter() );
			// Clearing and refilling inside Begin/EndUpdate avoids redrawing the list once per
			// added file.
			listViewImages1.BeginUpdate();
			listViewImages1.ItemsClear();
			for ( int i = 0; i < files.Count; i ++ )
				listViewImages1.AddItem( files[i].Name, files[i].FilePath, null );
			// The search's SelectedIndex picks out the opened file among its results, so that file
			// is shown first.
			listViewImages1.SelectItem ( files.SelectedIndex );
			listViewImages1.EndUpdate( ViewBase.UpdateTypes.All );
			return true;
		}
		
		private void UpdateStatus()
		{
			toolStatusValue1.Text = pictureBox1.FilePath;
			// Invariant formatting keeps the size text culture-neutral, for example "1920x1080".
			toolStatusValue2.Text = pictureBox1.ImageWidth.ToString ( NumberFormatInfo.InvariantInfo )
				+ "x"
				+ pictureBox1.ImageHeight.ToString ( NumberFormatInfo.InvariantInfo );
		}
		
		/// <summary>
		/// Returns the full name of the single selected item, or its parent's full name when
		/// bOnlyFolder is set. It returns "" when the selection count is not one, when there is no
		/// Tag, when the parent is missing, or on any exception. Every caller in this class passes
		/// false.
		/// </summary>
		private string ExecuteGetCurrentItem ( bool bOnlyFolder )
		{
			try
			{
				if ( 1 != listViewImages1.SelectedItems.Count )
					return "";
				if ( null == listViewImages1.SelectedItems[0].Tag )
					return "";
				ItemBase Item = listViewImages1.SelectedItems[0].Tag as ItemBase;
				if ( bOnlyFolder )
				{
					if ( null != Item.Parent )
						return Item.Parent.Names.FullName;
					return "";
				}
				return Item.Names.FullName;
			}
			catch {}
			return "";
		}
	}
}
