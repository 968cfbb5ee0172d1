using System;
using System.Windows.Forms;
using SE.Controls.Strips.Renderers;
using SE.Controls.Strips.Tabs;

namespace SE.Controls.Strips
{
	/// <summary>
	/// Tool strip that periodically refreshes its renderer.
	/// </summary>
	public class ToolStripCustom : ToolStrip
	{
        private System.Windows.Forms.Timer m_oTimerStyleChanged = new System.Windows.Forms.Timer();

		#region Constructor

		public ToolStripCustom()
		{
		    this.Renderer	= new FlatRenderer();

			m_oTimerStyleChanged.Interval	= 200;
			m_oTimerStyleChanged.Tick		+= new EventHandler(this.timerStyleChanged_Tick);
			m_oTimerStyleChanged.Enabled	= true;
        }

		#endregion

		#region Overrides

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.HandleCreated"/> event.
		/// </summary>
		/// <param name="e"><see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			SetRenderer();
		}

		private void timerStyleChanged_Tick(object sender, EventArgs e)
		{
			SetRenderer();
		}

		/// <summary>
		/// Releases the resources used by the tool strip, including its timer.
		/// </summary>
		/// <param name="disposing">true to release managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_oTimerStyleChanged.Stop();
				m_oTimerStyleChanged.Tick -= new EventHandler(this.timerStyleChanged_Tick);
				m_oTimerStyleChanged.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region	Methods

		protected virtual void SetRenderer()
		{
			Common.SetRenderer( this );
		}

		#endregion
	}
}
