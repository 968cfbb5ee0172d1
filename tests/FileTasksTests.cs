using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SE.Explorer.Controls;
using SE.Explorer.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Tasks.FileTasks;
using Xunit;
using MainOptions = SE.Explorer.Classes.Options;

namespace SE.Tests
{
	// File Tasks: copy, move and delete requests as the File Manager raises them, carried out in the File Tasks tab.
	public class FileTasksTests : IDisposable
	{
		private readonly string m_strSavedOptions = MainOptions.Main.XmlDocument.OuterXml;
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-tasks-" + Guid.NewGuid().ToString("N"));
		private readonly FormMain m_oForm = new FormMain();

		public FileTasksTests()
		{
			Directory.CreateDirectory(Path.Combine(m_strRoot, "src", "dir", "sub"));
			Directory.CreateDirectory(Path.Combine(m_strRoot, "dst"));
			File.WriteAllText(Src("a.txt"), "AAAA");
			File.WriteAllBytes(Src("b.bin"), Enumerable.Range(0, 3 << 20).Select(i => (byte)(i * 7)).ToArray());
			File.WriteAllText(Src("dir", "sub", "c.txt"), "CCCC");
			m_oForm.Show();
		}

		public void Dispose()
		{
			m_oForm.Close();
			MainOptions.Main.FromXmlString(m_strSavedOptions);
			Directory.Delete(m_strRoot, true);
		}

		private string Src(params string[] arrNames) { return Path.Combine(m_strRoot, "src", Path.Combine(arrNames)); }
		private string Dst(params string[] arrNames) { return Path.Combine(m_strRoot, "dst", Path.Combine(arrNames)); }
		private List<string> Sources() { return new List<string> { Src("a.txt"), Src("b.bin"), Src("dir") }; }

		private FileTasks Tasks()
		{
			SE.Controls.Strips.Tabs.TabStripButton oButton;
			ExplorerWindow oWindow;
			Assert.True(m_oForm.ExplorerWindows.FindWindowByName("FileTasks", out oButton, out oWindow));
			return (FileTasks)oWindow;
		}

		// The newest task panel (on top) of the File Tasks tab
		private TaskViewBase Newest()
		{
			return Tasks().Controls.Find("panelWindows", true)[0].Controls.OfType<TaskViewBase>().First();
		}

		private static T Find<T>(Control oRoot, string strName) where T : Control
		{
			return (T)oRoot.Controls.Find(strName, true).Single();
		}

		// Pumps messages until the task shows its completed panel, then returns its result line
		private static string WaitCompleted(TaskViewBase oTask)
		{
			DateTime oEnd = DateTime.Now.AddSeconds(30);
			while (oTask.Status != TaskViewBase.Statuses.Completed && DateTime.Now < oEnd)
				Application.DoEvents();
			Assert.Equal(TaskViewBase.Statuses.Completed, oTask.Status);
			return Find<Label>(oTask, "labelResult").Text;
		}

		[Fact]
		public void Copy_PreparedThenRun_CopiesTreeAndOverwritesOnlyWhenAsked()
		{
			File.WriteAllText(Dst("a.txt"), "old");

			EventsManager.Main.FilesCopy(Sources(), Dst());
			TaskViewBase oTask = Newest();
			Assert.Equal("Copy 3 items: \"a.txt\", \"b.bin\", \"dir\"", Find<Label>(oTask, "labelSource").Text);
			Find<Button>(oTask, "buttonCopy").PerformClick();
			Assert.Equal("Operation successfully completed", WaitCompleted(oTask));
			Assert.Equal("old", File.ReadAllText(Dst("a.txt")));
			Assert.Equal(File.ReadAllBytes(Src("b.bin")), File.ReadAllBytes(Dst("b.bin")));
			Assert.Equal("CCCC", File.ReadAllText(Dst("dir", "sub", "c.txt")));

			EventsManager.Main.FilesCopy(new List<string> { Src("a.txt") }, Dst());
			oTask = Newest();
			Find<CheckBox>(oTask, "checkBoxOverwriteExistingFiles").Checked = true;
			Find<Button>(oTask, "buttonCopy").PerformClick();
			Assert.Equal("Operation successfully completed", WaitCompleted(oTask));
			Assert.Equal("AAAA", File.ReadAllText(Dst("a.txt")));
		}

