using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SE.Explorer.Controls;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Plugins;
using SE.Explorer.Tabs.View;
using Xunit;

namespace SE.Tests
{
	// The viewers as the program opens them: EventsManager.ShowView answered by the main window.
	public class ViewersTests : IDisposable
	{
		private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "se-viewers-" + Guid.NewGuid().ToString("N"));
		private readonly MainWindow m_oForm = new MainWindow();
		private readonly ParentWindow m_oParent = new ParentWindow();
		private readonly string m_strSavedOptions = SE.Explorer.Classes.Options.Main.XmlDocument.OuterXml;

		private class MainWindow : FormMain
		{
			public bool PressKeys(Keys eKeys)
			{
				Message oMessage = new Message();
				return ProcessCmdKey(ref oMessage, eKeys);
			}
		}

		// The window a viewer is opened from
		private class ParentWindow : ExplorerWindow
		{
			public override string TitleText { get { return "Files"; } }
		}

		public ViewersTests()
		{
			Directory.CreateDirectory(m_strFolder);
			m_oForm.Show();
			m_oForm.ExplorerWindows.AddWindow(m_oParent);
			Application.DoEvents();
		}

		public void Dispose()
		{
			m_oForm.Close();
			m_oForm.Dispose();
			foreach (string strFile in Directory.GetFiles(m_strFolder, "*", SearchOption.AllDirectories))
				File.SetAttributes(strFile, FileAttributes.Normal);
			Directory.Delete(m_strFolder, true);
			SE.Explorer.Classes.Options.Main.FromXmlString(m_strSavedOptions);
		}

		private string MakeFile(string strName, string strText)
		{
			string strPath = Path.Combine(m_strFolder, strName);
			File.WriteAllText(strPath, strText);
			return strPath;
		}

		private T Show<T>(string strPath, string strType) where T : ExplorerWindowFileViewBase
		{
			EventsManager.Main.ShowView(m_oParent.ID, strPath, strType);
			Application.DoEvents();
			return Assert.IsType<T>(m_oForm.ExplorerWindows.CurrentWindow);
		}

		private static T Find<T>(Control oRoot, string strName) where T : Control
		{
			return (T)oRoot.Controls.Find(strName, true).First();
		}

