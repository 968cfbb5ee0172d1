using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Security;

using SE.Classes;
using SE.Controls.Strips;

namespace SE.Explorer.Controls
{
	public partial class ExplorerWindows : UserControl
	{
		// This is the window tag type that connects a window to a tab button and to a menu button
		private class ExplorerWindowTag
		{
			// The tab button associated with this window
			public SE.Controls.Strips.Tabs.TabStripButton	Button	=	null;
			// The menu button associated with this window
			public ToolStripMenuItem						Menu	=	null;

			public ExplorerWindowTag()
			{ }

			public ExplorerWindowTag(SE.Controls.Strips.Tabs.TabStripButton	oButton)
			{ Button	=	oButton; }
		}

		// The event manager reference
		public SE.Explorer.Handlers.EventsManager EventsManager
		{
			get
			{ return m_oEventsManager; }

			set
			{ m_oEventsManager = value; }
		}

		// The event manager attribute
		protected SE.Explorer.Handlers.EventsManager	m_oEventsManager	=	null;

		// Get the windows count
		public int WindowsCount
		{
			get
			{ return panelWindows.Controls.Count; }
		}

		// Get (but not set) a window from its index
		public ExplorerWindow this[int nIndex]
		{
			get
			{
				if(nIndex < 0 || nIndex >= panelWindows.Controls.Count)
					return null;
				// next, the control might be null so no cast can be executed
				if(panelWindows.Controls[nIndex] == null)
					return null;
				// return the proper item or null if cast fails
				return panelWindows.Controls[nIndex] as ExplorerWindow;
			}
		}

		// Get (but not set) the current window
		public ExplorerWindow CurrentWindow
		{
			// Get
			get
			{
				try
				{
					if(tabWindows.SelectedTab == null)
						// no current window
						return null;

					if(tabWindows.SelectedTab.Tag == null)
					// just in case the button has no tag
						return null;

					// the window is stored in the tag of the button
					return tabWindows.SelectedTab.Tag as ExplorerWindow;
				}
				catch
				{ /* ignore it */ }
				// if cast fails mean this window isn't an "ExplorerWindow"
				return null;
			}
		}

		// Components container
		private System.ComponentModel.IContainer components = null;

		// Refreshes the caption of all tabs
		protected System.Windows.Forms.Timer		m_oTimerCaptions		=	new Timer();
		// Holds the last active window
		protected object							m_oLastActiveWindow		=	null;

		public ExplorerWindows()
		{
			// initialize the components of this user control
			InitializeComponent();

			// create the timer
			m_oTimerCaptions.Interval		=	250;
			m_oTimerCaptions.Tick			+=	timerCaptions_Tick;
			// start the timer
			m_oTimerCaptions.Enabled		=	true;

			// add a handler for the window tabs change
			tabWindows.ItemClicked			+=	tabWindows_ItemClicked;
		}

		private void toolButtonWindow_Click(object sender, EventArgs e)
		{
			// sanity checks
			if(sender == null || typeof(ToolStripMenuItem) != sender.GetType())
				return;

			// get the item
            ToolStripMenuItem	 oItem		=	sender as ToolStripMenuItem;

			// sanity check
			if(oItem.Tag == null || typeof(string) != oItem.Tag.GetType())
				return;

			// cast the tag
			string						strWindowID		=	oItem.Tag as string;

			// set the proper window as current
			SetCurrentWindowByID(strWindowID);
		}

		private void toolButtonWindows_Click(object sender, EventArgs e)
		{
			// get show position
			Point							oPoint			=	tabCommands.PointToScreen(new Point(toolButtonWindows.Bounds.Left, toolButtonWindows.Bounds.Bottom));
			// show menu to select the desired window
			contextMenuWindows.Show(oPoint, ToolStripDropDownDirection.Default);
		}

