using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SE.Explorer.Classes.Tasks;
using SE.Explorer.Controls;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Tasks.FileTasks;
using SE.IO.Items;
using Xunit;
using MainOptions = SE.Explorer.Classes.Options;

namespace SE.Tests
{
	// FTP: the server items, the FTP delete task and My FTP Servers, against an FTP server on 127.0.0.1
	// (Debian's python3-pyftpdlib) that each test starts on a free port over a temp root.
	public class FtpTests : IDisposable
	{
		private readonly string m_strSavedOptions = MainOptions.Main.XmlDocument.OuterXml;
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-ftp-" + Guid.NewGuid().ToString("N"));
		private readonly string m_strAddress;
		private readonly Process m_oServer;

		public FtpTests()
		{
			Directory.CreateDirectory(Path.Combine(m_strRoot, "sub", "deep"));
			File.WriteAllText(Path.Combine(m_strRoot, "b.txt"), "BBBB");
			File.WriteAllText(Path.Combine(m_strRoot, "my file.txt"), "M");
			File.WriteAllText(Path.Combine(m_strRoot, "sub", "in.txt"), "IN");
			File.WriteAllText(Path.Combine(m_strRoot, "sub", "deep", "d.txt"), "D");

			TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
			oFree.Start();
			int nPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
			oFree.Stop();
			m_strAddress = "127.0.0.1:" + nPort;
			m_oServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + nPort + " -w -d \"" + m_strRoot + "\" -u tester -P secret")
				{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
			for (DateTime oEnd = DateTime.Now.AddSeconds(20); ; System.Threading.Thread.Sleep(100))
			{
				try { new TcpClient("127.0.0.1", nPort).Close(); break; }
				catch (SocketException) { if (DateTime.Now > oEnd) throw; }
			}
		}

		public void Dispose()
		{
			m_oServer.Kill();
			m_oServer.WaitForExit();
			MainOptions.Main.FromXmlString(m_strSavedOptions);
			Directory.Delete(m_strRoot, true);
		}

		private ItemVirtualFtpServer Server(string strPassword)
		{
			ItemVirtualFtpServer oServer = new ItemVirtualFtpServer();
			oServer.FromAuthorization("ftp://" + m_strAddress + "/", "tester", strPassword);
			return oServer;
		}

		private static string[] Names(ItemBase oItem)
		{
			return Enumerable.Range(0, oItem.Items.Count).Select(i => oItem.Items[i].Names.Name).ToArray();
		}

		[Fact]
		public void Server_Update_ListsFoldersFirstWithTheirEntries_WrongPasswordListsNothing()
		{
			ItemVirtualFtpServer oServer = Server("secret");
			oServer.Update();
			Assert.Equal(new[] { "sub", "b.txt", "my file.txt" }, Names(oServer));
			Assert.Equal(new long[] { -1, 4, 1 }, oServer.Items.Select(o => o.Attributes.Size).ToArray());
			ItemBase oSub = oServer.Items[0];
			Assert.Equal(new[] { "deep", "in.txt" }, Names(oSub));
			Assert.Equal(new[] { "d.txt" }, Names(oSub.Items[0]));
			Assert.Equal("sub\\deep\\d.txt", oSub.Items[0].Items[0].Names.FullName);

			oServer = Server("wrong");
			oServer.Update();
			Assert.Empty(Names(oServer));
		}

		[Fact]
		public void FtpDelete_PreparedThenRun_DeletesFileAndFolderTreeOnTheServer()
		{
			FormMain oForm = new FormMain();
			oForm.Show();
			try
			{
				EventsManager.Main.FtpDelete(new List<string> { "my file.txt", "sub\\" }, new SE.IO.Ftp.FtpClient(m_strAddress, "tester", "secret"));
				SE.Controls.Strips.Tabs.TabStripButton oButton;
				ExplorerWindow oWindow;
				Assert.True(oForm.ExplorerWindows.FindWindowByName("FileTasks", out oButton, out oWindow));
				TaskViewBase oTask = oWindow.Controls.Find("panelWindows", true)[0].Controls.OfType<TaskViewBase>().First();
				Assert.Equal("Delete 2 items: \"my file.txt\", \"sub\"", oTask.Controls.Find("labelSource", true).Single().Text);
				((Button)oTask.Controls.Find("buttonDelete", true).Single()).PerformClick();

				for (DateTime oEnd = DateTime.Now.AddSeconds(30); oTask.Status != TaskViewBase.Statuses.Completed && DateTime.Now < oEnd; )
					Application.DoEvents();
				Assert.Equal("Operation successfully completed", oTask.Controls.Find("labelResult", true).Single().Text);
				Assert.False(File.Exists(Path.Combine(m_strRoot, "my file.txt")) || Directory.Exists(Path.Combine(m_strRoot, "sub")));
				Assert.True(File.Exists(Path.Combine(m_strRoot, "b.txt")));
			}
			finally
			{
				oForm.Close();
			}
		}

