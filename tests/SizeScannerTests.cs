using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SE.Controls.Charts.Columns;
using SE.Explorer.Forms;
using SE.Explorer.Tabs.Searching.SizeScanner;
using SE.Explorer.Tabs.Searching.SizeScanner.Config;
using SE.Explorer.Tabs.Searching.SizeScanner.Forms;
using SE.Explorer.Tabs.Searching.SizeScanner.Views;
using Xunit;
using MainOptions = SE.Explorer.Classes.Options;

namespace SE.Tests
{
	// The Size Scanner, opened from the main menu as a user opens it, scanning a tree of known sizes.
	public class SizeScannerTests : IDisposable
	{
		private readonly string m_strSavedOptions = MainOptions.Main.XmlDocument.OuterXml;
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-scanner-" + Guid.NewGuid().ToString("N"));
		private readonly FormMain m_oForm = new FormMain();

		public SizeScannerTests()
		{
			Write("one.txt", 1000);
			Write("a/two.TXT", 3000);
			Write("a/aa/three.bin", 5000);
			Write("b/four.txt", 20000);
			Write("b/five.dat", 200);
			m_oForm.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			m_oForm.Dispose();
			MainOptions.Main.FromXmlString(m_strSavedOptions);
			Directory.Delete(m_strRoot, true);
		}

		private string Write(string strName, int nSize)
		{
			string strPath = Path.Combine(m_strRoot, strName);
			Directory.CreateDirectory(Path.GetDirectoryName(strPath));
			File.WriteAllBytes(strPath, new byte[nSize]);
			return strPath;
		}

		private static T Find<T>(Control oRoot, string strName) where T : Control
		{
			return (T)oRoot.Controls.Find(strName, true).First();
		}

		private static T Field<T>(object oObject, string strName)
		{
			return (T)oObject.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oObject);
		}