		private void toolButtonClose_Click(object sender, EventArgs e)
		{
			// get the currently selected tab
			SE.Controls.Strips.Tabs.TabStripButton		oTabButton		=	tabWindows.SelectedTab;
			// get the current window
			ExplorerWindow				oCurrentWindow	=	CurrentWindow;

			// sanity check on the tab button
			if(oTabButton == null || null == oCurrentWindow)
				// invalid window
				return;

			// hold the parent ID
			string						strParentID		=	oCurrentWindow.ParentID;
			// store the current tab index for future reference
			int							nTabIndex		=	tabWindows.GetItemIndexByItem(tabWindows.SelectedTab);

			// call the current window to close
			// this function returns false if the user wants to cancel the close event
			if(!oCurrentWindow.Close())
			// don't go further
				return;

			// remove the window
			RemoveWindow(oCurrentWindow);

			// dispose of the current window
			oCurrentWindow.Dispose();
			// done with the disposing of the class
			GC.SuppressFinalize(oCurrentWindow);

			// set the parent ID as the current window
			if(strParentID.Length > 0 && SetCurrentWindowByID(strParentID))
				return;

			// select the previous tab if there are tabs
			if(tabWindows.Items.Count > 0)
			{
				// select the item to the right if the current is the first item
				if(nTabIndex == 0)
					tabWindows.SelectTabByIndex(nTabIndex);
				// select the new item at the same index if less than or equal to the old item
				else if(nTabIndex < tabWindows.Items.Count)
					tabWindows.SelectTabByIndex(nTabIndex);
				// select the tab to the left if the tab index is greater then 0 but after the tab closed it is greater than number of tabs
				else if(nTabIndex > 0)
					tabWindows.SelectTabByIndex(nTabIndex - 1);
			}
		}

		private void tabWindows_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// get the current explorer window
			ExplorerWindow	oWindow		=	CurrentWindow;

			// sanity check
			if(null == oWindow)
				return;

			// enable or disable the close button depending on the clicked item
			toolButtonClose.Enabled	=	oWindow.CanClose;

			// set the current window when changing the tab
			SetCurrentWindow(oWindow);
		}

		private void tabWindows_ItemDoubleClicked(object sender, MouseEventArgs e)
		{
			// double click on a tab button closes the current tab
			if(e.Clicks > 1)
			{
				// and call the close function indirectly
				toolButtonClose_Click(sender, null);
			}
			// show close popup menu
			else if(e.Button == MouseButtons.Right)
			{
				// get the currently selected tab
				SE.Controls.Strips.Tabs.TabStripButton		oTabButton		=	tabWindows.SelectedTab;
				// get the current window
				ExplorerWindow				oCurrentWindow	=	CurrentWindow;

				// sanity check on the tab button
				if(oTabButton == null || null == oCurrentWindow)
					// invalid window
					return;

				// don't allow closing
				if(!oCurrentWindow.CanClose)
				{
					// don't continue
					return;
				}

				// get a more accurate location
				Point							oPoint			=	this.PointToScreen(Cursor.Position);
				// show menu to select the desired window
				contextMenuTabs.Show(Cursor.Position, ToolStripDropDownDirection.Default);
			}
		}

		private void timerCaptions_Tick(object sender, EventArgs e)
		{
			// enter protected area
			try
			{
				// go through all the tabs to refresh captions
				for(int nScan = 0; nScan < tabWindows.Items.Count; nScan++)
				{
					// get the tab button
					SE.Controls.Strips.Tabs.TabStripButton		oTabButton	=	tabWindows.Items[nScan] as SE.Controls.Strips.Tabs.TabStripButton;

					// get tab settings
					CreateTabButtonSettings(oTabButton.Tag as ExplorerWindow, oTabButton, true, true);

					// refresh the tool tip text
					CreateTabButtonToolTip(oTabButton.Tag as ExplorerWindow);
				}
			}
			catch
			{ /*ignore it*/ }
		}

		private void contextMenuTabsCloseActive_Click(object sender, EventArgs e)
		{
			// just close the active window
			toolButtonClose_Click(this, null);
		}

		/////////////////// PUBLIC METHODS ///////////////////

		// Adds a new ExplorerWindow-derived object
		public bool AddWindow(ExplorerWindow oWindow)
		{
			// enter protected area
			try
			{
				// sanity check
				if(null == oWindow)
					return false;

				// set the parent container property of this window
				// so the window has the option to use this interface
				// when creating new windows or other operations
				oWindow.ParentContainer			=	this;

				// search for an existing "FileTasks" window
				if(oWindow.WindowName == "FileTasks")
				{
					// these objects will be filled in by the search function
					SE.Controls.Strips.Tabs.TabStripButton		oExistingButton		=	null;
					ExplorerWindow				oExWindow		=	null;

					// try to find an existing "FileTasks" window
					if(FindWindowByName("FileTasks", out oExistingButton, out oExWindow))
						// already exists, can't have two
						return true;
				}

				// create the button (and button menu entry) that will represent this window

				// create the button
				SE.Controls.Strips.Tabs.TabStripButton		oTabButton		=	null;
				if(!CreateTabButton(oWindow, out oTabButton))
					return false;

				// add the window tag
				TagSetButton(oWindow, oTabButton);

				// create the menu
				ToolStripMenuItem				oMenuItem		=	null;
				if(!CreateMenuButton(oTabButton, out oMenuItem))
					oMenuItem		=	null;

				// add the window tag
				TagSetMenu(oWindow, oMenuItem);

				// set window position and dock level
				oWindow.Dock				=	DockStyle.Fill;

				// add the button to the menu and to the windows tabs, the window control to the window container
				contextMenuWindows.Items.Add(oMenuItem);
				tabWindows.Items.Add(oTabButton);

				// add window to the window host panel
				panelWindows.Controls.Add(oWindow);

				// set the newly added tab as the currently selected
				tabWindows.SelectedTab		=	oTabButton;

				// set this window as the current window
				SetCurrentWindow(oWindow);

				// initialize the window with defaults values
				oWindow.OptionsLoadDefaults();

				// all done
				return true;
			}
			catch
			{ /* ignore it */ }
			// return false
			return false;
		}

