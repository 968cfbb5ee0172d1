/*
 * Swaps the strip's renderer among three drawing styles, starting with a flat one that fills the
 * background with the back colour and draws no border for this exact strip type.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SE.Controls
{
	public class ToolStrip : System.Windows.Forms.ToolStrip
	{
		public enum RenderStyles
		{
			Professional,
			System,
			Flat
		}

		private RenderStyles m_eRenderStyle = RenderStyles.Flat;

		public ToolStrip.RenderStyles RenderStyle
		{
			get
			{
				return m_eRenderStyle;
			}
			set
			{
				// An unchanged value returns early, so setting Flat right after construction keeps
				// the renderer the constructor installed.
				if (m_eRenderStyle == value)
				{
					return;
				}
				m_eRenderStyle = value;

				if (m_eRenderStyle == RenderStyles.Professional)
				{
					Renderer = new ToolStripProfessionalRenderer();
				}
				else if (m_eRenderStyle == RenderStyles.System)
				{
					Renderer = new ToolStripSystemRenderer();
				}
				else if (m_eRenderStyle == RenderStyles.Flat)
				{
					Renderer = new ToolStripFlatRenderer();
				}
				this.Invalidate();
			}
		}

		public ToolStrip() 
		{
			Renderer = new ToolStripFlatRenderer();
		}

		public class ToolStripFlatRenderer : ToolStripSystemRenderer
		{
			protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
			{
				// The exact-type test means subclasses of this strip, and other strips using this
				// renderer, still get the base border.
				if (e.ToolStrip.GetType() != typeof(ToolStrip))
				{
					base.OnRenderToolStripBorder(e);
				}
			}

			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				e.Graphics.Clear(e.BackColor);
			}
		}
	}
}
