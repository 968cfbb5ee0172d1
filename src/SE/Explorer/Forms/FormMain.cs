using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SE.Controls.Strips;
using SE.Explorer.Controls;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.FileManager;
using SE.IO.Items;

namespace SE.Explorer.Forms
{
	/// <summary>
	/// The main window: a menu and the tab host of the explorer windows.
	/// </summary>
	public class FormMain : FormBase
	{
		private MenuStripCustom				menuMain;
		private ToolStripMenuItem			menuFile;
		private ToolStripMenuItem			menuFileExit;
		private ToolStripMenuItem			menuTools;
		private ToolStripMenuItem			menuToolsOptions;
		private ToolStripMenuItem			menuHelp;
		private ToolStripMenuItem			menuHelpAbout;
		private ToolStripMenuItem			menuHelpSuggest;
		private ExplorerWindows				explorerWindows;
		private NotifyIcon					notifyIcon;

		public FormMain()
		{
			InitializeComponent();

			explorerWindows.EventsManager	=	EventsManager.Main;

			// the requests of the windows (each area adds its own)

			// File Manager: navigation, rename and new folder
			EventsManager.Main.SelectedItemChanged	+=	new SelectedItemChangedHandler(EventsManager_SelectedItemChanged);
			EventsManager.Main.RequestShowFiles		+=	new RequestShowFilesHandler(EventsManager_RequestShowFiles);
			EventsManager.Main.RequestFileRename	+=	new RequestFileRenameHandler(EventsManager_RequestItemRename);
			EventsManager.Main.RequestFolderRename	+=	new RequestFolderRenameHandler(EventsManager_RequestItemRename);
			EventsManager.Main.RequestFolderCreate	+=	new RequestFolderCreateHandler(EventsManager_RequestFolderCreate);
			this.Disposed	+=	delegate
			{
				EventsManager.Main.SelectedItemChanged	-=	new SelectedItemChangedHandler(EventsManager_SelectedItemChanged);
				EventsManager.Main.RequestShowFiles		-=	new RequestShowFilesHandler(EventsManager_RequestShowFiles);
				EventsManager.Main.RequestFileRename	-=	new RequestFileRenameHandler(EventsManager_RequestItemRename);
				EventsManager.Main.RequestFolderRename	-=	new RequestFolderRenameHandler(EventsManager_RequestItemRename);
				EventsManager.Main.RequestFolderCreate	-=	new RequestFolderCreateHandler(EventsManager_RequestFolderCreate);
			};

			// Viewers: the plug-in registry and the viewer tabs
			EventsManager.Main.RequestPlugins	+=	new RequestPluginsHandler(EventsManager_RequestPlugins);
			EventsManager.Main.RequestShowView	+=	new RequestShowViewHandler(EventsManager_RequestShowView);
			this.Disposed	+=	delegate
			{
				EventsManager.Main.RequestPlugins	-=	new RequestPluginsHandler(EventsManager_RequestPlugins);
				EventsManager.Main.RequestShowView	-=	new RequestShowViewHandler(EventsManager_RequestShowView);
			};

			// File Tasks: copy, move and delete run in the single File Tasks tab
			EventsManager.Main.RequestFilesCopy		+=	new RequestFilesCopyHandler(EventsManager_RequestFilesCopy);
			EventsManager.Main.RequestFilesCopy2	+=	new RequestFilesCopyHandler2(EventsManager_RequestFilesCopy2);
			EventsManager.Main.RequestFilesMove		+=	new RequestFilesMoveHandler(EventsManager_RequestFilesMove);
			EventsManager.Main.RequestFilesDelete	+=	new RequestFilesDeleteHandler(EventsManager_RequestFilesDelete);
			EventsManager.Main.RequestShowTasks		+=	new RequestShowTasksHandler(EventsManager_RequestShowTasks);
			this.Disposed	+=	delegate
			{
				EventsManager.Main.RequestFilesCopy		-=	new RequestFilesCopyHandler(EventsManager_RequestFilesCopy);
				EventsManager.Main.RequestFilesCopy2	-=	new RequestFilesCopyHandler2(EventsManager_RequestFilesCopy2);
				EventsManager.Main.RequestFilesMove		-=	new RequestFilesMoveHandler(EventsManager_RequestFilesMove);
				EventsManager.Main.RequestFilesDelete	-=	new RequestFilesDeleteHandler(EventsManager_RequestFilesDelete);
				EventsManager.Main.RequestShowTasks		-=	new RequestShowTasksHandler(EventsManager_RequestShowTasks);
			};

			// File Compare and Folder Compare: the compare request and the Tools menu
			RequestCompareHandler	oRequestCompare	=	new RequestCompareHandler(EventsManager_RequestCompare);
			EventsManager.Main.RequestCompare	+=	oRequestCompare;
			Disposed	+=	delegate { EventsManager.Main.RequestCompare	-=	oRequestCompare; };
			menuTools.DropDownItems.Add(new ToolStripMenuItem("File &Compare", null, delegate { explorerWindows.AddWindow(new SE.Explorer.Tabs.Advanced.FileCompare.FileCompare()); }));
			menuTools.DropDownItems.Add(new ToolStripMenuItem("Fol&der Compare", null, delegate { explorerWindows.AddWindow(new SE.Explorer.Tabs.Advanced.FolderCompare.FolderCompare()); }));
			// Command Prompt and File Explorer: the Tools menu
			menuTools.DropDownItems.Add(new ToolStripMenuItem("Command &Prompt", null, delegate { explorerWindows.AddWindow(new SE.Explorer.Tabs.Management.CommandPrompt.CommandPrompt()); }));
			menuTools.DropDownItems.Add(new ToolStripMenuItem("File &Explorer", null, delegate { explorerWindows.AddWindow(new SE.Explorer.Tabs.Management.FileExplorer.FileExplorer()); }));
			// Temporary Panel: the show request, the Tools menu and My Temporary Panels
			RequestShowTemporaryPanelHandler	oRequestShowTemporaryPanel	=	new RequestShowTemporaryPanelHandler(EventsManager_RequestShowTemporaryPanel);
			EventsManager.Main.RequestShowTemporaryPanel	+=	oRequestShowTemporaryPanel;
			Disposed	+=	delegate { EventsManager.Main.RequestShowTemporaryPanel	-=	oRequestShowTemporaryPanel; };
			Shown	+=	delegate { SE.IO.Common.UpdateFileLists(explorerWindows); };
			menuTools.DropDownItems.Add(new ToolStripMenuItem("&Temporary Panel", null, delegate { EventsManager.Main.ShowTemporaryPanel("", new System.Collections.Generic.List<string>(), "", -1); }));
			// Size Scanner: the Tools menu (no request opens it)
			menuTools.DropDownItems.Add(new ToolStripMenuItem("Si&ze Scanner", null, delegate { explorerWindows.AddWindow(new SE.Explorer.Tabs.Searching.SizeScanner.SizeScanner()); }));
			// search: Alt+F7 in the File Manager, Tools > Search Files
			EventsManager.Main.RequestShowSearch	+=	new RequestShowSearchHandler(this.RequestShowSearch);
			this.Disposed	+=	delegate { EventsManager.Main.RequestShowSearch -= new RequestShowSearchHandler(this.RequestShowSearch); };
			menuTools.DropDownItems.Add(new ToolStripMenuItem("&Search Files...", null, delegate { RequestShowSearch("", ""); }));
			// FTP: the delete request runs in the File Tasks tab; My FTP Servers is saved on exit
			RequestFtpDeleteHandler	oRequestFtpDelete	=	delegate(System.Collections.Generic.List<string> arrSources, SE.IO.Ftp.FtpClient oFtpClient) { ShowFileTasks().ExecuteFtpDelete(arrSources, oFtpClient); };
			EventsManager.Main.RequestFtpDelete	+=	oRequestFtpDelete;
			FormClosed	+=	delegate { EventsManager.Main.RequestFtpDelete	-=	oRequestFtpDelete; };
			FormClosing	+=	delegate { SE.IO.Common.MyFtpServers.ToOptions(SE.Explorer.Classes.Options.Main); };
		}

