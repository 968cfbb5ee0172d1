using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SE.Controls.Lists;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Advanced.FileCompare;
using SE.Explorer.Tabs.Advanced.FolderCompare;
using Xunit;
using MainOptions = SE.Explorer.Classes.Options;

namespace SE.Tests
{
	// File Compare and Folder Compare, opened as the program opens them: through EventsManager.Compare.
	public class CompareTests : IDisposable
	{
		private readonly string m_strSavedOptions = MainOptions.Main.XmlDocument.OuterXml;
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-compare-" + Guid.NewGuid().ToString("N"));
		private readonly FormMain m_oForm = new FormMain();

		public CompareTests()
		{
			Directory.CreateDirectory(m_strRoot);
			m_oForm.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			m_oForm.Dispose();
			MainOptions.Main.FromXmlString(m_strSavedOptions);
			Directory.Delete(m_strRoot, true);
		}

		private string Write(string strName, string strText)
		{
			string strPath = Path.Combine(m_strRoot, strName);
			Directory.CreateDirectory(Path.GetDirectoryName(strPath));
			File.WriteAllText(strPath, strText);
			return strPath;
		}

		private T Open<T>(string strPath1, string strPath2) where T : Control
		{
			EventsManager.Main.Compare("", strPath1, strPath2);
			Application.DoEvents();
			return (T)(Control)m_oForm.ExplorerWindows.CurrentWindow;
		}

		private static T Find<T>(Control oRoot, string strName) where T : Control
		{
			return (T)oRoot.Controls.Find(strName, true).First();
		}

		private static ToolStripItem Item(Control oRoot, string strStrip, string strItem)
		{
			return Find<ToolStrip>(oRoot, strStrip).Items[strItem];
		}

		private static int[] Colours(Control oView)
		{
			return Find<ListBoxColored>(oView, "listBoxColored1").Items.Cast<ListBoxColored.Item>().Select(i => i.BackColorIndex).ToArray();
		}

		[Fact]
		public void FileCompare_ShowsDeletedAndInsertedLines_NextPreviousJump_IdenticalFiles()
		{
			string strA = Write("a.txt", "one\ntwo\nthree\nfour");
			string strB = Write("b.txt", "one\nthree\nfour\nfive");
			FileCompare oCompare = Open<FileCompare>(strA, strB);

			Assert.Equal("Selected files are different. Lines deleted: 1. Lines added: 1.", Item(oCompare, "statusStrip1", "toolStatusValue1").Text);
			// left: line 2 deleted, filler where the right adds line 5; right: filler for line 2, line 5 inserted
			Assert.Equal(new[] { 3, 0, 3, 3, 2 }, Colours(Find<ViewFileContent>(oCompare, "viewFileContent1")));
			Assert.Equal(new[] { 3, 2, 3, 3, 1 }, Colours(Find<ViewFileContent>(oCompare, "viewFileContent2")));
			// the overview strip marks the deleted and the inserted block
			ViewFileDifference oStrip = Find<ViewFileDifference>(oCompare, "viewFileDifference1");
			int nStart = 0, nEnd = 0, nMode = 0;
			Assert.True(oStrip.ItemGetAt(oStrip.ItemFind(1), ref nStart, ref nEnd, ref nMode) && nMode == 0);
			Assert.True(oStrip.ItemGetAt(oStrip.ItemFind(4), ref nStart, ref nEnd, ref nMode) && nMode == 1);

			ViewFileContent oLeft = Find<ViewFileContent>(oCompare, "viewFileContent1");
			Item(oCompare, "toolStrip1", "toolStripButtonNext").PerformClick();
			Assert.Equal(1, oLeft.SelectedIndex);
			Item(oCompare, "toolStrip1", "toolStripButtonNext").PerformClick();
			Assert.Equal(4, oLeft.SelectedIndex);
			Item(oCompare, "toolStrip1", "toolStripButtonPrev").PerformClick();
			Assert.Equal(1, oLeft.SelectedIndex);

			// blanks around a line are not a difference
			FileCompare oSame = Open<FileCompare>(strA, Write("c.txt", "one\n  two \nthree\nfour"));
			Assert.Equal("Selected files are identical", Item(oSame, "statusStrip1", "toolStatusValue1").Text);
		}

