using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SE.Explorer.Controls;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Plugins;
using Xunit;
using MainOptions = SE.Explorer.Classes.Options;

namespace SE.Tests
{
	// The program's shell: main window, options dialog, About, Suggest, tab host keys.
	public class CoreTests : IDisposable
	{
		private readonly string m_strSavedOptions = MainOptions.Main.XmlDocument.OuterXml;

		public void Dispose()
		{
			MainOptions.Main.FromXmlString(m_strSavedOptions);
		}

		private static T Find<T>(Control oRoot, string strName) where T : Control
		{
			return (T)oRoot.Controls.Find(strName, true).Single();
		}

		// A window as the other areas add them: a caption, closable
		private class TestWindow : ExplorerWindow
		{
			private readonly string m_strTitle;
			public TestWindow(string strTitle) { m_strTitle = strTitle; }
			public override string TitleText { get { return m_strTitle; } }
			public override bool CanClose { get { return true; } }
		}

		// The main window, with its key routing reachable
		private class MainWindow : FormMain
		{
			public bool PressKeys(Keys eKeys)
			{
				Message oMessage = new Message();
				return ProcessCmdKey(ref oMessage, eKeys);
			}
			public void SendActivate()
			{
				Message oMessage = Message.Create(Handle, 0x0006, (IntPtr)1, IntPtr.Zero);
				WndProc(ref oMessage);
			}
		}

