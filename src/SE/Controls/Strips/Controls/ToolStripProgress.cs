/*
 * A toolbar item that keeps a Value between Minimum and Maximum, paints it as a filled bar with a
 * right-aligned caption, and lets a left-button click or drag set the value from the pointer's x
 * position. The property setters clamp and then repaint through UpdateProgress, while the mouse
 * handlers go through UpdateValue, which maps x to a value, assigns Value and raises ValueChanged.
 * ValueChanged is raised only from mouse input, not when Value is set in code.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SE.Controls.Strips.Controls
{
	public class ToolStripProgress : ToolStripItem
	{
		private double m_dMinimum = 0;
		private double m_dMaximum = 100;
		private double m_dValue = 0;

		private StringFormat m_oStringFormat = new StringFormat();

		public event EventHandler ValueChanged;

		public double Minimum 
		{
			get 
			{
				return m_dMinimum;
			}

			set 
			{
				if (value == this.m_dMinimum)
					return;
				
				// Minimum is capped at Maximum and Value is pulled up to it, e.g. with Maximum
				// 100, setting 150 stores 100 and Value becomes 100.
				m_dMinimum = value;
				if (m_dMinimum > m_dMaximum)
					m_dMinimum = m_dMaximum;
	
				if (m_dValue < m_dMinimum)
					m_dValue = m_dMinimum;

				this.UpdateProgress(); 
			}
		}

		public double Maximum
		{
			get
			{
				return m_dMaximum; 
			}

			set
			{
				if (value == m_dMaximum)
					return; 
				
				m_dMaximum = value;
				if (m_dMaximum < m_dMinimum)
					m_dMaximum = m_dMinimum;

				if (m_dValue > m_dMaximum)
					m_dValue = m_dMaximum;

				this.UpdateProgress(); 
			}
		}

		public double Value
		{
			get
			{
				return m_dValue; 
			}

			set
			{
				if (value == m_dValue)
					return;

				// Out-of-range input is clamped, e.g. -5 in a 0..100 range stores 0.
				m_dValue = value;
				if (m_dValue < m_dMinimum)
					m_dValue = m_dMinimum; 
				if (m_dValue > m_dMaximum)
					m_dValue = m_dMaximum; 

				this.UpdateProgress(); 
			}
		}

		public ToolStripProgress()
		{
			// Caption is right-aligned, vertically centred and kept on one line.
			m_oStringFormat.Alignment = StringAlignment.Far;
			m_oStringFormat.LineAlignment = StringAlignment.Center;
			m_oStringFormat.Trimming = StringTrimming.None;
			m_oStringFormat.FormatFlags = m_oStringFormat.FormatFlags | StringFormatFlags.NoWrap; 
		}

		protected override void  OnPaint(PaintEventArgs e)
		{
			Rectangle newRectangle = new Rectangle(0, 0, Width, Height);
			
			try
			{
				// The frame is the item bounds shrunk by 2 px on each side horizontally and 3 px
				// vertically.
				newRectangle.Inflate(-2, -3);
				e.Graphics.DrawRectangle(SystemPens.ButtonShadow, newRectangle.Left, newRectangle.Top, newRectangle.Width-1, newRectangle.Height-1);

				// The fill spans the inner width scaled by the value's fraction of the range, and
				// an empty range divides by 1 to avoid dividing by zero. For example,
				// item width 104 gives frame width 100 and inner width 98, so Value 25 in 0..100
				// fills 24 px (24.5 truncated).
				int Width = (int)(((double)(newRectangle.Width - 2)) * (Value - Minimum) / ((Maximum - Minimum) > 0 ? (Maximum - Minimum) : 1)); 
				if (Width > 0 && (newRectangle.Height - 2) > 0)
					using (SolidBrush oBrush = new SolidBrush(ProfessionalColors.ButtonSelectedHighlight))
						e.Graphics.FillRectangle(oBrush, new Rectangle(newRectangle.Left + 1, newRectangle.Top + 1, Width, newRectangle.Height - 2));

				// The edge line is drawn at the fill's right end even when the fill width is zero.
				using (Pen oPen = new Pen(ProfessionalColors.ButtonSelectedHighlightBorder))
					e.Graphics.DrawLine(oPen, newRectangle.Left + 1 + Width, newRectangle.Top + 1, newRectangle.Left + 1 + Width, newRectangle.Top + newRectangle.Height - 1);
				 
				// Keeps the caption off the right edge of the frame.
				newRectangle.Width -= 2; 
				e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, newRectangle, m_oStringFormat); 
			}
			catch
			{
				; 
			}

		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (e.Button == MouseButtons.Left)
				UpdateValue(e.X); 
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				UpdateValue(e.X);
		}

		private void UpdateProgress()
		{
			Invalidate(); 
		}

		private void UpdateValue(int nX)
		{
			Rectangle r = new Rectangle(0, 0, Width, Height);
			r.Inflate(-2, -3);

			// Maps x across the frame width, e.g. item width 104 gives frame left 2 and width 100,
			// so x 52 in a 0..100 range yields 50.
			double dValue = Minimum + (((double)(Maximum - Minimum)) * ((double)(nX - r.Left)) / Math.Max(1, r.Width));

			// Clamping pins a drag outside the bar to the nearest end.
			Value = Math.Min(Math.Max(Minimum, dValue), Maximum); 
			// Raised on every left-button move, even when Value did not change.
			if (null != ValueChanged)
				ValueChanged(this, new EventArgs());

		}
	}
}