		// The tab host
		public ExplorerWindows ExplorerWindows
		{
			get { return explorerWindows; }
		}

		private void InitializeComponent()
		{
			this.menuMain			=	new MenuStripCustom();
			this.menuFile			=	new ToolStripMenuItem("&File");
			this.menuFileExit		=	new ToolStripMenuItem("E&xit");
			this.menuTools			=	new ToolStripMenuItem("&Tools");
			this.menuToolsOptions	=	new ToolStripMenuItem("&Options...");
			this.menuHelp			=	new ToolStripMenuItem("&Help");
			this.menuHelpAbout		=	new ToolStripMenuItem("&About...");
			this.menuHelpSuggest	=	new ToolStripMenuItem("&Suggest...");
			this.explorerWindows	=	new ExplorerWindows();
			this.notifyIcon			=	new NotifyIcon();
			this.menuMain.SuspendLayout();
			this.SuspendLayout();

			this.menuFile.DropDownItems.Add(this.menuFileExit);
			this.menuTools.DropDownItems.Add(this.menuToolsOptions);
			this.menuHelp.DropDownItems.AddRange(new ToolStripItem[] { this.menuHelpAbout, this.menuHelpSuggest });
			this.menuMain.Items.AddRange(new ToolStripItem[] { this.menuFile, this.menuTools, this.menuHelp });
			this.menuMain.Name		=	"menuMain";

			this.menuFileExit.Click		+=	new EventHandler(this.menuFileExit_Click);
			this.menuToolsOptions.Click	+=	new EventHandler(this.menuToolsOptions_Click);
			this.menuHelpAbout.Click	+=	new EventHandler(this.menuHelpAbout_Click);
			this.menuHelpSuggest.Click	+=	new EventHandler(this.menuHelpSuggest_Click);

			this.explorerWindows.Dock	=	DockStyle.Fill;
			this.explorerWindows.Name	=	"explorerWindows";

			this.notifyIcon.Text		=	Application.ProductName;
			this.notifyIcon.Icon		=	Icon.FromHandle(SE.Controls.Properties.Resources.SEExplorer48.GetHicon());
			this.notifyIcon.Click		+=	new EventHandler(this.notifyIcon_Click);

			this.ClientSize			=	new Size(800, 600);
			this.Controls.Add(this.explorerWindows);
			this.Controls.Add(this.menuMain);
			this.MainMenuStrip		=	this.menuMain;
			this.Name				=	"FormMain";
			this.StartPosition		=	FormStartPosition.WindowsDefaultBounds;
			this.Text				=	Application.ProductName;
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			SE.Explorer.Classes.Options	oOptions	=	SE.Explorer.Classes.Options.Main;

			// restore the last place and size
			if(oOptions.FormMainBoundsWidth > 0 && oOptions.FormMainBoundsHeight > 0 && oOptions.FormMainBoundsCenterX > -10000 && oOptions.FormMainBoundsCenterY > -10000)
			{
				this.StartPosition	=	FormStartPosition.Manual;
				this.Bounds			=	new Rectangle((int)oOptions.FormMainBoundsCenterX - oOptions.FormMainBoundsWidth / 2, (int)oOptions.FormMainBoundsCenterY - oOptions.FormMainBoundsHeight / 2, oOptions.FormMainBoundsWidth, oOptions.FormMainBoundsHeight);
			}
			if(oOptions.FormMainWindowState == (int)FormWindowState.Maximized)
				this.WindowState	=	FormWindowState.Maximized;

			ApplyOptions();

			explorerWindows.OptionsLoad(oOptions);

			// a File Manager is always there, the first tab when the saved tabs hold none
			if(null == FileManagerFind(""))
			{
				FileManager				oFileManager	=	new FileManager();
				SE.Classes.Options		oWindow			=	new SE.Classes.Options();
				oWindow.FromXmlString("<Window/>");
				oFileManager.OptionsLoad(oWindow);
				explorerWindows.AddWindow(oFileManager);
			}
		}