		// Removes all windows
		public void RemoveAllWindows()
		{
			for(int nScan = 0; nScan <tabWindows.Items.Count; nScan++)
			{
				if(null == tabWindows.Items[nScan])
					continue;

				// windows are stored in the tags of the buttons of the tab control
				if(typeof(SE.Controls.Strips.Tabs.TabStripButton) != tabWindows.Items[nScan].GetType())
					continue;
				SE.Controls.Strips.Tabs.TabStripButton		oButton		=	tabWindows.Items[nScan] as SE.Controls.Strips.Tabs.TabStripButton;

				// sanity check
				if(null == oButton.Tag)
					continue;

				// the tag of the button should be a pointer to this window
				ExplorerWindow		oWindow		=	oButton.Tag as ExplorerWindow;

				// another sanity check
				if(null == oWindow)
					continue;

				// close the window
				// this function returns false if the user wants to cancel the close event
				if(!oWindow.Close())
				// don't close
					continue;

				// now remove the window
				RemoveWindow(oWindow);

				// the next button moved to this index
				if(!tabWindows.Items.Contains(oButton))
					nScan--;

				// dispose of the current window
				oWindow.Dispose();
				// done with the disposing of the class
				GC.SuppressFinalize(oWindow);
			}
		}

		// Removes a previously added window
		protected void RemoveWindow(ExplorerWindow oWindow)
		{
			// enter guarded section
			try
			{
				// sanity check
				if(oWindow == null || oWindow.Tag == null || typeof(ExplorerWindowTag) != oWindow.Tag.GetType())
					// invalid parameters
					return;

				// get the window tag
				ExplorerWindowTag		oTag		=	oWindow.Tag as ExplorerWindowTag;

				// remove the window menu
				if(oTag.Menu != null && contextMenuWindows.Items.Contains(oTag.Menu))
					contextMenuWindows.Items.Remove(oTag.Menu);
				// remove the window tab button
				if(oTag.Button != null && tabWindows.Items.Contains(oTag.Button))
					tabWindows.Items.Remove(oTag.Button);

				// remove the window from the host panel
				if(panelWindows.Controls.Contains(oWindow))
					panelWindows.Controls.Remove(oWindow);
			}
			catch
			{ /* ignore it */ }
		}

		// Enumerates all added windows
		protected void EnumerateWindows(ref List<ExplorerWindow>	arrWindows, ref int nIndexActive)
		{
			// clear the existing array and all its contents
			arrWindows.Clear();

			// Search for the named window
			try
			{
				for(int nScan = 0; nScan <tabWindows.Items.Count; nScan++)
				{
					if(null == tabWindows.Items[nScan])
						continue;

					// windows are stored in the tags of the buttons of the tab control
					if(typeof(SE.Controls.Strips.Tabs.TabStripButton) != tabWindows.Items[nScan].GetType())
						continue;

					// sanity check
					if(null == tabWindows.Items[nScan].Tag)
						continue;

					// the tag of the button should be a pointer to the window
					ExplorerWindow		oWindow		=	tabWindows.Items[nScan].Tag as ExplorerWindow;

					// another sanity check
					if(null == oWindow)
						continue;

					// update the active window index
					if(tabWindows.Items[nScan] == tabWindows.SelectedTab)
						nIndexActive		=	arrWindows.Count;

					// add window to enumeration
					arrWindows.Add(oWindow);
				}
			}
			catch
			{ /* ignore it */ }
		}

