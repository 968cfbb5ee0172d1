using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SE.Controls.ResourceBrowser;
using SE.Controls.ResourceBrowser.Views;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.FileManager;
using SE.Explorer.Tabs.Searching.FileSearch;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.Result;
using SE.Explorer.Tabs.Searching.SizeScanner;
using Xunit;
using MainOptions = SE.Explorer.Classes.Options;

namespace SE.Tests
{
	// The search window on a folder tree made here: each kind of search, and the request that opens it.
	public class SearchTests : IDisposable
	{
		private readonly string m_strSavedOptions = MainOptions.Main.XmlDocument.OuterXml;
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-search-" + Guid.NewGuid().ToString("N"));
		private readonly Form m_oHost = new Form();
		private readonly FileSearch m_oSearch = new FileSearch();

		public SearchTests()
		{
			Directory.CreateDirectory(P("Sub", "deep"));
			File.WriteAllText(P("one.txt"), "hello world\nbye");
			File.WriteAllText(P("Sub", "two.TXT"), "first\nsay hello");
			File.WriteAllText(P("Sub", "deep", "three.log"), "hello");
			File.WriteAllText(P("Sub", "big.txt"), new string('x', 200 * 1024));
			m_oSearch.Dock = DockStyle.Fill;
			m_oHost.Controls.Add(m_oSearch);
			m_oHost.Show();
			m_oSearch.ExecuteSetSearchRoot(m_strRoot);
		}

		public void Dispose()
		{
			m_oHost.Dispose();
			Directory.Delete(m_strRoot, true);
			MainOptions.Main.FromXmlString(m_strSavedOptions);
		}

		private string P(params string[] arrNames)
		{
			return Path.Combine(m_strRoot, Path.Combine(arrNames));
		}

		private static T Find<T>(Control oRoot, string strName) where T : Control
		{
			return (T)oRoot.Controls.Find(strName, true).Single();
		}

		// Chooses a kind on the start page, fills its config view and runs the search
		private Control Search(int nKind, string strConfig, Action<Control> oFill)
		{
			m_oSearch.SetKind(nKind);
			Control oConfig = Find<Control>(m_oSearch, strConfig);
			oFill(oConfig);
			Find<Button>(oConfig, "buttonSearch").PerformClick();
			return oConfig;
		}

		private static string[] Sorted(IEnumerable<string> arrNames)
		{
			return arrNames.OrderBy(s => s, StringComparer.Ordinal).ToArray();
		}

		[Fact]
		public void EnterInSearchIn_RunsTheShownKindsSearch_TheResultsGetTheKeyboard()
		{
			m_oSearch.SetKind(0);
			Find<ComboBox>(Find<Control>(m_oSearch, "viewConfigAllFiles1"), "comboBoxFileMask").Text = "*.log";
			Find<TextBox>(m_oSearch, "textBoxRoot").Focus();
			typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Find<TextBox>(m_oSearch, "textBoxRoot"), new object[] { new KeyEventArgs(Keys.Return) });
			Assert.Equal(new[] { P("Sub", "deep", "three.log") }, Find<ViewResultFiles>(m_oSearch, "viewResultFiles1").GetAllItems().Select(i => i.Names.FullName));
			Assert.True(Find<ViewResultFiles>(m_oSearch, "viewResultFiles1").ContainsFocus);
		}