		// The control that has the keyboard inside the tab host
		private Control FocusedControl()
		{
			Control	oFocused	=	explorerWindows;
			while(oFocused is ContainerControl && null != ((ContainerControl)oFocused).ActiveControl)
				oFocused	=	((ContainerControl)oFocused).ActiveControl;
			return oFocused;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// the tab's focus call at load ran while the form was hidden: focus the current tab now
			if(null != explorerWindows.CurrentWindow)
				explorerWindows.CurrentWindow.SetFocus();
			this.ActiveControl	=	FocusedControl();
		}

		protected override void WndProc(ref Message m)
		{
			// WM_ACTIVATE: the form selects its active control again; that must be the control that had the
			// keyboard, not the tab host, which would start over at the tab's first control
			if(0x0006 == m.Msg && 0 != (m.WParam.ToInt64() & 0xFFFF) && this.Visible)
				this.ActiveControl	=	FocusedControl();
			base.WndProc(ref m);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if(e.Cancel)
				return;

			SE.Explorer.Classes.Options	oOptions	=	SE.Explorer.Classes.Options.Main;

			// the normal bounds are kept when the window is maximized or minimized
			Rectangle	oBounds	=	(this.WindowState == FormWindowState.Normal) ? this.Bounds : this.RestoreBounds;
			oOptions.FormMainBoundsCenterX	=	oBounds.Left + oBounds.Width / 2.0;
			oOptions.FormMainBoundsCenterY	=	oBounds.Top + oBounds.Height / 2.0;
			oOptions.FormMainBoundsWidth	=	oBounds.Width;
			oOptions.FormMainBoundsHeight	=	oBounds.Height;
			oOptions.FormMainWindowState	=	(this.WindowState == FormWindowState.Maximized) ? (int)FormWindowState.Maximized : (int)FormWindowState.Normal;

			explorerWindows.OptionsSave(oOptions);

			// running file tasks stop after their current item
			SE.Explorer.Tabs.Tasks.FileTasks.FileTasks	oFileTasks	=	FindFileTasks();
			if(oFileTasks != null)
				oFileTasks.ExecuteCancelTasks();

			explorerWindows.RemoveAllWindows();
			notifyIcon.Visible	=	false;
		}

