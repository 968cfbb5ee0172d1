namespace SE.Media.Audio.MCI
{
    /// <summary>
    /// Audio file
    /// </summary>
    public class File
    {
        private Core m_oCore;

        #region Public properties

        private string m_strName = "";
        /// <summary>
        /// File name
        /// </summary>
        public string Name { get { return m_strName; } }

        private string m_strFilePath = "";
        /// <summary>
        /// File path
        /// </summary>
        public string FilePath { get { return m_strFilePath; } }

        private bool m_bOpened = false;
        /// <summary>
        /// Is opened
        /// </summary>
        public bool Opened { get { return m_bOpened; } }

        private ulong m_nDuration = 0;
        /// <summary>
        /// File duration
        /// </summary>
        public ulong Duration { get { return m_nDuration; } }

        /// <summary>
        /// Current position
        /// </summary>
        public ulong Position
        {
            // Returns 0 when closed, when there is no core, or when the query fails, so 0 cannot
            // be told apart from the start of the file.
            get
            {
                if (m_oCore == null) return 0;
                if (!m_bOpened) return 0;
                ulong nPosition = 0;
                if (!m_oCore.Receive("status " + m_strName + " position", ref nPosition)) return 0;
                return nPosition;
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oCore"></param>
        public File(Core oCore)
        {
            m_oCore = oCore;
        }

        /// <summary>
        /// Open file
        /// </summary>
        /// <param name="strFilePath">File path</param>
        /// <param name="strName">Unigue Name</param>
        /// <returns>true if success otherwies false</returns>
        public bool Open(string strFilePath, string strName)
        {
            if (m_oCore == null) return false;
            try
            {
                // A file that is already open is closed first; if closing fails, the old file
                // stays open.
                if (m_bOpened && !Close()) return false;
                // The path is quoted so that spaces survive; the mpegvideo type is what allows the
                // setaudio commands used by Volume.
                if (!m_oCore.Send("open \"" + strFilePath + "\" type mpegvideo alias " + strName)) return false;
                // Milliseconds are selected before the length is read, so Duration and Position
                // are in milliseconds.
                if (!m_oCore.Send("set " + strName + " time format milliseconds") ||
                    !m_oCore.Send("set " + strName + " seek exactly on") ||
                    !m_oCore.Receive("status " + strName + " length", ref m_nDuration))
                {
                    m_oCore.Send("close " + strName);
                    return false;
                }
                // Name and path are stored only after every step succeeds; a failure partway
                // closes the alias again while Opened stays false.
                m_strName = strName;
                m_strFilePath = strFilePath;
                m_bOpened = true;
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Close file
        /// </summary>
        /// <returns>true if success otherwies false</returns>
        public bool Close()
        {
            try
            {
                if (m_oCore == null) return false;
                // Closing a file that is not open counts as success.
                if (!m_bOpened) return true;
                if (!m_oCore.Send("close " + m_strName)) return false;
                m_bOpened = false;
                return true;
            }
            catch { }
            return false;
        }

        #endregion
    }
}
