/*
 * Exposes the winmm mciSendString function, which sends a text command to the Windows media
 * control interface; the public wrapper widens the int return code to long.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SE.Imports
{
    public class Winmm
    {
        [DllImport("winmm", EntryPoint = "mciSendString")]
        private static extern int mciSendStringNative(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);

        public static long mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback)
        {
            return mciSendStringNative(strCommand, strReturn, iReturnLength, hwndCallback);
        }
    }
}