		// Finds a window by name
		public bool FindWindowByName(string strWindowName, out SE.Controls.Strips.Tabs.TabStripButton oButton, out ExplorerWindow oWindow)
		{
			// initialize return values on failure
			oButton		=	null;
			oWindow		=	null;

			// Search for the named window
			try
			{
				for(int nScan = 0; nScan < tabWindows.Items.Count; nScan++)
				{
					if(null == tabWindows.Items[nScan])
						continue;

					// windows are stored in the tags of the buttons of the tab control
					if(typeof(SE.Controls.Strips.Tabs.TabStripButton) != tabWindows.Items[nScan].GetType())
						continue;

					// sanity check
					if(null == tabWindows.Items[nScan].Tag)
						continue;

					// the tag of the button should be a pointer to the window
					ExplorerWindow				oExplorerWindow		=	tabWindows.Items[nScan].Tag as ExplorerWindow;

					// another sanity check
					if(null == oExplorerWindow)
						continue;

					// name check only if not checking "any name"
					if(strWindowName != "*" && oExplorerWindow.WindowName != strWindowName)
						continue;

					// we found it so
					// set the returned values
					oButton		=	tabWindows.Items[nScan] as SE.Controls.Strips.Tabs.TabStripButton;
					oWindow		=	oExplorerWindow;

					// all done
					return true;
				}
			}
			catch
			{ /* ignore it */ }

			// not found or error
			return false;
		}

		// Finds a window by ID
		public bool FindWindowByID(string strWindowID, out SE.Controls.Strips.Tabs.TabStripButton oButton, out ExplorerWindow oWindow)
		{
			// initialize return values on failure
			oButton		=	null;
			oWindow		=	null;

			// Search for the named window
			try
			{
				for(int nScan = 0; nScan < tabWindows.Items.Count; nScan++)
				{
					if(null == tabWindows.Items[nScan])
						continue;

					// windows are stored in the tags of the buttons of the tab control
					if(typeof(SE.Controls.Strips.Tabs.TabStripButton) != tabWindows.Items[nScan].GetType())
						continue;

					// sanity check
					if(null == tabWindows.Items[nScan].Tag)
						continue;

					// the tag of the button should be a pointer to the window
					ExplorerWindow				oExplorerWindow		=	tabWindows.Items[nScan].Tag as ExplorerWindow;

					// another sanity check
					if(null == oExplorerWindow)
						continue;


					// ID to search for:
					// - same ID
					if(strWindowID.Length > 0 && oExplorerWindow.ID != strWindowID)
						continue;

					// we found it so
					// set the returned values
					oButton		=	tabWindows.Items[nScan] as SE.Controls.Strips.Tabs.TabStripButton;
					oWindow		=	oExplorerWindow;

					// all done
					return true;
				}
			}
			catch
			{ /* ignore it */ }

			// not found or error
			return false;
		}

		// Sets the current window (the one in the panel)
		public bool SetCurrentWindowByID(string strWindowID)
		{
			// search for the proper tab and window
			SE.Controls.Strips.Tabs.TabStripButton	oTabButton	=	null;
			ExplorerWindow			oWindow		=	null;
			// try to find it
			if(!FindWindowByID(strWindowID, out oTabButton, out oWindow))
				// not found
				return false;
			// set the selected tab
			try
			{
				// set it
				tabWindows.SelectedTab					=	oTabButton;
				// all done here
				return true;
			}
			catch
			{ /* ignore it */ }
			// not found
			return false;
		}

		// Sets the current window (the one in the panel)
		public bool SetCurrentWindowByName(string strWindowName)
		{
			// search for the proper tab and window
			SE.Controls.Strips.Tabs.TabStripButton	oTabButton	=	null;
			ExplorerWindow			oWindow		=	null;
			// try to find it
			if(!FindWindowByName(strWindowName, out oTabButton, out oWindow))
				// not found
				return false;
			// set the selected tab
			try
			{
				// set it
				tabWindows.SelectedTab					=	oTabButton;
				// all done here
				return true;
			}
			catch
			{ /* ignore it */ }
			// not found
			return false;
		}