		[Fact]
		public void AllFiles_MaskRecursionAndSize_ListExactlyTheMatches_CopyGoesToFileTasks()
		{
			ViewResultFiles oResult = Find<ViewResultFiles>(m_oSearch, "viewResultFiles1");
			Control oConfig = Search(0, "viewConfigAllFiles1", c => Find<ComboBox>(c, "comboBoxFileMask").Text = "*.txt");
			Assert.Equal(Sorted(new[] { P("one.txt"), P("Sub", "two.TXT"), P("Sub", "big.txt") }), Sorted(oResult.GetAllItems().Select(i => i.Names.FullName)));

			Find<CheckBox>(oConfig, "checkBoxSearchSize").Checked = true;
			Find<RadioButton>(oConfig, "radioButtonSearchSizeLess100").Checked = true;
			Find<Button>(oConfig, "buttonSearch").PerformClick();
			Assert.Equal(Sorted(new[] { P("one.txt"), P("Sub", "two.TXT") }), Sorted(oResult.GetAllItems().Select(i => i.Names.FullName)));

			// changed in the last 7 days, then without sub-folders
			File.SetLastWriteTime(P("Sub", "two.TXT"), DateTime.Now.AddDays(-10));
			Find<CheckBox>(oConfig, "checkBoxSearchDate").Checked = true;
			Find<RadioButton>(oConfig, "radioButtonSearchDateLastWeek").Checked = true;
			Find<Button>(oConfig, "buttonSearch").PerformClick();
			Assert.Equal(new[] { P("one.txt") }, oResult.GetAllItems().Select(i => i.Names.FullName));
			Find<CheckBox>(oConfig, "checkBoxSearchDate").Checked = false;
			Find<CheckBox>(m_oSearch, "checkBoxRecursive").Checked = false;
			Find<Button>(oConfig, "buttonSearch").PerformClick();
			Assert.Equal(new[] { P("one.txt") }, oResult.GetAllItems().Select(i => i.Names.FullName));

			// the copy command of the results hands the file to the file tasks
			List<string> arrCopied = null;
			RequestFilesCopyHandler oHandler = (arrSources, strDestination) => arrCopied = arrSources;
			EventsManager.Main.RequestFilesCopy += oHandler;
			try
			{
				ListView oList = Find<ListView>(oResult, "listViewItems");
				oList.Items[0].Selected = true;
				oList.ContextMenuStrip.Items["contextMenuFileCopy"].PerformClick();
				Assert.Equal(new[] { oResult.GetCurrentItem() }, arrCopied);
			}
			finally
			{
				EventsManager.Main.RequestFilesCopy -= oHandler;
			}
		}

		[Fact]
		public void TextInFiles_ListsEachMatchingLineWithItsLineNumber()
		{
			Search(1, "viewConfigTextInFiles1", c =>
			{
				Find<ComboBox>(c, "comboBoxFileMask").Text = "*.txt";
				Find<ComboBox>(c, "comboBoxText").Text = "hello";
			});
			ListView oList = Find<ListView>(Find<ViewResultTextInFiles>(m_oSearch, "viewResultTextInFiles1"), "listView1");
			Assert.Equal(Sorted(new[] { P("one.txt") + "|1|hello world", P("Sub", "two.TXT") + "|2|say hello" }),
				Sorted(oList.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[2].Text + "|" + i.SubItems[3].Text)));

