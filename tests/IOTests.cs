using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SE.IO;
using SE.IO.Enumeration;
using SE.IO.Items;
using SE.Imports;
using Xunit;

namespace SE.Tests
{
	// The item model and the file-system layer: the virtual tree, paths, folder listing, folder size,
	// network places, drives and the kernel32 stand-in.
	public class IOTests : IDisposable
	{
		private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "se-io-" + Guid.NewGuid().ToString("N"));

		public IOTests()
		{
			Directory.CreateDirectory(m_strRoot);
		}

		public void Dispose()
		{
			Directory.Delete(m_strRoot, true);
		}

		private string MakeFile(string strName, int nSize)
		{
			string strPath = Path.Combine(m_strRoot, strName);
			File.WriteAllBytes(strPath, new byte[nSize]);
			return strPath;
		}

		private static void WaitFor(Func<bool> oCondition)
		{
			for (int i = 0; i < 200 && !oCondition(); i++)
				Thread.Sleep(25);
			Assert.True(oCondition());
		}

		[Fact]
		public void Desktop_HoldsTheRoots_MyComputerListsTheRootDrive()
		{
			List<ItemBase> arrRoots = Common.Desktop.Items.ToList();
			Assert.Equal(new ItemBase[] { Common.MyComputer, Common.MyNetworkPlaces, Common.MyFileLists }, arrRoots);
			Assert.Equal(new[] { "My Computer", "My Network Places", "My Temporary Panels" }, arrRoots.Select(o => o.Names.Label));

			Common.MyComputer.Update();
			ItemBase oDrive = Common.MyComputer.Items.Single(o => o.Names.FullName == "/");
			Assert.Equal(ItemTypes.Drive, oDrive.ItemType);
			Assert.Same(Common.MyComputer, oDrive.Parent);
			Assert.Same(Common.Desktop, Common.MyComputer.Parent);
		}

		[Fact]
		public void AppendPath_LinuxPath_GivesFolderWithParentChainToDesktop()
		{
			string strPath = Path.Combine(m_strRoot, "a", "b");
			Directory.CreateDirectory(strPath);

			ItemBase oItem = Common.AppendPath(strPath);

			Assert.IsType<ItemFolder>(oItem);
			List<string> arrChain = new List<string>();
			for (ItemBase o = oItem; o != null; o = o.Parent)
				arrChain.Add(o.Names.FullName.Length > 0 ? o.Names.FullName : o.Names.Name);
			List<string> arrExpected = new List<string>();
			for (string s = strPath; s != null; s = Path.GetDirectoryName(s))
				arrExpected.Add(s);
			arrExpected.Add("My Computer");
			arrExpected.Add("Desktop");
			Assert.Equal(arrExpected, arrChain);
			Assert.Same(oItem, Common.AppendPath(strPath + "/"));

			// a file ends the walk with a file node; a missing segment stops at the last node found
			ItemBase oFile = Common.AppendPath(MakeFile("a/f.txt", 1));
			Assert.IsType<ItemFile>(oFile);
			Assert.Same(oItem.Parent, oFile.Parent);
			Assert.Same(oItem, Common.AppendPath(Path.Combine(strPath, "missing", "x")));
		}

		[Fact]
		public void FolderUpdate_ListsFoldersFirstWithSizes_ThenOnlyTheDifference()
		{
			Directory.CreateDirectory(Path.Combine(m_strRoot, "Zeta"));
			Directory.CreateDirectory(Path.Combine(m_strRoot, "alpha"));
			MakeFile("b.txt", 2048);
			MakeFile("a.txt", 10);
			MakeFile("c.bin", 0);
			ItemFolder oFolder = new ItemFolder();
			Assert.True(oFolder.FromFullName(m_strRoot));

			oFolder.Update();
			WaitFor(() => oFolder.Updates.UpdateType == UpdateTypes.Completed && oFolder.Items.Count == 5 && oFolder.Items.All(o => o.Attributes.LastWriteTime != 0));

			Assert.Equal(new[] { "alpha", "Zeta", "a.txt", "b.txt", "c.bin" }, oFolder.Items.Select(o => o.Names.Name));
			Assert.Equal(new[] { "", "", "10 Bytes", "2.00 Kb", "0 Bytes" },
				oFolder.Items.Select(o => o.Attributes.GetSizeString(o.Names.Name == "b.txt" ? SizeTypes.Kb : SizeTypes.Bytes, true)));
			Assert.All(oFolder.Items, o => Assert.Same(oFolder, o.Parent));

			ItemBase oKept = oFolder.Items[3];
			File.Delete(Path.Combine(m_strRoot, "a.txt"));
			MakeFile("d.txt", 5);
			oFolder.Updates.End(UpdateTypes.None);
			oFolder.Update();
			WaitFor(() => oFolder.Updates.UpdateType == UpdateTypes.Completed && oFolder.Items.Any(o => o.Names.Name == "d.txt" && o.Attributes.Size == 5));

			Assert.Equal(new[] { "alpha", "Zeta", "b.txt", "c.bin", "d.txt" }, oFolder.Items.Select(o => o.Names.Name));
			Assert.Same(oKept, oFolder.Items[2]);
		}

