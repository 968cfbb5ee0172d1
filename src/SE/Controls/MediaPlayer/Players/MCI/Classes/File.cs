#region Using directives

using System.Windows.Forms;

#endregion

namespace SE.Controls.MediaPlayer.Players.MCI.Classes
{
    /// <summary>Wrapper class for a multimedia file opened by the MCI driven player</summary>
    public class File
    {
        private Core		m_oCore			= null;

        private string		m_strName		= "";
        private string		m_strFilePath	= "";
        private ulong		m_nDuration		= 0;

        private bool		m_bOpened		= false;

        /// <summary>File name</summary>
        public string Name
        {
            get
            {
                return m_strName;
            }
        }

        /// <summary>File path (directory plus file name)</summary>
        public string FilePath
        {
            get
            {
                return m_strFilePath;
            }
        }

        /// <summary>File opening state (true if the file has been opened ; false otherwise)</summary>
        public bool Opened
        {
            get
            {
                return m_bOpened;
            }
        }

        /// <summary>File duration (in milliseconds)</summary>
        public ulong Duration
        {
            get
            {
                return m_nDuration;
            }
        }

        /// <summary>File current time (in milliseconds)</summary>
        public ulong Position
        {
            get
            {
                if (null == m_oCore)	return 0;
                if (!m_bOpened)			return 0;

                ulong nPosition = 0;
                if (!m_oCore.Receive("status " + m_strName + " position", ref nPosition)) return 0;

                return nPosition;
            }
        }

        /// <summary>Creates an instance wrapper class</summary>
        public File(Core oCore)
        {
            m_oCore = oCore;
        }

        /// <summary>Opens the file</summary>
        /// <param name="strFilePath">File path</param>
        /// <param name="strName">Name assigned to the MCI opened file (alias)</param>
        /// <param name="oOwnerWindow">Owner window</param>
        public bool Open(string strFilePath, string strName, IWin32Window oOwnerWindow)
        {
            if (null == m_oCore) return false;

            try
            {
                // If a file is already opened, close it
            
                if (m_bOpened)
                {
                    if (!Close()) return false; 
                }

                // Open file...

                string sParent = oOwnerWindow != null ? " parent " + oOwnerWindow.Handle.ToInt64().ToString() + " style child" : "";
                if (!m_oCore.Send("open \"" + strFilePath + "\" type mpegvideo alias " + strName + sParent)) return false;
            
                // Set default options...

                if (!m_oCore.Send("set "    + strName + " time format milliseconds") ||
                    !m_oCore.Send("set "    + strName + " seek exactly on") ||
                    !m_oCore.Receive("status " + strName + " length", ref m_nDuration))
                {
                    m_oCore.Send("close " + strName);
                    return false;
                }

                // Keep file info...

                m_strName     = strName;
                m_strFilePath = strFilePath;
                m_bOpened     = true;

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>Closes the file</summary>
        public bool Close()
        {
            try
            {
                if (null == m_oCore)	return false;
                if (!m_bOpened)			return true;

                if (!m_oCore.Send("close " + m_strName)) return false;

                m_bOpened = false;

                return true;
            }
            catch
            {
            }

            return false;
        }
    }
}
