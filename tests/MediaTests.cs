using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SE.Controls;
using SE.Controls.MediaPlayer.Playlist;
using SE.Controls.MediaPlayer.Seek;
using Xunit;

namespace SE.Tests
{
	// The media parts: playlist, seek bar and the audio preview on this machine's MCI stand-in.
	public class MediaTests : IDisposable
	{
		private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "se-media-" + Guid.NewGuid().ToString("N"));
		private readonly Form m_oForm = new Form();

		public MediaTests()
		{
			Directory.CreateDirectory(m_strFolder);
		}

		public void Dispose()
		{
			m_oForm.Close();
			m_oForm.Dispose();
			Directory.Delete(m_strFolder, true);
		}

		private string MakeFile(string strName, int nSize)
		{
			string strPath = Path.Combine(m_strFolder, strName);
			File.WriteAllBytes(strPath, new byte[nSize]);
			return strPath;
		}

		[Fact]
		public void PlaylistListsTheExistingFilesWithTheirSizes()
		{
			ViewPlaylist oPlaylist = new ViewPlaylist();
			m_oForm.Controls.Add(oPlaylist);
			m_oForm.Show();

			oPlaylist.SetItems(new List<string> { MakeFile("a.mp3", 1536), MakeFile("b.avi", 100), Path.Combine(m_strFolder, "missing.wav") }, true);

			System.Windows.Forms.ListView oList = oPlaylist.GetListView();
			Assert.Equal(2, oPlaylist.GetItemCount());
			Assert.Equal("1. a.mp3", oList.Items[0].Text);
			Assert.Equal("2. b.avi", oList.Items[1].Text);

			// The rows are completed by the playlist's timer, one row per tick.
			Stopwatch oWatch = Stopwatch.StartNew();
			while (oList.Items[1].SubItems.Count < oList.Columns.Count && oWatch.ElapsedMilliseconds < 20000)
				Application.DoEvents();
			Assert.Equal("1.50 Kb", oList.Items[0].SubItems[1].Text);
			Assert.Equal("100 Bytes", oList.Items[1].SubItems[1].Text);
		}

		[Fact]
		public void SeekBarClickSetsThePosition()
		{
			ViewMediaSeek oSeek = new ViewMediaSeek();
			m_oForm.Controls.Add(oSeek);
			m_oForm.Show();
			oSeek.Maximum = 120000;
			bool bChanged = false;
			oSeek.ProgressChanged += delegate { bChanged = true; };

			ProgressBar oBar = (ProgressBar)typeof(ViewMediaSeek).GetField("progressBarSeek", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oSeek);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(oBar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, oBar.Width / 2, 5, 0) });

			Assert.True(bChanged);
			Assert.InRange(oSeek.Value, 59000, 61000);
		}

		[Fact]
		public void AudioBoxOpenReportsNoDevice()
		{
			string strPath = MakeFile("tone.wav", 44);
			using (AudioBox oBox = new AudioBox())
			{
				Assert.True(oBox.IsValid);
				Assert.False(oBox.Open(strPath));
				Assert.False(oBox.Play());
				Assert.Equal(0UL, oBox.Duration);
				Assert.True(oBox.Close());
			}
		}
	}
}
