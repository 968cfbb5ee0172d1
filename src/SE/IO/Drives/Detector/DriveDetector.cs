/*
 * Tells when a drive arrives or is removed, from the WM_DEVICECHANGE messages that a hidden
 * window receives. Where the system sends no such message the events are never raised.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SE.IO.Drives.Detector
{
	public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);

	public class DriveDetector : NativeWindow
	{
		private const int WM_DEVICECHANGE				= 0x0219;
		private const int DBT_DEVICEARRIVAL				= 0x8000;
		private const int DBT_DEVICEREMOVECOMPLETE		= 0x8004;
		private const int DBT_DEVTYP_VOLUME				= 0x00000002;

		[StructLayout(LayoutKind.Sequential)]
		private struct DEV_BROADCAST_VOLUME
		{
			public int	dbcv_size;
			public int	dbcv_devicetype;
			public int	dbcv_reserved;
			public int	dbcv_unitmask;
			public short dbcv_flags;
		}

		private static DriveDetector m_oMain = null;

		public event DriveDetectorEventHandler DeviceArrived;
		public event DriveDetectorEventHandler DeviceRemoved;

		public static DriveDetector Main
		{
			get
			{
				if (null == m_oMain)
					m_oMain = new DriveDetector();
				return m_oMain;
			}
		}

		public DriveDetector()
		{
			try
			{
				CreateParams oParams = new CreateParams();
				oParams.Caption = "";	// Mono's X11 back end needs a caption
				CreateHandle(oParams);
			}
			catch { }
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			int nEvent = m.WParam.ToInt32();

			if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero || (nEvent != DBT_DEVICEARRIVAL && nEvent != DBT_DEVICEREMOVECOMPLETE))
				return;

			DEV_BROADCAST_VOLUME oVolume = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));

			if (oVolume.dbcv_devicetype != DBT_DEVTYP_VOLUME)
				return;

			DriveDetectorEventArgs e = new DriveDetectorEventArgs();

			// The lowest set bit of the unit mask is the drive letter: bit 0 is A.
			for (int i = 0; i < 26; i++)
			{
				if ((oVolume.dbcv_unitmask & (1 << i)) != 0)
				{
					e.Drive = (char)('A' + i) + ":\\";
					break;
				}
			}

			DriveDetectorEventHandler oHandler = (nEvent == DBT_DEVICEARRIVAL ? DeviceArrived : DeviceRemoved);

			if (null != oHandler)
				oHandler(this, e);
		}
	}
}