		// Tools > Size Scanner, the scan type chosen, the root typed, Scan clicked; returns the view shown
		private T Scan<T>(ScanTypes eType, string strRoot) where T : ViewBase
		{
			((ToolStripMenuItem)m_oForm.MainMenuStrip.Items[1]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Si&ze Scanner").PerformClick();
			Application.DoEvents();
			SizeScanner oScanner = (SizeScanner)m_oForm.ExplorerWindows.CurrentWindow;
			ViewConfigMain oConfig = Find<ViewConfigMain>(oScanner, "viewConfigMain1");
			oConfig.Controls.OfType<RadioButton>().Single(r => (ScanTypes)r.Tag == eType).PerformClick();
			oConfig.PathFolderRoot = strRoot;
			Find<Button>(oConfig, "buttonScan").PerformClick();
			Application.DoEvents();
			return Find<SE.Controls.SplitContainer>(oScanner, "splitContainer1").Panel2.Controls.OfType<T>().Single();
		}

		private static string[] Column(ListView oList, int nColumn)
		{
			return oList.Items.Cast<ListViewItem>().Select(i => i.SubItems[nColumn].Text).ToArray();
		}

		private string Status()
		{
			StatusStrip oStatus = Find<StatusStrip>(m_oForm.ExplorerWindows.CurrentWindow, "statusStrip1");
			return oStatus.Items[0].Text + "|" + oStatus.Items[1].Text;
		}

		[Fact]
		public void FolderSizes_TreeWithTotals_ChildrenSortable_OpenInFileManagerSelectsFolder()
		{
			ViewFolders oView = Scan<ViewFolders>(ScanTypes.Folder, m_strRoot);

			TreeView oTree = Find<TreeView>(oView, "treeViewStructure");
			FormSearchFolders.TreeNodeTag oTotal = (FormSearchFolders.TreeNodeTag)oTree.Nodes[0].Tag;
			Assert.Equal(new double[] { 29200, 5, 3 }, new double[] { oTotal.Size, oTotal.Files, oTotal.Folders });
			ListView oList = Find<ListView>(oView, "listViewItems");
			Assert.Equal(new[] { "b", "a" }, Column(oList, 0));
			Assert.Equal(new[] { "69.18 %", "27.40 %" }, Column(oList, 2));
			Assert.Equal(new[] { "0", "1" }, Column(oList, 3));
			Assert.Equal("Current folder: \"" + m_strRoot + "\"|Contains: 3 folders and 5 files with total size 28.52 KB (29,200 Bytes)", Status());

			typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oList, new object[] { new ColumnClickEventArgs(0) });
			Assert.Equal(new[] { "a", "b" }, Column(oList, 0));

			// a click on the tree takes the keyboard from the list, which holds it after the scan
			oTree.Focus();
			oTree.SelectedNode = oTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "a");
			Assert.Equal(new[] { "aa" }, Column(oList, 0));
			((ToolStripDropDownButton)oView.GetToolStrip().Items["toolButtonAction"]).DropDownItems["contextMenuActionOpen"].PerformClick();
			Application.DoEvents();
			SE.Explorer.Tabs.Management.FileManager.FileManager oManager = (SE.Explorer.Tabs.Management.FileManager.FileManager)m_oForm.ExplorerWindows.CurrentWindow;
			Assert.Equal(Path.Combine(m_strRoot, "a"), oManager.ActivePanel.Item.Names.FullName);
		}

		[Fact]
		public void TopFiles_LargestFirstWithShare_ContextMenuOpensTheFileInAViewer()
		{
			ViewTopFiles oView = Scan<ViewTopFiles>(ScanTypes.TopFiles, m_strRoot);

			ListView oList = Find<ListView>(oView, "listViewItems");
			Assert.Equal(new[] { "four.txt", "three.bin", "two.TXT", "one.txt", "five.dat" }, Column(oList, 0));
			Assert.Equal("19.53 KB (20,000 B)", oList.Items[0].SubItems[2].Text);
			Assert.EndsWith(" %", oList.Items[0].SubItems[3].Text);
			Assert.StartsWith("Scanned folder: \"" + m_strRoot + "\"|Files found: 5 with total size 28.52 KB", Status());

			oList.Items[0].Selected = true;
			ToolStripMenuItem oViewMenu = (ToolStripMenuItem)oList.ContextMenuStrip.Items["contextMenuActionView"];
			oList.ContextMenuStrip.Show(oList, 10, 10);
			Application.DoEvents();
			oViewMenu.DropDownItems[0].PerformClick();
			oList.ContextMenuStrip.Close();
			Application.DoEvents();
			Assert.Equal(Path.Combine(m_strRoot, "b", "four.txt"), m_oForm.ExplorerWindows.CurrentWindow.FullPath);
		}

		[Fact]
		public void Types_TotalsPerExtensionAndChart_FindAllFilesOfTypeHandsThemToATemporaryPanel()
		{
			ViewTopTypes oView = Scan<ViewTopTypes>(ScanTypes.TopTypes, m_strRoot);

			ListView oList = Find<ListView>(oView, "listViewItems");
			Assert.Equal(new[] { ".txt", ".bin", ".dat" }, Column(oList, 0));
			Assert.Equal(new[] { "3", "1", "1" }, Column(oList, 3));
			Assert.Equal(new[] { ".txt", ".bin", ".dat" }, Find<ChartColumns>(oView, "chartColumns").Chart.Values.Select(v => v.Tick));
			Assert.False(Find<SplitContainer>(oView, "splitContainer1").Panel1Collapsed);

			oList.Items[0].Selected = true;
			oView.GetToolStrip().Items["toolButtonFindFiles"].PerformClick();
			Application.DoEvents();
			SE.IO.Items.Items arrListed = null;
			((SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel)m_oForm.ExplorerWindows.CurrentWindow).ExecureGetItems(ref arrListed);
			Assert.Equal(new[] { "a/two.TXT", "b/four.txt", "one.txt" }.Select(s => Path.Combine(m_strRoot, s)), arrListed.Select(i => i.Names.FullName).OrderBy(s => s));

			ViewTypes oTypes = Scan<ViewTypes>(ScanTypes.Types, m_strRoot);
			TreeNode oAll = Find<TreeView>(oTypes, "treeViewStructure").Nodes[0];
			Assert.Equal(5, ((FormSearchTypes.ScanInfo)oAll.Tag).Files);
		}

		[Fact]
		public void FileSizes_FilesCountedIntoRanges_WithBarChart()
		{
			ViewFilesSizes oView = Scan<ViewFilesSizes>(ScanTypes.FilesSizes, m_strRoot);

			ListView oList = Find<ListView>(oView, "listViewItems");
			Assert.Equal(new[] { "2", "2", "1", "0", "0", "0", "0", "0", "0", "0" }, Column(oList, 1));
			Assert.Equal(new double[] { 1200, 8000, 20000 }, Field<FormSearchFilesSizes>(oView, "m_oFormSearch").SearchResult.Take(3).Select(r => r.Size));
			Assert.Equal(10, Find<ChartColumns>(oView, "chartColumns").Chart.Values.Count);
		}

		[Fact]
		public void DisksSummary_OneEntryPerMountWithTheSystemsSizes()
		{
			// the free space moves while other programs write: the shown free and used space lie between what
			// the system reads just before and after the scan (scanned again where a write and a delete crossed)
			DriveInfo oDrive = new DriveInfo("/");
			ListView oList;
			ListViewItem oRoot;
			bool bWithin;
			int nTries = 0;
			do
			{
				long nBefore = oDrive.TotalFreeSpace;
				oList = Find<ListView>(Scan<ViewDrivesInfo>(ScanTypes.DrivesInfo, m_strRoot), "listViewItems");
				long nAfter = oDrive.TotalFreeSpace;
				oRoot = oList.Items.Cast<ListViewItem>().Single(i => ((SE.IO.Drives.Item)i.Tag).RootDirectory == "/");
				long nLow = Math.Min(nBefore, nAfter), nHigh = Math.Max(nBefore, nAfter);
				bWithin = Within("Free space: ", oRoot.SubItems[4].Text, nLow, nHigh) && Within("Used space: ", oRoot.SubItems[3].Text, oDrive.TotalSize - nHigh, oDrive.TotalSize - nLow);
			}
			while (!bWithin && ++nTries < 10);

			Assert.True(bWithin, oRoot.SubItems[3].Text + " / " + oRoot.SubItems[4].Text);
			Assert.Equal(new SE.IO.Drives.Items().Count, oList.Items.Count);
			Assert.Equal("Total Size: " + SE.Classes.Common.FileSizeToLongString(oDrive.TotalSize, false, false), oRoot.SubItems[2].Text);
		}

		// A size text as the view writes it ("Free space: 12.5 GB (40 %)") whose value lies between two sizes
		private static bool Within(string strHead, string strText, long nLow, long nHigh)
		{
			Func<string, double> Value = t => double.Parse(t.Substring(0, t.IndexOf(' ')), System.Globalization.CultureInfo.InvariantCulture);
			return strText.StartsWith(strHead)
				&& Value(SE.Classes.Common.FileSizeToLongString(nLow, false, false)) <= Value(strText.Substring(strHead.Length))
				&& Value(strText.Substring(strHead.Length)) <= Value(SE.Classes.Common.FileSizeToLongString(nHigh, false, false));
		}

		[Fact]
		public void Scan_StopEndsIt_ScanAgainRunsToTheEnd_OptionsAndTypeComeBackAfterARestart()
		{
			for (int n = 0; n < 50; n++)
				Write("many/" + n + "/x.bin", 10);
			Timer oTimer = new Timer();
			oTimer.Interval = 1;
			oTimer.Tick += delegate
			{
				FormSearchBase oDialog = Application.OpenForms.OfType<FormSearchBase>().FirstOrDefault();
				if (null != oDialog) { oTimer.Stop(); Find<Button>(oDialog, "buttonCancel").PerformClick(); }
			};
			oTimer.Start();
			ViewFilesSizes oView = Scan<ViewFilesSizes>(ScanTypes.FilesSizes, m_strRoot);
			oTimer.Dispose();
			Assert.True(Field<FormSearchFilesSizes>(oView, "m_oFormSearch").SearchResult.Sum(r => r.Count) < 55);

			// Scan again in the same window: this time the scan runs to the end
			ViewConfigMain oConfig = Find<ViewConfigMain>(m_oForm.ExplorerWindows.CurrentWindow, "viewConfigMain1");
			Find<Button>(oConfig, "buttonScan").PerformClick();
			Assert.Equal(55, Field<FormSearchFilesSizes>(oView, "m_oFormSearch").SearchResult.Sum(r => r.Count));

			oConfig.ScanHiddenFolders = true;
			Find<SE.Controls.SplitContainer>(m_oForm.ExplorerWindows.CurrentWindow, "splitContainer1").SetSplitter(40);
			double dSplitter = Find<SE.Controls.SplitContainer>(m_oForm.ExplorerWindows.CurrentWindow, "splitContainer1").GetSplitter();
			m_oForm.Close();

			FormMain oAgain = new FormMain();
			oAgain.Show();
			Application.DoEvents();
			SizeScanner oRestored = Enumerable.Range(0, oAgain.ExplorerWindows.WindowsCount).Select(i => oAgain.ExplorerWindows[i]).OfType<SizeScanner>().Last();
			ViewConfigMain oRestoredConfig = Find<ViewConfigMain>(oRestored, "viewConfigMain1");
			Assert.Equal(m_strRoot, oRestoredConfig.PathFolderRoot);
			Assert.True(oRestoredConfig.ScanHiddenFolders);
			Assert.False(oRestoredConfig.ScanSystemFolders);
			Assert.Equal(ScanTypes.FilesSizes, oRestoredConfig.GetCurrentType());
			Assert.Single(Find<SE.Controls.SplitContainer>(oRestored, "splitContainer1").Panel2.Controls.OfType<ViewFilesSizes>());
			Assert.Equal(dSplitter, Find<SE.Controls.SplitContainer>(oRestored, "splitContainer1").GetSplitter(), 0);
			oAgain.Dispose();
		}
	}
}