		// Window keys (Ctrl+Tab, Ctrl+F4, Escape, ...) go to the windows before the dialog keys
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// a strip that holds the keyboard (after a drop-down closed by Escape) gets its keys first
			if(Control.FromHandle(msg.HWnd) is ToolStrip)
				return base.ProcessCmdKey(ref msg, keyData);
			if(explorerWindows.ProcessKeyDown(new KeyEventArgs(keyData)))
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// Applies the options that belong to the main window
		private void ApplyOptions()
		{
			this.TopMost		=	SE.Explorer.Classes.Options.Main.FormMainAlwaysOnTop;
			this.ShowInTaskbar	=	SE.Explorer.Classes.Options.Main.FormMainShowInTaskbar != 1;
			notifyIcon.Visible	=	SE.Explorer.Classes.Options.Main.FormMainShowInTaskbar != 0;
			SE.Controls.Strips.Common.SetCurrentStyleAndColor(SE.Explorer.Classes.Options.Main.InterfaceButtonsStyle, SE.Explorer.Classes.Options.Main.InterfaceButtonsColors);
		}

		// Shows the search window (one for all requests) rooted at the given folder
		private void RequestShowSearch(string strWindowID, string strFullName)
		{
			SE.Controls.Strips.Tabs.TabStripButton	oButton	=	null;
			ExplorerWindow							oWindow	=	null;
			if(!explorerWindows.FindWindowByName("FileSearch", out oButton, out oWindow))
			{
				oWindow	=	new SE.Explorer.Tabs.Searching.FileSearch.FileSearch();
				explorerWindows.AddWindow(oWindow);
			}
			oWindow.ParentID	=	strWindowID;
			if(strFullName.Length > 0)
				((SE.Explorer.Tabs.Searching.FileSearch.FileSearch)oWindow).ExecuteSetSearchRoot(strFullName);
			explorerWindows.SetCurrentWindowByID(oWindow.ID);
		}

