namespace SE.Controls.MediaPlayer.Forms
{
    partial class FormFullScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFullScreen));
            this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
            this.toolButtonPrevious = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPlay = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolButtonNext = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonVolume = new SE.Controls.Strips.ToolStripDropDownButton();
            this.viewAudioVolume1 = new SE.Controls.MediaPlayer.Mixer.ViewAudioVolume();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelPosition = new System.Windows.Forms.ToolStripLabel();
            this.toolStripProgress = new SE.Controls.Strips.Controls.ToolStripProgress();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.panelBack = new System.Windows.Forms.Panel();
            this.toolStripCustom1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripCustom1
            // 
            this.toolStripCustom1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonPrevious,
            this.toolButtonPlay,
            this.toolButtonPause,
            this.toolButtonStop,
            this.toolButtonNext,
            this.toolSeparator1,
            this.toolButtonVolume,
            this.toolSeparator2,
            this.toolStripLabelPosition,
            this.toolStripProgress,
            this.toolStripButtonExit});
            this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
            this.toolStripCustom1.Name = "toolStripCustom1";
            this.toolStripCustom1.Size = new System.Drawing.Size(790, 25);
            this.toolStripCustom1.TabIndex = 0;
            this.toolStripCustom1.Text = "toolStripCustom1";
            this.toolStripCustom1.Visible = false;
            // 
            // toolButtonPrevious
            // 
            this.toolButtonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPrevious.Image = global::SE.Controls.Properties.Resources.PlayerPrev;
            this.toolButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonPrevious.Name = "toolButtonPrevious";
            this.toolButtonPrevious.Size = new System.Drawing.Size(23, 22);
            this.toolButtonPrevious.Text = "Previous";
            this.toolButtonPrevious.Click += new System.EventHandler(this.toolButtonPrevious_Click);
            // 
            // toolButtonPlay
            // 
            this.toolButtonPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPlay.Image = global::SE.Controls.Properties.Resources.PlayerPlay;
            this.toolButtonPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonPlay.Name = "toolButtonPlay";
            this.toolButtonPlay.Size = new System.Drawing.Size(23, 22);
            this.toolButtonPlay.Text = "Play";
            this.toolButtonPlay.Click += new System.EventHandler(this.toolButtonPlay_Click);
            // 
            // toolButtonPause
            // 
            this.toolButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonPause.Image = global::SE.Controls.Properties.Resources.PlayerPause;
            this.toolButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonPause.Name = "toolButtonPause";
            this.toolButtonPause.Size = new System.Drawing.Size(23, 22);
            this.toolButtonPause.Text = "Pause";
            this.toolButtonPause.Click += new System.EventHandler(this.toolButtonPause_Click);
            // 
            // toolButtonStop
            // 
            this.toolButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonStop.Image = global::SE.Controls.Properties.Resources.PlayerStop;
            this.toolButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonStop.Name = "toolButtonStop";
            this.toolButtonStop.Size = new System.Drawing.Size(23, 22);
            this.toolButtonStop.Text = "Stop";
            this.toolButtonStop.Click += new System.EventHandler(this.toolButtonStop_Click);
            // 
            // toolButtonNext
            // 
            this.toolButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNext.Image = global::SE.Controls.Properties.Resources.PlayerNext;
            this.toolButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonNext.Name = "toolButtonNext";
            this.toolButtonNext.Size = new System.Drawing.Size(23, 22);
            this.toolButtonNext.Text = "Next";
            this.toolButtonNext.Click += new System.EventHandler(this.toolButtonNext_Click);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonVolume
            // 
            this.toolButtonVolume.Control = this.viewAudioVolume1;
            this.toolButtonVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButtonVolume.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonVolume.Image")));
            this.toolButtonVolume.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonVolume.Name = "toolButtonVolume";
            this.toolButtonVolume.Size = new System.Drawing.Size(55, 22);
            this.toolButtonVolume.Text = "Volume";
            this.toolButtonVolume.ToolTipText = "View and change audio volume";
            // 
            // viewAudioVolume1
            // 
            this.viewAudioVolume1.BackColor = System.Drawing.SystemColors.Menu;
            this.viewAudioVolume1.ConfigureMixer = true;
            this.viewAudioVolume1.Location = new System.Drawing.Point(3, 5);
            this.viewAudioVolume1.MaximumSize = new System.Drawing.Size(233, 55);
            this.viewAudioVolume1.MinimumSize = new System.Drawing.Size(233, 55);
            this.viewAudioVolume1.Name = "viewAudioVolume1";
            this.viewAudioVolume1.Size = new System.Drawing.Size(233, 55);
            this.viewAudioVolume1.TabIndex = 8;
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelPosition
            // 
            this.toolStripLabelPosition.Name = "toolStripLabelPosition";
            this.toolStripLabelPosition.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabelPosition.Text = "Position";
            // 
            // toolStripProgress
            // 
            this.toolStripProgress.AutoSize = false;
            this.toolStripProgress.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripProgress.Maximum = 100D;
            this.toolStripProgress.Minimum = 0D;
            this.toolStripProgress.Name = "toolStripProgress";
            this.toolStripProgress.Size = new System.Drawing.Size(400, 25);
            this.toolStripProgress.Value = 0D;
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonExit.Image = global::SE.Controls.Properties.Resources.ClosePanel;
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(100, 22);
            this.toolStripButtonExit.Text = "Exit Full Screen";
            this.toolStripButtonExit.ToolTipText = "Exit fullscreen mode";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
            // 
            // panelBack
            // 
            this.panelBack.BackColor = System.Drawing.Color.Black;
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(790, 574);
            this.panelBack.TabIndex = 1;
            // 
            // FormFullScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 574);
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.toolStripCustom1);
            this.Name = "FormFullScreen";
            this.ShowInTaskbar = false;
            this.Text = "FormFullScreen";
            this.toolStripCustom1.ResumeLayout(false);
            this.toolStripCustom1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Strips.ToolStripCustom toolStripCustom1;
        private System.Windows.Forms.ToolStripButton toolButtonPlay;
        private System.Windows.Forms.ToolStripButton toolButtonPause;
        private System.Windows.Forms.ToolStripButton toolButtonStop;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private Strips.ToolStripDropDownButton toolButtonVolume;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private Mixer.ViewAudioVolume viewAudioVolume1;
        private Strips.Controls.ToolStripProgress toolStripProgress;
        private System.Windows.Forms.ToolStripLabel toolStripLabelPosition;
        private System.Windows.Forms.ToolStripButton toolButtonPrevious;
        private System.Windows.Forms.ToolStripButton toolButtonNext;
        private System.Windows.Forms.Panel panelBack;
    }
}
