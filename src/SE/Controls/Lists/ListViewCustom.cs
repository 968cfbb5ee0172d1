using System.Windows.Forms;

namespace SE.Controls.Lists
{
	/// <summary>
	/// The list view the result views use.
	/// </summary>
	public class ListViewCustom : ListView
	{
	}
}
