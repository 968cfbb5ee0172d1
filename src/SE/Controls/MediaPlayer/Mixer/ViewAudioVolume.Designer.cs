namespace SE.Controls.MediaPlayer.Mixer
{
  public partial class ViewAudioVolume : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.Label labelVolume;
    private System.Windows.Forms.Label labelTreble;
    private System.Windows.Forms.Label labelBass;
    private System.Windows.Forms.Label labelSeparator;
    private ProgressBars.ProgressBarEditable progressBarVolume;
    private ProgressBars.ProgressBarEditable progressBarTreble;
    private ProgressBars.ProgressBarEditable progressBarBass;
    private System.Windows.Forms.Label labelVolumeValue;
    private System.Windows.Forms.Label labelTrebleValue;
    private System.Windows.Forms.Label labelBassValue;
    private System.Windows.Forms.CheckBox checkBoxMute;
    private System.Windows.Forms.Timer timerUpdate;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        {
          components.Dispose();
        }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.labelVolume = new System.Windows.Forms.Label();
      this.labelTreble = new System.Windows.Forms.Label();
      this.labelBass = new System.Windows.Forms.Label();
      this.labelSeparator = new System.Windows.Forms.Label();
      this.labelVolumeValue = new System.Windows.Forms.Label();
      this.labelTrebleValue = new System.Windows.Forms.Label();
      this.labelBassValue = new System.Windows.Forms.Label();
      this.checkBoxMute = new System.Windows.Forms.CheckBox();
      this.timerUpdate = new System.Windows.Forms.Timer(this.components);
      this.progressBarBass = new SE.Controls.ProgressBars.ProgressBarEditable();
      this.progressBarTreble = new SE.Controls.ProgressBars.ProgressBarEditable();
      this.progressBarVolume = new SE.Controls.ProgressBars.ProgressBarEditable();
      this.SuspendLayout();
      //
      // labelVolume
      //
      this.labelVolume.AutoSize = true;
      this.labelVolume.Location = new System.Drawing.Point(12, 12);
      this.labelVolume.Name = "labelVolume";
      this.labelVolume.Size = new System.Drawing.Size(42, 13);
      this.labelVolume.TabIndex = 0;
      this.labelVolume.Text = "Volume";
      this.labelVolume.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      //
      // labelTreble
      //
      this.labelTreble.AutoSize = true;
      this.labelTreble.Location = new System.Drawing.Point(12, 76);
      this.labelTreble.Name = "labelTreble";
      this.labelTreble.Size = new System.Drawing.Size(37, 13);
      this.labelTreble.TabIndex = 5;
      this.labelTreble.Text = "Treble";
      this.labelTreble.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      //
      // labelBass
      //
      this.labelBass.AutoSize = true;
      this.labelBass.Location = new System.Drawing.Point(12, 97);
      this.labelBass.Name = "labelBass";
      this.labelBass.Size = new System.Drawing.Size(30, 13);
      this.labelBass.TabIndex = 8;
      this.labelBass.Text = "Bass";
      this.labelBass.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      //
      // labelSeparator
      //
      this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelSeparator.Location = new System.Drawing.Point(15, 59);
      this.labelSeparator.Name = "labelSeparator";
      this.labelSeparator.Size = new System.Drawing.Size(203, 2);
      this.labelSeparator.TabIndex = 4;
      //
      // labelVolumeValue
      //
      this.labelVolumeValue.Location = new System.Drawing.Point(185, 12);
      this.labelVolumeValue.Name = "labelVolumeValue";
      this.labelVolumeValue.Size = new System.Drawing.Size(37, 13);
      this.labelVolumeValue.TabIndex = 2;
      this.labelVolumeValue.Text = "100%";
      this.labelVolumeValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // labelTrebleValue
      //
      this.labelTrebleValue.Location = new System.Drawing.Point(185, 76);
      this.labelTrebleValue.Name = "labelTrebleValue";
      this.labelTrebleValue.Size = new System.Drawing.Size(37, 13);
      this.labelTrebleValue.TabIndex = 7;
      this.labelTrebleValue.Text = "100%";
      this.labelTrebleValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // labelBassValue
      //
      this.labelBassValue.Location = new System.Drawing.Point(185, 97);
      this.labelBassValue.Name = "labelBassValue";
      this.labelBassValue.Size = new System.Drawing.Size(37, 13);
      this.labelBassValue.TabIndex = 10;
      this.labelBassValue.Text = "100%";
      this.labelBassValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // checkBoxMute
      //
      this.checkBoxMute.AutoSize = true;
      this.checkBoxMute.Location = new System.Drawing.Point(60, 33);
      this.checkBoxMute.Name = "checkBoxMute";
      this.checkBoxMute.Size = new System.Drawing.Size(50, 17);
      this.checkBoxMute.TabIndex = 3;
      this.checkBoxMute.Text = "Mute";
      this.checkBoxMute.UseVisualStyleBackColor = true;
      this.checkBoxMute.CheckedChanged += new System.EventHandler(this.checkBoxMute_CheckedChanged);
      //
      // timerUpdate
      //
      this.timerUpdate.Enabled = false;
      this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
      //
      // progressBarBass
      //
      this.progressBarBass.AllowChangeValue = true;
      this.progressBarBass.Location = new System.Drawing.Point(60, 97);
      this.progressBarBass.Name = "progressBarBass";
      this.progressBarBass.Size = new System.Drawing.Size(119, 16);
      this.progressBarBass.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.progressBarBass.TabIndex = 9;
      this.progressBarBass.Value = 100;
      this.progressBarBass.ValueChanged += new System.EventHandler(this.progressBarBass_ValueChanged);
      //
      // progressBarTreble
      //
      this.progressBarTreble.AllowChangeValue = true;
      this.progressBarTreble.Location = new System.Drawing.Point(60, 75);
      this.progressBarTreble.Name = "progressBarTreble";
      this.progressBarTreble.Size = new System.Drawing.Size(119, 16);
      this.progressBarTreble.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.progressBarTreble.TabIndex = 6;
      this.progressBarTreble.Value = 100;
      this.progressBarTreble.ValueChanged += new System.EventHandler(this.progressBarTreble_ValueChanged);
      //
      // progressBarVolume
      //
      this.progressBarVolume.AllowChangeValue = true;
      this.progressBarVolume.Location = new System.Drawing.Point(60, 11);
      this.progressBarVolume.Name = "progressBarVolume";
      this.progressBarVolume.Size = new System.Drawing.Size(119, 16);
      this.progressBarVolume.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.progressBarVolume.TabIndex = 1;
      this.progressBarVolume.Value = 100;
      this.progressBarVolume.ValueChanged += new System.EventHandler(this.progressBarVolume_ValueChanged);
      //
      // ViewAudioVolume
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.checkBoxMute);
      this.Controls.Add(this.labelBassValue);
      this.Controls.Add(this.labelTrebleValue);
      this.Controls.Add(this.labelVolumeValue);
      this.Controls.Add(this.progressBarBass);
      this.Controls.Add(this.progressBarTreble);
      this.Controls.Add(this.progressBarVolume);
      this.Controls.Add(this.labelSeparator);
      this.Controls.Add(this.labelBass);
      this.Controls.Add(this.labelTreble);
      this.Controls.Add(this.labelVolume);
      this.Name = "ViewAudioVolume";
      this.Size = new System.Drawing.Size(233, 128);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