		[Fact]
		public void FolderCompare_ListsEachDifference_ContentOnlyWhenTicked_IdenticalTrees()
		{
			Write("A/x.txt", "x");
			Write("A/y.txt", "abc");
			Write("A/z.txt", "aaa");
			Write("B/y.txt", "abcd");
			Write("B/z.txt", "bbb");
			Directory.CreateDirectory(Path.Combine(m_strRoot, "B", "sub2"));
			FolderCompare oCompare = Open<FolderCompare>(Path.Combine(m_strRoot, "A"), Path.Combine(m_strRoot, "B"));

			ListBox oLeft = Find<ListBox>(oCompare, "listBoxCompare1");
			Assert.Equal("Selected folders are different.", Item(oCompare, "statusStrip1", "toolStatusValue1").Text);
			Assert.Equal(3, oLeft.Items.Count);

			Item(oCompare, "toolStrip1", "toolStripButtonCheckFileContent").PerformClick();
			Item(oCompare, "toolStrip1", "toolStripButtonRefresh").PerformClick();
			Assert.Equal(4, oLeft.Items.Count);

			Write("C/d/e.txt", "e");
			Write("D/d/e.txt", "e");
			FolderCompare oSame = Open<FolderCompare>(Path.Combine(m_strRoot, "C"), Path.Combine(m_strRoot, "D"));
			Assert.Equal("Selected folders are identical", Item(oSame, "statusStrip1", "toolStatusValue1").Text);
		}

		[Fact]
		public void FolderCompare_CompareFilesOnADifferingFile_OpensFileCompare()
		{
			Write("A/y.txt", "abc");
			Write("B/y.txt", "abcd");
			FolderCompare oCompare = Open<FolderCompare>(Path.Combine(m_strRoot, "A"), Path.Combine(m_strRoot, "B"));

			ListBox oLeft = Find<ListBox>(oCompare, "listBoxCompare1");
			oLeft.SelectedIndex = 0;
			oLeft.ContextMenuStrip.Items["contextMenuActionCompare"].PerformClick();
			Application.DoEvents();

			FileCompare oFiles = (FileCompare)m_oForm.ExplorerWindows.CurrentWindow;
			Assert.Equal(Path.Combine(m_strRoot, "A", "y.txt"), Find<ViewFileContent>(oFiles, "viewFileContent1").Item.FullName);
			Assert.Equal(Path.Combine(m_strRoot, "B", "y.txt"), Find<ViewFileContent>(oFiles, "viewFileContent2").Item.FullName);
		}

		[Fact]
		public void FileCompare_LayoutAndSplitter_KeptAcrossARestart()
		{
			FileCompare oCompare = Open<FileCompare>(Write("a.txt", "a"), Write("b.txt", "b"));
			((ToolStripSplitButton)Item(oCompare, "toolStrip1", "toolStripButtonLayout")).PerformButtonClick();
			SE.Controls.SplitContainer oSplit = Find<SE.Controls.SplitContainer>(oCompare, "splitContainer1");
			oSplit.SetSplitter(30);
			double dSplitter = oSplit.GetSplitter();
			m_oForm.Close();

			FormMain oAgain = new FormMain();
			oAgain.Show();
			Application.DoEvents();
			FileCompare oRestored = Enumerable.Range(0, oAgain.ExplorerWindows.WindowsCount).Select(i => oAgain.ExplorerWindows[i]).OfType<FileCompare>().Single();
			Application.DoEvents();
			Assert.Equal(Orientation.Horizontal, Find<SE.Controls.SplitContainer>(oRestored, "splitContainer1").Orientation);
			Assert.Equal(dSplitter, Find<SE.Controls.SplitContainer>(oRestored, "splitContainer1").GetSplitter(), 0);
			oAgain.Dispose();
		}
	}
}
