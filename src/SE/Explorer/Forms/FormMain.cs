using System;
using System.Drawing;
using System.Windows.Forms;

using SE.Controls.Strips;
using SE.Explorer.Controls;
using SE.Explorer.Handlers;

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

		public FormMain()
		{
			InitializeComponent();

			explorerWindows.EventsManager	=	EventsManager.Main;

			// the requests of the windows (each area adds its own)

			// search: Alt+F7 in the File Manager, Tools > Search Files
			EventsManager.Main.RequestShowSearch	+=	new RequestShowSearchHandler(this.RequestShowSearch);
			ToolStripMenuItem	oMenuSearch			=	new ToolStripMenuItem("&Search Files...");
			oMenuSearch.Click						+=	delegate { RequestShowSearch("", ""); };
			this.menuTools.DropDownItems.Insert(0, oMenuSearch);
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
			explorerWindows.RemoveAllWindows();
		}

		// Window keys (Ctrl+Tab, Ctrl+F4, Escape, ...) go to the windows before the dialog keys
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(explorerWindows.ProcessKeyDown(new KeyEventArgs(keyData)))
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// Applies the options that belong to the main window
		private void ApplyOptions()
		{
			this.TopMost		=	SE.Explorer.Classes.Options.Main.FormMainAlwaysOnTop;
			this.ShowInTaskbar	=	SE.Explorer.Classes.Options.Main.FormMainShowInTaskbar != 1;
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
	}
}