			// a whole word is matched as it is written, a dot included
			Search(1, "viewConfigTextInFiles1", c =>
			{
				Find<ComboBox>(c, "comboBoxText").Text = "hell.";
				Find<CheckBox>(c, "checkBoxWholeWord").Checked = true;
			});
			Assert.Empty(oList.Items);
		}

		[Fact]
		public void FilesByTags_RunsToTheEndWithoutHits()
		{
			List<bool> arrStates = new List<bool>();
			Search(2, "viewConfigFilesByTags1", c =>
			{
				Find<ComboBox>(c, "comboBoxText").Text = "Beatles";
				((SE.Explorer.Tabs.Searching.MegaSearch.Views.Config.ViewConfigFilesByTags)c).RequestSearch += (s, e) => arrStates.Add((bool)s);
			});
			Assert.Equal(new[] { true, false }, arrStates);
			Assert.Empty(Find<ViewResultFiles>(m_oSearch, "viewResultFiles1").GetAllItems());
		}

		[Fact]
		public void Resources_IconAndAssembly_OneTilePerImage_SizeFilter_ExportPng()
		{
			using(FileStream oFile = File.Create(P("multi.ico")))
				WriteIcon(oFile, 16, 32, 48, 256);
			File.Copy(typeof(FileSearch).Assembly.Location, P("Sub", "app.exe"));
			WriteThumbs(P("Sub", "Thumbs.db"));
			Search(3, "viewConfigResources1", c => { });

			ViewResultResources oResult = Find<ViewResultResources>(m_oSearch, "viewResultResources1");
			ViewImages oView = Find<ViewImages>(oResult, "viewImages1");
			List<ViewImage> arrTiles = oView.Controls.Cast<ViewImage>().ToList();
			Assert.Equal(new[] { "16x16", "32x32", "48x48", "256x256" }, arrTiles.Where(t => t.Item.Container == P("multi.ico")).Select(t => t.Item.Name));
			Assert.Contains(arrTiles, t => t.Item.Container == P("Sub", "app.exe"));
			Assert.Equal(new[] { "20x10" }, arrTiles.Where(t => t.Item.Container == P("Sub", "Thumbs.db")).Select(t => t.Item.Name));

			oResult.SetViewFilter(ViewImages.Filter.Size32);
			Assert.All(arrTiles, t => Assert.Equal(t.Item.GetSize().Width == 32, t.Visible));

			oView.SelectedIndex = arrTiles.FindIndex(t => t.Item.Name == "32x32");
			string strPng = P("export.png");
			Assert.True(Find<ResourceBrowser>(oResult, "resourceBrowser1").ExportImagePng(strPng));
			using(Image oImage = Image.FromFile(strPng))
				Assert.Equal(new Size(32, 32), oImage.Size);
		}

		// A thumbnail cache holding one 20x10 thumbnail of "photo.jpg" (id 12, stream "21")
		private static void WriteThumbs(string strPath)
		{
			MemoryStream oCatalog = new MemoryStream(), oThumb = new MemoryStream(), oJpeg = new MemoryStream();
			byte[] arrName = System.Text.Encoding.Unicode.GetBytes("photo.jpg");
			BinaryWriter oWriter = new BinaryWriter(oCatalog);
			oWriter.Write((short)16); oWriter.Write((short)7); oWriter.Write(1); oWriter.Write(96); oWriter.Write(96);
			oWriter.Write(20 + arrName.Length); oWriter.Write(12); oWriter.Write(0L); oWriter.Write(arrName); oWriter.Write(0);
			using(Bitmap oImage = new Bitmap(20, 10))
				oImage.Save(oJpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
			oWriter = new BinaryWriter(oThumb);
			oWriter.Write(12); oWriter.Write(1); oWriter.Write((int)oJpeg.Length); oWriter.Write(oJpeg.ToArray());
			using(OpenMcdf.RootStorage oRoot = OpenMcdf.RootStorage.Create(strPath, OpenMcdf.Version.V3, OpenMcdf.StorageModeFlags.None))
			{
				using(Stream oStream = oRoot.CreateStream("Catalog")) oStream.Write(oCatalog.ToArray(), 0, (int)oCatalog.Length);
				using(Stream oStream = oRoot.CreateStream("21")) oStream.Write(oThumb.ToArray(), 0, (int)oThumb.Length);
			}
		}

		// An icon file of one 32-bit image per size, the 256x256 one stored as PNG
		private static void WriteIcon(Stream oStream, params int[] arrSizes)
		{
			MemoryStream oPng = new MemoryStream();
			using(Bitmap oImage = new Bitmap(256, 256))
				oImage.Save(oPng, System.Drawing.Imaging.ImageFormat.Png);
			BinaryWriter oWriter = new BinaryWriter(oStream);
			oWriter.Write((short)0); oWriter.Write((short)1); oWriter.Write((short)arrSizes.Length);
			int nOffset = 6 + 16 * arrSizes.Length;
			foreach(int n in arrSizes)
			{
				int nLength = n == 256 ? (int)oPng.Length : 40 + n * n * 4 + ((n + 31) / 32) * 4 * n;
				oWriter.Write((byte)n); oWriter.Write((byte)n); oWriter.Write((short)0); oWriter.Write((short)1); oWriter.Write((short)32);
				oWriter.Write(nLength); oWriter.Write(nOffset);
				nOffset += nLength;
			}
			foreach(int n in arrSizes)
			{
				if(n == 256) { oWriter.Write(oPng.ToArray()); continue; }
				oWriter.Write(40); oWriter.Write(n); oWriter.Write(2 * n); oWriter.Write((short)1); oWriter.Write((short)32);
				oWriter.Write(new byte[24]);
				for(int i = 0; i < n * n; i++) oWriter.Write(unchecked((int)0xFF2060C0));
				oWriter.Write(new byte[((n + 31) / 32) * 4 * n]);
			}
		}

		[Fact]
		public void Folders_NamePart_ListsMatchingFolders_IgnoringCaseAsChosen()
		{
			ViewResultFolders oResult = Find<ViewResultFolders>(m_oSearch, "viewResultFolders1");
			Control oConfig = Search(4, "viewConfigFolders1", c => Find<ComboBox>(c, "comboBoxFolderName").Text = "sub");
			Assert.Equal(new[] { P("Sub") }, oResult.GetAllItems());

			Find<CheckBox>(oConfig, "checkBoxIgnoreCase").Checked = false;
			Find<Button>(oConfig, "buttonSearch").PerformClick();
			Assert.Empty(oResult.GetAllItems());
		}

		[Fact]
		public void RecentFiles_ListsFilesNewestFirst()
		{
			File.SetLastWriteTime(P("one.txt"), DateTime.Now.AddHours(-4));
			File.SetLastWriteTime(P("Sub", "big.txt"), DateTime.Now.AddHours(-3));
			File.SetLastWriteTime(P("Sub", "deep", "three.log"), DateTime.Now.AddHours(-2));
			File.SetLastWriteTime(P("Sub", "two.TXT"), DateTime.Now.AddHours(-1));
			Search(5, "viewConfigRecentFiles1", c => { });
			Assert.Equal(new[] { P("Sub", "two.TXT"), P("Sub", "deep", "three.log"), P("Sub", "big.txt"), P("one.txt") },
				Find<ViewResultFiles>(m_oSearch, "viewResultFiles1").GetAllItems().Select(i => i.Names.FullName));
		}

		[Fact]
		public void AltF7InTheFileManager_AndToolsMenu_OpenTheSearchWindowOnTheFolder_EnterGoesBackToTheFile()
		{
			FormMain oForm = new FormMain();
			oForm.Show();
			try
			{
				FileManager oFileManager = (FileManager)oForm.ExplorerWindows.CurrentWindow;
				oFileManager.ItemSetCurrent(m_strRoot);
				Application.DoEvents();
				Assert.True(oForm.ExplorerWindows.ProcessKeyDown(new KeyEventArgs(Keys.Alt | Keys.F7)));
				FileSearch oWindow = (FileSearch)oForm.ExplorerWindows.CurrentWindow;
				Assert.Equal(m_strRoot, Find<ViewScanMain>(oWindow, "viewScanMain1").SearchWhere);
				Assert.Equal(oFileManager.ID, oWindow.ParentID);
				Assert.Equal(-1, oWindow.Kind);

				((ToolStripMenuItem)oForm.MainMenuStrip.Items[1]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Search Files...").PerformClick();
				Assert.Equal(2, oForm.ExplorerWindows.WindowsCount);
				Assert.Same(oWindow, oForm.ExplorerWindows.CurrentWindow);

				// Enter on a result goes to its folder in the File Manager, the file focused
				oWindow.SetKind(0);
				Control oConfig = Find<Control>(oWindow, "viewConfigAllFiles1");
				Find<ComboBox>(oConfig, "comboBoxFileMask").Text = "two.txt";
				Find<Button>(oConfig, "buttonSearch").PerformClick();
				ListView oList = Find<ListView>(oWindow, "listViewItems");
				oList.Items[0].Selected = true;
				oList.Focus();
				Assert.True(oForm.ExplorerWindows.ProcessKeyDown(new KeyEventArgs(Keys.Return)));
				Assert.Same(oFileManager, oForm.ExplorerWindows.CurrentWindow);
				Assert.Equal(P("Sub"), oFileManager.ActivePanel.Item.Names.FullName);
				string strFocused = "";
				oFileManager.ActivePanel.ItemGetFocused(ref strFocused);
				Assert.Equal(P("Sub", "two.TXT"), strFocused);
			}
			finally
			{
				oForm.Close();
			}
		}
	}
}
