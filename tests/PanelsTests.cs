using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SE.Controls.Explorer.FileBrowser;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.CommandPrompt;
using SE.Explorer.Tabs.Management.FileExplorer;
using SE.Explorer.Tabs.Management.TemporaryPanel;
using Xunit;
using MainOptions = SE.Explorer.Classes.Options;

namespace SE.Tests
{
	// Temporary Panel, Command Prompt and File Explorer windows.
	public class PanelsTests : IDisposable
	{
		private readonly string m_strSavedOptions = MainOptions.Main.XmlDocument.OuterXml;
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-panels-" + Guid.NewGuid().ToString("N"));

		public PanelsTests()
		{
			Directory.CreateDirectory(m_strRoot);
		}

		public void Dispose()
		{
			MainOptions.Main.FromXmlString(m_strSavedOptions);
			Directory.Delete(m_strRoot, true);
		}

		private static T Last<T>(FormMain oForm) where T : class
		{
			return Enumerable.Range(0, oForm.ExplorerWindows.WindowsCount).Select(i => oForm.ExplorerWindows[i]).OfType<T>().Single();
		}

		private static ListView List(Control oWindow)
		{
			return (ListView)oWindow.Controls.Find("listViewItems", true).First();
		}

		[Fact]
		public void TemporaryPanel_ListsThePaths_OpensInFileManager_ComesBackAfterARestart()
		{
			List<string> arrPaths = new List<string>();
			foreach (string strName in new[] { "a.txt", "b.txt", "c.txt" })
			{
				arrPaths.Add(Path.Combine(m_strRoot, strName));
				File.WriteAllText(arrPaths[arrPaths.Count - 1], strName);
			}
			FormMain oForm = new FormMain();
			oForm.Show();
			EventsManager.Main.ShowTemporaryPanel("", arrPaths, "Three files", 29);
			Application.DoEvents();

			TemporaryPanel oPanel = Last<TemporaryPanel>(oForm);
			Assert.Equal("Temporary Panel", oPanel.TitleText);
			Assert.Equal("Three files", oPanel.TitleTooltip);
			Assert.Equal(3, List(oPanel).Items.Count);
			Assert.Contains(SE.IO.Common.MyFileLists.Items.Cast<SE.IO.Items.ItemBase>(), i => i.Names.Name == "Three files");

			string strSelected = null;
			SelectedItemChangedHandler oHandler = (strID, oItem, bOpen) => strSelected = oItem.Names.FullName;
			EventsManager.Main.SelectedItemChanged += oHandler;
			List(oPanel).Items[1].Selected = true;
			oPanel.ProcessKeyDown(new KeyEventArgs(Keys.Return));
			EventsManager.Main.SelectedItemChanged -= oHandler;
			Assert.Equal(arrPaths[1], strSelected);

			oForm.Close();
			FormMain oAgain = new FormMain();
			oAgain.Show();
			Application.DoEvents();
			TemporaryPanel oRestored = Last<TemporaryPanel>(oAgain);
			Assert.Equal("Three files", oRestored.TitleTooltip);
			Assert.Equal(arrPaths, List(oRestored).Items.Cast<ListViewItem>().Select(i => ((SE.IO.Items.ItemBase)i.Tag).Names.FullName));
			oAgain.Dispose();
		}

		private static void Type(ViewCommandPrompt oPrompt, string strCommand, string strExpected)
		{
			oPrompt.AppendText(strCommand);
			Message oMessage = new Message();
			typeof(TextBoxBase).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oPrompt, new object[] { oMessage, Keys.Enter });
			DateTime oEnd = DateTime.Now.AddSeconds(10);
			// the output, then a new prompt
			while (DateTime.Now < oEnd && !(oPrompt.Text.EndsWith(">") && oPrompt.Text.Replace("\r", "").Contains("\n" + strExpected)))
				Application.DoEvents();
		}

		[Fact]
		public void CommandPrompt_RunsTheShell_FollowsCd_EndsItOnClose()
		{
			using (Form oHost = new Form())
			{
				CommandPrompt oWindow = new CommandPrompt();
				oHost.Controls.Add(oWindow);
				oHost.Show();
				oWindow.OptionsLoadDefaults();
				ViewCommandPrompt oPrompt = (ViewCommandPrompt)oWindow.Controls.Find("viewCommandPrompt1", true).First();

				Type(oPrompt, "echo hi", "hi\n");
				Assert.Contains("\nhi\n", oPrompt.Text.Replace("\r", ""));
				Type(oPrompt, "cd " + m_strRoot, m_strRoot + ">");
				Type(oPrompt, "pwd", m_strRoot + "\n");
				Assert.Contains("\n" + m_strRoot + "\n", oPrompt.Text.Replace("\r", ""));
				Assert.EndsWith(m_strRoot + ">", oPrompt.Text);

				int nShell = ((System.Diagnostics.Process)typeof(ViewCommandPrompt).GetField("m_oProcess", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPrompt)).Id;
				oWindow.Close();
				Assert.Throws<ArgumentException>(() => { for (DateTime oEnd = DateTime.Now.AddSeconds(5); DateTime.Now < oEnd; ) System.Diagnostics.Process.GetProcessById(nShell).WaitForExit(100); });
			}
		}

