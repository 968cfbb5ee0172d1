using System.Windows.Forms;

namespace SE.Controls.Strips.Renderers
{
	/// <summary>
	/// The flat style: plain background, no gradients.
	/// </summary>
	public class FlatRenderer : SE.Controls.ToolStrip.ToolStripFlatRenderer
	{
	}

	/// <summary>
	/// The Office 2007 style, drawn with the given colour table.
	/// </summary>
	public class Office2007Renderer : ToolStripProfessionalRenderer
	{
		public Office2007Renderer(ProfessionalColorTable oColorTable) : base(oColorTable)
		{ }
	}

	/// <summary>
	/// The gradient style, drawn with the given colour table.
	/// </summary>
	public class GradientRenderer : ToolStripProfessionalRenderer
	{
		public GradientRenderer(ProfessionalColorTable oColorTable) : base(oColorTable)
		{ }
	}

	/// <summary>
	/// The Vista style, drawn with the given colour table.
	/// </summary>
	public class VistaRenderer : ToolStripProfessionalRenderer
	{
		public VistaRenderer(ProfessionalColorTable oColorTable) : base(oColorTable)
		{ }
	}
}
