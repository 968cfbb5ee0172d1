/*
 * Hosts the Windows Media Player ActiveX control in a Windows Forms AxHost and reaches it through
 * wrapped player, controls and current-media interfaces. AttachInterfaces wraps the player and its
 * controls object. Open sets the URL, wraps the newly loaded media and resets the cached seek
 * capability, which Seek then checks once per opened media. Times are exposed in milliseconds
 * while the control works in seconds. Most members catch COM exceptions and return an empty
 * string, false or 0 instead.
 */
using SE.Classes.COM;
using System.Windows.Forms;
using System.Drawing.Imaging;
using SE.Imports;

namespace SE.Controls.MediaPlayer.Players.WMP
{
	namespace Classes
	{
		/// <summary>
		/// Windows Media Player control container.
		/// </summary>
		public class MediaPlayerHost : AxHost
		{
			public static string[] c_strProgIDs = new string[] { "WMPlayer.OCX.7" };

			// private storage members
			private IMediaPlayer m_oPlayer = null;
			private IMediaControls m_oControls = null;
			private IMediaData m_oMedia = null;
			private static int c_nCapsUnknown = -1;
			private static int c_nCapsUnavailable = 0;
			private static int c_nCapsAvailable = 1;
			/// <summary>
			/// Seek capability cache: unknown after Open, available once the control confirms it,
			/// unavailable after any Seek failure.
			/// </summary>
			private int m_nCapsSeek = c_nCapsUnknown;

			/// <summary>
			/// Returns TRUE if the control is initialized and connected
			/// </summary>
			public bool IsValid { get { return m_oPlayer != null && null != m_oControls; } }


			#region Public properties

			/// <summary>
			/// Position in ms
			/// </summary>
			public double Position
			{
				get 
				{
					try 
					{
						// The control reports seconds, so 2.5 becomes 2500 ms; the result is 0
						// when the control is not connected or the call throws.
						if (null != m_oControls)
							return 1000 * m_oControls.currentPosition;
					}
					catch
					{
						return 0;
					}
					return 0;
				}
				set { Seek(value); }
			}

			/// <summary>
			/// Total time in ms
			/// </summary>
			public double Duration
			{
				get
				{
					try
					{
						// The media is only set by Open, so this is 0 before any file is opened.
						if (null != m_oMedia)
							return 1000 * m_oMedia.duration;
					}
					catch
					{
						return 0;
					}
					return 0;
				}
			}

			#endregion

			// constructors
			public MediaPlayerHost (string strClsid) : base(strClsid)
			{
			}


			#region Base class overrides

			/// <summary>
			/// Called when the OCX interfaces are attached to the wrapper
			/// </summary>
			protected override void AttachInterfaces()
			{
				try
				{
					// A newly attached control has no opened media yet; Open fills this in.
					m_oMedia = null;
					m_oPlayer = (IMediaPlayer)COMWrapper.Wrap(GetOcx(), typeof(IMediaPlayer));
					// The controls object comes from the player, so the player must be wrapped
					// first.
					m_oControls = (IMediaControls)COMWrapper.Wrap(m_oPlayer.controls, typeof(IMediaControls));
				}
				catch
				{
					// Both are cleared so IsValid reports false; a failure while wrapping the
					// controls also drops the player.
					m_oPlayer = null;
					m_oControls = null;
				}
			}

			#endregion

			#region IMediaPlayer interface

			public string URL
			{
				get 
				{
					try { return null != m_oPlayer ? m_oPlayer.URL : ""; }
					catch { return ""; }
				}
				// Goes through Open so the media and the seek cache follow the new URL.
				set { Open(value); }
			}

			public string uiMode
			{
				get 
				{
					try { return null != m_oPlayer ? m_oPlayer.uiMode : ""; }
					catch { return ""; }
				}
				set 
				{
					// Setters do nothing when no player is attached, and COM errors are ignored.
					if (null == m_oPlayer) return;
					try { m_oPlayer.uiMode = value; }
					catch { }
				}
			}

			public bool enabled
			{
				get 
				{
					try { return null != m_oPlayer ? m_oPlayer.enabled : false; }
					catch { return false; }
				}
				set
				{
					if (null == m_oPlayer) return;
					try { m_oPlayer.enabled = value; }
					catch { }
				}
			}

			public bool enableContextMenu
			{
				get 
				{
					try { return null != m_oPlayer ? m_oPlayer.enableContextMenu : false; }
					catch { return false; }
				}
				set
				{
					if (null == m_oPlayer) return;
					try { m_oPlayer.enableContextMenu = value; }
					catch { }
				}
			}

			public bool fullScreen
			{
				get 
				{
					try { return null != m_oPlayer ? m_oPlayer.fullScreen : false; }
					catch { return false; }
				}
				set
				{
					if (null == m_oPlayer) return;
					try { m_oPlayer.fullScreen = value; }
					catch { }
				}
			}

			public bool stretchToFit
			{
				get 
				{
					try { return null != m_oPlayer ? m_oPlayer.stretchToFit : false; }
					catch { return false; }
				}
				set
				{
					if (null == m_oPlayer) return;
					try { m_oPlayer.stretchToFit = value; }
					catch { }
				}
			}

			public bool windowlessVideo
			{
				get 
				{
					try { return null != m_oPlayer ? m_oPlayer.windowlessVideo : false; }
					catch { return false; }
				}
				set 
				{
					if (null == m_oPlayer) return;
					try { m_oPlayer.windowlessVideo = value; }
					catch { }
				}
			}

			#endregion // IMediaPlayer interface


			#region IMediaControls

			public bool Open(string strFilePath)
			{
				if (null == m_oPlayer) return false;
				try 
				{
					m_oPlayer.URL = strFilePath;
					// Read after the URL is assigned so it reflects the newly loaded media.
					m_oMedia = (IMediaData)COMWrapper.Wrap(m_oPlayer.currentMedia, typeof(IMediaData));
					// Forces the next Seek to ask the control again for this media.
					m_nCapsSeek = c_nCapsUnknown;
					return true;
				}
				catch { return false; }
			}

			public bool Play()
			{
				try 
				{
					if (null == m_oControls)
						return false;
					m_oControls.play();
					return true;
				}
				catch { return false; }
			}

			public bool Pause()
			{
				try {
					if (null == m_oControls)
						return false;
					m_oControls.pause();
					return true;
				}
				catch { return false; }
			}

			public bool Stop()
			{
				try 
				{
					if (null == m_oControls)
						return false;
					m_oControls.stop();
					return true;
				}
				catch { return false; }
			}

			public bool Seek(double dPosition)
			{
				try {
					if (null != m_oControls)
					{
						// Once marked unavailable, Seek fails without calling the control until
						// the next Open.
						if (m_nCapsSeek == c_nCapsUnavailable) return false;
						if (m_nCapsSeek == c_nCapsUnknown)
						{
							bool bCaps = m_oControls.get_isAvailable("currentPosition");
							// If the control says no, the state stays unknown and the question is
							// asked again on the next Seek.
							if (bCaps)
								m_nCapsSeek = c_nCapsAvailable;
						}
						if (m_nCapsSeek == c_nCapsAvailable)
						{
							// Milliseconds to seconds, e.g. 2500 becomes 2.5.
							m_oControls.currentPosition = dPosition / 1000;
							return true;
						}
					}
				}
				catch
				{
					// Any exception during Seek marks seeking unavailable until the next Open.
					m_nCapsSeek = c_nCapsUnavailable;
				}
				return false;
			}

			#endregion // IMediaControls
		}
	} // namespace Classes
} // namespace SE.Controls.MediaPlayer.Players.WMP
