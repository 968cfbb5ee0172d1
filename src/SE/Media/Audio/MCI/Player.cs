/*
 * Playback control for one MCI alias held by a File. Open and Close only attach or detach the File
 * and reset the playing and paused flags, sending no commands, so the File must already be opened
 * through the same Core. Play, Pause, Stop and Seek turn those flags into play, pause, seek and
 * stop commands on the File's alias.
 */
using System.Globalization;

namespace SE.Media.Audio.MCI
{
    /// <summary>
    /// Player
    /// </summary>
    public class Player
    {
        private Core m_oCore;
        private File m_oFile;
        /// <summary>
        /// Playing is true from the first Play until Stop. Paused toggles on Pause and is cleared
        /// by a resuming Play or by Stop.
        /// </summary>
        private bool m_bPlaybackPlaying = false;
        private bool m_bPlaybackPaused = false;

        #region Public properties 

        /// <summary>
        /// Read only when playback starts from stopped; a restart or a resume sends a plain play
        /// command.
        /// </summary>
        private bool m_bPlaybackLoop = false;
        /// <summary>
        /// Playback losop
        /// </summary>
        public bool PlaybackLoop
        {
            get { return m_bPlaybackLoop; }
            set { m_bPlaybackLoop = value; }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oCore"></param>
        public Player(Core oCore)
        {
            m_oCore = oCore;
            m_oFile = null;
        }

        /// <summary>
        /// Open file
        /// </summary>
        /// <param name="oFile"></param>
        /// <returns></returns>
        public bool Open(File oFile)
        {
            m_oFile = oFile;
            m_bPlaybackPlaying = false;
            m_bPlaybackPaused = false;
            return true;
        }

        /// <summary>
        /// Close file
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            m_oFile = null;
            m_bPlaybackPlaying = false;
            m_bPlaybackPaused = false;
            return true;
        }

        /// <summary>
        /// Seek
        /// </summary>
        /// <param name="nPosition"></param>
        /// <returns></returns>
        public bool Seek(ulong nPosition)
        {
            if (m_oFile == null || m_oCore == null) return false;
            // Seeking needs active playback and a position below Duration, in the milliseconds
            // File.Open selects. With Duration 215340, Seek(60000) sends seek then play, while
            // Seek(215340) returns false.
            if (!m_oFile.Opened || !m_bPlaybackPlaying || nPosition >= m_oFile.Duration) return false;
            if (!m_oCore.Send("seek " + m_oFile.Name + " to " + nPosition.ToString(NumberFormatInfo.InvariantInfo))) return false;
            // The seek halts playback, so playback is resumed unless paused; a paused player stays
            // paused at the new position.
            if (!m_bPlaybackPaused && !m_oCore.Send("play " + m_oFile.Name)) return false;
            return true; 
        }

        /// <summary>
        /// Play
        /// </summary>
        /// <returns></returns>
        public bool Play()
        {
            if (m_oFile == null || m_oCore == null) return false;
            if (!m_oFile.Opened) return false;
            if (!m_bPlaybackPlaying)
            {
                // The flag is set before the command, so it stays true even when the send fails.
                m_bPlaybackPlaying = true;
                if (m_bPlaybackLoop) return m_oCore.Send("play " + m_oFile.Name + " REPEAT");
                return m_oCore.Send("play " + m_oFile.Name);
            }
            else
            {
                // Play while already playing and not paused restarts from the beginning; while
                // paused, it resumes where playback stopped.
                if (!m_bPlaybackPaused)
                {
                    if (!m_oCore.Send("seek " + m_oFile.Name + " to start")) return false;
                    return m_oCore.Send("play " + m_oFile.Name);
                }
                else
                {
                    m_bPlaybackPaused = false;
                    return m_oCore.Send("play " + m_oFile.Name);
                }
            }
        }

        /// <summary>
        /// Pause
        /// </summary>
        /// <returns></returns>
        public bool Pause()
        {
            if (m_oFile == null || m_oCore == null) return false;
            if (!m_oFile.Opened) return false;
            // Pause toggles: the first call pauses and the next resumes with play. It checks only
            // that the file is open, not that playback has started.
            if (!m_bPlaybackPaused)
            {
                m_bPlaybackPaused = true;
                return m_oCore.Send("pause " + m_oFile.Name);
            }
            else
            {
                m_bPlaybackPaused = false;
                return m_oCore.Send("play " + m_oFile.Name);
            }
        }

        /// <summary>
        /// Stop
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            if (m_oFile == null || m_oCore == null) return false;
            if (!m_oFile.Opened) return false;
            if (!m_bPlaybackPlaying) return true;
            // Flags are cleared before the commands, so a failed seek or stop still leaves the
            // player counted as stopped.
            m_bPlaybackPlaying = false;
            m_bPlaybackPaused = false;
            if (!m_oCore.Send("seek " + m_oFile.Name + " to start")) return false;
            if (!m_oCore.Send("stop " + m_oFile.Name)) return false;
            return true; 
        }

        #endregion
    }
}
