using System.Windows.Forms;

namespace SE.Controls.TextBox
{
public class ScrollBox : System.Windows.Forms.ScrollableControl
{
/// <summary>
/// Predefined contructor
/// </summary>
public ScrollBox()
{}
}
}
