using System;
using System.Runtime.InteropServices;

namespace SE.Controls.TextBox
{
    /// <summary>
    /// The system caret
    /// </summary>
    internal class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);

        [DllImport("user32.dll")]
        public static extern bool ShowCaret(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetCaretPos(int x, int y);

        [DllImport("user32.dll")]
        public static extern bool DestroyCaret();
    }
}
