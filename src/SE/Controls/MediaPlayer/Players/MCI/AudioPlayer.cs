/*
 * Wraps one audio file behind four helper objects that share a single Core. File opens the media
 * under a generated alias, and only then are Player and Volume bound to that open File, so Open
 * must come before Play, Pause, Stop, Seek or the volume properties can reach real media. Close
 * releases Volume, then Player, then File. The properties, Open and Seek catch exceptions and
 * return false, 0 or 1000 instead of throwing.
 */
namespace SE.Controls.MediaPlayer.Players.MCI
{
	/// <summary>
	/// Class AudioPlayer
	/// </summary>
	public class AudioPlayer : MediaPlayerBase
	{
		#region Static Fields

		/// <summary>
		/// Shared by all instances so each Open call builds a distinct alias; nothing resets it, so
		/// aliases keep counting up for the life of the process.
		/// </summary>
		static private int m_nMediaIndex = 0;

		#endregion

		#region Fields

		private SE.Controls.MediaPlayer.Players.MCI.Classes.Core m_oCore = null;
		private SE.Controls.MediaPlayer.Players.MCI.Classes.File m_oFile = null;
		private SE.Controls.MediaPlayer.Players.MCI.Classes.Player m_oPlayer = null;
		private SE.Controls.MediaPlayer.Players.MCI.Classes.Volume m_oVolume = null;

		#endregion

		#region Constructors

		public AudioPlayer()
		{
			// If any helper constructor throws, all four fields are cleared together, so IsValid
			// reports false and members that check it or their own field return their defaults.
			try
			{
				m_oCore = new SE.Controls.MediaPlayer.Players.MCI.Classes.Core();
				m_oFile = new SE.Controls.MediaPlayer.Players.MCI.Classes.File(m_oCore);
				m_oPlayer = new SE.Controls.MediaPlayer.Players.MCI.Classes.Player(m_oCore);
				m_oVolume = new SE.Controls.MediaPlayer.Players.MCI.Classes.Volume(m_oCore);
			}
			catch
			{
				m_oCore = null;
				m_oFile = null;
				m_oPlayer = null;
				m_oVolume = null;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// True only when all four helpers were constructed; Open, Close, Play, Pause, Stop and
		/// IsPaused check it first.
		/// </summary>
		public bool IsValid
		{
			get { return (m_oCore != null && m_oFile != null && m_oPlayer != null && null != m_oVolume); }
		}

		public bool IsPaused
		{
			get
			{
				if (!IsValid) return false;

				return m_oPlayer.PlaybackPaused;
			}
		}

        /// <summary>
        /// Reads the position from the File helper and returns 0 if that throws; setting goes
        /// through Seek, so the value is clamped to the range 0 to Duration.
        /// </summary>
        public double Position
        {
            get
            {
                try
                {
                    if (null != m_oFile) return m_oFile.Position;
                }
                catch
                {
                }
                return 0;
            }
            set { Seek(value); }
        }

        public double Duration
        {
            get
            {
                try
                {
                    if (null != m_oFile) return m_oFile.Duration;
                }
                catch
                {
                }
                return 0;
            }
        }

		public bool VolumeMuteAll
		{
			get
			{
				try
				{
					if (null == m_oVolume) return false;
					else return m_oVolume.MuteAll;
				}
				catch
				{
				}
				return false;
			}
			set
			{
				try
				{
					if (null == m_oVolume) return;
					m_oVolume.MuteAll = value;
				}
				catch
				{
				}
			}
		}

		public int VolumeVolumeTotal
		{
			get
			{
				try
				{
					// 1000 is the fallback level when there is no Volume helper or reading fails;
					// VolumeTreble and VolumeBass use the same fallback.
					if (null == m_oVolume) return 1000;
					else return m_oVolume.VolumeTotal;
				}
				catch
				{
				}
				return 1000;
			}
			set
			{
				try
				{
					if (null == m_oVolume) return;
					m_oVolume.VolumeTotal = value;
				}
				catch
				{
				}
			}
		}

		public int VolumeTreble
		{
			get
			{
				try
				{
					if (null == m_oVolume) return 1000;
					else return m_oVolume.VolumeTreble;
				}
				catch
				{
				}
				return 1000;
			}
			set
			{
				try
				{
					if (null == m_oVolume) return;
					m_oVolume.VolumeTreble = value;
				}
				catch
				{
				}
			}
		}

		public int VolumeBass
		{
			get
			{
				try
				{
					if (null == m_oVolume) return 1000;
					else return m_oVolume.VolumeBass;
				}
				catch
				{
				}
				return 1000;
			}
			set
			{
				try
				{
					if (null == m_oVolume) return;
					m_oVolume.VolumeBass = value;
				}
				catch
				{
				}
			}
		}

		#endregion

		#region Methods

		public bool Open(string strFilePath)
		{
			if (!IsValid) return false;

			try
			{
				// Incremented before use, so the first alias is SEMediaPlayer1 and the next Open
				// gets SEMediaPlayer2; the invariant culture keeps the digits plain.
				m_nMediaIndex++;
				string strName = "SEMediaPlayer" + m_nMediaIndex.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

				// Player and Volume are bound only after the file opened; a failed open leaves
				// them untouched and returns false.
				if (!m_oFile.Open(strFilePath, strName, null)) return false;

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
			if (IsValid)
			{
				// Releases in reverse of Open's order, the dependents before the File they were
				// bound to; reports true even when the helpers never existed.
				m_oVolume.Close();
				m_oPlayer.Close();
				m_oFile.Close();
			}

			return true;
		}

		public bool Play()
		{
			if (!IsValid) return false;

			return m_oPlayer.Play();
		}

		public bool Pause()
		{
			if (!IsValid) return false;

			return m_oPlayer.Pause();
		}

		public bool Stop()
		{
			if (!IsValid) return false;

			return m_oPlayer.Stop();
		}

		public bool Seek(double dPosition)
		{
			try
			{
                if (null == m_oPlayer || null == m_oFile) return false;

                ulong nPosition = 0;

                // Negative positions clamp to 0, and the ulong cast drops fractions, so 12.9
                // becomes 12.
                if (dPosition < 0) nPosition = 0; else nPosition = (ulong)dPosition;

                // Positions at or past the end clamp to Duration: with Duration 5000, a request
                // for 7000 seeks to 5000.
                if (!(nPosition < m_oFile.Duration)) nPosition = m_oFile.Duration;

                return m_oPlayer.Seek(nPosition);
            }
			catch
			{
			}

			return false;
		}

		#endregion
	}
}
