/*
 * Wraps the winmm mciSendString call. Send issues a command string. Receive issues one and parses
 * its text reply as an unsigned integer. Both record the command and the returned MCI error code,
 * which LastCommand, LastError and Success expose, so those properties describe the most recent
 * call.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;

namespace SE.Controls.MediaPlayer.Players.MCI.Classes
{
    public class Core
    {
        string m_strLastCommand = "";
        long m_nLastError = 0;

        public string LastCommand
        {
            get
            {
                return m_strLastCommand;
            }
        }

        public long LastError
        {
            get
            {
                return m_nLastError;
            }
        }

        public bool Success
        {
            get
            {
                return 0 == m_nLastError;
            }
        }

        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        private static extern int mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, System.IntPtr hwndCallback);

        public bool Send(string strCommand)
        {
            try
            {
                m_strLastCommand = strCommand;
                // No reply buffer or callback window is passed, and a zero return code means
                // success.
                m_nLastError = mciSendString(strCommand, null, 0, System.IntPtr.Zero);

                return 0 == m_nLastError;
            }
            catch
            {
            }

            return false;
        }

        public bool Receive(string strCommand, ref ulong nValue)
        {
            try
            {
                m_strLastCommand = strCommand;

                StringBuilder oBuilder = new StringBuilder(128);

                // The buffer holds 128 characters, but 126 is passed as its length, which leaves
                // spare room.
                m_nLastError = mciSendString(strCommand, oBuilder, 126, System.IntPtr.Zero);

                // Returns whether the reply parses as an invariant-culture integer, not whether
                // the error code is zero; on a failed parse, nValue is set to 0.
                return ulong.TryParse(oBuilder.ToString(), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out nValue);
            }
            catch 
            {
            }

            return false;
        }
    }
}
