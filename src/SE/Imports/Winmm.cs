using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SE.Imports
{
    public class Winmm
    {
        [DllImport("winmm", EntryPoint = "mciSendString")]
        public static extern long mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);
    }
}