		private static T Field<T>(object oObject, string strName)
		{
			return (T)oObject.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oObject);
		}

		[Fact]
		public void Text_OpensFindsRereadsWithEncodingAndEscapeReturns()
		{
			string strFile = MakeFile("notes.txt", "alpha beta\r\ngamma été beta\r\n");
			var oView = Show<SE.Explorer.Tabs.View.Text.ViewTextSimple>(strFile, "");
			TextBox oText = Find<TextBox>(oView, "textBoxContent");
			Assert.Equal("notes.txt", oView.TitleText);
			Assert.Contains("gamma été", oText.Text);

			Field<SE.Controls.Utilities.TextSearchDropDown>(oView, "textSearch").SearchText = "beta";
			oView.ProcessKeyDown(new KeyEventArgs(Keys.F3));
			Assert.Equal(6, oText.SelectionStart);
			oView.ProcessKeyDown(new KeyEventArgs(Keys.F3));
			Assert.Equal(oText.Text.LastIndexOf("beta"), oText.SelectionStart);
			oView.ProcessKeyDown(new KeyEventArgs(Keys.F3 | Keys.Shift));
			Assert.Equal(6, oText.SelectionStart);

			ToolStripDropDownButton oEncodings = Field<ToolStripDropDownButton>(oView, "toolStripViewEncoding");
			ToolStripMenuItem oLatin1 = oEncodings.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
				.First(m => m.Tag is EncodingInfo && ((EncodingInfo)m.Tag).CodePage == 28591);
			oLatin1.PerformClick();
			Assert.Contains("gamma Ã©tÃ©", oText.Text);
			Assert.StartsWith("Encoding : ", oEncodings.Text);

			Field<ToolStripButton>(oView, "toolButtonBold").PerformClick();
			Field<ToolStripButton>(oView, "toolButtonWordWrap").PerformClick();
			Assert.True(oText.Font.Bold);
			Assert.True(oText.WordWrap);

			Assert.True(m_oForm.PressKeys(Keys.Escape));
			Assert.Same(m_oParent, m_oForm.ExplorerWindows.CurrentWindow);
			Assert.True(oView.IsDisposed);
		}

		[Fact]
		public void Restart_ReopensTheViewedFile()
		{
			string strFile = MakeFile("kept.txt", "kept text");
			Show<SE.Explorer.Tabs.View.Text.ViewTextSimple>(strFile, "");
			m_oForm.Close();

			using (FormMain oAgain = new FormMain())
			{
				oAgain.Show();
				Application.DoEvents();
				var oView = Assert.IsType<SE.Explorer.Tabs.View.Text.ViewTextSimple>(oAgain.ExplorerWindows.CurrentWindow);
				Assert.Equal("kept.txt", oView.TitleText);
				Assert.Equal("kept text", Find<TextBox>(oView, "textBoxContent").Text);
				oAgain.Close();
			}
		}

		[Fact]
		public void Properties_FileDatesAttributesChange_AssemblyVersion_FolderCounts()
		{
			string strFile = MakeFile("data.txt", "12345");
			var oView = Show<SE.Explorer.Tabs.View.Properties.ViewProperties>(strFile, "SE.Explorer.Tabs.View.Properties.ViewProperties");
			Control oGeneral = Field<Control>(oView, "infoGeneral1");
			Assert.Equal("data.txt", Find<TextBox>(oGeneral, "textBoxName").Text);
			Assert.Equal(strFile, Find<TextBox>(oGeneral, "textBoxPath").Text);
			Assert.Contains("5", Field<TextBox>(oGeneral, "m_oTextBoxSize").Text);
			CheckBox oReadOnly = Field<CheckBox>(oGeneral, "m_oCheckBoxReadOnly");
			Assert.False(oReadOnly.Checked);

			// "Change...": tick Readonly in the dialog, OK
			EventHandler oIdle = null;
			oIdle = delegate
			{
				Form oDialog = Application.OpenForms.OfType<SE.Explorer.Tabs.View.Properties.Views.FormAttributes>().FirstOrDefault();
				if (null == oDialog) return;
				Application.Idle -= oIdle;
				oDialog.Controls.OfType<CheckBox>().First(c => c.Text == "Readonly").Checked = true;
				oDialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
			};
			Application.Idle += oIdle;
			Field<Button>(oGeneral, "m_oButtonChange").PerformClick();
			Assert.True(oReadOnly.Checked);
			Assert.True((File.GetAttributes(strFile) & FileAttributes.ReadOnly) != 0);

			var oAssembly = Show<SE.Explorer.Tabs.View.Properties.ViewProperties>(typeof(object).Assembly.Location, "SE.Explorer.Tabs.View.Properties.ViewProperties");
			ListView oInfo = Find<ListView>(Field<Control>(oAssembly, "infoAdvanced1"), "listViewInfo");
			Assert.Contains(oInfo.Items.Cast<ListViewItem>(), i => i.Text == "File Version");

			Directory.CreateDirectory(Path.Combine(m_strFolder, "sub"));
			MakeFile(Path.Combine("sub", "b.txt"), "abc");
			var oFolder = Show<SE.Explorer.Tabs.View.Properties.ViewProperties>(m_strFolder, "");
			TextBox oContains = Field<TextBox>(Field<Control>(oFolder, "infoGeneral1"), "m_oTextBoxContains");
			for (int i = 0; i < 200 && oContains.Text != "2 Files; 1 Folders"; i++) { System.Threading.Thread.Sleep(20); Application.DoEvents(); }
			Assert.Equal("2 Files; 1 Folders", oContains.Text);
		}

		[Fact]
		public void Properties_OfADrive_ShowItsCapacity()
		{
			string strRoot = Path.GetPathRoot(m_strFolder);
			var oView = Show<SE.Explorer.Tabs.View.Properties.ViewProperties>(strRoot, "");
			Control oGeneral = Field<Control>(oView, "infoGeneral1");
			Assert.Equal(strRoot, oView.TitleText);
			Assert.Equal("My Computer", Find<TextBox>(oGeneral, "textBoxPath").Text);
			Assert.Equal(SE.Classes.Common.FileSizeToLongString(new DriveInfo(strRoot).TotalSize), Field<TextBox>(oGeneral, "m_oTextBoxDateCreated").Text);
			oView.Close();
		}

		[Fact]
		public void PluginsMenu_ListsTheFilesViewers_PickingOneOpensIt()
		{
			string strFile = MakeFile("page.html", "<html><body>Hi</body></html>");
			ContextMenuStrip oMenu = new ContextMenuStrip();
			Assert.True(PluginsMenu.CreatePluginsMenu(m_oParent.ID, oMenu.Items, strFile));
			string[] arrNames = oMenu.Items.OfType<ToolStripMenuItem>().Select(i => i.Text).ToArray();
			Assert.Equal(new[] { "Web Browser", "Text Viewer", "Custom View...", "System Menu", "Properties" }, arrNames);

			oMenu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Text Viewer").PerformClick();
			Application.DoEvents();
			var oView = Assert.IsType<SE.Explorer.Tabs.View.Text.ViewTextSimple>(m_oForm.ExplorerWindows.CurrentWindow);
			Assert.Equal(m_oParent.ID, oView.ParentID);
		}

		[Fact]
		public void Mail_HeaderBodyAttachmentSaved_TempFolderGoneOnClose()
		{
			// the viewer's temp folder is named after the file: a name of its own keeps other runs' viewers out of it
			string strFile = MakeFile(Path.GetFileName(m_strFolder) + ".eml",
				"From: Ann <ann@example.org>\r\nTo: bob@example.org\r\nDate: Fri, 18 Dec 2026 10:00:00 +0000\r\nSubject: Report\r\n" +
				"MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b\"\r\n\r\n" +
				"--b\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nSee the numbers.\r\n" +
				"--b\r\nContent-Type: application/octet-stream\r\nContent-Disposition: attachment; filename=\"n.bin\"\r\nContent-Transfer-Encoding: base64\r\n\r\nAAEC/w==\r\n--b--\r\n");
			var oView = Show<SE.Explorer.Tabs.View.Mime.ViewMime>(strFile, "");
			var oContent = Field<SE.Explorer.Tabs.View.Mime.Views.ViewContent>(oView, "viewContent1");
			Control oHeader = Field<Control>(oContent, "viewHeader1");
			string[] arrRows = oHeader.Controls.Cast<Control>().Select(c => c.Text).ToArray();
			Assert.Equal(new[] { "From:", "Ann <ann@example.org>", "Date:", "Fri, 18 Dec 2026 10:00:00 +0000", "To:", "bob@example.org",
				"Subject:", "Report", "Attach:", "n.bin" }, arrRows.Where(t => t != "Navigation").Take(10));
			Assert.Equal("See the numbers.", Field<TextBox>(oContent, "textBoxBody").Text);

			string strSaved = Path.Combine(m_strFolder, "saved");
			Directory.CreateDirectory(strSaved);
			Assert.Equal(1, oContent.SaveAttachments(strSaved));
			Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(strSaved, "n.bin")));

			string strTemp = Field<string>(oView, "m_strTemporaryFolder");
			Assert.True(Directory.Exists(strTemp));
			Assert.True(m_oForm.PressKeys(Keys.Escape));
			Assert.False(Directory.Exists(strTemp));
		}

		[Fact]
		public void Html_FileTabNavigates_EmptyPathIsTheStartPage()
		{
			string strFile = MakeFile("page.html", "<html><body>Hi</body></html>");
			var oView = Show<SE.Explorer.Tabs.View.Html.ViewHtml>(strFile, "");
			Assert.Equal("page.html", oView.TitleText);
			Assert.EndsWith("page.html", Field<ToolStripTextBox>(Field<Control>(oView, "webControl1"), "toolTextAddress").Text);

			var oStart = Show<SE.Explorer.Tabs.View.Html.ViewHtml>("", "SE.Explorer.Tabs.View.Html.ViewHtml");
			Assert.Equal("Web Browser", oStart.TitleText);
			Assert.NotNull(oStart.TitleImage);
		}

		[Fact]
		public void Pdf_OpenFailsOnItsOwnPath_NoTabStays()
		{
			string strFile = MakeFile("doc.pdf", "%PDF-1.4\n%%EOF\n");
			int nWindows = m_oForm.ExplorerWindows.WindowsCount;
			EventsManager.Main.ShowView(m_oParent.ID, strFile, "");
			Application.DoEvents();
			Assert.Equal(nWindows, m_oForm.ExplorerWindows.WindowsCount);
			Assert.Same(m_oParent, m_oForm.ExplorerWindows.CurrentWindow);
		}

		[Fact]
		public void Image_FolderThumbnailsNextZoomSlideshowWallpaper()
		{
			string[] arrFiles = new[] { "a.png", "b.png", "c.png" }.Select(n => Path.Combine(m_strFolder, n)).ToArray();
			foreach (string strFile in arrFiles)
				using (System.Drawing.Bitmap oBitmap = new System.Drawing.Bitmap(400, 300)) oBitmap.Save(strFile, System.Drawing.Imaging.ImageFormat.Png);
			MakeFile("notes.txt", "not an image");

			var oView = Show<SE.Explorer.Tabs.View.Image.ViewImage>(arrFiles[1], "");
			ListView oList = Field<ListView>(oView, "listViewImages1");
			SE.Controls.PictureBox oPicture = Field<SE.Controls.PictureBox>(oView, "pictureBox1");
			string[] arrListed = oList.Items.Cast<ListViewItem>().Select(i => ((SE.IO.Items.ItemBase)i.Tag).Names.FullName).ToArray();
			Assert.Equal(arrFiles, arrListed.OrderBy(p => p));
			Assert.Equal(arrFiles[1], oPicture.FilePath);
			int nShown = Array.IndexOf(arrListed, arrFiles[1]);

			Field<ToolStripButton>(oView, "toolButtonNext").PerformClick();
			Assert.Equal(arrListed[(nShown + 1) % 3], oPicture.FilePath);
			Field<ToolStripButton>(oView, "toolButtonPrev").PerformClick();
			Field<ToolStripButton>(oView, "toolButtonPrev").PerformClick();
			Assert.Equal(arrListed[(nShown + 2) % 3], oPicture.FilePath);

			Field<ToolStripButton>(oView, "toolButtonActualSize").PerformClick();
			Assert.Equal(1.0, oPicture.Zoom);
			Field<ToolStripButton>(oView, "toolButtonZoomIn").PerformClick();
			Assert.True(oPicture.Zoom > 1.0);

			// the slideshow shows the next image after its interval; closed then, the list selects it
			Timer oClose = new Timer();
			oClose.Interval = 100;
			int nTicks = 0, nStart = Array.IndexOf(arrListed, oPicture.FilePath);
			oClose.Tick += delegate
			{
				var oShow = Application.OpenForms.OfType<SE.Explorer.Tabs.View.Image.FormSlideshow>().FirstOrDefault();
				if (null == oShow || (oShow.SelectedIndex == nStart && ++nTicks < 100)) return;
				oClose.Stop();
				oShow.Close();
			};
			oClose.Start();
			Field<ToolStripButton>(oView, "toolButtonSlideshow").PerformClick();
			Application.DoEvents();
			Assert.Equal(arrListed[nShown], oPicture.FilePath);

			// a closed picture opens its last file again
			oPicture.Close();
			Assert.True(oPicture.Open(arrListed[nShown]));
			Assert.Equal(400, oPicture.ImageWidth);

			// the shrink style keeps a picture smaller than the screen as it is
			string strWallpaper = Path.Combine(SE.Explorer.Classes.Common.TemporaryPathViewImages, "seExplorerWallpaper.bmp");
			File.Delete(strWallpaper);
			Field<ToolStripSplitButton>(oView, "toolButtonSetWallpaper").PerformButtonClick();
			using (System.Drawing.Bitmap oWallpaper = new System.Drawing.Bitmap(strWallpaper))
				Assert.Equal(new System.Drawing.Size(400, 300), oWallpaper.Size);
		}

		[Fact]
		public void Font_FolderFontsFamilyQuickViewCharMapCopy()
		{
			foreach (string strName in new[] { "DejaVuSans.ttf", "DejaVuSans-Bold.ttf" })
				File.Copy(Path.Combine("/usr/share/fonts/truetype/dejavu", strName), Path.Combine(m_strFolder, strName));

			var oView = Show<SE.Explorer.Tabs.View.Font.ViewFont>(Path.Combine(m_strFolder, "DejaVuSans.ttf"), "");
			Assert.Equal(2, Field<ListView>(oView, "listViewFiles").Items.Count);
			Assert.Equal("DejaVu Sans", Field<ToolStripStatusLabel>(oView, "toolStatusValue2").Text);

			Control oStrings = Field<Control>(oView, "viewStrings");
			using (System.Drawing.Bitmap oBitmap = new System.Drawing.Bitmap(oStrings.Width, 40))
			using (System.Drawing.Graphics oGraphics = System.Drawing.Graphics.FromImage(oBitmap))
			{
				oStrings.GetType().GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oStrings, new object[] { new PaintEventArgs(oGraphics, new System.Drawing.Rectangle(0, 0, oBitmap.Width, 40)) });
				Assert.Contains(Enumerable.Range(0, oBitmap.Width * 40), n => oBitmap.GetPixel(n % oBitmap.Width, n / oBitmap.Width).GetBrightness() < 0.5);
			}

			Field<ToolStripButton>(oView, "toolStripButtonCharMap").PerformClick();
			SE.Controls.Fonts.ViewCharMap oMap = Field<SE.Controls.Fonts.ViewCharMap>(oView, "viewCharMap");
			Message oChar = Message.Create(oMap.Handle, 0x0102, (IntPtr)'A', IntPtr.Zero);
			oMap.PreProcessMessage(ref oChar);
			oMap.ProcessKeyDown(new KeyEventArgs(Keys.Control | Keys.C));
			Assert.Equal("A", Clipboard.GetText());
		}
	}
}