		[Fact]
		public void FileOperation_FtpTransfers_UploadResumeRenameDownloadAndFailWithoutThrowing()
		{
			SE.IO.Ftp.FtpClient oFtp = new SE.IO.Ftp.FtpClient(m_strAddress, "tester", "secret");
			string strLocal = m_strRoot + "-local";
			Directory.CreateDirectory(Path.Combine(strLocal, "up", "inner"));
			File.WriteAllText(Path.Combine(strLocal, "up", "inner", "u.txt"), "UU");
			File.WriteAllText(Path.Combine(strLocal, "b.txt"), "xxxxbb");
			try
			{
				Assert.True(FileOperation.CreateFtpFolderUpload(Path.Combine(strLocal, "up"), true, oFtp).Execute());
				Assert.Equal("UU", File.ReadAllText(Path.Combine(m_strRoot, "up", "inner", "u.txt")));
				// resume sends only what the server's b.txt lacks
				Assert.True(FileOperation.CreateFtpFileUpload(Path.Combine(strLocal, "b.txt"), "\\", true, oFtp).Execute());
				Assert.Equal("BBBBbb", File.ReadAllText(Path.Combine(m_strRoot, "b.txt")));
				Assert.True(FileOperation.CreateFtpFileRename("b.txt", "sub\\in.txt", true, oFtp).Execute());
				Assert.Equal("BBBBbb", File.ReadAllText(Path.Combine(m_strRoot, "sub", "in.txt")));

				File.WriteAllText(Path.Combine(strLocal, "in.txt"), "zzz");
				Assert.True(FileOperation.CreateFtpFileDownload("sub\\in.txt", Path.Combine(strLocal, "in.txt"), true, oFtp).Execute());
				Assert.Equal("zzzBbb", File.ReadAllText(Path.Combine(strLocal, "in.txt")));
				Assert.True(FileOperation.CreateFtpFolderDownload("sub", Path.Combine(strLocal, "down"), oFtp).Execute());
				Assert.Equal("D", File.ReadAllText(Path.Combine(strLocal, "down", "sub", "deep", "d.txt")));

				Assert.False(FileOperation.CreateFtpFileDelete("b.txt", new SE.IO.Ftp.FtpClient(m_strAddress, "tester", "wrong")).Execute());
				Assert.False(FileOperation.CreateFtpFileDelete("missing.txt", oFtp).Execute());
			}
			finally
			{
				Directory.Delete(strLocal, true);
			}
		}

		[Fact]
		public void MyFtpServers_AServerAddedIsSavedOnExitAndListedAfterARestart()
		{
			string strFile = Path.Combine(m_strRoot, "options.xml");
			ItemVirtualFtpServer oServer = new ItemVirtualFtpServer();
			oServer.FromAuthorization(m_strAddress, "tester", "se:cr@t<&>");
			FormMain oForm = new FormMain();
			oForm.Show();
			SE.IO.Common.MyFtpServers.Items.Add(oServer);
			try
			{
				oForm.Close();
				MainOptions.Main.ToXmlFile(strFile);
			}
			finally
			{
				SE.IO.Common.MyFtpServers.Items.Remove(oServer);
			}

			MainOptions.Main.FromXmlString(m_strSavedOptions);
			Assert.True(MainOptions.Main.FromXmlFile(strFile));
			ItemVirtualMyFtpServers oAgain = new ItemVirtualMyFtpServers();
			Assert.Equal(new[] { m_strAddress }, Names(oAgain));
			ItemVirtualFtpServer oListed = (ItemVirtualFtpServer)oAgain.Items[0];
			Assert.Equal("se:cr@t<&>", oListed.Authorization.Password);
			oListed.Authorization.Password = "secret";
			oListed.Update();
			Assert.Contains("b.txt", Names(oListed));
		}
	}
}