		// The File Manager that serves a request: the requesting one, else its parent, else the first
		private FileManager FileManagerFind(string strWindowID)
		{
			SE.Controls.Strips.Tabs.TabStripButton	oButton;
			ExplorerWindow							oWindow		=	null;

			if(strWindowID.Length > 0 && explorerWindows.FindWindowByID(strWindowID, out oButton, out oWindow) && !(oWindow is FileManager) && oWindow.ParentID.Length > 0)
				explorerWindows.FindWindowByID(oWindow.ParentID, out oButton, out oWindow);
			if(!(oWindow is FileManager))
				explorerWindows.FindWindowByName("FileManager", out oButton, out oWindow);
			return oWindow as FileManager;
		}

		private void EventsManager_SelectedItemChanged(string strWindowID, ItemBase oNewItem, bool bOpen)
		{
			FileManager		oFileManager	=	FileManagerFind(strWindowID);
			if(null == oFileManager || null == oNewItem)
				return;

			explorerWindows.SetCurrentWindowByID(oFileManager.ID);
			// a file opens its folder with the file focused
			if(oNewItem.IsContainer)
				oFileManager.ActivePanel.ItemSetCurrent(oNewItem, bOpen);
			else
				oFileManager.ItemSetCurrent(oNewItem.Names.FullName);
		}

		private void EventsManager_RequestShowFiles(string strWindowID, string strFullPath)
		{
			FileManager		oFileManager	=	FileManagerFind(strWindowID);
			if(null == oFileManager)
				return;

			explorerWindows.SetCurrentWindowByID(oFileManager.ID);
			oFileManager.ItemSetCurrent(strFullPath);
		}

		// Asks for the new name of a file or folder, renames it and keeps it focused
		private void EventsManager_RequestItemRename(string strPath)
		{
			string		strName		=	Microsoft.VisualBasic.Interaction.InputBox("New name:", "Rename", Path.GetFileName(strPath), -1, -1);
			if(strName.Length < 1 || strName == Path.GetFileName(strPath))
				return;

			string		strNewPath	=	Path.Combine(Path.GetDirectoryName(strPath), strName);
			try
			{
				if(Directory.Exists(strPath))
					Directory.Move(strPath, strNewPath);
				else
					File.Move(strPath, strNewPath);
			}
			catch(Exception oException)
			{
				MessageBox.Show(this, oException.Message, "Rename");
				return;
			}

			FileManager		oFileManager	=	FileManagerFind("");
			if(null != oFileManager)
				oFileManager.ActivePanel.ItemSetFocused(strName);
		}

		private void EventsManager_RequestFolderCreate(string strParentFolder, string strNewName)
		{
			try
			{
				Directory.CreateDirectory(Path.Combine(strParentFolder, strNewName));
			}
			catch(Exception oException)
			{
				MessageBox.Show(this, oException.Message, "New Folder");
			}
		}

		// Snaps the window to the screen's edges when it ends near them
		protected override void OnResizeEnd(EventArgs e)
		{
			base.OnResizeEnd(e);
			if(!SE.Explorer.Classes.Options.Main.FormMainEnableDock || this.WindowState != FormWindowState.Normal)
				return;

			const int	nSnap	=	10;
			Rectangle	oArea	=	Screen.FromControl(this).WorkingArea;
			Rectangle	oBounds	=	this.Bounds;
			if(Math.Abs(oBounds.Left - oArea.Left) < nSnap)				oBounds.X	=	oArea.Left;
			else if(Math.Abs(oBounds.Right - oArea.Right) < nSnap)		oBounds.X	=	oArea.Right - oBounds.Width;
			if(Math.Abs(oBounds.Top - oArea.Top) < nSnap)				oBounds.Y	=	oArea.Top;
			else if(Math.Abs(oBounds.Bottom - oArea.Bottom) < nSnap)	oBounds.Y	=	oArea.Bottom - oBounds.Height;
			this.Bounds	=	oBounds;
		}

		// The tray icon brings the window back
		private void notifyIcon_Click(object sender, EventArgs e)
		{
			Show();
			if(this.WindowState == FormWindowState.Minimized)
				this.WindowState	=	FormWindowState.Normal;
			Activate();
		}

