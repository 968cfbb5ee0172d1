/*
 * Stand-in for the Windows shell's context menu (shell32's IContextMenu), which this machine lacks:
 * showing it fails with the project's own ShellContextMenuException, the failure its callers handle.
 */
using System.Drawing;
using System.IO;

namespace SE.Controls.Explorer.ShellContextMenu
{
	public class ShellContextMenu
	{
		public void ShowContextMenu(FileInfo[] arrFiles, Point oLocation)
		{
			throw new ShellContextMenuException("The shell's context menu is not available.");
		}

		public void ShowContextMenu(DirectoryInfo[] arrFolders, Point oLocation)
		{
			throw new ShellContextMenuException("The shell's context menu is not available.");
		}
	}
}