		[Fact]
		public void FolderSize_TotalsTheTree_StopEventEndsTheWalk()
		{
			Directory.CreateDirectory(Path.Combine(m_strRoot, "sub", "deep"));
			MakeFile("one", 100);
			MakeFile("sub/two", 20);
			MakeFile("sub/deep/three", 3);
			ItemFolder oFolder = new ItemFolder();
			oFolder.FromFullName(m_strRoot);

			FolderSize.ComputeSize(oFolder, Guid.NewGuid().ToString());
			WaitFor(() => oFolder.Updates.UpdateType == UpdateTypes.Completed);
			Assert.Equal(123, oFolder.Attributes.Size);

			string strStop = Guid.NewGuid().ToString();
			AsyncStop oStop = new AsyncStop();
			oStop.OpenOrCreate(strStop);
			oStop.Signal();
			oFolder.Updates.End(UpdateTypes.None);
			FolderSize.ComputeSize(oFolder, strStop);
			Thread.Sleep(500);
			Assert.Equal(0, oFolder.Attributes.Size);
			Assert.Equal(UpdateTypes.None, oFolder.Updates.UpdateType);
		}

		[Fact]
		public void MyNetworkPlaces_UpdatesToAnEmptyList()
		{
			Common.MyNetworkPlaces.Update();
			WaitFor(() => Common.MyNetworkPlaces.Updates.UpdateType == UpdateTypes.Completed);
			Assert.Empty(Common.MyNetworkPlaces.Items);
		}

		[Fact]
		public void Drives_RootDriveAsDriveInfoReportsIt()
		{
			SE.IO.Drives.Items oDrives = new SE.IO.Drives.Items();
			SE.IO.Drives.Item oRoot = oDrives[oDrives.Find("/")];
			DriveInfo oInfo = new DriveInfo("/");

			Assert.Equal("/", oRoot.Name);
			Assert.Equal(oInfo.DriveFormat, oRoot.DriveFormat);
			Assert.Equal(oInfo.TotalSize, oRoot.SizeTotal);
			// the free space moves while other programs write: the drive's free and used space lie between
			// the system's readings just before and after (read again where a write and a delete crossed)
			long nBefore, nFree, nUsed, nAfter;
			int nTries = 0;
			do
			{
				nBefore = oInfo.TotalFreeSpace;
				nFree = oRoot.SizeFree;
				nUsed = oRoot.SizeUsed;
				nAfter = oInfo.TotalFreeSpace;
			}
			while (++nTries < 50 && !(Math.Min(nBefore, nAfter) <= Math.Min(nFree, oInfo.TotalSize - nUsed) && Math.Max(nFree, oInfo.TotalSize - nUsed) <= Math.Max(nBefore, nAfter)));
			Assert.InRange(nFree, Math.Min(nBefore, nAfter), Math.Max(nBefore, nAfter));
			Assert.InRange(oInfo.TotalSize - nUsed, Math.Min(nBefore, nAfter), Math.Max(nBefore, nAfter));
		}

		[Fact]
		public void FindFiles_ListsNamesAndFolders_MissingFolderThrows()
		{
			Directory.CreateDirectory(Path.Combine(m_strRoot, "dir"));
			MakeFile("f\u00e9.txt", 7);

			List<Kernel32.WIN32_FIND_DATA> arrFound = FindFiles.Find(m_strRoot).Where(o => o.cFileName != "." && o.cFileName != "..").OrderBy(o => o.cFileName).ToList();

			Assert.Equal(new[] { "dir", "f\u00e9.txt" }, arrFound.Select(o => o.cFileName));
			Assert.Equal(FileAttributes.Directory, arrFound[0].dwFileAttributes & FileAttributes.Directory);
			Assert.Equal(7u, arrFound[1].nFileSizeLow);
			Assert.Throws<System.ComponentModel.Win32Exception>(() => FindFiles.Find(Path.Combine(m_strRoot, "none")).ToList());
		}

		[Fact]
		public void DosDateTime_ConvertsToSystemTime()
		{
			Kernel32.FILETIME oFileTime = new Kernel32.FILETIME();
			Kernel32.SYSTEMTIME oTime = new Kernel32.SYSTEMTIME();

			// 2021-03-15 13:45:30
			Assert.True(Kernel32.DosDateTimeToFileTime((ushort)((41 << 9) | (3 << 5) | 15), (ushort)((13 << 11) | (45 << 5) | 15), oFileTime));
			Assert.True(Kernel32.FileTimeToSystemTime(oFileTime, oTime));

			Assert.Equal(new DateTime(2021, 3, 15, 13, 45, 30), new DateTime(oTime.wYear, oTime.wMonth, oTime.wDay, oTime.wHour, oTime.wMinute, oTime.wSecond));
			Assert.Equal(1, oTime.wDayOfWeek);
		}

		[Fact]
		public void FileMD5_IsTheUppercaseHexDigestOfTheWholeFile()
		{
			string strPath = Path.Combine(m_strRoot, "abc.txt");
			File.WriteAllText(strPath, "abc");
			Assert.Equal("900150983CD24FB0D6963F7D28E17F72", SE.Classes.Algorithms.MD5.MD5.GetFilesMD5Hash(strPath));
		}
	}
}
