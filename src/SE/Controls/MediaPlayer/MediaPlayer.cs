/*
 * The media player control: a playlist over the MCI player back end. Choosing a playlist row
 * (Return, double-click, PlayNext, PlayPrevious) opens that file and plays it; PlaybackPosition and
 * PlaybackDuration are in milliseconds.
 */
using System;
using System.Windows.Forms;
using SE.Controls.MediaPlayer.Players;
using SE.Controls.MediaPlayer.Players.MCI;
using SE.Controls.MediaPlayer.Playlist;

namespace SE.Controls.MediaPlayer
{
	public class MediaPlayer : UserControl
	{
		private ViewPlaylist m_oPlaylist = new ViewPlaylist();
		private MediaPlayerBase m_oPlayer = new AudioPlayer();

		public MediaPlayer()
		{
			m_oPlaylist.Dock = DockStyle.Fill;
			m_oPlaylist.SelectedIndexChanged += new EventHandler(viewPlaylist_SelectedIndexChanged);
			this.Controls.Add(m_oPlaylist);
		}

		public double PlaybackPosition
		{
			get { return m_oPlayer.Position; }
			set { m_oPlayer.Seek(value); }
		}

		public double PlaybackDuration
		{
			get { return m_oPlayer.Duration; }
		}

		public void PlayPrevious()
		{
			m_oPlaylist.SelectByIndex(m_oPlaylist.SelectedIndex - 1);
		}

		public void PlayNext()
		{
			m_oPlaylist.SelectByIndex(m_oPlaylist.SelectedIndex + 1);
		}

		public void PlayPlay()
		{
			if (m_oPlayer.IsPaused) m_oPlayer.Pause();
			else m_oPlayer.Play();
		}

		public void PlayPause()
		{
			m_oPlayer.Pause();
		}

		public void PlayStop()
		{
			m_oPlayer.Stop();
		}

		private void viewPlaylist_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_oPlayer.Close();
			string strFilePath = m_oPlaylist.GetItemAt(m_oPlaylist.SelectedIndex);
			if (strFilePath.Length > 0 && m_oPlayer.Open(strFilePath)) m_oPlayer.Play();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) m_oPlayer.Close();
			base.Dispose(disposing);
		}
	}
}
