/*
 * The system's wave-out volume, 0 to 0xFFFF, the same on both channels. When the device does not
 * answer, the last volume set is reported back.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.Controls.MediaPlayer.Mixer.Classes
{
	public static class Volume
	{
		private static int m_nVolume = 0xFFFF;

		[DllImport("winmm.dll")]
		private static extern int waveOutGetVolume(IntPtr hWaveOut, out uint dwVolume);

		[DllImport("winmm.dll")]
		private static extern int waveOutSetVolume(IntPtr hWaveOut, uint dwVolume);

		public static int GetVolume()
		{
			uint dwVolume;
			if (0 == waveOutGetVolume(IntPtr.Zero, out dwVolume)) m_nVolume = (int)(dwVolume & 0xFFFF);
			return m_nVolume;
		}

		public static void SetVolume(int nVolume)
		{
			m_nVolume = Math.Max(0, Math.Min(0xFFFF, nVolume));
			waveOutSetVolume(IntPtr.Zero, (uint)m_nVolume | ((uint)m_nVolume << 16));
		}
	}
}
