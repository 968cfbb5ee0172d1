using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.CommandPrompt;
using SE.Explorer.Tabs.Management.FileExplorer;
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
		public void FileExplorer_OpensSavesRestoresAndCloses_WithAnEmptyBrowser()
		{
			using (Form oHost = new Form())
			{
				FileExplorer oWindow = new FileExplorer();
				oHost.Controls.Add(oWindow);
				oHost.Show();
				Application.DoEvents();
				SE.Classes.Options oOptions = new SE.Classes.Options();
				oOptions.FromXmlString("<Options><FileExplorer><LastPath>" + m_strRoot + "</LastPath></FileExplorer></Options>");
				Assert.True(oWindow.OptionsLoad(oOptions));
				Assert.True(oWindow.OptionsSave(oOptions));
				Assert.True(oWindow.Close());
			}
		}
	}
}
