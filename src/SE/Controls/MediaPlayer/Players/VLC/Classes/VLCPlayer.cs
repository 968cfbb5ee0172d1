/*
 * Hosts the VLC ActiveX control in Windows Forms and exposes a small playback surface over it:
 * autoplay, media location, volume, playlist target, play and stop. When the control is attached,
 * AxHost calls AttachInterfaces, which wraps the raw control object as IVLCPlayer, and every
 * member then forwards to that interface. If the wrap fails or a call throws, members quietly
 * return a default value or do nothing instead of raising, so callers need IsValid to tell a
 * missing control from real state.
 */
using System.Windows.Forms;

namespace SE.Controls.MediaPlayer.Players.VLC.Classes
{
	public class VLCPlayer : AxHost
	{
        #region ProgID
        public static string[] c_strProgIDs = new string[] {
            "VideoLAN.VLCPlugin.1"
            };
        #endregion

        #region IsValid
        public bool IsValid
		{
			get
			{
				// True only after AttachInterfaces has wrapped the control; before attachment, or
				// after a failed wrap, the field stays null.
				return !(null == m_oControl);
			}
		}
		#endregion

        #region Private Members
        // Control
        private IVLCPlayer m_oControl = null;
		#endregion

        #region Constructor
        /// <summary>
        /// The CLSID string goes straight to AxHost, which creates the control from it; the
        /// interface field stays null until AttachInterfaces runs.
        /// </summary>
        public VLCPlayer(string strClsid) : base(strClsid) { }
        #endregion

        #region AxHost
        protected override void AttachInterfaces()
		{
			try
			{
				// COMWrapper.Wrap turns the object from GetOcx into the IVLCPlayer interface type;
				// any exception lands in the catch below and leaves the player invalid.
				m_oControl = (IVLCPlayer)SE.Classes.COM.COMWrapper.Wrap(this.GetOcx(), typeof(IVLCPlayer));
			}
			catch
			{
				m_oControl = null;
			}
		}
		#endregion

        #region Properties
        public bool AutoPlay
        {
            get
            {
                // Returns false both when no control is attached and when the underlying call
                // throws, so false does not prove that autoplay is off.
                if (null == m_oControl) return false;
                try
                {
                    return m_oControl.AutoPlay;
                }
                catch { }

                return false;
            }
            set
            {
                if (null == m_oControl) return;
                try
                {
                    m_oControl.AutoPlay = value;
                    return;
                }
                catch { }
            }
        }

        public string MRL
        {
            get
            {
                // An empty string stands for no control or a failed read, and it cannot be told
                // apart from a location that was never set.
                if (null == m_oControl) return "";
                try
                {
                    return m_oControl.MRL;
                }
                catch { }

                return "";
            }
            set
            {
                if (null == m_oControl) return;
                try
                {
                    m_oControl.MRL = value;
                    return;
                }
                catch { }
            }
        }

        public bool Playing
        {
            get
            {
                // Read-only; a missing control or a failed read reports false, the same as
                // stopped.
                if (null == m_oControl) return false;
                try
                {
                    return m_oControl.Playing;
                }
                catch { }

                return false;
            }
        }

        public int Volume
        {
            get
            {
                // Zero is returned for a missing control or a failed read, so it cannot be told
                // apart from a real volume of zero.
                if (null == m_oControl) return 0;
                try
                {
                    return m_oControl.Volume;
                }
                catch { }

                return 0;
            }
            set
            {
                if (null == m_oControl) return;
                try
                {
                    m_oControl.Volume = value;
                    return;
                }
                catch { }
            }
        }
        #endregion

        #region Methods
        public void addTarget(string uri, object options, VLCPlaylistMode mode, int position)
        {
            if (null == m_oControl) return;
            try
            {
                // Arguments pass to the control unchanged; errors from the control are swallowed,
                // so the caller gets no signal that nothing was queued.
                m_oControl.addTarget(uri, options, mode, position);
                return;
            }
            catch { }
        }

        public void playlistClear()
        {
            if (null == m_oControl) return;
            try
            {
                m_oControl.playlistClear();
                return;
            }
            catch { }
        }

        public void play()
        {
            if (null == m_oControl) return;
            try
            {
                // Like every other member here, play and stop do nothing when no control is
                // attached, and they hide exceptions.
                m_oControl.play();
                return;
            }
            catch { }
        }

        public void stop()
        {
            if (null == m_oControl) return;
            try
            {
                m_oControl.stop();
                return;
            }
            catch { }
        }
        #endregion
    }//end of class VLCPlayer
}//end of namespace SE.Controls.MediaPlayer.Players.VLC.Classes
