/*
 * Lists the kinds of shell item change reported to handlers, and declares the delegate type that
 * receives them.
 */
using SE.Controls.Explorer.ShellDll;

namespace SE.Controls.Explorer.ShellDll
{
	internal enum ShellItemUpdateType:int
	{
		Created = 0,
		IconChange = 1,
		Updated = 2,
		Renamed = 3,
		Deleted = 4,
		MediaChange=5,
	}
	internal class ShellItemUpdateEventArgs : System.EventArgs
	{
	}
	internal delegate void ShellItemUpdateEventHandler( object sender, ShellItemUpdateEventArgs e );
	

}