		private void menuFileExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void menuToolsOptions_Click(object sender, EventArgs e)
		{
			using(FormOptions oForm = new FormOptions())
			{
				oForm.Options	=	SE.Explorer.Classes.Options.Main;
				oForm.ShowDialog(this);
			}

			explorerWindows.OptionsLoadDefaults();
			ApplyOptions();
		}

		private void menuHelpAbout_Click(object sender, EventArgs e)
		{
			using(FormAbout oForm = new FormAbout())
				oForm.ShowDialog(this);
		}

		private void menuHelpSuggest_Click(object sender, EventArgs e)
		{
			using(FormHelpSuggest oForm = new FormHelpSuggest())
				oForm.ShowDialog(this);
		}

		// Viewers: the plug-in registry, filled once with the extensions each viewer opens
		private SE.Explorer.Plugins.Plugins		m_oPlugins		=	null;

		private void EventsManager_RequestPlugins(ref SE.Explorer.Plugins.Plugins oPlugins)
		{
			if(null == m_oPlugins)
			{
				m_oPlugins	=	new SE.Explorer.Plugins.Plugins();
				m_oPlugins.AddMask(SE.Classes.ImageManager.GetStringFilter().Replace('|', ';'), "SE.Explorer.Tabs.View.Image.ViewImage", "Image Viewer");
				m_oPlugins.Add(".ttf", "SE.Explorer.Tabs.View.Font.ViewFont", "Font Viewer");
				m_oPlugins.Add(new string[] { ".pdf", ".djvu" }, "SE.Explorer.Tabs.View.Pdf.ViewPDF", "PDF Viewer");
				m_oPlugins.Add(new string[] { ".eml", ".mht" }, "SE.Explorer.Tabs.View.Mime.ViewMime", "Mail Viewer");
				m_oPlugins.Add(new string[] { ".htm", ".html" }, "SE.Explorer.Tabs.View.Html.ViewHtml", "Web Browser");
				m_oPlugins.Add(".*", "SE.Explorer.Tabs.View.Text.ViewTextSimple", "Text Viewer");
			}
			oPlugins	=	m_oPlugins;
		}

		// Opens a viewer tab: the named type, or for "" the file's first viewer (a folder: its properties)
		private void EventsManager_RequestShowView(string strWindowID, string strFullPath, string strType)
		{
			if(strType.Length < 1 && System.IO.Directory.Exists(strFullPath))
				strType		=	"SE.Explorer.Tabs.View.Properties.ViewProperties";
			if(strType.Length < 1)
			{
				SE.Explorer.Plugins.Plugins	oPlugins	=	null;
				SE.Explorer.Plugins.Plugin	oPlugin		=	null;
				EventsManager.Main.GetPlugins(ref oPlugins);
				if(null == oPlugins || !oPlugins.GetPluginsByPath(strFullPath, ref oPlugin) || oPlugin.Count < 1)
					return;
				strType		=	oPlugin[0].Type;
			}

			SE.Explorer.Tabs.View.ExplorerWindowFileViewBase	oView	=	SE.Explorer.Plugins.Plugin.Get(strType);
			if(null == oView)
				return;
			oView.ParentID	=	strWindowID;
			if(!oView.Open(strFullPath))
			{
				oView.Close();
				oView.Dispose();
				return;
			}
			explorerWindows.AddWindow(oView);
		}

		#region File Tasks

		// The File Tasks tab, or null when it is not open
		private SE.Explorer.Tabs.Tasks.FileTasks.FileTasks FindFileTasks()
		{
			SE.Controls.Strips.Tabs.TabStripButton	oButton	=	null;
			ExplorerWindow							oWindow	=	null;
			explorerWindows.FindWindowByName("FileTasks", out oButton, out oWindow);
			return oWindow as SE.Explorer.Tabs.Tasks.FileTasks.FileTasks;
		}

		// Selects the File Tasks tab, opening it first when needed
		private SE.Explorer.Tabs.Tasks.FileTasks.FileTasks ShowFileTasks()
		{
			SE.Explorer.Tabs.Tasks.FileTasks.FileTasks	oFileTasks	=	FindFileTasks();
			if(oFileTasks == null)
			{
				oFileTasks	=	new SE.Explorer.Tabs.Tasks.FileTasks.FileTasks();
				explorerWindows.AddWindow(oFileTasks);
			}
			explorerWindows.SetCurrentWindowByName("FileTasks");
			return oFileTasks;
		}

