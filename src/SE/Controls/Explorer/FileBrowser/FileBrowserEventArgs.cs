using System;
using System.Windows.Forms;
using SE.Controls.Explorer.ShellDll;

namespace SE.Controls.Explorer.FileBrowser
{
	#region ContextMenu Item's EventArgs
    /// <summary>
    /// <see cref="EventArgs"/> for the context menu mouse hover event.
    /// </summary>
    public class ContextMenuMouseHoverEventArgs : EventArgs
	{
        #region Member Variables
        private string info;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for <see cref="ContextMenuMouseHoverEventArgs"/> class
		/// </summary>
		/// <param name="info">help comments for the menu item</param>
		public ContextMenuMouseHoverEventArgs(string info)
		{
			this.info=info;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Description of Item
		/// </summary>
		public string ContextMenuItemInfo
		{
			get{return info;}
		}
		#endregion
	}

	/// <summary>
	/// <see cref="EventArgs"/> for the selected folder changed event.
	/// </summary>
	public class SelectedFolderChangedEventArgs : EventArgs
	{
		#region Member Variables
		private TreeNode node;
		private ShellItem item;
		#endregion

		#region Constructor
	    /// <summary>
		/// Constructor for <see cref="SelectedFolderChangedEventArgs"/> class
		/// </summary>
		/// <param name="node">the <see cref="TreeNode"/> selected in the control</param>
		public SelectedFolderChangedEventArgs(TreeNode node)
		{
			this.node=node;
			item=(ShellItem)node.Tag;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Node selected in the control.
		/// </summary>
		public TreeNode Node
		{
			get{return node;}
		}

		/// <summary>
		/// <see cref="ShellItem"/> selected in the control.
		/// </summary>
		public ShellItem Item
		{
			get{return item;}
		}

		/// <summary>
		/// Path of the selected folder.
		/// </summary>
		public string Path
		{
			get {return ShellItem.GetRealPath(item);}
		}
		#endregion
	}
	#endregion
}