		// Selects the previous or the next window
		public bool SetCurrentWindowNext(int nStepOffset)
		{
			// enter guarded section
			try
			{
				// sanity check
				if(nStepOffset == 0)
					return false;

				// get the index of the current window
				int		nCurrent	=	GetCurrentWindow();
				// another sanity check
				if(nCurrent < 0)
					return false;

				// start scanning tabs starting with this offset index
				int		nScan	=	nCurrent + nStepOffset;
				// loop till all tabs have been scanned
				while(true)
				{
					// this is a circular queue
					// start at end
					if(nScan < 0) nScan		=	tabWindows.Items.Count - 1;
					// continue at start
					if(!(nScan < tabWindows.Items.Count)) nScan = 0;
					// check to see if we scanned them all
					if(nScan == nCurrent)
						// weird, didn't found a window
						return false;

					// windows are stored in the tags of the buttons of the tab control
					if(tabWindows.Items[nScan] == null)
					// this does not have a tag
						// continue scanning
						nScan	+=	nStepOffset;
					// check the item to be of proper type
					else if(typeof(SE.Controls.Strips.Tabs.TabStripButton) != tabWindows.Items[nScan].GetType())
					// can't be parsed as a valid window
						// continue scanning
						nScan	+=	nStepOffset;
					// item seems ok
					else
					{
						// set the selected tab
						tabWindows.SelectedTab	=	tabWindows.Items[nScan] as SE.Controls.Strips.Tabs.TabStripButton;
						// all done here
						break;
					}
				}

				// done setting next window
				return true;
			}
			catch
			{ /* ignore it */ }
			// something gone wrong
			return false;
		}

		// Sets a window image, changes the image of its menu button and its tab image
		public void SetWindowImage(ExplorerWindow oWindow, Image oImage)
		{
			// enter guarded section
			try
			{
				// sanity checks
				if(oWindow == null || null == oImage)
				// invalid window or new image
					return;

				// check to see the window has a proper tag
				if(oWindow.Tag == null || oWindow.Tag.GetType() != typeof(ExplorerWindowTag))
					return;

				// change the tab button image
				(oWindow.Tag as ExplorerWindowTag).Button.Image	=	oImage;
				// change the menu button image
				(oWindow.Tag as ExplorerWindowTag).Menu.Image	=	oImage;
			}
			catch
			{ /* ignore it */ }
		}

		/////////////////// PROTECTED METHODS ///////////////////

		// Gets the index of the current (visible) window
		protected int GetCurrentWindow()
		{
			try
			{
				if(tabWindows.SelectedTab == null || null == tabWindows.SelectedTab.Tag)
				// no current window
					return	-1;

				// the window is stored in the tag of the button
				ExplorerWindow		oTargetWindow		=	tabWindows.SelectedTab.Tag as ExplorerWindow;

				// scan all the windows
				for(int nScan = 0; nScan < tabWindows.Items.Count; nScan++)
				{
					if(null == tabWindows.Items[nScan])
						continue;

					// windows are stored in the tags of the buttons of the tab control
					if(typeof(SE.Controls.Strips.Tabs.TabStripButton) != tabWindows.Items[nScan].GetType())
						continue;

					// sanity check
					if(null == tabWindows.Items[nScan].Tag)
						continue;

					// the tag of the button should be a pointer to the window
					ExplorerWindow	oScanWindow		=	tabWindows.Items[nScan].Tag as ExplorerWindow;

					if(oTargetWindow == oScanWindow)
						return	nScan;
				}
			}
			catch
			{ /* ignore it */ }

			// not found or error
			return -1;
		}

		// Sets the current (visible) window
		protected void SetCurrentWindow(ExplorerWindow oWindow)
		{
			if(oWindow == null)
				return;

			// check to prevent loop calling
			if(oWindow == m_oLastActiveWindow)
				return;

			// initial values for window sizing
			Rectangle		oBounds		=	new Rectangle(0, 0, panelWindows.ClientSize.Width, panelWindows.ClientSize.Height);

			// store the active window
			m_oLastActiveWindow		=	oWindow;

			// with this control
			this.SuspendLayout();
			// refresh window panel
			panelWindows.SuspendLayout();

			// set window position and dock level
			if(oWindow.Dock != DockStyle.Fill)
				oWindow.Dock		=	DockStyle.Fill;

			// set new bounds
			oWindow.Bounds			=	oBounds;

			// show window
			if(!oWindow.Visible)
				oWindow.Visible		=	true;

			// enable selected window
			if(!oWindow.Enabled)
				oWindow.Enabled		=	true;
			// set window to front
			oWindow.BringToFront();

			// set the window focus
			oWindow.SetFocus();

			// go through all the children and handle regular processing
			for(int nScan = 0; nScan < panelWindows.Controls.Count; nScan++)
			{
				// skip visible window
				if(panelWindows.Controls[nScan] == oWindow)
					continue;

				// hide windows not active

				// reset enabled state
				panelWindows.Controls[nScan].Enabled				=	false;
				// hide window
				panelWindows.Controls[nScan].Hide();
				// reset enabled state
				panelWindows.Controls[nScan].Enabled				=	true;
			}

			// reset window panel processing
			panelWindows.ResumeLayout();
			// reset this control processing
			this.ResumeLayout();
		}

