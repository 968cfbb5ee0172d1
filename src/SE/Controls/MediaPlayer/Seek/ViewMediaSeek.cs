/*
 * Maps a real-valued position range onto an editable progress bar whose integer Maximum is 10000,
 * with a label under it. The Minimum, Maximum and Value setters clamp the stored state and then
 * push it to the bar through UpdateProgress. When the user drags the bar, its ValueChanged handler
 * converts the bar position back into the real range and raises ProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SE.Controls.MediaPlayer.Seek
{
	/// <summary>
	/// A view of the media position and progress.
	/// </summary>
	public class ViewMediaSeek : UserControl
	{
		private IContainer components = null;

		private Label labelSeek;
		private ProgressBars.ProgressBarEditable progressBarSeek;

		/// <summary>
		/// The setters keep Minimum &lt;= Value &lt;= Maximum.
		/// </summary>
		private double m_dMinimum = 0.0, m_dMaximum = 0.0, m_dValue = 0.0;
		private EventHandler m_ProgressChanged = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ViewMediaSeek()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Event callback.
		/// </summary>
		public event EventHandler ProgressChanged
		{
			add { m_ProgressChanged = (EventHandler)EventHandler.Combine(m_ProgressChanged, value); }
			remove { m_ProgressChanged = (EventHandler)EventHandler.Remove(m_ProgressChanged, value); }
		}

		/// <summary>
		/// The minimum allowed value for the progress state.
		/// </summary>
		public double Minimum
		{
			get
			{
				return m_dMinimum;
			}
			set
			{
				// Setting the same minimum again does nothing.
				if (value == m_dMinimum) return;
				m_dMinimum = value;
				// The new minimum is capped at the current maximum, so set Maximum first when
				// raising both.
				if (m_dMinimum > m_dMaximum)
					m_dMinimum = m_dMaximum;
				if (m_dValue < m_dMinimum)
					m_dValue = m_dMinimum;
				UpdateProgress();
			}
		}

		/// <summary>
		/// The maximum allowed value for the progress state.
		/// </summary>
		public double Maximum
		{
			get
			{
				return m_dMaximum;
			}
			set
			{
				if (value == m_dMaximum) return;
				m_dMaximum = value;
				if (m_dMaximum < m_dMinimum)
					m_dMaximum = m_dMinimum;
				if (m_dValue > m_dMaximum)
					m_dValue = m_dMaximum;
				UpdateProgress();
			}
		}

		/// <summary>
		/// The current value for the progress state.
		/// </summary>
		public double Value
		{
			get
			{
				return m_dValue;
			}
			set
			{
				if (value == m_dValue) return;
				m_dValue = value;
				if (m_dValue < m_dMinimum)
					m_dValue = m_dMinimum;
				if (m_dValue > m_dMaximum)
					m_dValue = m_dMaximum;
				UpdateProgress();
			}
		}

		/// <summary>
		/// Text for the label.
		/// </summary>
		public string Text
		{
			get
			{
				return labelSeek.Text;
			}
			set
			{
				labelSeek.Text = value;
			}
		}

		#region UI Events

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelSeek = new System.Windows.Forms.Label();
			this.progressBarSeek = new SE.Controls.ProgressBars.ProgressBarEditable();
			this.SuspendLayout();
			// 
			// labelSeek
			// 
			this.labelSeek.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.labelSeek.Location = new System.Drawing.Point(12, 32);
			this.labelSeek.Name = "labelSeek";
			this.labelSeek.Size = new System.Drawing.Size(208, 19);
			this.labelSeek.TabIndex = 1;
			this.labelSeek.Text = "00:00 of 00:00";
			this.labelSeek.TextAlign = ContentAlignment.MiddleRight;
			// 
			// progressBarSeek
			// 
			this.progressBarSeek.AllowChangeValue = true;
			this.progressBarSeek.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.progressBarSeek.Location = new System.Drawing.Point(12, 11);
			this.progressBarSeek.Maximum = 10000;
			this.progressBarSeek.Name = "progressBarSeek";
			this.progressBarSeek.Size = new System.Drawing.Size(208, 16);
			this.progressBarSeek.TabIndex = 0;
			this.progressBarSeek.ValueChanged += new System.EventHandler(this.progressBarSeek_ValueChanged);
			// 
			// ViewMediaSeek
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.progressBarSeek);
			this.Controls.Add(this.labelSeek);
			this.Name = "ViewMediaSeek";
			this.Size = new System.Drawing.Size(233, 61);
			this.ResumeLayout(false);
		}

		#endregion


		#region Events

		private void progressBarSeek_ValueChanged(object sender, EventArgs e)
		{
			// Linear inverse of UpdateProgress. With a range of 0 to 120 and the bar at 5000 of 0
			// to 10000, the value is 60. Math.Max keeps an empty bar range from dividing by zero.
			m_dValue = m_dMinimum + (m_dMaximum - m_dMinimum) * 
				(progressBarSeek.Value - progressBarSeek.Minimum) /
				 Math.Max(1, progressBarSeek.Maximum - progressBarSeek.Minimum);
			// The sender and arguments are null, so handlers must read Value.
			if (null != m_ProgressChanged) m_ProgressChanged(null, null);
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Update after any change.
		/// </summary>
		private void UpdateProgress()
		{
			// An empty span maps to the start of the bar.
			double dSpan = m_dMaximum - m_dMinimum;
			double dRatio = dSpan > 0.0 ? (m_dValue - m_dMinimum) / dSpan : 0.0;
			progressBarSeek.Value = (int)(progressBarSeek.Minimum + 
											(progressBarSeek.Maximum - progressBarSeek.Minimum) * dRatio);

		}

		#endregion
	}
}
