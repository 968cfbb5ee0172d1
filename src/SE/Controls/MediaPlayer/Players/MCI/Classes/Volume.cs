/*
 * Keeps mute flags and level settings for one file and turns each change into a text command for
 * Core.Send. Each command is built as "setaudio", then the file's Name, then the setting. A Volume
 * gets its Core from the constructor and its File from Open; before Open and after Close, every
 * setter returns without storing or sending anything. Levels are clamped to 0..1000 before they
 * are stored and sent. The Balance setter works by assigning VolumeLeft and VolumeRight, so one
 * Balance change sends two commands.
 */
using System;

namespace SE.Controls.MediaPlayer.Players.MCI.Classes
{
    public class Volume
    {
        private Core m_oCore        = null;
        private File m_oFile        = null;
        private bool m_bMuteAll     = false;
        private bool m_bMuteLeft    = false;
        private bool m_bMuteRight   = false;
        /// <summary>
        /// Cached levels start at 1000, the top of the clamped range; the getters return these
        /// cached values and never read anything back through Core.
        /// </summary>
        private int m_nVolumeRight  = 1000;
        private int m_nVolumeLeft   = 1000;
        private int m_nVolumeTotal  = 1000;
        private int m_nVolumeTreble = 1000;
        private int m_nVolumeBass   = 1000;
        /// <summary>
        /// Ranges from -1000 to 1000; it is not a channel level itself but the source of the
        /// VolumeLeft and VolumeRight values set in its setter.
        /// </summary>
        private int m_nBalance      = 0;

        public bool MuteAll
        {
            get
            {
                return m_bMuteAll;
            }
            set
            {
                // Mute setters need only a file and a core; unlike the level setters, they do not
                // also require m_oFile.Opened.
                if ( null == m_oFile || null == m_oCore )
                    return;

                m_bMuteAll = value;

                // A true value sends the "off" form of the command and false sends the "on" form.
                if ( m_bMuteAll )
                    m_oCore.Send( "setaudio " + m_oFile.Name + " off" );
                else
                    m_oCore.Send( "setaudio " + m_oFile.Name + " on" );
            }
        }

        public bool MuteLeft
        {
            get
            {
                return m_bMuteLeft;
            }
            set
            {
                if ( null == m_oFile || null == m_oCore )
                    return;

                m_bMuteLeft = value;

                if ( m_bMuteLeft )
                    m_oCore.Send( "setaudio " + m_oFile.Name + " left off" );
                else
                    m_oCore.Send( "setaudio " + m_oFile.Name + " left on" );
            }
        }

        public bool MuteRight
        {
            get
            {
                return m_bMuteRight;
            }
            set
            {
                if ( null == m_oFile || null == m_oCore )
                    return;

                m_bMuteRight = value;

                if ( m_bMuteRight )
                    m_oCore.Send( "setaudio " + m_oFile.Name + " right off" );
                else
                    m_oCore.Send( "setaudio " + m_oFile.Name + " right on" );
            }
        }

        public int VolumeTotal
        {
            get
            {
                return m_nVolumeTotal;
            }
            set
            {
                // Ignored unless a file and core are set and the file reports Opened; when
                // ignored, the cached value stays unchanged too.
                if ( null == m_oFile || null == m_oCore || !m_oFile.Opened )
                    return;
                // Clamps before storing, so 1500 is stored and sent as 1000 and -20 as 0.
                m_nVolumeTotal = Math.Min( Math.Max( 0, value ), 1000 );
                // InvariantInfo keeps culture-specific formatting out of the number in the command
                // text.
                m_oCore.Send( "setaudio " + m_oFile.Name + " volume to " + m_nVolumeTotal.ToString( System.Globalization.NumberFormatInfo.InvariantInfo ) );
            }
        }

        public int VolumeLeft
        {
            get
            {
                return m_nVolumeLeft;
            }
            set
            {
                if ( null == m_oFile || null == m_oCore || !m_oFile.Opened )
                    return;
                m_nVolumeLeft = Math.Min( Math.Max( 0, value ), 1000 );
                m_oCore.Send( "setaudio " + m_oFile.Name + " left volume to " + m_nVolumeLeft.ToString( System.Globalization.NumberFormatInfo.InvariantInfo ) );
            }
        }

        public int VolumeRight
        {
            get
            {
                return m_nVolumeRight;
            }
            set
            {
                if ( null == m_oFile || null == m_oCore || !m_oFile.Opened )
                    return;
                m_nVolumeRight = Math.Min( Math.Max( 0, value ), 1000 );
                m_oCore.Send( "setaudio " + m_oFile.Name + " right volume to " + m_nVolumeRight.ToString( System.Globalization.NumberFormatInfo.InvariantInfo ) );
            }
        }

        public int VolumeTreble
        {
            get
            {
                return m_nVolumeTreble;
            }
            set
            {
                if ( null == m_oFile || null == m_oCore || !m_oFile.Opened )
                    return;
                m_nVolumeTreble = Math.Min( Math.Max( 0, value ), 1000 );
                m_oCore.Send( "setaudio " + m_oFile.Name + " treble to " + m_nVolumeTreble.ToString( System.Globalization.NumberFormatInfo.InvariantInfo ) );
            }
        }

        public int VolumeBass
        {
            get
            {
                return m_nVolumeBass;
            }
            set
            {
                if ( null == m_oFile || null == m_oCore || !m_oFile.Opened )
                    return;
                m_nVolumeBass = Math.Min( Math.Max( 0, value ), 1000 );
                m_oCore.Send( "setaudio " + m_oFile.Name + " bass to " + m_nVolumeBass.ToString( System.Globalization.NumberFormatInfo.InvariantInfo ) );
            }
        }

        public int Balance
        {
            get
            {
                return m_nBalance;
            }
            set
            {
                if ( null == m_oFile || null == m_oCore || !m_oFile.Opened )
                    return;

                // Clamps to -1000..1000 first, so the channel values computed below stay within
                // 0..1000.
                m_nBalance = Math.Min( Math.Max( -1000, value ), 1000 );

                // Negative balance keeps left at full and lowers right: -300 gives left 1000 and
                // right 700, while 250 gives left 750 and right 1000. Both assignments go through
                // the channel setters, which clamp, cache and send again.
                if ( m_nBalance < 0 )
                {
                    VolumeLeft = 1000;
                    VolumeRight = 1000 + m_nBalance;
                }
                else
                {
                    VolumeLeft = 1000 - m_nBalance;
                    VolumeRight = 1000;
                }
            }
        }

        public Volume( Core oCore )
        {
            m_oCore = oCore;
        }

        /// <summary>
        /// Only records the file and always returns true; none of the cached mute or level values
        /// are sent to the new file.
        /// </summary>
        public bool Open( File oFile )
        {
            m_oFile = oFile;
            return true;
        }

        /// <summary>
        /// Dropping the file turns every later setter into a no-op; the cached values are kept, and
        /// the method always returns true.
        /// </summary>
        public bool Close()
        {
            m_oFile = null;
            return true;
        }
    }
}