		// Sets a button as the tab reference for a window
		protected void TagSetButton(ExplorerWindow oWindow, SE.Controls.Strips.Tabs.TabStripButton oButton)
		{
			// enter guarded section
			try
			{
				// sanity check
				if(null == oWindow)
					return;

				// create a new tag if not existing one
				if(oWindow.Tag == null || oWindow.Tag.GetType() != typeof(ExplorerWindowTag))
					oWindow.Tag				=	new ExplorerWindowTag();

				// register the button as a tab for the window
				((ExplorerWindowTag)oWindow.Tag).Button	=	oButton;
			}
			catch
			{ /* ignore it */ }
		}

		// Sets a menu item as the menu item reference for a window
		protected void TagSetMenu(ExplorerWindow oWindow, ToolStripMenuItem oMenu)
		{
			// enter guarded section
			try
			{
				// sanity check
				if(null == oWindow)
					return;

				// create a new tag if not existing one
				if(oWindow.Tag == null || oWindow.Tag.GetType() != typeof(ExplorerWindowTag))
					oWindow.Tag				=	new ExplorerWindowTag();

				// register the menu item for the window
				((ExplorerWindowTag)oWindow.Tag).Menu	=	oMenu;
			}
			catch
			{ /* ignore it */ }
		}

		// Creates a tab button based on the properties of an ExplorerWindow instance
		protected bool CreateTabButton(ExplorerWindow oWindow, out SE.Controls.Strips.Tabs.TabStripButton oButton)
		{
			// initialize return values on failure
			oButton		=	null;

			// enter guarded section
			try
			{
				// sanity check
				if(null == oWindow)
				// invalid parameters
					return false;

				// create a new button
				oButton				=	new SE.Controls.Strips.Tabs.TabStripButton();

				// set up the tab button settings
				CreateTabButtonSettings(oWindow, oButton, true, true);

				// Tab tooltip
				string			strToolTip		=	oWindow.TitleTooltip;
				// if the tooltip is empty use Tab Text as its text
				if(strToolTip.Length < 1)
					strToolTip		=	oButton.Text;

				// the caption must be a non-empty string
				if(oButton.Text.Length < 1)
					return false;

				// set the tooltip of the button
				oButton.ToolTipText	=	strToolTip;
				// save the tag
				oButton.Tag			=	oWindow;

				// add double-click and right-click handler for closing the tab
				oButton.MouseDown	+=	tabWindows_ItemDoubleClicked;

				// all done
				return true;
			}
			catch
			{ /* ignore it */ }

			// return false by default
			return false;
		}

		protected void CreateTabButtonSettings(ExplorerWindow oWindow, SE.Controls.Strips.Tabs.TabStripButton oButton, bool bUpdateText, bool bUpdateImage)
		{
			// enter guarded section
			try
			{
				// sanity check
				if(oWindow == null || null == oButton)
				// invalid parameters
					return;

				// the title of the window (can be empty)
				string			strText		=	oWindow.TitleText;
				// the image for the tab (can be null)
				Image			oImage		=	oWindow.TitleImage;

				// jus to make sure
				if(null == strText)
					strText		=	"";
				// no title and no image mean nothing to do
				if(strText.Length < 1 && null == oImage)
					return;

				// set both title and image
				if(strText.Length > 0 && null != oImage)
				{
					// set the title
					if(bUpdateText && oButton.Text != strText)
						oButton.Text		=	strText;

					// set the image
					if(bUpdateImage && oButton.Image != oImage)
					{
						// set the window button image
						SetWindowImage(oWindow, oImage);
					}

					// text alignment
					oButton.ImageAlign	=	ContentAlignment.MiddleCenter;
					// text and image style
					oButton.DisplayStyle=	ToolStripItemDisplayStyle.ImageAndText;
				}
				// set only the title
				else if(strText.Length > 0)
				{
					// set the title
					if(bUpdateText && oButton.Text != strText)
						oButton.Text		=	strText;
			
					// text style
					oButton.DisplayStyle=	ToolStripItemDisplayStyle.Text;
				}
				// set only the image
				else if(null != oImage)
				{
					// set the title
					if(bUpdateText)
						oButton.Text		=	"";

					// set the image
					if(bUpdateImage && oButton.Image != oImage)
					{
						// set the window button image
						SetWindowImage(oWindow, oImage);
					}

					// image alignment
					oButton.ImageAlign	=	ContentAlignment.MiddleLeft;
					// image style
					oButton.DisplayStyle=	ToolStripItemDisplayStyle.Image;
				}
			}
			catch
			{ /* ignore it */ }
		}

