/*
 * Hosts an ActiveX control in a Windows Forms window and wraps its OCX as IFlashPlayer once AxHost
 * attaches interfaces. Load, play, pause and script calls all go through that wrapped control and
 * return false instead of throwing. If wrapping failed, the control stays null and every action
 * returns false.
 */
using System.Windows.Forms;
namespace SE.Controls.MediaPlayer.Players.SWF.Classes {
	public class FlashPlayerHost : AxHost {
		public static string[] c_strGIUDs = {
			"D27CDB6E-AE6D-11CF-96B8-444553540000",
		};
		public bool IsValid {
			get {
				return (null != m_oControl);
			}
		}
		private IFlashPlayer m_oControl = null;
		public FlashPlayerHost(string strClsid)
		: base(strClsid) {
		}
		protected override void AttachInterfaces() {
			try	{
				// Any wrapping failure leaves the control null, so IsValid reports false.
				m_oControl = (IFlashPlayer)SE.Classes.COM.COMWrapper.Wrap(GetOcx(), typeof(IFlashPlayer));
			} catch {
				m_oControl = null;
			}
		}
		public bool Open(string strFullName) {
			if (null == m_oControl) {
				return false;
			}
			try {
				m_oControl.LoadMovie(0, strFullName);
				return true;
			} catch {
				return false;
			}
		}
		public bool Play() {
			if (null == m_oControl) {
				return false;
			}
			try {
				m_oControl.Play();
				return true;
			} catch {
				return false;
			}
		}
		public bool Pause() {
			if (null == m_oControl) {
				return false;
			}
			try {
				// Pause is done through the player's Stop call.
				m_oControl.Stop();
				return true;
			} catch {
				return false;
			}
		}
		public bool CallFunction(string sValue) {
			if (null == m_oControl) {
				return false;
			}
			try {
				m_oControl.CallFunction(sValue);
				return true;
			} catch {
				return false;
			}
		}
	}
}
