/*
 * Tracks playback of one media file and turns play, pause, seek and stop requests into text
 * commands sent through a Core object. Open and Close only swap the file and reset the playing and
 * paused flags. Seek, Play, Pause and Stop return false when no file or core is set or the file is
 * not opened. The playing and paused flags choose which command is sent, and the loop flag appends
 * " REPEAT" to play commands.
 */
using System;

namespace SE.Controls.MediaPlayer.Players.MCI.Classes
{
    public class Player
    {
        private Core m_oCore                    = null;
        private File m_oFile                    = null;
        /// <summary>
        /// Read each time a play command is built, so a change takes effect only at the next play
        /// command.
        /// </summary>
        private bool m_bPlaybackLoop            = false;
        private bool m_bPlaybackPlaying         = false;
        private bool m_bPlaybackPaused          = false;

        public bool PlaybackLoop
        {
            get
            {
                return m_bPlaybackLoop;
            }
            set
            {
                m_bPlaybackLoop = value;
            }
        }

        public bool PlaybackPlaying
        {
            get
            {
                return m_bPlaybackPlaying;
            }
        }

        public bool PlaybackPaused
        {
            get
            {
                return m_bPlaybackPaused;
            }
        }

        public Player( Core oCore )
        {
            m_oCore = oCore;
            m_oFile = null;
        }

        public bool Open( File oFile )
        {
            m_oFile = oFile;
            m_bPlaybackPlaying = false;
            m_bPlaybackPaused = false;
            return true;
        }

        public bool Close()
        {
            m_oFile = null;
            m_bPlaybackPlaying = false;
            m_bPlaybackPaused = false;
            return true;
        }

        /// <summary>
        /// The position must be below the file's Duration: with a duration of 5000, position 5000
        /// returns false. Unless paused, a play command follows the seek.
        /// </summary>
        public bool Seek( UInt64 nPosition )
        {
            if ( null == m_oFile || null == m_oCore )
                return false;

            if ( !m_oFile.Opened || nPosition >= m_oFile.Duration )
                return false;

            if ( !m_oCore.Send( "seek " + m_oFile.Name + " to " + nPosition.ToString( System.Globalization.NumberFormatInfo.InvariantInfo ) ) )
                return false;

            if ( !m_bPlaybackPaused )
                if ( !m_oCore.Send( "play " + m_oFile.Name + ( m_bPlaybackLoop ? " REPEAT" : "" ) ) )
                    return false;

            return true;
        }

        public bool Play()
        {
            if ( null == m_oFile || null == m_oCore )
                return false;

            if ( !m_oFile.Opened )
                return false;

            // The flags are set before sending, so they change even when the send fails.
            if ( !m_bPlaybackPlaying )
            {
                m_bPlaybackPlaying = true;
                m_bPlaybackPaused = false;

                if ( m_bPlaybackLoop )
                    return m_oCore.Send( "play " + m_oFile.Name + " REPEAT" );

                return m_oCore.Send( "play " + m_oFile.Name );
            }

            if ( !m_bPlaybackPaused )
                return m_oCore.Send( "play " + m_oFile.Name );
            else
            {
                m_bPlaybackPaused = false;
                return m_oCore.Send( "play " + m_oFile.Name + ( m_bPlaybackLoop ? " REPEAT" : "" ) );
            }
        }

        public bool Pause()
        {
            if ( null == m_oFile || null == m_oCore )
                return false;

            if ( !m_oFile.Opened )
                return false;

            // Acts as a toggle: a second call clears the flag and sends the same play command used
            // to resume in Play.
            if ( !m_bPlaybackPaused )
            {
                m_bPlaybackPaused = true;
                return m_oCore.Send( "pause " + m_oFile.Name );
            }
            else
            {
                m_bPlaybackPaused = false;
                return m_oCore.Send( "play " + m_oFile.Name + ( m_bPlaybackLoop ? " REPEAT" : "" ) );
            }
        }

        public bool Stop()
        {
            if ( null == m_oFile || null == m_oCore )
                return false;

            if ( !m_oFile.Opened )
                return false;

            // Not playing means nothing to stop, so no command is sent and the call succeeds.
            if ( !m_bPlaybackPlaying )
                return true;

            m_bPlaybackPlaying = false;
            m_bPlaybackPaused = false;

            // Rewinding first makes a later play begin at the start of the file.
            if ( !m_oCore.Send( "seek " + m_oFile.Name + " to start" ) )
                return false;

            if ( !m_oCore.Send( "stop " + m_oFile.Name ) )
                return false;

            return true;
        }
    }
}
