using System.Windows.Forms;

namespace SE.Controls.ObjectBrowser.Views.Nothing
{
	/// <summary>
	/// The empty pane the object browser shows for a folder or an unknown node.
	/// </summary>
	public class ViewNothing : Label
	{
	}
}
