using System.Windows.Forms;
using SE.Controls.Strips.ColorTables.Extended;

namespace SE.Controls.Strips.ColorTables
{
	/// <summary>
	/// Base of the Luna colour tables: a colour map over the professional colours.
	/// </summary>
	public class LunaColorTable : MapColorTable
	{
	}

	/// <summary>
	/// The Luna silver colours (the stock professional colours).
	/// </summary>
	public class LunaSilverColorTable : ProfessionalColorTable
	{
	}

	/// <summary>
	/// The Luna tan colours (the stock professional colours).
	/// </summary>
	public class LunaTanColorTable : ProfessionalColorTable
	{
	}

	/// <summary>
	/// The Office 2007 colours (the stock professional colours).
	/// </summary>
	public class Office2007ColorTable : ProfessionalColorTable
	{
	}
}
