/*
 * Per-file audio settings sent as MCI setaudio commands to the alias of the attached File. Each
 * setter clamps its value, caches it in a field and sends one command; the result of Send is
 * ignored. Getters return the cached value and never query MCI. Open and Close only attach or
 * detach the File: defaults are not sent on Open, and cached values survive Close.
 */
using System;
using System.Globalization;

namespace SE.Media.Audio.MCI
{
    /// <summary>
    /// Volume manager
    /// </summary>
    public class Volume
    {
        private Core m_oCore;
        private File m_oFile;

        #region Public Properties

        /// <summary>
        /// The three mute setters check only that a File is attached, not that it is open; with no
        /// File the assignment is dropped and the old value kept.
        /// </summary>
        private bool m_bMuteAll = false;
        /// <summary>
        /// Mute all
        /// </summary>
        public bool MuteAll
        {
            get { return m_bMuteAll; }
            set
            {
                if (m_oFile == null || m_oCore == null) return;
                m_bMuteAll = value;
                if (m_bMuteAll) m_oCore.Send("setaudio " + m_oFile.Name + " off");
                else            m_oCore.Send("setaudio " + m_oFile.Name + " on");
            }
        }

        private bool m_bMuteLeft = false;
        /// <summary>
        /// Mute left
        /// </summary>
        public bool MuteLeft
        {
            get { return m_bMuteLeft; }
            set
            {
                if (m_oFile == null || m_oCore == null) return;
                m_bMuteLeft = value;
                if (m_bMuteLeft) m_oCore.Send("setaudio " + m_oFile.Name + " left off");
                else             m_oCore.Send("setaudio " + m_oFile.Name + " left on");
            }
        }

        private bool m_bMuteRight = false;
        /// <summary>
        /// Mute right
        /// </summary>
        public bool MuteRight
        {
            get { return m_bMuteRight; }
            set
            {
                if (m_oFile == null || m_oCore == null) return;
                m_bMuteRight = value;
                if (m_bMuteRight) m_oCore.Send("setaudio " + m_oFile.Name + " right off");
                else              m_oCore.Send("setaudio " + m_oFile.Name + " right on");
            }
        }

        /// <summary>
        /// Volume, treble and bass share a 0 to 1000 scale: 1500 is stored and sent as 1000, and -5
        /// as 0. These setters also need the File to be open, otherwise the new value is discarded.
        /// </summary>
        private int m_nVolumeTotal = 1000;
        /// <summary>
        /// Total volume
        /// </summary>
        public int VolumeTotal
        {
            get { return m_nVolumeTotal; }
            set
            {
                if (m_oFile == null || m_oCore == null || !m_oFile.Opened) return;
                m_nVolumeTotal = Math.Min(Math.Max(0, value), 1000);
                // Formatted with the invariant culture, so the number reaches MCI as plain digits
                // whatever the user's locale.
                m_oCore.Send("setaudio " + m_oFile.Name + " volume to " + m_nVolumeTotal.ToString(NumberFormatInfo.InvariantInfo));
            }
        }

        private int m_nVolumeLeft = 1000;
        /// <summary>
        /// Total left
        /// </summary>
        public int VolumeLeft
        {
            get { return m_nVolumeLeft; }
            set
            {
                if (m_oFile == null || m_oCore == null || !m_oFile.Opened) return;
                m_nVolumeLeft = Math.Min(Math.Max(0, value), 1000);
                // Balance also writes here, so this field reflects the last balance applied.
                m_oCore.Send("setaudio " + m_oFile.Name + " left volume to " + m_nVolumeLeft.ToString(NumberFormatInfo.InvariantInfo));
            }
        }

        private int m_nVolumeRight = 1000;
        /// <summary>
        /// Total right
        /// </summary>
        public int VolumeRight
        {
            get { return m_nVolumeRight; }
            set
            {
                if (m_oFile == null || m_oCore == null || !m_oFile.Opened) return;
                m_nVolumeRight = Math.Min(Math.Max(0, value), 1000);
                m_oCore.Send("setaudio " + m_oFile.Name + " right volume to " + m_nVolumeRight.ToString(NumberFormatInfo.InvariantInfo));
            }
        }

        private int m_nVolumeTreble = 1000;
        /// <summary>
        /// Treble
        /// </summary>
        public int VolumeTreble
        {
            get { return m_nVolumeTreble; }
            set
            {
                if (m_oFile == null || m_oCore == null || !m_oFile.Opened) return;
                m_nVolumeTreble = Math.Min(Math.Max(0, value), 1000);
                m_oCore.Send("setaudio " + m_oFile.Name + " treble to " + m_nVolumeTreble.ToString(NumberFormatInfo.InvariantInfo));
            }
        }

        private int m_nVolumeBass = 1000;
        /// <summary>
        /// Bass
        /// </summary>
        public int VolumeBass
        {
            get { return m_nVolumeBass; }
            set
            {
                if (m_oFile == null || m_oCore == null || !m_oFile.Opened) return;
                m_nVolumeBass = Math.Min(Math.Max(0, value), 1000);
                m_oCore.Send("setaudio " + m_oFile.Name + " bass to " + m_nVolumeBass.ToString(NumberFormatInfo.InvariantInfo));
            }
        }

        /// <summary>
        /// Clamped to -1000 to 1000 and applied by turning one side down; later direct changes to
        /// VolumeLeft or VolumeRight do not update it.
        /// </summary>
        private int m_nBalance = 0;
        /// <summary>
        /// Balance
        /// </summary>
        public int Balance
        {
            get { return m_nBalance; }
            set
            {
                if (m_oFile == null || m_oCore == null || !m_oFile.Opened) return;
                m_nBalance = Math.Min(Math.Max(-1000, value), 1000);
                // Negative values lower the right side: -300 gives left 1000 and right 700.
                // Positive values lower the left: 250 gives left 750 and right 1000. 0 sets both
                // to 1000.
                if (m_nBalance < 0)
                {
                    // Going through the VolumeLeft and VolumeRight setters updates their cached
                    // values and sends one command per side.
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

        #endregion

        #region Public functions

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oCore"></param>
        public Volume(Core oCore)
        {
            m_oCore = oCore;
        }

        /// <summary>
        /// Open
        /// </summary>
        /// <param name="oFile"></param>
        /// <returns></returns>
        public bool Open(File oFile)
        {
            // No settings are sent here; only the next assignment to each property reaches the new
            // alias.
            m_oFile = oFile;
            return true;
        }

        /// <summary>
        /// Close
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // Detaching turns every setter into a no-op until the next Open.
            m_oFile = null;
            return true;
        }

        #endregion
    }
}
