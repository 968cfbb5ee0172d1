/*
 * Builds a tree of one loaded assembly's types. The tree has an assembly root, then namespace
 * nodes, then per-kind folders holding type nodes, with nested types placed recursively under
 * their declaring type. AddAssembly builds the whole structure in a detached TreeItemList and only
 * then pushes it into this TreeView, so ProcessTypes and ProcessType never touch the control
 * directly. ProcessTypes and ProcessType call each other: the first picks which types belong at a
 * level, and the second files one type into its folder and recurses into that type's nested types.
 */
using SE.Classes.COM;
using SE.Controls.Tree;

namespace SE.Controls.ObjectBrowser.Views.Structure
{
	//=========================================================================
	public class ViewStructure : System.Windows.Forms.TreeView
	{
		//---------------------------------------------------------------------
		public ViewStructure()
		{
			// Keeps the selected node highlighted when the tree loses focus, and highlights the
			// whole row rather than only the label.
			HideSelection = false;
			FullRowSelect = true;
			// No images until SetImageList supplies a list; the image indices assigned below (0
			// for the assembly, 1 for namespaces, 2 for folders) index into that list.
			ImageList = null;
		}
		//---------------------------------------------------------------------
		protected override void OnNodeMouseClick(System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			// Base Event
			base.OnNodeMouseClick(e);

			// Select the TreeNode
			if (null != e.Node) SelectedNode = e.Node;
		}
		//---------------------------------------------------------------------
		public void SetImageList(System.Windows.Forms.ImageList oImageList)
		{
			ImageList = oImageList;
		}
		//---------------------------------------------------------------------
		public bool AddAssembly(System.Reflection.Assembly oAssembly, string sAssemblyPath)
		{
			// An exception from any step, for example GetTypes failing to load a type, ends in the
			// false return below.
			try
			{
				AssemblyInfo	oAssemblyInfo = new AssemblyInfo();
				if (!oAssemblyInfo.OpenAssembly(oAssembly))
					return false;

				if (oAssemblyInfo.Company.IndexOf("se-soft", System.StringComparison.InvariantCultureIgnoreCase) >= 0 ||
					oAssemblyInfo.Copyright.IndexOf("se-soft", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
					return false;

				// The tree is built in this detached list and handed to the control in one step by
				// SetToTreeView.
				TreeItemList oTreeList = new TreeItemList();

				TreeItem oAssemblyNode = oTreeList.AddPath(oAssembly.GetName().Name);
				// The root tag keeps both the assembly and the path it was loaded from;
				// TreeNodeTag stores the path in Value.
				oAssemblyNode.Tag = new TreeNodeTag(oAssembly, sAssemblyPath);
				oAssemblyNode.ImageIndex = oAssemblyNode.SelectedImageIndex = 0;

				// Only top-level types are handled at this level; nested types are reached through
				// ProcessType's recursion.
				ProcessTypes(oAssembly, oAssemblyNode.Items, oAssembly.GetTypes(), false);

				oTreeList.SetToTreeView(this, false);
				oAssemblyNode.Expand();

				SelectedNode = oAssemblyNode;

				return true;
			}
			catch {}

			return false;
		}
		//---------------------------------------------------------------------
		private void ProcessTypes(System.Reflection.Assembly oAssembly, TreeItemList oItemsNamespaces, System.Type[] arTypes, bool bNestedTypesOnly)
		{
			// Null or empty arrays add nothing; GetNestedTypes returns an empty array for a type
			// without nested types.
			if (arTypes == null || arTypes.Length < 1) return;

			for (int i = 0; i < arTypes.Length; i ++)
			{
				// The flag splits the work. False takes only top-level types and groups them under
				// namespace nodes; true takes only nested types and adds them straight into the
				// given list. A type never passes both tests.
				if (!arTypes[i].IsNested && !bNestedTypesOnly)
				{
					// Types without a namespace, and types not visible outside the assembly, are
					// left out of the tree.
					if (null != arTypes[i].Namespace && arTypes[i].IsVisible)
					{
						TreeItem oTreeItem = oItemsNamespaces.AddPath(arTypes[i].Namespace);
						// Tag and image are written again for every type placed under this
						// namespace, always with the same values.
						oTreeItem.Tag = new TreeNodeTag(oAssembly, TreeNodeTag.Types.Namespace);
						oTreeItem.ImageIndex = oTreeItem.SelectedImageIndex = 1;
						ProcessType(oAssembly, oTreeItem.Items, arTypes[i]);
					}
				}

				if (arTypes[i].IsNested && bNestedTypesOnly)
				{
					ProcessType(oAssembly, oItemsNamespaces, arTypes[i]);
				}
			}
		}
		//---------------------------------------------------------------------
		private void ProcessType(System.Reflection.Assembly oAssembly, TreeItemList oItemsTypes, System.Type oType)
		{
			string sPath = "";

			// The image index chooses both the folder and the node's icon. For example, 17 falls
			// in 16 to 19 and files the type under Delegates. A value outside the five groups of
			// four leaves the type, and everything nested in it, out of the tree.
			int nImage = ObjectBrowser.GetTypeImage(oType);
			if (nImage == 12 || nImage == 13 || nImage == 14 || nImage == 15) sPath = @"Interfaces";
			else if (nImage == 20 || nImage == 21 || nImage == 22 || nImage == 23) sPath = @"Enums";
			else if (nImage == 4 || nImage == 5 || nImage == 6 || nImage == 7) sPath = @"Classes";
			else if (nImage == 16 || nImage == 17 || nImage == 18 || nImage == 19) sPath = @"Delegates";
			else if (nImage == 8 || nImage == 9 || nImage == 10 || nImage == 11) sPath = @"Structures";
			else return;

			// The folder sits between the namespace (or declaring type) and the type; it is tagged
			// Folder and shown with image 2.
			TreeItem oFolderItem = oItemsTypes.AddPath(sPath);
			oFolderItem.Tag = new TreeNodeTag(TreeNodeTag.Types.Folder);
			oFolderItem.SelectedImageIndex = oFolderItem.ImageIndex = 2;

			// Nodes are labelled with the type's simple Name, so a nested type appears only under
			// its declaring type's node.
			TreeItem oTreeItem = oFolderItem.Items.AddPath(oType.Name);
			oTreeItem.Tag = new TreeNodeTag(oType);
			oTreeItem.SelectedImageIndex = oTreeItem.ImageIndex = nImage;

			// Public and non-public nested types are fetched separately and added in that order;
			// both calls pass true, so only the nested branch of ProcessTypes runs.
			ProcessTypes(oAssembly, oTreeItem.Items, oType.GetNestedTypes(System.Reflection.BindingFlags.Public), true);
			ProcessTypes(oAssembly, oTreeItem.Items, oType.GetNestedTypes(System.Reflection.BindingFlags.NonPublic), true);
		}
		//---------------------------------------------------------------------
	}
	//=========================================================================
	public class TreeNodeTag
	{
		//---------------------------------------------------------------------
		public object Object = null;
		/// <summary>
		/// Stays Unknown when the single-object constructor receives null or an object that is
		/// neither an Assembly nor a Type.
		/// </summary>
		public Types Type = Types.Unknown;
		/// <summary>
		/// Only the assembly constructor fills this, with the assembly's file path.
		/// </summary>
		public string Value = "";
		//---------------------------------------------------------------------
		public TreeNodeTag(object oObject)
		{
			Object = oObject;
			// Null leaves Object null and Type Unknown.
			if (null == oObject) return;
			else if (oObject is System.Reflection.Assembly) Type = Types.Assembly;
			else if (oObject is System.Type) Type = Types.Type;
		}
		//---------------------------------------------------------------------
		public TreeNodeTag(Types eType)
		{
			Type = eType;
		}
		//---------------------------------------------------------------------
		public TreeNodeTag(object oObject, Types eType)
		{
			// Used for namespace nodes, pairing the owning assembly with an explicit kind instead
			// of inferring it.
			Type = eType;
			Object = oObject;
		}
		//---------------------------------------------------------------------
		public TreeNodeTag(System.Reflection.Assembly oAssembly, string sAssemblyPath)
		{
			Type = Types.Assembly;
			Object = oAssembly;
			Value = sAssemblyPath;
		}
		//---------------------------------------------------------------------
		//=====================================================================
		public enum Types
		{
			Unknown = 0,
			Assembly = 1,
			Namespace = 2,
			Folder = 3,
			Type = 4
		}
		//=====================================================================
	}
	//=========================================================================
}
