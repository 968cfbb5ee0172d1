/*
 * Hosts a media player control in a borderless full-screen style window, with a toolbar that stays
 * hidden until the mouse reaches the top or bottom edge. PlayerAdd moves the player into this form
 * and recursively hooks its key and mouse events into the form's handlers; PlayerRemove undoes
 * both, and closing the form calls it. Toolbar buttons and the progress bar forward their commands
 * to the player, while a 100 ms timer pulls its duration and position back into the progress bar
 * and its time text. Escape, Alt or Ctrl with F4, X or Q, and Alt+Enter all close the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SE.Controls.MediaPlayer.Forms
{
    public partial class FormFullScreen : SE.Explorer.Forms.FormBase
    {
        public FormFullScreen()
        {
            InitializeComponent();
            viewAudioVolume1.ConfigureMixer = true;

            // The form and the black back panel both get the handlers, because mouse moves over a
            // child control are raised on that child rather than on the form.
            this.KeyDown += new KeyEventHandler(OnKeyDown);
            this.MouseMove += new MouseEventHandler(OnMouseMove);
            panelBack.MouseMove += new MouseEventHandler(OnMouseMove);
            toolStripProgress.ValueChanged += new EventHandler(toolStripProgress_ValueChanged);

            m_oTimerPlayback.Interval = 100;
            m_oTimerPlayback.Enabled = true;
            m_oTimerPlayback.Tick += new EventHandler(timerPlayback_Tick);
            // The timer is not registered in the designer's components container, so it is
            // disposed here when the form is disposed.
            this.Disposed += delegate { m_oTimerPlayback.Dispose(); };
        }

        private MediaPlayer m_oPlayer = null;
        private Timer m_oTimerPlayback = new Timer();

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Unhooks the player's events and takes it out of this form's Controls before the form
            // closes, so it leaves this form's control tree.
            PlayerRemove();

            base.OnClosing(e);
        }

        protected void OnKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape 
                || (e.KeyCode == Keys.F4 && e.Alt) 
                || (e.KeyCode == Keys.F4 && e.Control) 
                || (e.KeyCode == Keys.Enter && e.Alt) 
                || (e.KeyCode == Keys.X && e.Alt) 
                || (e.KeyCode == Keys.Q && e.Alt) 
                || (e.KeyCode == Keys.X && e.Control) 
                || (e.KeyCode == Keys.Q && e.Control))
            {
                //Close fullscreen window
                e.Handled = true;
                Close();
            }
        }

        protected void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (toolStripCustom1.Visible == false)
            {
                // A 5 pixel band at the top edge reveals the toolbar docked to the top; the same
                // band at the bottom edge docks it to the bottom.
                if(e.Location.Y < 5)
                {
                    //Move top
                    toolStripCustom1.Dock = DockStyle.Top;
                    toolStripCustom1.Width = this.Width;
                    // The progress bar fills the gap between the position label and the
                    // right-aligned exit button, less 2 pixels.
                    toolStripProgress.Width = 
                        toolStripButtonExit.Bounds.Left - toolStripLabelPosition.Bounds.Right - 2;

                    // Brought to the front so the strip draws above the player control, which
                    // PlayerAdd also brings to the front.
                    toolStripCustom1.BringToFront();
                    toolStripCustom1.Visible = true;
                }
                else if(e.Location.Y > this.Height - 5)
                {
                    //Move bottom
                    toolStripCustom1.Dock = DockStyle.Bottom;
                    toolStripCustom1.Width = this.Width;
                    toolStripProgress.Width =
                        toolStripButtonExit.Bounds.Left - toolStripLabelPosition.Bounds.Right - 2;

                    toolStripCustom1.BringToFront();
                    toolStripCustom1.Visible = true;
                }
            }
            else
            {
                // While the strip is visible, any mouse move outside this rectangle hides it
                // again.
                Rectangle rectCtrl = toolStripCustom1.RectangleToScreen(toolStripCustom1.Bounds);
                if(rectCtrl.Contains(e.Location) == false)
                    toolStripCustom1.Visible = false;
            }
        }

        private void toolButtonPrevious_Click(object sender, EventArgs e)
        {
            if(null != m_oPlayer)
                m_oPlayer.PlayPrevious();
        }

        private void toolButtonPlay_Click(object sender, EventArgs e)
        {
            if (null != m_oPlayer)
                m_oPlayer.PlayPlay();
        }

        private void toolButtonPause_Click(object sender, EventArgs e)
        {
            if (null != m_oPlayer)
                m_oPlayer.PlayPause();
        }

        private void toolButtonStop_Click(object sender, EventArgs e)
        {
            if (null != m_oPlayer)
                m_oPlayer.PlayStop();
        }

        private void toolButtonNext_Click(object sender, EventArgs e)
        {
            if (null != m_oPlayer)
                m_oPlayer.PlayNext();
        }

        private void toolStripButtonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripProgress_ValueChanged(object sender, EventArgs e)
        {
            // Seeking is done by writing the progress bar's value back into the player's position.
            if (null != m_oPlayer)
                m_oPlayer.PlaybackPosition = toolStripProgress.Value;
        }

        private void timerPlayback_Tick(object sender, EventArgs e)
        {
            // Skips updates while the window is hidden, although the timer keeps ticking.
            if(this.Visible == false)
                return;

            if (null != m_oPlayer)
            {
                toolStripProgress.Minimum = 0;
                toolStripProgress.Maximum = m_oPlayer.PlaybackDuration;
                toolStripProgress.Value = m_oPlayer.PlaybackPosition;

                // Duration and position are read as milliseconds.
                TimeSpan tsTotal = TimeSpan.FromMilliseconds(toolStripProgress.Maximum);
                TimeSpan tsCurrent = TimeSpan.FromMilliseconds(toolStripProgress.Value);

                string sText = "";
                // Above one hour the text is hh:mm:ss, otherwise mm:ss; for example 3,725,000 ms
                // gives "01:02:05" and 125,000 ms gives "02:05", while exactly one hour gives
                // "60:00".
                if (tsCurrent.TotalHours > 1)
                    sText += ((int)tsCurrent.TotalHours).ToString("00") + ":" + tsCurrent.Minutes.ToString("00") + ":" + tsCurrent.Seconds.ToString("00");
                else
                    sText += ((int)tsCurrent.TotalMinutes).ToString("00") + ":" + tsCurrent.Seconds.ToString("00");

                sText += " of ";

                if (tsTotal.TotalHours > 1)
                    sText += ((int)tsTotal.TotalHours).ToString("00") + ":" + tsTotal.Minutes.ToString("00") + ":" + tsTotal.Seconds.ToString("00");
                else
                    sText += ((int)tsTotal.TotalMinutes).ToString("00") + ":" + tsTotal.Seconds.ToString("00");

                toolStripProgress.Text = sText;
            }
        }

        public void PlayerAdd(MediaPlayer oPlayer)
        {
            try
            {
                // The field is replaced before the null check, so passing null simply clears it.
                m_oPlayer = oPlayer;
                if(null != m_oPlayer)
                {
                    SetEvents(m_oPlayer, true);

                    this.Controls.Add(m_oPlayer);
                    m_oPlayer.Dock = DockStyle.None;
                    // Anchoring to all four sides keeps the player stretched with the form when it
                    // resizes.
                    m_oPlayer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    m_oPlayer.Location = new Point(-1, 1);
                    // With a form 790 pixels wide the player becomes 792 wide starting at x = -1,
                    // overlapping one pixel past each side edge.
                    m_oPlayer.Size = new Size(this.Width + 2, this.Height - 2);
                    m_oPlayer.BringToFront();
                }
            }
            catch
            {
            }
        }

        public void PlayerRemove()
        {
            try
            {
                if(null != m_oPlayer)
                {
                    SetEvents(m_oPlayer, false);
                    this.Controls.Remove(m_oPlayer);
                }
                m_oPlayer = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the control and all its descendants, so keys and mouse moves on any nested part of
        /// the player reach this form's handlers.
        /// </summary>
        private void SetEvents(Control oControl, bool bSet)
        {
            if (null == oControl)
                return;

            if(bSet)
            {
                oControl.KeyDown += new KeyEventHandler(OnKeyDown);
                oControl.MouseMove += new MouseEventHandler(OnMouseMove);
            }
            else
            {
                // Removing a newly created delegate works because delegates compare equal by
                // target and method.
                oControl.KeyDown -= new KeyEventHandler(OnKeyDown);
                oControl.MouseMove -= new MouseEventHandler(OnMouseMove);
            }

            for (int i = 0; i < oControl.Controls.Count; ++i)
                SetEvents(oControl.Controls[i], bSet);
        }
    }


}
