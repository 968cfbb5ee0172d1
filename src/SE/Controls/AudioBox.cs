/*
 * Previews audio through four MCI objects that share one core. Open loads a file under a new alias
 * and attaches the player and volume to it, after which Play, Pause and Stop drive the player. If
 * setup fails, IsValid is false, these calls return false, and Position and Duration report 0.
 */
using MCI = SE.Controls.MediaPlayer.Players.MCI.Classes;
using System;
using System.Windows.Forms;

namespace SE.Controls
{
	public class AudioBox : Control
	{
		/// <summary>
		/// Static, so all instances share one counter and each Open gets a distinct alias, such as
		/// SEExplorerMedia1 and then SEExplorerMedia2. The counter advances even when the open
		/// fails.
		/// </summary>
		private static int m_nMediaIndex;
		private MCI.Core m_oCore;
		private MCI.File m_oFile;
		private MCI.Player m_oPlayer;
		private MCI.Volume m_oVolume;

		public bool IsValid
		{
			get
			{
				return m_oCore != null && m_oFile != null && m_oPlayer != null && null != m_oVolume;
			}
		}

		public ulong Position
		{
			get
			{
				try
				{
					if (m_oFile != null)
					{
						return m_oFile.Position;
					}
				}
				catch
				{
				}
				return 0UL;
			}
		}

		public ulong Duration
		{
			get
			{
				try
				{
					if (m_oFile != null)
					{
						return m_oFile.Duration;
					}
				}
				catch
				{
				}
				return 0UL;
			}
		}

		public AudioBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);

			try
			{
				m_oCore = new MCI.Core();
				m_oFile = new MCI.File(m_oCore);
				m_oPlayer = new MCI.Player(m_oCore);
				m_oVolume = new MCI.Volume(m_oCore);
			}
			catch
			{
				// If any constructor throws, all four fields are cleared together, so IsValid
				// stays false and no partial set is left behind.
				m_oCore = null;
				m_oFile = null;
				m_oPlayer = null;
				m_oVolume = null;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			e.Graphics.Clear(this.BackColor);
		}

		public bool Open(String strFilePath)
		{
			if (!IsValid)
			{
				return false;
			}
			try
			{
				m_nMediaIndex++;

				String strMediaAlias = "SEExplorerMedia" + m_nMediaIndex.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

				if (!m_oFile.Open(strFilePath, strMediaAlias, null))
				{
					return false;
				}
				m_oPlayer.Open(m_oFile);
				m_oVolume.Open(m_oFile);

				return true;
			}
			catch
			{
			}
			return false;
		}

		public bool Close()
		{
			if(IsValid)
			{
				// Detaches in the reverse order of Open. Close returns true even when nothing was
				// set up.
				m_oVolume.Close();
				m_oPlayer.Close();
				m_oFile.Close();
			}
			return true;
		}

		public bool Play()
		{
			if (!IsValid)
			{
				return false;
			}
			return m_oPlayer.Play();
		}

		public bool Pause()
		{
			if(!IsValid)
			{
				return false;
			}
			return m_oPlayer.Pause();
		}

		public bool Stop()
		{
			if (!IsValid)
			{
				return false;
			}
			return m_oPlayer.Stop();
		}
	}
}
