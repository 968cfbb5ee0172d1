using System.Windows.Forms;

namespace SE.Classes.Hooks
{
	/// <summary>
	/// Queries the state of the keyboard's modifier keys.
	/// </summary>
	public class UserActivityHook
	{
		public static bool IsPressedControl()
		{
			return (Control.ModifierKeys & Keys.Control) == Keys.Control;
		}

		public static bool IsPressedAlt()
		{
			return (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
		}
	}
}
