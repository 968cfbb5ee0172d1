/*
 * Keeps the volume, treble and bass bars and the mute box in step with each other and with the
 * Volume mixer class. A user edit runs a ValueChanged or CheckedChanged handler, which updates the
 * percent label, sends volume or mute to the mixer through ControlsToMixer and raises
 * SettingsChanged. In the other direction, the timer calls ControlsFromMixer to pull the mixer's
 * volume back into the view. The m_bBusy flag is set whenever the code itself writes a control, so
 * the handlers that write triggers return early and do not echo back.
 */
using System;
using SE.Controls.MediaPlayer.Mixer.Classes;

namespace SE.Controls.MediaPlayer.Mixer
{
  /// <summary>
  /// ViewAudioVolume
  /// </summary>
	public partial class ViewAudioVolume : System.Windows.Forms.UserControl
  {
		#region Finals
		
		#endregion

		#region Types
		/// <summary>
		/// Each handler raises this with exactly one flag true, naming the control the user
		/// changed.
		/// </summary>
		public delegate void SettingsChangedHandler(bool bMuteChanged, bool bVolumeChanged, bool bTrebleChanged, bool bBassChanged);
		
		#endregion

		#region Attributes
    private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Without this guard, checking mute would zero the volume bar, whose handler would set
		/// mute again. A poll would also write the mixer's own value back to it.
		/// </summary>
		private bool m_bBusy = false;
		/// <summary>
		/// Defaults to true. It gates mixer writes, timer polling and the coupling between the mute
		/// box and the volume bar.
		/// </summary>
		private bool m_bConfigureMixer = true;

		#endregion

		#region Events
		/// <summary>
		/// Event if settings changed.
		/// </summary>
		public event SettingsChangedHandler SettingsChanged;
  
		#endregion

		#region Properties
		/// <summary>
		/// If it is true, all settings are updated at the mixer desk.
		/// </summary>
		public bool ConfigureMixer
		{
			get
				{
				return m_bConfigureMixer;
				}
			set
				{
				m_bConfigureMixer = value;
				// Switching this off also stops polling, so the bars then keep only what the user
				// set.
				timerUpdate.Enabled = m_bConfigureMixer;
				}
		}

    /// <summary>
    /// Gets checkBoxMute.Checked
    /// </summary>
		public bool MuteAll 
		{
			get
				{ 
				return checkBoxMute.Checked;
				}
		}

    /// <summary>
    /// Gets volume in percent
    /// </summary>
		public int VolumeTotalPercent 
		{
			get 
				{
				return progressBarVolume.Value;
				}
		}

    /// <summary>
    /// Gets treble in percent
    /// </summary>
		public int VolumeTreblePercent 
		{
			get
				{
				return progressBarTreble.Value;
				}
		}

    /// <summary>
    /// Gets bass in percent
    /// </summary>
		public int VolumeBassPercent 
		{
			get
				{ 
				return progressBarBass.Value;
				}
		}


		#endregion

		#region Constructor, Loader
    /// <summary>
    /// Create a new ViewAudioVolume
    /// </summary>
		public ViewAudioVolume()
			{
			InitializeComponent();
			}

		#endregion
		
		#region Init on Load
    /// <summary>
    /// OnLoad
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
			{
      base.OnLoad(e);
			// The designer leaves the timer disabled, so polling begins only once the control has
			// loaded.
			timerUpdate.Enabled = m_bConfigureMixer;
			}
		
		#endregion
		#region Interface
    #endregion
		#region Implementation
		
		#region Time

		#endregion
		#region Event Handler
     
    /// <summary>
    /// Eventhandler
    /// </summary>
    private void timerUpdate_Tick(object sender, EventArgs e)
    {
      // No mixer reads while hidden, so an unseen panel costs nothing.
      if (! Visible || ! m_bConfigureMixer ) return;
      ControlsFromMixer();
    }