		[Fact]
		public void Move_SkipsAnExistingTargetAndKeepsItsSource()
		{
			File.WriteAllText(Dst("a.txt"), "old");

			EventsManager.Main.FilesMove(Sources(), Dst());
			TaskViewBase oTask = Newest();
			Find<Button>(oTask, "buttonMove").PerformClick();
			Assert.Equal("Operation successfully completed", WaitCompleted(oTask));
			Assert.Equal("old", File.ReadAllText(Dst("a.txt")));
			Assert.True(File.Exists(Src("a.txt")));
			Assert.False(File.Exists(Src("b.bin")) || Directory.Exists(Src("dir")));
			Assert.True(File.Exists(Dst("b.bin")));
			Assert.Equal("CCCC", File.ReadAllText(Dst("dir", "sub", "c.txt")));
		}

		[Fact]
		public void Delete_RemovesFileAndFolderTree()
		{
			EventsManager.Main.FilesDelete(new List<string> { Src("a.txt"), Src("dir") }, true);
			TaskViewBase oTask = Newest();
			Assert.False(Find<CheckBox>(oTask, "checkBoxDeleteToRecycleBin").Enabled);
			Find<Button>(oTask, "buttonDelete").PerformClick();
			Assert.Equal("Operation successfully completed", WaitCompleted(oTask));
			Assert.False(File.Exists(Src("a.txt")) || Directory.Exists(Src("dir")));
			Assert.True(File.Exists(Src("b.bin")));
		}

		[Fact]
		public void Cancel_OnPrepareTouchesNothing_DuringCopyStopsEarly()
		{
			EventsManager.Main.FilesDelete(Sources(), false);
			TaskViewBase oTask = Newest();
			Find<Button>(oTask, "buttonClose").PerformClick();
			Assert.Equal("Operation cancelled by user", WaitCompleted(oTask));
			Assert.True(File.Exists(Src("a.txt")) && Directory.Exists(Src("dir")));

			string strMany = Src("many");
			Directory.CreateDirectory(strMany);
			for (int i = 0; i < 300; i++)
				File.WriteAllBytes(Path.Combine(strMany, i + ".bin"), new byte[65536]);
			EventsManager.Main.FilesCopy(new List<string> { strMany }, Dst());
			oTask = Newest();
			Find<Button>(oTask, "buttonCopy").PerformClick();
			SE.Explorer.Classes.Tasks.TaskFileOperations oRun = oTask.Controls.OfType<TaskViewFileOperationProcess>().Single().Task;
			while (oRun.CurrentOperation < 2 && oRun.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusProcess)
				System.Threading.Thread.Sleep(0);
			// the process panel's Cancel answers the mouse press
			Button oCancel = Find<Button>(oTask, "buttonClose");
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(oCancel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
			Assert.Equal("Operation cancelled by user", WaitCompleted(oTask));
			Assert.InRange(Directory.GetFiles(Dst("many")).Length, 1, 299);
		}

		[Fact]
		public void Copy_FolderIntoItself_ReportsTheEngineErrorAndCopiesNothing()
		{
			EventsManager.Main.FilesCopy(new List<string> { Src("dir") }, Src("dir"));
			TaskViewBase oTask = Newest();
			Find<Button>(oTask, "buttonCopy").PerformClick();
			Assert.Equal("Operation failed with error: invalid source/destination paths.", WaitCompleted(oTask));
			Assert.Equal(new[] { Src("dir", "sub") }, Directory.GetFileSystemEntries(Src("dir")));
		}

		[Fact]
		public void HideFinished_HidesCompletedPanels_TabShowsWorkingWhileATaskIsOpen()
		{
			EventsManager.Main.FilesDelete(new List<string> { Src("a.txt") }, false);
			TaskViewBase oDone = Newest();
			Find<Button>(oDone, "buttonClose").PerformClick();
			WaitCompleted(oDone);
			object oIdle = Tasks().TitleImage;

			EventsManager.Main.FilesDelete(new List<string> { Src("b.bin") }, false);
			TaskViewBase oOpen = Newest();
			Assert.NotSame(oIdle, Tasks().TitleImage);

			((ToolStrip)Tasks().Controls.Find("toolStripTasks", true)[0]).Items["toolButtonHideFinished"].PerformClick();
			Assert.False(oDone.Visible);
			Assert.True(oOpen.Visible);

			Find<Button>(oOpen, "buttonClose").PerformClick();
			WaitCompleted(oOpen);
			Assert.Same(oIdle, Tasks().TitleImage);
		}
	}
}
