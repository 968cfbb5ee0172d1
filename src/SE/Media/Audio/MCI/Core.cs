/*
 * Thin wrapper over the winmm MCI string interface; every File, Player and Volume command goes
 * through it. Each call records the command text and the returned MCI code, so LastCommand,
 * LastError and Success describe the most recent call.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;

namespace SE.Media.Audio.MCI
{
    /// <summary>
    /// Audio core
    /// </summary>
    public class Core
    {
        #region Public Properties

        private string m_strLastCommand = "";
        /// <summary>
        /// Last command
        /// </summary>
        public string LastCommand { get { return m_strLastCommand; } }

        private long m_nLastError = 0;
        /// <summary>
        /// Last error
        /// </summary>
        public long LastError { get { return m_nLastError; } }

        /// <summary>
        /// Was it success on last operation
        /// </summary>
        public bool Success { get { return 0 == m_nLastError; } }

        #endregion

        #region Public functions

        /// <summary>
        /// Send command
        /// </summary>
        /// <param name="strCommand">command</param>
        /// <returns>true if success, otherwices false</returns>
        public bool Send(string strCommand)
        {
            try
            {
                m_strLastCommand = strCommand;
                // No return buffer is passed, and an MCI result of 0 means success. If the native
                // call throws, the exception is swallowed, the command stays recorded and
                // LastError keeps its earlier value.
                m_nLastError = mciSendString(strCommand, null, 0, IntPtr.Zero);
                return 0 == m_nLastError;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Receive value
        /// </summary>
        /// <param name="strCommand"></param>
        /// <param name="nValue"></param>
        /// <returns></returns>
        public bool Receive(string strCommand, ref ulong nValue)
        {
            try
            {
                m_strLastCommand = strCommand;
                StringBuilder strValue = new StringBuilder(128);
                // The reply is parsed as an invariant-culture unsigned integer: a length reply of
                // "215340" yields 215340. The result reflects the parse, not the MCI code, so a
                // reply that does not parse returns false with nValue set to 0.
                m_nLastError = mciSendString(strCommand, strValue, 128 - 2, IntPtr.Zero);
                return ulong.TryParse(strValue.ToString(), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out nValue);
            }
            catch { }
            return false;
        }

        #endregion

        #region DLL imports

        [DllImport("winmm.dll")]
        private static extern int mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);

        #endregion
    }
}