		// A request without a destination asks the user for the folder
		private bool AskDestination(ref string strDestination)
		{
			if(!string.IsNullOrEmpty(strDestination))
				return true;
			using(FolderBrowserDialog oDialog = new FolderBrowserDialog())
			{
				if(oDialog.ShowDialog(this) != DialogResult.OK)
					return false;
				strDestination	=	oDialog.SelectedPath;
			}
			return true;
		}

		private void EventsManager_RequestFilesCopy(System.Collections.Generic.List<string> arrSources, string strDestination)
		{
			if(AskDestination(ref strDestination))
				ShowFileTasks().ExecuteCopyItems(arrSources, strDestination, false, true);
		}

		private void EventsManager_RequestFilesCopy2(System.Collections.Generic.List<SE.IO.Items.ItemBase> arrSources, SE.IO.Items.ItemBase oDestination)
		{
			System.Collections.Generic.List<string>	arrPaths	=	new System.Collections.Generic.List<string>();
			foreach(SE.IO.Items.ItemBase oItem in arrSources)
				arrPaths.Add(oItem.Names.FullName);
			EventsManager_RequestFilesCopy(arrPaths, oDestination == null ? "" : oDestination.Names.FullName);
		}

		private void EventsManager_RequestFilesMove(System.Collections.Generic.List<string> arrSources, string strDestination)
		{
			if(AskDestination(ref strDestination))
				ShowFileTasks().ExecuteMoveItems(arrSources, strDestination, false, true);
		}

		private void EventsManager_RequestFilesDelete(System.Collections.Generic.List<string> arrSources, bool bDeleteToRecycleBin)
		{
			ShowFileTasks().ExecuteDeleteItems(arrSources, bDeleteToRecycleBin, true);
		}

		private void EventsManager_RequestShowTasks(string strWindowID)
		{
			ShowFileTasks();
		}

		#endregion
		// Two files open a File Compare tab, two folders a Folder Compare tab
		private void EventsManager_RequestCompare(string sWindowID, string sPath1, string sPath2)
		{
			if(System.IO.File.Exists(sPath1) && System.IO.File.Exists(sPath2))
			{
				SE.Explorer.Tabs.Advanced.FileCompare.FileCompare		oWindow	=	new SE.Explorer.Tabs.Advanced.FileCompare.FileCompare();
				oWindow.ParentID	=	sWindowID;
				if(explorerWindows.AddWindow(oWindow))
					oWindow.ItemSetCurrent(SE.IO.Common.AppendPath(sPath1), SE.IO.Common.AppendPath(sPath2));
			}
			else if(System.IO.Directory.Exists(sPath1) && System.IO.Directory.Exists(sPath2))
			{
				SE.Explorer.Tabs.Advanced.FolderCompare.FolderCompare	oWindow	=	new SE.Explorer.Tabs.Advanced.FolderCompare.FolderCompare();
				oWindow.ParentID	=	sWindowID;
				if(explorerWindows.AddWindow(oWindow))
					oWindow.ItemSetCurrent(sPath1, sPath2);
			}
		}

		// A Temporary Panel tab listing the given files, listed under My Temporary Panels
		private void EventsManager_RequestShowTemporaryPanel(string strWindowID, object oItems, string strDescription, int nViewType)
		{
			SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel	oPanel	=	new SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel();
			oPanel.ParentID	=	strWindowID;
			if(oItems is SE.IO.Items.Items)
				oPanel.ExecuteSetItems((SE.IO.Items.Items)oItems);
			else if(oItems is System.Collections.Generic.List<string>)
				oPanel.ExecuteSetItems((System.Collections.Generic.List<string>)oItems);
			oPanel.SetDescription(strDescription);
			oPanel.ViewType	=	(SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes)nViewType;
			if(explorerWindows.AddWindow(oPanel))
				SE.IO.Common.UpdateFileLists(explorerWindows);
		}
	}
}