		protected void CreateTabButtonToolTip(ExplorerWindow oWindow)
		{
			// enter guarded section
			try
			{
				// sanity check
				if(oWindow == null || oWindow.Tag == null || typeof(ExplorerWindowTag) != oWindow.Tag.GetType())
				// invalid parameters
					return;

				// get the window tag
				ExplorerWindowTag			oTag			=	oWindow.Tag as ExplorerWindowTag;

				// update the tooltip of this window's tab button
				if(null != oTag.Button)
				{
					if(oTag.Button.ToolTipText != oWindow.TitleTooltip)
						oTag.Button.ToolTipText				=	oWindow.TitleTooltip;
				}

				// update the tooltip of this window's menu item
				if(null != oTag.Menu)
				{
					if(oTag.Menu.Text != oWindow.TitleTooltip)
						oTag.Menu.Text						=	oWindow.TitleTooltip;
				}
			}
			catch
			{ /* ignore it */ }
		}

		protected bool CreateMenuButton(SE.Controls.Strips.Tabs.TabStripButton oButton, out ToolStripMenuItem oMenu)
		{
			// initialize return values on failure
			oMenu				=	null;

			// enter guarded section
			try
			{
				// sanity check
				if(oButton.ToolTipText.Length < 1)
				// invalid parameters
					return false;

				// preset the menu
				oMenu				=	new ToolStripMenuItem(oButton.ToolTipText, oButton.Image);

				// set the window ID as tag for future reference
				oMenu.Tag			=	(oButton.Tag as ExplorerWindow).ID;

				// add click handler
				oMenu.Click			+=	toolButtonWindow_Click;

				// all done
				return true;
			}
			catch
			{ /* ignore it */ }

			// return false by default
			return false;
		}

		// Load options
		public virtual bool OptionsLoad(Options oOptionsRoot)
		{
			// sanity check
			Options			oOptions		=	oOptionsRoot.GetOptions("Windows");
			if(oOptions == null || null == oOptions.XmlNode)
				return false;

			// get active windows count, start with zero
			string			strCount		=	oOptions.GetValue("Count", "0");

			int				nCount			=	0;
			if(!int.TryParse(strCount, System.Globalization.NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nCount))
				return false;

			// no active windows?
			if(nCount < 1)
				return true;

			// get active child ID
			string			strActive		=	oOptions.GetValue("Active", "0");

			int				nActive			=	0;
			if(!int.TryParse(strActive, System.Globalization.NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nActive))
				nActive		=	-1;

			// load all the windows
			Assembly		oAssembly		=	Assembly.GetCallingAssembly();
			if(null == oAssembly)
				return false;


			// last active window ID
			string			strActiveID		=	"";

			// load the windows

			// iterate through all saved windows
			for(int nScan = 0; nScan < nCount; nScan++)
			{
				// get window element
				Options			oWindow			=	oOptions.GetOptions("Window" + nScan.ToString(NumberFormatInfo.InvariantInfo));
				if(oWindow == null || null == oWindow.XmlNode)
					continue;

				// get the type for this child
				string			strType			=	oWindow.GetValue("Type", "");
				// get out if this window doesn't have a specified class type
				if(strType.Length < 0)
					continue;

				// get backwards compatibility right
				if(string.Compare(strType, "SE.Explorer.Tabs.FileManager.FileManager", true) == 0)
					strType		=	"SE.Explorer.Tabs.Management.FileManager.FileManager";
				else if(string.Compare(strType, "SE.Explorer.Tabs.CommandPrompt.CommandPrompt", true) == 0)
					strType		=	"SE.Explorer.Tabs.Management.CommandPrompt.CommandPrompt";
				else if(string.Compare(strType, "SE.Explorer.Tabs.FileExplorer.FileExplorer", true) == 0)
					strType		=	"SE.Explorer.Tabs.Management.FileExplorer.FileExplorer";
				else if(string.Compare(strType, "SE.Explorer.Tabs.TemporaryPanel.TemporaryPanel", true) == 0)
					strType		=	"SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel";
				else if(string.Compare(strType, "SE.Explorer.Tabs.FileSearch.FileSearch", true) == 0)
					strType		=	"SE.Explorer.Tabs.Searching.FileSearch.FileSearch";
				else if(string.Compare(strType, "SE.Explorer.Tabs.SizeScanner.SizeScanner", true) == 0)
					strType		=	"SE.Explorer.Tabs.Searching.SizeScanner.SizeScanner";

				// now create the child window
				try
				{
					// create the instance
					ExplorerWindow	oWindowNew		=	(ExplorerWindow)oAssembly.CreateInstance(strType);
					// check for success
					if(null == oWindowNew)
						continue;

					// load child window options
					oWindowNew.OptionsLoad(oWindow);

					// add window to list
					AddWindow(oWindowNew);
					// set tooltip
					CreateTabButtonToolTip(oWindowNew);

					// check to see if the last active window is this one
					if(nScan == nActive)
						strActiveID				=	oWindowNew.ID;
				}
				catch
				{ /* ignore it */ }
			}


			// set the active window by ID
			if(strActiveID.Length > 0)
				SetCurrentWindowByID(strActiveID);


			// all done
			return true;
		}