		[Fact]
		public void Start_ShowsMenuAndFileManagerTab_ExitCloses()
		{
			MainWindow oForm = new MainWindow();
			oForm.Show();
			Application.DoEvents();

			Assert.Equal(new[] { "&File", "&Tools", "&Help" }, oForm.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
			Assert.Equal(1, oForm.ExplorerWindows.WindowsCount);
			SE.Explorer.Tabs.Management.FileManager.FileManager oFileManager = Assert.IsType<SE.Explorer.Tabs.Management.FileManager.FileManager>(oForm.ExplorerWindows.CurrentWindow);
			// the keyboard is in the active panel's list, and stays there when the window is activated again
			Control oList = oFileManager.ActivePanel.Controls.Find("listViewItems", true).Single();
			Assert.True(oList.Focused);
			oForm.PressKeys(Keys.Tab);
			oForm.PressKeys(Keys.Tab);
			oForm.SendActivate();
			Assert.True(oList.Focused);

			((ToolStripMenuItem)oForm.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
			Application.DoEvents();
			Assert.True(oForm.IsDisposed);
		}

		[Fact]
		public void Options_AlwaysOnTopAndBounds_PersistThroughTheSettingsFile()
		{
			string strFile = Path.Combine(Path.GetTempPath(), "se-core-" + Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using(FormOptions oOptions = new FormOptions())
				{
					oOptions.Options = MainOptions.Main;
					oOptions.Show();
					Application.DoEvents();
					Find<CheckBox>(oOptions, "checkBoxFormAlwaysOnTop").Checked = true;
					Find<Button>(oOptions, "buttonClose").PerformClick();
				}

				FormMain oForm = new FormMain();
				oForm.Show();
				oForm.Bounds = new Rectangle(40, 50, 640, 480);
				oForm.Close();
				MainOptions.Main.ToXmlFile(strFile);

				Assert.Contains("<FormMain-AlwaysOnTop>1</FormMain-AlwaysOnTop>", File.ReadAllText(strFile));

				// start again
				MainOptions.Main.FromXmlString("<Options />");
				Assert.True(MainOptions.Main.FromXmlFile(strFile));
				FormMain oAgain = new FormMain();
				oAgain.Show();
				Application.DoEvents();
				Assert.True(oAgain.TopMost);
				Assert.Equal(new Rectangle(40, 50, 640, 480), oAgain.Bounds);
				oAgain.Close();
			}
			finally
			{
				File.Delete(strFile);
			}
		}

		[Fact]
		public void Restart_RestoresTheOpenTabsAndTheActiveOne()
		{
			FormMain oForm = new FormMain();
			oForm.Show();
			oForm.ExplorerWindows.AddWindow(new SE.Explorer.Tabs.Advanced.FileCompare.FileCompare());
			oForm.ExplorerWindows.AddWindow(new SE.Explorer.Tabs.Advanced.FolderCompare.FolderCompare());
			oForm.ExplorerWindows.SetCurrentWindowByName("FileCompare");
			oForm.Close();

			FormMain oAgain = new FormMain();
			oAgain.Show();
			Application.DoEvents();
			string[] arrNames = Enumerable.Range(0, oAgain.ExplorerWindows.WindowsCount).Select(i => oAgain.ExplorerWindows[i].WindowName).ToArray();
			Assert.Equal(1, arrNames.Count(n => n == "FileCompare"));
			Assert.Equal(1, arrNames.Count(n => n == "FolderCompare"));
			Assert.IsType<SE.Explorer.Tabs.Advanced.FileCompare.FileCompare>(oAgain.ExplorerWindows.CurrentWindow);
			oAgain.Close();
		}

		[Fact]
		public void Options_MissingOrBrokenSettingsFile_FallsBackToTheDefaults()
		{
			string strFile = Path.Combine(Path.GetTempPath(), "se-core-" + Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				MainOptions oOptions = new MainOptions();
				oOptions.FormMainAlwaysOnTop = true;
				Assert.False(oOptions.FromXmlFile(strFile));
				Assert.False(oOptions.FormMainAlwaysOnTop);
				Assert.Equal(Color.Violet.ToArgb(), oOptions.ColorFilesSelected.ToArgb());

				File.WriteAllText(strFile, "<Options><FormMain-AlwaysOnTop>1</FormMain-Always");
				Assert.False(oOptions.FromXmlFile(strFile));
				Assert.False(oOptions.FormMainAlwaysOnTop);
				Assert.Equal(Color.Violet.ToArgb(), oOptions.ColorFoldersSelected.ToArgb());
			}
			finally
			{
				File.Delete(strFile);
			}
		}

		[Fact]
		public void Options_FileTypes_AddRemoveRestore_AndSelectionColours()
		{
			using(FormOptions oOptions = new FormOptions())
			{
				oOptions.Options = MainOptions.Main;
				oOptions.Show();
				Find<TabControl>(oOptions, "tabControlPages").SelectedIndex = 2;
				Application.DoEvents();

				ListView oList = Find<ListView>(oOptions, "listViewTypes");
				Assert.Equal(7, oList.Groups.Count);
				Assert.Equal("Audio Files", oList.Groups[4].Header);

				// add "*.ogg" to the audio files through the add dialog
				Timer oTimer = new Timer();
				oTimer.Interval = 100;
				oTimer.Tick += delegate
				{
					Form oAdd = Application.OpenForms.OfType<SE.Explorer.Forms.Options.FormOptionsFileTypesAdd>().FirstOrDefault();
					if(oAdd == null) return;
					oTimer.Stop();
					Find<ComboBox>(oAdd, "comboBoxGroup").SelectedIndex = 4;
					Find<TextBox>(oAdd, "textBoxFileType").Text = "*.ogg";
					Find<Button>(oAdd, "buttonOK").PerformClick();
				};
				oTimer.Start();
				Find<Button>(oOptions, "buttonAdd").PerformClick();
				Assert.Contains(oList.Groups[4].Items.Cast<ListViewItem>(), i => i.Text == "*.ogg");

				// remove it again
				ListViewItem oItem = oList.Items.Cast<ListViewItem>().First(i => i.Text == "*.ogg");
				oList.SelectedItems.Clear();
				oItem.Selected = true;
				Find<Button>(oOptions, "buttonRemove").PerformClick();
				Assert.DoesNotContain(oList.Items.Cast<ListViewItem>(), i => i.Text == "*.ogg");

				// remove a default one, then restore the defaults
				oList.Items[0].Selected = true;
				string strRemoved = oList.Items[0].Text;
				Find<Button>(oOptions, "buttonRemove").PerformClick();
				Assert.DoesNotContain(oList.Groups[0].Items.Cast<ListViewItem>(), i => i.Text == strRemoved);
				Find<Button>(oOptions, "buttonRestore").PerformClick();
				Assert.Equal(7, oList.Groups.Count);
				Assert.Contains(oList.Groups[0].Items.Cast<ListViewItem>(), i => i.Text == strRemoved);

				// the colour buttons write the selection colours
				oOptions.Controls["colorFilesSelected"].BackColor = Color.Red;
				oOptions.Controls["colorFoldersSelected"].BackColor = Color.Blue;
				Find<Button>(oOptions, "buttonClose").PerformClick();
			}
			Assert.Equal(Color.Red.ToArgb(), MainOptions.Main.ColorFilesSelected.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), MainOptions.Main.ColorFoldersSelected.ToArgb());
		}

		[Fact]
		public void HelpAbout_ShowsNameAndVersion_SuggestFailsOnTheRefusingService()
		{
			using(FormAbout oAbout = new FormAbout())
			{
				oAbout.Show();
				Application.DoEvents();
				Assert.Equal("SE Explorer", Find<Label>(oAbout, "labelProduct").Text);
				Assert.StartsWith("Version 0.0.19", Find<Label>(oAbout, "labelAbout").Text);
			}

			using(FormHelpSuggest oSuggest = new FormHelpSuggest())
			{
				oSuggest.Show();
				Application.DoEvents();
				Find<Button>(oSuggest, "buttonSend").PerformClick();
				Assert.True(Find<Panel>(oSuggest, "panel1").Visible);

				Find<TextBox>(oSuggest, "textBoxText").Text = "A suggestion";
				Find<Button>(oSuggest, "buttonSend").PerformClick();
				Application.DoEvents();
				Assert.False(Find<Panel>(oSuggest, "panel1").Visible);
				Assert.StartsWith("Failed to", Find<Label>(oSuggest, "labelPanel2Result").Text);
			}
		}

		[Fact]
		public void TabHost_CtrlTabSwitches_CtrlF4ClosesBackToTheParent()
		{
			MainWindow oForm = new MainWindow();
			oForm.Show();
			ExplorerWindows oHost = oForm.ExplorerWindows;
			ExplorerWindow oFileManager = oHost.CurrentWindow;
			TestWindow oFirst = new TestWindow("First");
			TestWindow oSecond = new TestWindow("Second");
			TestWindow oChild = new TestWindow("Child");
			oChild.ParentID = oFirst.ID;
			oHost.AddWindow(oFirst);
			oHost.AddWindow(oSecond);
			Application.DoEvents();
			Assert.Same(oSecond, oHost.CurrentWindow);

			// Ctrl+Shift+Tab steps back
			Assert.True(oForm.PressKeys(Keys.Control | Keys.Shift | Keys.Tab));
			Assert.Same(oFirst, oHost.CurrentWindow);
			oHost.SetCurrentWindowByID(oSecond.ID);

			// the File Manager is the first tab
			Assert.True(oForm.PressKeys(Keys.Control | Keys.Tab));
			Assert.Same(oFileManager, oHost.CurrentWindow);
			Assert.True(oFileManager.Visible);

			oHost.SetCurrentWindowByID(oSecond.ID);
			oHost.AddWindow(oChild);
			Assert.True(oForm.PressKeys(Keys.Control | Keys.F4));
			Assert.Equal(3, oHost.WindowsCount);
			Assert.True(oChild.IsDisposed);
			Assert.Same(oFirst, oHost.CurrentWindow);

			// the File Manager stays when the others are closed
			Assert.True(oForm.PressKeys(Keys.Control | Keys.F4));
			Assert.True(oForm.PressKeys(Keys.Control | Keys.F4));
			Assert.Equal(1, oHost.WindowsCount);
			Assert.Same(oFileManager, oHost.CurrentWindow);
			oForm.Close();
		}
	

		[Fact]
		public void PluginsMenu_ViewerEntryRequestsTheViewOfItsType()
		{
			string strFile = Path.Combine(Path.GetTempPath(), "se-core-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(strFile, "text");
			Plugins oRegistry = new Plugins();
			oRegistry.Add(".txt", "Test.TextViewer", "Text View");
			string strRequest = null;
			RequestPluginsHandler oPlugins = delegate(ref Plugins oAsked) { oAsked = oRegistry; };
			RequestShowViewHandler oShowView = delegate(string strID, string strPath, string strType) { strRequest = strID + "|" + strPath + "|" + strType; };
			EventsManager.Main.RequestPlugins += oPlugins;
			EventsManager.Main.RequestShowView += oShowView;
			try
			{
				ContextMenuStrip oMenu = new ContextMenuStrip();
				Assert.True(PluginsMenu.CreatePluginsMenu("W1", oMenu.Items, strFile));
				oMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Text View").PerformClick();
				Assert.Equal("W1|" + strFile + "|Test.TextViewer", strRequest);

				// the shell's menu is missing here: nothing happens
				oMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "System Menu").PerformClick();
			}
			finally
			{
				EventsManager.Main.RequestPlugins -= oPlugins;
				EventsManager.Main.RequestShowView -= oShowView;
				File.Delete(strFile);
			}
		}
	}
}