    /// <summary>
    /// Eventhandler
    /// </summary>
    private void checkBoxMute_CheckedChanged(object sender, EventArgs e)
			{
			if (m_bBusy)
				{
				return;
				}
			if (m_bConfigureMixer)
				{
				m_bBusy = true;
				// Checking mute drops the bar to 0 while busy, so the volume handler stays quiet.
				// Unchecking leaves the bar where it is.
				if (checkBoxMute.Checked)
					{
					progressBarVolume.Value = 0;
					labelVolumeValue.Text = progressBarVolume.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "%";
					}
				m_bBusy = false;
				}
			// This runs even when ConfigureMixer is false; ControlsToMixer then returns at once,
			// but listeners are still notified.
			ControlsToMixer(true, false, false, false);
			if (null != SettingsChanged)
				{
				SettingsChanged(true, false, false, false);
				}
			}

    /// <summary>
    /// Eventhandler
    /// </summary>
    private void progressBarVolume_ValueChanged(object sender, EventArgs e)
      {
      if (m_bBusy)
        {
        return;
        }
      if (m_bConfigureMixer)
        {
        m_bBusy = true;
        // A volume of 0 checks mute and any other value clears it; m_bBusy keeps the mute handler
        // from running in response.
        checkBoxMute.Checked = progressBarVolume.Value == 0;
        m_bBusy = false;
        }
      labelVolumeValue.Text = progressBarVolume.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "%";
      ControlsToMixer(false, true, false, false);
      if (null != SettingsChanged)
        {
        SettingsChanged(false, true, false, false);
        }
      }

    /// <summary>
    /// Eventhandler
    /// </summary>
    private void progressBarTreble_ValueChanged(object sender, System.EventArgs e)
      {
      if (m_bBusy)
        {
        return;
        }
      // Treble and bass only update their label and notify listeners; ControlsToMixer does nothing
      // for them.
      labelTrebleValue.Text = progressBarTreble.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "%";
      ControlsToMixer(false, false, true, false);
      if (null != SettingsChanged)
        {
        SettingsChanged(false, false, true, false);
        }
      }

    /// <summary>
    /// Eventhandler
    /// </summary>
    private void progressBarBass_ValueChanged(object sender, System.EventArgs e)
      {
      if (m_bBusy)
        {
        return;
        }
      labelBassValue.Text = progressBarBass.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "%";
      ControlsToMixer(false, false, false, true);
      if (null != SettingsChanged)
        {
        SettingsChanged(false, false, false, true);
        }
      }

    #endregion
		#region Data Change

    /// <summary>
    /// Takes the settings from view to the system
    /// </summary>
    private void ControlsToMixer(bool bMuteChanged, bool bVolumeChanged, bool bTrebleChanged, bool bBassChanged)
      {
      if (!m_bConfigureMixer )
        {
        return;
        }
        if (bVolumeChanged || bMuteChanged)
          {
          if (MuteAll)
            {
            Volume.SetVolume(0);
            }
          else
            {
            // 655 per percent maps 100% to 65500, just under 0x10000. Read back, that gives
            // 65500*100/65536 + 0.5 = 100.4, which truncates to 100, so the values round-trip.
            Volume.SetVolume(655 * VolumeTotalPercent);
            }
          }
      }

    /// <summary>
    /// Takes the settings from the system to view
    /// </summary>
    private void ControlsFromMixer()
      {
      if (m_bBusy)
        {
        return;
        }
      m_bBusy = true;

      int iVolume = Volume.GetVolume();
      int iPercent;
      // Adding 0.5 before truncation rounds to the nearest percent, e.g. 32768 gives 50.5, which
      // becomes 50.
      iPercent = (int)(0.5 + (100 * iVolume / (double)0x10000));
      iPercent = Math.Max(0, Math.Min(100, iPercent));

      if (iPercent != progressBarVolume.Value)
        {
        // While m_bBusy is set, these writes fire no handlers, so polling never writes to the
        // mixer or raises SettingsChanged.
        progressBarVolume.Value = iPercent;
        checkBoxMute.Checked = progressBarVolume.Value == 0;
        labelVolumeValue.Text = progressBarVolume.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "%";
        }
      m_bBusy = false;
      }
		

		#endregion
		#region Aid

	  #endregion
		
		#endregion
		
		}
	}
