/*
 * A progress bar the user may set: while AllowChangeValue is on, pressing or dragging the left
 * mouse button moves Value to the pointer's place between Minimum and Maximum and raises
 * ValueChanged. Values set by code raise nothing.
 */
using System;
using System.Windows.Forms;

namespace SE.Controls.ProgressBars
{
	public class ProgressBarEditable : ProgressBar
	{
		private bool m_bAllowChangeValue = false;

		public bool AllowChangeValue
		{
			get { return m_bAllowChangeValue; }
			set { m_bAllowChangeValue = value; }
		}

		public event EventHandler ValueChanged = null;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			SetValueAt(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetValueAt(e);
		}

		private void SetValueAt(MouseEventArgs e)
		{
			if (!m_bAllowChangeValue || e.Button != MouseButtons.Left || this.Width < 1) return;

			int nValue = Minimum + (int)((long)(Maximum - Minimum) * e.X / this.Width);
			this.Value = Math.Max(Minimum, Math.Min(Maximum, nValue));
			if (null != ValueChanged) ValueChanged(this, EventArgs.Empty);
		}
	}
}