		// Set new windows settings back to defaults
		// used to reset the entire child window group
		public virtual bool OptionsLoadDefaults()
		{
			// process all windows
			for(int nScan = 0; nScan < panelWindows.Controls.Count; nScan++)
			{
				// sanity check
				if(null == panelWindows.Controls[nScan])
					continue;

				// check for cast operation
				ExplorerWindow			oWindow		=	panelWindows.Controls[nScan] as ExplorerWindow;
				// continue only if valid
				if(null == oWindow)
					continue;

				// do the real job
				oWindow.OptionsLoadDefaults();
			}

			// all done
			return true;
		}

		// Save all windows
		public virtual bool OptionsSave(Options oOptionsRoot)
		{
			// sanity check
			Options			oOptions		=	oOptionsRoot.GetOptions("Windows");
			if(oOptions == null || null == oOptions.XmlNode)
				return false;

			// clear all values
			oOptions.RemoveAllValues();

			// get all the windows in a list
			
			// active window index
			int						nActive			=	-1;
			// window enumeration
			List<ExplorerWindow>	arrWindows		=	new List<ExplorerWindow>();
			// enumerate
			EnumerateWindows(ref arrWindows, ref nActive);

			// save windows count
			oOptions.SetValue("Count", arrWindows.Count.ToString(NumberFormatInfo.InvariantInfo));
			// save active window index
			oOptions.SetValue("Active", nActive.ToString(NumberFormatInfo.InvariantInfo));

			// pass through all windows
			for(int nScan = 0; nScan < arrWindows.Count; nScan++)
			{
				// sanity check
				if(null == arrWindows[nScan])
					continue;

				// cast window
				ExplorerWindow		oWindowCast		=	arrWindows[nScan];
				if(null == oWindowCast)
					continue;

				// create child element to save
				Options				oWindow			=	oOptions.GetOptions("Window" + nScan.ToString(NumberFormatInfo.InvariantInfo));
				if(oWindow == null || null == oWindow.XmlNode)
					continue;

				// save window type
				oWindow.SetValue("Type", oWindowCast.GetType().ToString());

				// save window
				oWindowCast.OptionsSave(oWindow);
			}

			// all done
			return true;
		}

		// Process shortcut keys
		public virtual bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			// get the current window
			ExplorerWindow		oWindow		=	CurrentWindow;

			// no current window, nothing to process
			if(null == oWindow)
				return false;

			// Control-F4 closes the current window if the window is not captured
			// Escape closes the current window if the window is not captured
			// either case check or force initial event processing
			// this is very important for all windows that capture the window keys
			// then have the proper close event call made since these two
			// keys (Ctrl+F4 or Escape) are reserved for window closing
			if(
				// Ctrl+F4 is pressed
				(oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F4) ||
				// Escape is pressed
				(!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Escape && oWindow.TitleImage == null)
			)
			{
				// don't close 'mandatory' windows
				if(!oWindow.CanClose)
					// let the event descend
					return false;

				// first, let the window decide if key processing is enough to handle this event
				{
					// ask the window to do the key processing first
					// return true to indicate the parent window not to process this message, too
					bool		bHandled	=	oWindow.ProcessKeyDown(oEventArgs);
					// no processing
					if(!bHandled)
					{
						// set this as handled
						oEventArgs.Handled			=	true;

						// now go on with the default processing

						// close the current window if the window is not captured
						toolButtonClose_Click(this, null);

						// event processed, return true
						return true;
					}
					else
					// event processed, return false to make the parent know "we's take care of it"
						return false;
				}
			}
			// this checks tab related shortcut keys
			else if(tabWindows.ProcessKeyDown(oEventArgs))
				// event processed, return true to make the parent know "we's take care of it"
				return true;

			// "pass the bucket" to the window to be processed
			return oWindow.ProcessKeyDown(oEventArgs);
		}
	}
}
