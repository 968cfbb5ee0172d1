/*
 * Shows the members of a reflected type as a tree and reports which member the user selects.
 * SetType gathers constructors, methods, properties, events and fields into one TreeItemList,
 * grouped as declaring type name, then a category node such as Methods, then one node per member
 * whose Tag holds its reflection info; enums take a separate path that lists their constants. The
 * list is written to the control only after every collector succeeds. Selecting a node raises
 * SelectedItemChanged with the node's Tag as sender, so group nodes report null. SetTreeNode
 * instead shows a copy of a node built elsewhere.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using SE.Controls.Tree;

namespace SE.Controls.ObjectBrowser.Views.Type
{
	public class ViewTypeMethods : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Raised from OnAfterSelect; the sender is the selected node's Tag or null, and the event
		/// args are always null.
		/// </summary>
		public event EventHandler SelectedItemChanged = null;

		public ViewTypeMethods()
		{
			// Keeps the selection visible when focus leaves; icons come from a list supplied later
			// through SetImageList.
			this.HideSelection	= false;
			this.FullRowSelect	= true;
			this.ImageList		= null;
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseClick (e);
			if (null == e.Node) return;

			// Assigning SelectedNode makes a click with any mouse button select the node, which
			// raises OnAfterSelect when the selection changes.
			this.SelectedNode = e.Node;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect (e);
			// With no subscriber nothing is done; otherwise a member node's Tag, a
			// ConstructorInfo, MethodInfo, PropertyInfo, EventInfo or FieldInfo, is passed as the
			// sender.
			if (null == this.SelectedItemChanged) return;

			if (e.Node == null || null == e.Node.Tag)
				this.SelectedItemChanged (null, null);
			else
				this.SelectedItemChanged (e.Node.Tag, null);
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);
			if (null == e.Node) return;
			// Only nodes showing image 2 or 3 swap icons: 3 while expanding, 2 otherwise.
			if (e.Node.ImageIndex != 2 && e.Node.ImageIndex != 3) return;

			// TreeViewAction.Expand is 4, so an Expand action passes this flag test and the node
			// gets image 3.
			if ((e.Action & TreeViewAction.Expand) == TreeViewAction.Expand)
				e.Node.ImageIndex = e.Node.SelectedImageIndex = 3;
			else
				e.Node.ImageIndex = e.Node.SelectedImageIndex = 2;
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			base.OnBeforeCollapse(e);
			if (null == e.Node) return;
			if (e.Node.ImageIndex != 2 && e.Node.ImageIndex != 3) return;

			// Here the action is normally Collapse, which is 3, and 3 & 4 is 0, so the node goes
			// back to image 2.
			if ((e.Action & TreeViewAction.Expand) == TreeViewAction.Expand)
				e.Node.ImageIndex = e.Node.SelectedImageIndex = 3;
			else
				e.Node.ImageIndex = e.Node.SelectedImageIndex = 2;
		}

		public void SetImageList(ImageList oImageList)
		{
			this.ImageList = oImageList;
		}

		public bool SetTreeNode(TreeNode oNode)
		{
			try
			{
				this.BeginUpdate ();
				// The node is cloned, so the caller's tree is left untouched and can be shown
				// again; a null node just leaves the view empty.
				this.Nodes.Clear ();
				if (null != oNode)
					this.Nodes.Add ((TreeNode)oNode.Clone());
				this.EndUpdate ();
				return true;
			}
			catch {}
			return false;
		}

		public bool SetType (System.Type oType)
		{
			try
			{
				// Enums get their own layout; a null type throws here and the catch turns it into
				// false.
				if (oType.IsEnum)
				{
					return this.SetTypeEnum (oType);
				}

				TreeItemList	oItems		= new TreeItemList();
				
				// Without DeclaredOnly the arrays also hold inherited non-private instance
				// members, which is why every helper groups by DeclaringType.Name rather than by
				// oType.
				ConstructorInfo[]	arConstructors	= oType.GetConstructors(BindingFlags.Instance|BindingFlags.Static|BindingFlags.Public|BindingFlags.NonPublic);
				// Each helper returns true for an empty array, so a type lacking one kind of
				// member still continues; a false return stops here before anything reaches the
				// control.
				if (!this.SetTypeConstructors(arConstructors, oItems))
					return false;

				MethodInfo[]	arMethods		= oType.GetMethods(BindingFlags.Instance|BindingFlags.Static|BindingFlags.Public|BindingFlags.NonPublic);
				if (!this.SetTypeMethods(arMethods, oItems))
					return false;

				PropertyInfo[]	arProperties	= oType.GetProperties(BindingFlags.Instance|BindingFlags.Static|BindingFlags.Public|BindingFlags.NonPublic);
				if (!this.SetTypeProperties(arProperties, oItems))
					return false;

				EventInfo[]		arEvents		= oType.GetEvents(BindingFlags.Instance|BindingFlags.Static|BindingFlags.Public|BindingFlags.NonPublic);
				if (!this.SetTypeEvents(arEvents, oItems))
					return false;

				// Events are passed along so fields sharing an event's name can be dropped.
				FieldInfo[]		arFields		= oType.GetFields(BindingFlags.Instance|BindingFlags.Static|BindingFlags.Public|BindingFlags.NonPublic);
				if (!this.SetTypeFields(arFields, arEvents, oItems))
					return false;
				oItems.SetToTreeView (this, true);

				// The first root is opened and its first child expanded fully and selected, which
				// raises SelectedItemChanged; a root with no children is expanded and selected
				// itself.
				if (this.Nodes.Count > 0)
				{
					if (this.Nodes[0].Nodes.Count > 0)
					{
						this.Nodes[0].Expand();
						this.Nodes[0].Nodes[0].ExpandAll ();
						this.SelectedNode	= this.Nodes[0].Nodes[0];
					}
					else
					{
						this.Nodes[0].ExpandAll ();
						this.SelectedNode	= this.Nodes[0];
					}
				}
				return true;
			}
			catch {}
			return false;
		}

		private bool SetTypeEnum (System.Type oType)
		{
			try
			{
				if (!oType.IsEnum) return false;

				TreeItemList	oItems		= new TreeItemList();
				// The enum's own name is the root under which every constant is added.
				TreeItem		oItem		= oItems.AddPath (oType.Name);
				if (null == oItem) return false;

				// A negative result from GetTypeImage falls back to the Enum icon.
				int		iIcon = ObjectBrowser.GetTypeImage (oType);
				if (iIcon >= 0)
					oItem.SelectedImageIndex = oItem.ImageIndex = iIcon;
				else
					oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.Enum;

				// Public static fields are the enum's values; the instance field holding the
				// underlying value is marked special-name and skipped below.
				FieldInfo[]		arFields	= oType.GetFields (BindingFlags.Public|BindingFlags.Instance|BindingFlags.Static);
				if (null != arFields && arFields.Length > 0)
				{
					for (int iItem=0; iItem<arFields.Length; iItem++)
					{
						FieldInfo	oField = arFields[iItem];
						if (oField.IsSpecialName) continue;

						string				sName				= ViewMethodInfo.GetFieldName (oField, false, false, false, false);
						// The declaring-type lookup only gates the insert; the constant itself
						// goes under the enum's root item with no Tag, so selecting it reports
						// null.
						TreeItem			oParent				= oItems.AddPath (oField.DeclaringType.Name.ToString());
						if (null != oParent)
						{
							oParent = oItem.Items.AddPath (sName);
							if (null != oParent)
								oParent.SelectedImageIndex = oParent.ImageIndex = (int)ObjectBrowser.ImageIndex.Constant;
						}
					}
				}
				oItems.SetToTreeView (this, true);
				this.ExpandAll();

				return true;
			}
			catch {}
			return false;
		}

		private bool SetTypeConstructors(ConstructorInfo[] arConstructors, TreeItemList oItems)
		{
			try
			{
				// Null or empty input is not an error, which lets SetType continue.
				if (null == arConstructors || arConstructors.Length < 1) return true;

				TreeItem		oItem	= null;

				for (int iItem=0; iItem<arConstructors.Length; iItem++)
				{
					ConstructorInfo		oInfo = arConstructors[iItem];
					// Static constructors are left out, so only instance constructors are listed.
					if (oInfo.IsStatic) continue;

					int					iIcon = ViewMethodInfo.GetMemberImage (oInfo, (int)ObjectBrowser.ImageIndex.Method);
					string				sName = ViewMethodInfo.GetConstructorName (oInfo, false, false, true, true, false);
					// Constructors are processed first and GetConstructors returns only the type's
					// own constructors, so when the type has one the first path added is its own
					// name.
					oItem				= oItems.AddPath (oInfo.DeclaringType.Name.ToString());
					if (null == oItem) continue;

					int					iImage = ObjectBrowser.GetTypeImage (oInfo.DeclaringType);
					if (iImage >= 0)
						oItem.SelectedImageIndex = oItem.ImageIndex = iImage;
					else
						oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;
					// Member nodes sit two levels down: declaring type, then the category, then
					// the signature text built by ViewMethodInfo.
					oItem = oItem.Items.AddPath ("Constructors");
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;

					oItem = oItem.Items.AddPath (sName);
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = iIcon;
					oItem.Tag = oInfo;
				}

				return true;
			}
			catch {}
			return false;
		}

		private bool SetTypeMethods(MethodInfo[] arMethods, TreeItemList oItems)
		{
			try
			{
				if (null == arMethods || arMethods.Length < 1) return true;

				TreeItem		oItem	= null;

				for (int iItem=0; iItem<arMethods.Length; iItem++)
				{
					MethodInfo			oInfo = arMethods[iItem];
					// Special-name methods such as property getters and setters, event add and
					// remove methods and operators are skipped, since properties and events get
					// their own categories.
					if (oInfo.IsSpecialName) continue;

					int					iIcon = ViewMethodInfo.GetMemberImage (oInfo, (int)ObjectBrowser.ImageIndex.Method);
					string				sName = ViewMethodInfo.GetMethodName (oInfo, false, false, false, true, true, false);

					oItem				= oItems.AddPath (oInfo.DeclaringType.Name.ToString());
					if (null == oItem) continue;

					int					iImage = ObjectBrowser.GetTypeImage (oInfo.DeclaringType);
					if (iImage >= 0)
						oItem.SelectedImageIndex = oItem.ImageIndex = iImage;
					else
						oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;
					oItem = oItem.Items.AddPath ("Methods");
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;

					oItem = oItem.Items.AddPath (sName);
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = iIcon;
					oItem.Tag = oInfo;
				}

				return true;
			}
			catch {}
			return false;
		}

		private bool SetTypeProperties(PropertyInfo[] arProperties, TreeItemList oItems)
		{
			try
			{
				TreeItem		oItem	= null;

				if (null == arProperties || arProperties.Length < 1) return true;

				for (int iItem=0; iItem<arProperties.Length; iItem++)
				{
					PropertyInfo		oInfo = arProperties[iItem];
					if (oInfo.IsSpecialName) continue;

					int					iIcon = ViewMethodInfo.GetMemberImage (oInfo, (int)ObjectBrowser.ImageIndex.Property);
					string				sName = ViewMethodInfo.GetPropertyName (oInfo, false, false, false, true, false);

					oItem				= oItems.AddPath (oInfo.DeclaringType.Name.ToString());
					if (null == oItem) continue;

					int					iImage = ObjectBrowser.GetTypeImage (oInfo.DeclaringType);
					if (iImage >= 0)
						oItem.SelectedImageIndex = oItem.ImageIndex = iImage;
					else
						oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;
					oItem = oItem.Items.AddPath ("Properties");
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;

					oItem = oItem.Items.AddPath (sName);
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = iIcon;
					oItem.Tag = oInfo;
				}

				return true;
			}
			catch {}
			return false;
		}

		private bool SetTypeEvents(EventInfo[] arEvents, TreeItemList oItems)
		{
			try
			{
				TreeItem		oItem	= null;

				if (null == arEvents || arEvents.Length < 1) return true;

				for (int iItem=0; iItem<arEvents.Length; iItem++)
				{
					EventInfo			oInfo = arEvents[iItem];
					if (oInfo.IsSpecialName) continue;

					int					iIcon = ViewMethodInfo.GetMemberImage (oInfo, (int)ObjectBrowser.ImageIndex.Event);
					string				sName = ViewMethodInfo.GetEventName (oInfo, false, false, false, false, false);

					oItem				= oItems.AddPath (oInfo.DeclaringType.Name.ToString());
					if (null == oItem) continue;

					int					iImage = ObjectBrowser.GetTypeImage (oInfo.DeclaringType);
					if (iImage >= 0)
						oItem.SelectedImageIndex = oItem.ImageIndex = iImage;
					else
						oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;
					oItem = oItem.Items.AddPath ("Events");
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;

					oItem = oItem.Items.AddPath (sName);
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = iIcon;
					oItem.Tag = oInfo;
				}

				return true;
			}
			catch {}
			return false;
		}

		private bool SetTypeFields(FieldInfo[] arFields, EventInfo[] arEvents, TreeItemList oItems)
		{
			try
			{
				TreeItem		oItem	= null;

				if (null == arFields || arFields.Length < 1) return true;

				for (int iItem=0; iItem<arFields.Length; iItem++)
				{
					FieldInfo			oInfo		= arFields[iItem];
					if (oInfo.IsSpecialName) continue;

					// A field-like event keeps its delegate in a field of the same name, so
					// without this check the event would appear under both Events and Fields; the
					// scan is linear over all events for each field.
					bool				bFoundEvent = false;
					if (null != arEvents && arEvents.Length > 0)
					{
						for (int iEvent=0; iEvent<arEvents.Length; iEvent++)
							if (oInfo.Name == arEvents[iEvent].Name)
							{
								bFoundEvent = true;
								break;
							}
					}
					if (bFoundEvent) continue;

					int					iIcon = ViewMethodInfo.GetMemberImage (oInfo, (int)ObjectBrowser.ImageIndex.Field);
					string				sName = ViewMethodInfo.GetFieldName (oInfo, false, false, false, false);

					oItem				= oItems.AddPath (oInfo.DeclaringType.Name.ToString());
					if (null == oItem) continue;

					int					iImage = ObjectBrowser.GetTypeImage (oInfo.DeclaringType);
					if (iImage >= 0)
						oItem.SelectedImageIndex = oItem.ImageIndex = iImage;
					else
						oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;
					// const fields are literal and go under Constants; static readonly fields are
					// not literal and stay under Fields.
					oItem = oItem.Items.AddPath (oInfo.IsLiteral ? "Constants" : "Fields");
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = (int)ObjectBrowser.ImageIndex.ItemCollapsed;

					oItem = oItem.Items.AddPath (sName);
					if (null == oItem) continue;

					oItem.SelectedImageIndex = oItem.ImageIndex = iIcon;
					// This Tag is what OnAfterSelect hands to SelectedItemChanged.
					oItem.Tag = oInfo;
				}

				return true;
			}
			catch {}
			return false;
		}
	}
}
