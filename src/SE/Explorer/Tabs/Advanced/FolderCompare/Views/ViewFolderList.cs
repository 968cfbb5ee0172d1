/*
 * A user control that shows one side of a folder comparison: a link label on top with the current
 * path, a ListBoxCompare below it, and a placeholder label that covers the list while it is empty.
 * The owner fills it by calling BeginUpdate, then ItemsClear and ItemAdd, then EndUpdate with the
 * folder path, which refreshes both labels and the placeholder. Clicking the link or
 * double-clicking the placeholder raises RequestPath so the owner can pick a folder. Enter, F3 and
 * the context menu all act on the list's focused item, which GetFocusedItem returns. File actions
 * are passed to EventsManager.Main, and comparison is delegated through the CanCompare and
 * CompareFiles events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Views
{
	public partial class ViewFolderList : UserControl
	{
		#region Events
		public delegate void RequestPathHandler( string sDefPath );
		public delegate bool CanCompareFilesHandler();

		public event RequestPathHandler RequestPath;
		/// <summary>
		/// Raises RequestPath with the suggested start path; with no subscriber nothing happens.
		/// </summary>
		private void OnRequestPath( string sDefPath )
		{
			if ( null != RequestPath )
				RequestPath( sDefPath );
		}

		public event CanCompareFilesHandler CanCompare;
		/// <summary>
		/// With no subscriber this returns false, so the Compare Files menu item stays disabled.
		/// </summary>
		private bool OnCanCompare()
		{
			if ( null != CanCompare )
				return CanCompare();
			return false;
		}

		public event EventHandler CompareFiles;
		/// <summary>
		/// Re-raised from the inner list with the list as sender and null event args.
		/// </summary>
		public event EventHandler SelectedIndexChanged;
		#endregion

		#region Properties
		/// <summary>
		/// gets or sets selected status
		/// </summary>
		public bool IsFocused
		{
			get
			{
				return Focused || listBoxCompare1.Focused || linkLabel1.Focused;
			}
			// Assigning false is ignored; assigning true moves focus into the list rather than
			// onto the user control itself.
			set
			{
				if ( !value )
					return;
				listBoxCompare1.Select();
				listBoxCompare1.Focus();
			}
		}

		public string WindowID
		{
			get
			{
				return m_sWindowID;
			}
			set
			{
				m_sWindowID = value;
			}
		}
		#endregion

		#region Member variables
		/// <summary>
		/// These texts replace the designer texts in the constructor and again in EndUpdate
		/// whenever the path is empty.
		/// </summary>
		private string m_sMessageLinkNoFolder = "No folder is selected. Click here to select folder for comparison...";
		private string m_sMessageLabelNoFolder = "No folder is selected.\r\nYou can double-click here to select folder...";
		private string m_sPath = "";
		private string m_sWindowID = "";
		#endregion

		#region Construction, initialization and disposing
		public ViewFolderList()
		{
			InitializeComponent();
			// init link to choose folder
			linkLabel1.Text = m_sMessageLinkNoFolder;
			// The link area must cover the whole text for all of it to be clickable, and it is
			// recomputed in EndUpdate each time the text changes.
			linkLabel1.LinkArea = new LinkArea( 0, linkLabel1.Text.Length );
			linkLabel1.Click += new EventHandler( linkLabel1_Click );
			// Focus landing on the link or the placeholder is passed on to the list, so keys reach
			// ProcessKeyDown's targets.
			linkLabel1.GotFocus += new EventHandler( formControls_GotFocus );
			// init label with no folder
			labelNoFolder1.Text = m_sMessageLabelNoFolder;
			labelNoFolder1.DoubleClick += new EventHandler( labelNoFolder1_DoubleClick );
			labelNoFolder1.GotFocus += new EventHandler( formControls_GotFocus );
			// events from base
			listBoxCompare1.SelectedIndexChanged += new EventHandler( listBoxCompare1_SelectedIndexChanged );
		}

		private void formControls_GotFocus( object sender, EventArgs e )
		{
			listBoxCompare1.Focus();
		}

		private void labelNoFolder1_DoubleClick( object sender, EventArgs e )
		{
			linkLabel1_Click( sender, null );
		}

		private void linkLabel1_Click( object sender, EventArgs e )
		{
			// Passes the last path given to EndUpdate, which is empty until a non-empty path has
			// been set.
			OnRequestPath( m_sPath );
		}

		private void listBoxCompare1_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( null != SelectedIndexChanged )
				SelectedIndexChanged( sender, null );
		}



		/// <summary>
		/// Returns true when the key was consumed. Plain Enter opens the focused item. F3 with any
		/// modifiers opens a viewer, or the plugins window when Alt is held. F3 returns true even
		/// with no focused item, but then Handled is not set. Every other key returns false.
		/// </summary>
		public bool ProcessKeyDown( KeyEventArgs oEventArgs )
		{
			if ( !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Return )
			{
				oEventArgs.Handled = true;
				oEventArgs.SuppressKeyPress = true;
				contextMenuActionOpen_Click( this, null );
				return true;
			}
			else
				if ( oEventArgs.KeyCode == Keys.F3 )
				{
					string sItem = GetFocusedItem();
					if ( sItem.Length > 0 )
					{
						oEventArgs.Handled = true;
						oEventArgs.SuppressKeyPress = true;
						if ( oEventArgs.Alt )
							Plugins.PluginsMenu.CreatePluginsWindow( m_sWindowID, sItem );
						else
							Handlers.EventsManager.Main.ShowView( m_sWindowID, sItem, "" );
					}
					return true;
				}
			return false;
		}
		#endregion

		#region Context menu wrappers

		/// <summary>
		/// Rebuilds the View submenu from the plugins for the focused item each time the menu
		/// opens, and enables Compare through CanCompare. Any exception is swallowed, so the menu
		/// still opens with the previous item states.
		/// </summary>
		private void contextMenuAction_Opening( object sender, CancelEventArgs e )
		{
			try
			{
				string sFullName = GetFocusedItem();
				SE.Explorer.Plugins.PluginsMenu.CreatePluginsMenu( m_sWindowID, contextMenuActionView.DropDownItems, sFullName );
				contextMenuActionCompare.Enabled = OnCanCompare();
				contextMenuActionView.Enabled = contextMenuActionView.DropDownItems.Count > 0;
			}
			catch
			{
			}
		}

		private void contextMenuActionCompare_Click( object sender, EventArgs e )
		{
			try
			{
				if ( null != CompareFiles )
					CompareFiles( this, null );
			}
			catch
			{
			}
		}

		/// <summary>
		/// Turns the path into an item with IO.Common.AppendPath and asks the main handler to
		/// select it in the window named by WindowID.
		/// </summary>
		private void contextMenuActionOpen_Click( object sender, EventArgs e )
		{
			string sItem = GetFocusedItem();
			if ( sItem.Length < 1 )
				return;
			IO.Items.ItemBase ItemInfo = IO.Common.AppendPath( sItem );
			Handlers.EventsManager.Main.SelectItem( m_sWindowID, ItemInfo, true );
		}

		private void contextMenuFileCopy_Click( object sender, EventArgs e )
		{
			string sItem = GetFocusedItem();
			if ( sItem.Length < 1 )
				return;
			// Each file action wraps the single focused path in a list. Copy and Move pass an
			// empty destination string, and Delete passes true.
			List<string> listItems = new List<string>();
			listItems.Add( sItem );
			Handlers.EventsManager.Main.FilesCopy( listItems, "" );
		}

		private void contextMenuFileMove_Click( object sender, EventArgs e )
		{
			string sItem = GetFocusedItem();
			if ( sItem.Length < 1 )
				return;
			List<string> listItems = new List<string>();
			listItems.Add( sItem );
			Handlers.EventsManager.Main.FilesMove( listItems, "" );
		}

		private void contextMenuFileDelete_Click( object sender, EventArgs e )
		{
			string sItem = GetFocusedItem();
			if ( sItem.Length < 1 )
				return;
			List<string> listItems = new List<string>();
			listItems.Add( sItem );
			Handlers.EventsManager.Main.FilesDelete( listItems, true );
		}
		#endregion

		#region "Wrappers" for internal control (listBoxCompare1)
		public int GetItemsCount()
		{
			return listBoxCompare1.Items.Count;
		}

		public int GetItemsVisible()
		{
			return listBoxCompare1.GetItemsVisible();
		}

		public void SetTopIndex( int nIndex )
		{
			// The property is written only when the value changes, which avoids redundant
			// scrolling or focus work in the list.
			if ( listBoxCompare1.TopIndex != nIndex )
				listBoxCompare1.TopIndex = nIndex;
		}

		public int GetTopIndex()
		{
			return listBoxCompare1.TopIndex;
		}

		public void SetFocusedIndex( int nIndex )
		{
			if ( listBoxCompare1.FocusedIndex != nIndex )
				listBoxCompare1.FocusedIndex = nIndex;
		}

		public int GetFocusedIndex()
		{
			return listBoxCompare1.FocusedIndex;
		}

		/// <summary>
		/// Returns an empty string when the focused index is out of range, or when the item is not
		/// a ListItem and the null cast throws inside the try. Callers check Length instead of
		/// null.
		/// </summary>
		public string GetFocusedItem()
		{
			if ( listBoxCompare1.FocusedIndex < 0 || listBoxCompare1.FocusedIndex >= listBoxCompare1.Items.Count )
				return "";
			try
			{
				return ( listBoxCompare1.Items[ listBoxCompare1.FocusedIndex ] as Controls.ListBoxCompare.ListItem ).Text;
			}
			catch
			{
			}
			return "";
		}

		public void SetPalette( Color oColor1, Color oColor2 )
		{
			// The palette afterwards holds exactly these two colors, in this order.
			listBoxCompare1.Palette.Clear();
			listBoxCompare1.Palette.Add( oColor1 );
			listBoxCompare1.Palette.Add( oColor2 );
		}

		public void BeginUpdate()
		{
			listBoxCompare1.BeginUpdate();
		}

		/// <summary>
		/// Must follow BeginUpdate. A null path changes nothing except resizing columns and ending
		/// the update. For example, EndUpdate("") after adding no items restores both no-folder
		/// messages and shows the placeholder. Items must be added before this call, because
		/// placeholder visibility is decided here from the item count.
		/// </summary>
		public void EndUpdate( string sPath )
		{
			if ( null != sPath )
			{
				m_sPath = sPath;
				if ( m_sPath.Length < 1 )	// without search result
				{
					labelNoFolder1.Text = m_sMessageLabelNoFolder;
					linkLabel1.Text = m_sMessageLinkNoFolder;
				}
				else
				{
					labelNoFolder1.Text = m_sPath;
					linkLabel1.Text = m_sPath;
				}
				linkLabel1.LinkArea = new LinkArea( 0, linkLabel1.Text.Length );
				labelNoFolder1.Visible = listBoxCompare1.Items.Count < 1;
			}
			listBoxCompare1.AutoResizeColumns();
			listBoxCompare1.EndUpdate();
		}

		public void ItemsClear()
		{
			listBoxCompare1.Items.Clear();
		}

		public void ItemAdd( string sPath, bool bIsFolder, int nBackColor )
		{
			// The back-color index is passed through unchanged to the ListItem.
			listBoxCompare1.Items.Add( new Controls.ListBoxCompare.ListItem( sPath, bIsFolder, nBackColor ) );
		}
		#endregion
	}
}