		[Fact]
		public void CommandPrompt_DisplaySettingsAndFolder_KeptForTheNextWindow()
		{
			using (Form oHost = new Form())
			{
				CommandPrompt oWindow = new CommandPrompt();
				oHost.Controls.Add(oWindow);
				oHost.Show();
				oWindow.OptionsLoadDefaults();
				ToolStrip oStrip = (ToolStrip)oWindow.Controls.Find("toolStrip1", true).First();
				((ToolStripComboBox)oStrip.Items["toolComboSize"]).SelectedItem = "14";
				((ToolStripDropDownItem)oStrip.Items["toolButtonColorScheme"]).DropDownItems["toolButtonColorSchemeDOSGreen"].PerformClick();
				oStrip.Items["toolButtonBold"].PerformClick();
				oStrip.Items["toolButtonWordWrap"].PerformClick();
				bool bBold = ((ToolStripButton)oStrip.Items["toolButtonBold"]).Checked, bWrap = ((ToolStripButton)oStrip.Items["toolButtonWordWrap"]).Checked;

				CommandPrompt oNext = new CommandPrompt();
				oHost.Controls.Add(oNext);
				oNext.OptionsLoadDefaults();
				SE.Classes.Options oOptions = new SE.Classes.Options();
				oOptions.FromXmlString("<Options><CommandPrompt><Text></Text><Directory>" + m_strRoot + "</Directory></CommandPrompt></Options>");
				oNext.OptionsLoad(oOptions);
				ViewCommandPrompt oPrompt = (ViewCommandPrompt)oNext.Controls.Find("viewCommandPrompt1", true).First();
				Assert.Equal(14, oPrompt.Font.SizeInPoints);
				Assert.Equal(bBold, oPrompt.Font.Bold);
				Assert.Equal(bWrap, oPrompt.WordWrap);
				Assert.Equal(Color.LawnGreen, oPrompt.ForeColor);
				Assert.Equal(Color.Black, oPrompt.BackColor);
				Assert.Equal(m_strRoot + ">", oPrompt.Text);
				oWindow.Close();
				oNext.Close();
			}
		}

		[Fact]
		public void FileExplorer_ListsTheSavedFolder_OpensTheChosenFileInTheFileManager()
		{
			Directory.CreateDirectory(Path.Combine(m_strRoot, "sub"));
			string strFile = Path.Combine(m_strRoot, "a.txt");
			File.WriteAllText(strFile, "a");
			using (FormMain oForm = new FormMain())
			{
				oForm.Show();
				((ToolStripMenuItem)oForm.MainMenuStrip.Items[1]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "File &Explorer").PerformClick();
				FileExplorer oWindow = Last<FileExplorer>(oForm);
				SE.Classes.Options oOptions = new SE.Classes.Options();
				oOptions.FromXmlString("<Options><FileExplorer><LastPath>" + m_strRoot + "</LastPath></FileExplorer></Options>");
				oWindow.OptionsLoad(oOptions);
				Browser oBrowser = (Browser)oWindow.Controls.Find("browser1", true).First();
				for (DateTime oEnd = DateTime.Now.AddSeconds(5); DateTime.Now < oEnd && oBrowser.FileView.Items.Count < 2; )
					Application.DoEvents();
				Assert.Equal(new[] { "sub", "a.txt" }, oBrowser.FileView.Items.Cast<ListViewItem>().Select(i => i.Text));
				SE.Classes.Options oSaved = new SE.Classes.Options();
				oSaved.FromXmlString("<Options><FileExplorer /></Options>");
				oWindow.OptionsSave(oSaved);
				Assert.Equal(m_strRoot, oSaved.GetOptions("FileExplorer").GetValue("LastPath", ""));

				oBrowser.FileView.Items[1].Selected = true;
				oBrowser.FileView.ContextMenuStrip.Show(oBrowser.FileView, Point.Empty);
				oBrowser.FileView.ContextMenuStrip.Items[0].PerformClick();
				for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
				string strFocused = "";
				((SE.Explorer.Tabs.Management.FileManager.FileManager)oForm.ExplorerWindows.CurrentWindow).ActivePanel.ItemGetFocused(ref strFocused);
				Assert.Equal(strFile, strFocused);
			}
		}
	}
}
