/*
 * Declares DestroyIcon, which releases icon handles returned by the shell.
 */
using System;
using System.Runtime.InteropServices; // used for Marshal attribute

namespace SE.IO.Icons
{
    public class User32
    {
        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }
}
