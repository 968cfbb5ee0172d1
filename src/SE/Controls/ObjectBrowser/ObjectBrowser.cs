/*
 * A WinForms user control that shows loaded assemblies as a tree in the left pane and, in the
 * right pane, a detail view chosen by the selected node. Assemblies arrive through AddAssembly,
 * which records each file path for the AppDomain AssemblyResolve handler and passes the assembly
 * to the structure tree. Selecting a node goes through ViewNode to one of three stacked views,
 * which is brought to the front; a view that cannot show its item falls back to the empty view.
 * The resolve handler is subscribed in the constructor and removed in Dispose, and GetTypeImage
 * maps a type to an image list index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using SE.Classes.COM;
using SE.Controls.ObjectBrowser.Views.Structure;

namespace SE.Controls.ObjectBrowser
{
    #region ObjectBrowser

    public class ObjectBrowser : UserControl
    {
        #region ImageIndexes

        /// <summary>
        /// Each value must equal the position of the matching image in imageList1's SetKeyName
        /// sequence. Every kind takes four slots in the order Public, Private, Protected, Internal,
        /// and GetTypeImage relies on that by adding 1, 2 or 3 to the Public slot.
        /// </summary>
        public const int c_nImageAssembly = 0;
        public const int c_nImageNamespace = 1;
        public const int c_nImageFolder = 2;
        public const int c_nImageFolderOpened = 3;
        public const int c_nImageTypeClassPublic = 4;
        public const int c_nImageTypeClassPrivate = 5;
        public const int c_nImageTypeClassProtected = 6;
        public const int c_nImageTypeClassInternal = 7;
        public const int c_nImageTypeStructurePublic = 8;
        public const int c_nImageTypeStructurePrivate = 9;
        public const int c_nImageTypeStructureProtected = 10;
        public const int c_nImageTypeStructureInternal = 11;
        public const int c_nImageTypeInterfacePublic = 12;
        public const int c_nImageTypeInterfacePrivate = 13;
        public const int c_nImageTypeInterfaceProtected = 14;
        public const int c_nImageTypeInterfaceInternal = 15;
        public const int c_nImageTypeDelegatePublic = 16;
        public const int c_nImageTypeDelegatePrivate = 17;
        public const int c_nImageTypeDelegateProtected = 18;
        public const int c_nImageTypeDelegateInternal = 19;
        public const int c_nImageTypeEnumPublic = 20;
        public const int c_nImageTypeEnumPrivate = 21;
        public const int c_nImageTypeEnumProtected = 22;
        public const int c_nImageTypeEnumInternal = 23;
        public const int c_nImageTypeEnumValue = 24;

        /// <summary>
        /// Member kinds follow the same four-slot pattern; the Fields slots 33 to 36 are keyed with
        /// the Member image names.
        /// </summary>
        public const int c_nImageTypeEventPublic = 25;
        public const int c_nImageTypeEventPrivate = 26;
        public const int c_nImageTypeEventProtected = 27;
        public const int c_nImageTypeEventInternal = 28;
        public const int c_nImageTypeConstPublic = 29;
        public const int c_nImageTypeConstPrivate = 30;
        public const int c_nImageTypeConstProtected = 31;
        public const int c_nImageTypeConstInternal = 32;
        public const int c_nImageTypeFieldsPublic = 33;
        public const int c_nImageTypeFieldsPrivate = 34;
        public const int c_nImageTypeFieldsProtected = 35;
        public const int c_nImageTypeFieldsInternal = 36;
        public const int c_nImageTypeMethodPublic = 37;
        public const int c_nImageTypeMethodPrivate = 38;
        public const int c_nImageTypeMethodProtected = 39;
        public const int c_nImageTypeMethodInternal = 40;
        public const int c_nImageTypePropertyPublic = 41;
        public const int c_nImageTypePropertyPrivate = 42;
        public const int c_nImageTypePropertyProtected = 43;
        public const int c_nImageTypePropertyInternal = 44;

        /// <summary>
        /// Each member maps to the Public slot of its kind, except ItemCollapsed, which is the
        /// closed folder.
        /// </summary>
        public enum ImageIndex { ItemCollapsed = c_nImageFolder, Enum = c_nImageTypeEnumPublic, Event = c_nImageTypeEventPublic, Constant = c_nImageTypeConstPublic, Field = c_nImageTypeFieldsPublic, Method = c_nImageTypeMethodPublic, Property = c_nImageTypePropertyPublic }

        #endregion ImageIndexes

        #region Designer
        private SE.Controls.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList imageList1;
        private SE.Controls.ObjectBrowser.Views.Assembly.ViewAssembly viewAssembly1;
        private SE.Controls.ObjectBrowser.Views.Type.ViewType viewType1;
        private SE.Controls.ObjectBrowser.Views.Nothing.ViewNothing viewNothing1;
        private SE.Controls.ObjectBrowser.Views.Structure.ViewStructure viewStructure1;
        private SE.Controls.Strips.ContextMenuStripCustom contextMenuStructure;
        private System.Windows.Forms.ToolStripMenuItem contextMenuStructureExpandSelected;
        private System.Windows.Forms.ToolStripMenuItem contextMenuStructureExpandAll;
        private System.Windows.Forms.ToolStripSeparator contextMenuStructureSep1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuStructureCollapseSelected;
        private System.Windows.Forms.ToolStripMenuItem contextMenuStructureCollapseAll;

        /// <summary>
        /// Dispose disposes the components container and, when disposing, unsubscribes from
        /// AssemblyResolve.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Because AssemblyResolve is an AppDomain-wide event, it keeps a reference to this
            // control. A new delegate for the same method and instance compares equal to the
            // subscribed one, so this removal succeeds.
            if (disposing)
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(resolveAssemblyEventHandler);
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three detail views sit together in Panel2 and are docked to fill in the constructor.
        /// Only their z-order decides which one is visible, and BringToFront also moves a control
        /// to index 0 of Panel2.Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectBrowser));
            this.splitContainer1 = new SE.Controls.SplitContainer();
            this.viewStructure1 = new SE.Controls.ObjectBrowser.Views.Structure.ViewStructure();
            this.contextMenuStructure = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuStructureExpandSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStructureExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStructureSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStructureCollapseSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStructureCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.viewType1 = new SE.Controls.ObjectBrowser.Views.Type.ViewType();
            this.viewNothing1 = new SE.Controls.ObjectBrowser.Views.Nothing.ViewNothing();
            this.viewAssembly1 = new SE.Controls.ObjectBrowser.Views.Assembly.ViewAssembly();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStructure.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.viewStructure1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.viewType1);
            this.splitContainer1.Panel2.Controls.Add(this.viewNothing1);
            this.splitContainer1.Panel2.Controls.Add(this.viewAssembly1);
            this.splitContainer1.Size = new System.Drawing.Size(800, 600);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // viewStructure1
            // 
            this.viewStructure1.BackColor = System.Drawing.Color.White;
            this.viewStructure1.ContextMenuStrip = this.contextMenuStructure;
            this.viewStructure1.FullRowSelect = true;
            this.viewStructure1.HideSelection = false;
            this.viewStructure1.Location = new System.Drawing.Point(122, 109);
            this.viewStructure1.Name = "viewStructure1";
            this.viewStructure1.Size = new System.Drawing.Size(121, 97);
            this.viewStructure1.TabIndex = 0;
            // 
            // contextMenuStructure
            // 
            this.contextMenuStructure.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuStructureExpandSelected,
            this.contextMenuStructureExpandAll,
            this.contextMenuStructureSep1,
            this.contextMenuStructureCollapseSelected,
            this.contextMenuStructureCollapseAll});
            this.contextMenuStructure.Name = "contextMenuStructure";
            this.contextMenuStructure.Size = new System.Drawing.Size(163, 98);
            // 
            // contextMenuStructureExpandSelected
            // 
            this.contextMenuStructureExpandSelected.Name = "contextMenuStructureExpandSelected";
            this.contextMenuStructureExpandSelected.Size = new System.Drawing.Size(162, 22);
            this.contextMenuStructureExpandSelected.Text = "Expand Selected";
            this.contextMenuStructureExpandSelected.Click += new System.EventHandler(this.contextMenuStructureExpandSelected_Click);
            // 
            // contextMenuStructureExpandAll
            // 
            this.contextMenuStructureExpandAll.Name = "contextMenuStructureExpandAll";
            this.contextMenuStructureExpandAll.Size = new System.Drawing.Size(162, 22);
            this.contextMenuStructureExpandAll.Text = "Expand All";
            this.contextMenuStructureExpandAll.Click += new System.EventHandler(this.contextMenuStructureExpandAll_Click);
            // 
            // contextMenuStructureSep1
            // 
            this.contextMenuStructureSep1.Name = "contextMenuStructureSep1";
            this.contextMenuStructureSep1.Size = new System.Drawing.Size(159, 6);
            // 
            // contextMenuStructureCollapseSelected
            // 
            this.contextMenuStructureCollapseSelected.Name = "contextMenuStructureCollapseSelected";
            this.contextMenuStructureCollapseSelected.Size = new System.Drawing.Size(162, 22);
            this.contextMenuStructureCollapseSelected.Text = "Collapse Selected";
            this.contextMenuStructureCollapseSelected.Click += new System.EventHandler(this.contextMenuStructureCollapseSelected_Click);
            // 
            // contextMenuStructureCollapseAll
            // 
            this.contextMenuStructureCollapseAll.Name = "contextMenuStructureCollapseAll";
            this.contextMenuStructureCollapseAll.Size = new System.Drawing.Size(162, 22);
            this.contextMenuStructureCollapseAll.Text = "Collapse All";
            this.contextMenuStructureCollapseAll.Click += new System.EventHandler(this.contextMenuStructureCollapseAll_Click);
            // 
            // viewType1
            // 
            this.viewType1.Location = new System.Drawing.Point(36, 281);
            this.viewType1.Name = "viewType1";
            this.viewType1.Size = new System.Drawing.Size(139, 115);
            this.viewType1.TabIndex = 2;
            // 
            // viewNothing1
            // 
            this.viewNothing1.AutoSize = true;
            this.viewNothing1.BackColor = System.Drawing.Color.White;
            this.viewNothing1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.viewNothing1.Location = new System.Drawing.Point(65, 208);
            this.viewNothing1.Name = "viewNothing1";
            this.viewNothing1.Size = new System.Drawing.Size(74, 15);
            this.viewNothing1.TabIndex = 1;
            this.viewNothing1.Text = "viewNothing1";
            // 
            // viewAssembly1
            // 
            this.viewAssembly1.BackColor = System.Drawing.Color.White;
            this.viewAssembly1.FullRowSelect = true;
            this.viewAssembly1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.viewAssembly1.HideSelection = false;
            this.viewAssembly1.Location = new System.Drawing.Point(36, 41);
            this.viewAssembly1.Name = "viewAssembly1";
            this.viewAssembly1.Size = new System.Drawing.Size(121, 97);
            this.viewAssembly1.TabIndex = 0;
            this.viewAssembly1.UseCompatibleStateImageBehavior = false;
            this.viewAssembly1.View = System.Windows.Forms.View.Details;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "OTypeAssembly.bmp");
            this.imageList1.Images.SetKeyName(1, "OTypeNamespace.bmp");
            this.imageList1.Images.SetKeyName(2, "OTypeFolder.bmp");
            this.imageList1.Images.SetKeyName(3, "OTypeFolderOpened.bmp");
            this.imageList1.Images.SetKeyName(4, "OTypeClassPublic.bmp");
            this.imageList1.Images.SetKeyName(5, "OTypeClassPrivate.bmp");
            this.imageList1.Images.SetKeyName(6, "OTypeClassProtected.bmp");
            this.imageList1.Images.SetKeyName(7, "OTypeClassInternal.bmp");
            this.imageList1.Images.SetKeyName(8, "OTypeStructurePublic.bmp");
            this.imageList1.Images.SetKeyName(9, "OTypeStructurePrivate.bmp");
            this.imageList1.Images.SetKeyName(10, "OTypeStructureProtected.bmp");
            this.imageList1.Images.SetKeyName(11, "OTypeStructureInternal.bmp");
            this.imageList1.Images.SetKeyName(12, "OTypeInterfacePublic.bmp");
            this.imageList1.Images.SetKeyName(13, "OTypeInterfacePrivate.bmp");
            this.imageList1.Images.SetKeyName(14, "OTypeInterfaceProtected.bmp");
            this.imageList1.Images.SetKeyName(15, "OTypeInterfaceInternal.bmp");
            this.imageList1.Images.SetKeyName(16, "OTypeDelegatePublic.bmp");
            this.imageList1.Images.SetKeyName(17, "OTypeDelegatePrivate.bmp");
            this.imageList1.Images.SetKeyName(18, "OTypeDelegateProtected.bmp");
            this.imageList1.Images.SetKeyName(19, "OTypeDelegateInternal.bmp");
            this.imageList1.Images.SetKeyName(20, "OTypeEnumPublic.bmp");
            this.imageList1.Images.SetKeyName(21, "OTypeEnumPrivate.bmp");
            this.imageList1.Images.SetKeyName(22, "OTypeEnumProtected.bmp");
            this.imageList1.Images.SetKeyName(23, "OTypeEnumInternal.bmp");
            this.imageList1.Images.SetKeyName(24, "OTypeEnumValue.bmp");
            this.imageList1.Images.SetKeyName(25, "OTypeEventPublic.bmp");
            this.imageList1.Images.SetKeyName(26, "OTypeEventPrivate.bmp");
            this.imageList1.Images.SetKeyName(27, "OTypeEventProtected.bmp");
            this.imageList1.Images.SetKeyName(28, "OTypeEventInternal.bmp");
            this.imageList1.Images.SetKeyName(29, "OTypeConstPublic.bmp");
            this.imageList1.Images.SetKeyName(30, "OTypeConstPrivate.bmp");
            this.imageList1.Images.SetKeyName(31, "OTypeConstProtected.bmp");
            this.imageList1.Images.SetKeyName(32, "OTypeConstInternal.bmp");
            this.imageList1.Images.SetKeyName(33, "OTypeMemberPublic.bmp");
            this.imageList1.Images.SetKeyName(34, "OTypeMemberPrivate.bmp");
            this.imageList1.Images.SetKeyName(35, "OTypeMemberProtected.bmp");
            this.imageList1.Images.SetKeyName(36, "OTypeMemberInternal.bmp");
            this.imageList1.Images.SetKeyName(37, "OTypeMethodPublic.bmp");
            this.imageList1.Images.SetKeyName(38, "OTypeMethodPrivate.bmp");
            this.imageList1.Images.SetKeyName(39, "OTypeMethodProtected.bmp");
            this.imageList1.Images.SetKeyName(40, "OTypeMethodInternal.bmp");
            this.imageList1.Images.SetKeyName(41, "OTypePropertyPublic.bmp");
            this.imageList1.Images.SetKeyName(42, "OTypePropertyPrivate.bmp");
            this.imageList1.Images.SetKeyName(43, "OTypePropertyProtected.bmp");
            this.imageList1.Images.SetKeyName(44, "OTypePropertyInternal.bmp");
            // 
            // ObjectBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ObjectBrowser";
            this.Size = new System.Drawing.Size(800, 600);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStructure.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Designer

        #region Variables
        /// <summary>
        /// Owns the context menu and the image list, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the file path of each added assembly in the order it was added, and may contain
        /// repeats. The resolve handler probes the directory of each entry in that order.
        /// </summary>
        private List<string> m_arAssemblyPaths = new List<string>();
        /// <summary>
        /// Holds the most recently added assembly.
        /// </summary>
        private Assembly m_oAssembly = null;
        #endregion Variables

        #region Constructor(s)
        /// <summary>
        /// The constructor runs the designer setup, then docks every view to fill and gives the
        /// tree and the type view the shared image list.
        /// </summary>
        public ObjectBrowser()
        {
            InitializeComponent();
            this.SuspendLayout();

            viewStructure1.Dock = DockStyle.Fill;
            viewStructure1.FullRowSelect = true;
            viewStructure1.HideSelection = false;
            viewStructure1.SetImageList(imageList1);
            viewStructure1.BeforeSelect += new TreeViewCancelEventHandler(viewStructure1_BeforeSelect);
            viewStructure1.BeforeExpand += new TreeViewCancelEventHandler(viewStructure1_BeforeExpand);
            // Collapse events reuse the expand handler, which reads e.Action to pick the open or
            // the closed folder image.
            viewStructure1.BeforeCollapse += new TreeViewCancelEventHandler(viewStructure1_BeforeExpand);

            viewAssembly1.Dock = DockStyle.Fill;

            viewType1.Dock = DockStyle.Fill;
            viewType1.SetImageList(imageList1);

            viewNothing1.Dock = DockStyle.Fill;
            viewNothing1.Text = "";
            viewNothing1.AutoSize = false;
            // Brings the empty view to the front so it is what shows before any node is selected.
            viewNothing1.BringToFront();

            AppDomain oCurrent = AppDomain.CurrentDomain;
            oCurrent.AssemblyResolve += new ResolveEventHandler(resolveAssemblyEventHandler);

            this.ResumeLayout();
        }
        #endregion

        #region Event(s)
        /// <summary>
        /// A node whose Tag is missing or is not exactly a TreeNodeTag shows the empty view. The
        /// exact GetType comparison means a subclass of TreeNodeTag also lands here.
        /// </summary>
        protected void viewStructure1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == null ||
                e.Node.Tag == null ||
                e.Node.Tag.GetType() != typeof(TreeNodeTag))
            {
                ViewNodeFolder();
                return;
            }

            TreeNodeTag oTag = (TreeNodeTag)e.Node.Tag;
            ViewNode(e.Node, oTag);
        }
        /// <summary>
        /// Only Folder nodes change their icon: the opened folder on expand and the closed folder
        /// on collapse. Both the normal and the selected image are set so the icon stays the same
        /// when the node is selected.
        /// </summary>
        protected void viewStructure1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == null ||
                e.Node.Tag == null ||
                e.Node.Tag.GetType() != typeof(TreeNodeTag))
                return;

            TreeNodeTag oTag = (TreeNodeTag)e.Node.Tag;
            if (oTag.Type != TreeNodeTag.Types.Folder)
                return;

            if ((e.Action & TreeViewAction.Expand) == TreeViewAction.Expand)
                e.Node.ImageIndex = e.Node.SelectedImageIndex = ObjectBrowser.c_nImageFolderOpened;
            else
                e.Node.ImageIndex = e.Node.SelectedImageIndex = ObjectBrowser.c_nImageFolder;
        }
        /// <summary>
        /// Handles dependency loads that the runtime cannot satisfy by itself. It reduces the
        /// requested display name to a file name and returns the first file of that name found in
        /// the directory of any added assembly, in order. If nothing matches, it returns null and
        /// the runtime reports the load as failed.
        /// </summary>
        private Assembly resolveAssemblyEventHandler(object sender, ResolveEventArgs args)
        {
            try
            {
                for (int nIndex = 0; nIndex < m_arAssemblyPaths.Count; nIndex++)
                {
                    string sDirectory = Path.GetDirectoryName(m_arAssemblyPaths[nIndex]);
                    string sFileName = args.Name;
                    if (sFileName.IndexOf(',') >= 0)
                        sFileName = sFileName.Substring(0, sFileName.IndexOf(',')) + ".dll";
                    if (File.Exists(Path.Combine(sDirectory, sFileName)))
                        return Assembly.LoadFrom(Path.Combine(sDirectory, sFileName));
                }
            }
            catch { }
            // An exception, from a bad path or from LoadFrom, ends the search and also falls
            // through to null.
            return null;
        }
        #endregion Event(s)

        #region Method(s)
        #region Public
        /// <summary>
        /// Stores the assembly as the current one and records its location for the resolve handler.
        /// Failures while recording the path or adding the probe directory are swallowed, so the
        /// assembly still reaches the tree.
        /// </summary>
        public void AddAssembly(Assembly oAssembly)
        {
            m_oAssembly = oAssembly;

            try
            {
                m_arAssemblyPaths.Add(oAssembly.Location);
                AppDomain.CurrentDomain.AppendPrivatePath(Path.GetDirectoryName(oAssembly.Location));
            }
            catch { }

            viewStructure1.AddAssembly(m_oAssembly, oAssembly.Location);
            // Selects the last root node, which raises BeforeSelect and so shows that node's
            // detail view.
            if (viewStructure1.Nodes.Count > 0)
            {
                viewStructure1.SelectedNode = viewStructure1.Nodes[viewStructure1.Nodes.Count - 1];
            }
        }
        /// <summary>
        /// Unlike the Assembly overload, this path is not wrapped in try, so errors from
        /// AppendPrivatePath or the loader reach the caller. It also does not select the new node.
        /// The path is recorded before loading, so the resolve handler can already probe its
        /// directory while the load runs.
        /// </summary>
        public void AddAssembly(string sAssemblyFilePath)
        {
            m_arAssemblyPaths.Add(sAssemblyFilePath);

            AssemblyLoader oLoader = new AssemblyLoader();
            AppDomain.CurrentDomain.AppendPrivatePath(Path.GetDirectoryName(sAssemblyFilePath));
            m_oAssembly = oLoader.LoadAssembly(sAssemblyFilePath);

            viewStructure1.AddAssembly(m_oAssembly, sAssemblyFilePath);
        }
        /// <summary>
        /// Removes only the tree nodes. The recorded paths and m_oAssembly stay, so the resolve
        /// handler keeps probing directories of assemblies added earlier.
        /// </summary>
        public void Clear()
        {
            viewStructure1.Nodes.Clear();
        }
        /// <summary>
        /// A Tab with no modifier moves focus from any other control to the tree, or from the tree
        /// to the front detail view, and returns true to show the key was consumed. Any other key
        /// returns false and is left to the caller.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (oEventArgs.KeyCode == Keys.Tab &&
                oEventArgs.Control == false &&
                oEventArgs.Alt == false &&
                oEventArgs.Shift == false)
            {
                oEventArgs.Handled = true;

                if (viewStructure1.Focused == false)
                {
                    viewStructure1.Select();
                    viewStructure1.Focus();
                }
                else
                {
                    // Controls[0] is the front-most view after BringToFront. When the empty view
                    // is in front, neither branch matches and focus stays on the tree.
                    if (splitContainer1.Panel2.Controls.Count > 0)
                    {
                        if (splitContainer1.Panel2.Controls[0] == viewAssembly1)
                        {
                            viewAssembly1.Select();
                            viewAssembly1.Focus();
                        }
                        else if (splitContainer1.Panel2.Controls[0] == viewType1)
                        {
                            viewType1.Select();
                            viewType1.Focus();
                        }
                    }
                }
                return true;
            }
            return false;
        }
        #endregion Public
        #region Options
        /// <summary>
        /// Returns false only when the "ObjectBrowser" section is missing. An exception while
        /// reading or applying the value is swallowed and still returns true. The value 50 is used
        /// when the key is absent.
        /// </summary>
        public bool OptionsLoad(SE.Classes.Options oOptionsRoot)
        {
            try
            {
                SE.Classes.Options oOptions = oOptionsRoot.GetOptions("ObjectBrowser");
                if (null == oOptions)
                    return false;

                splitContainer1.SetSplitter(oOptions.GetValueInt("SplitterDistance", 50));
            }
            catch { }
            return true;
        }
        /// <summary>
        /// Uses the same return rules as OptionsLoad and writes the current splitter value under
        /// the key that OptionsLoad reads.
        /// </summary>
        public bool OptionsSave(SE.Classes.Options oOptionsRoot)
        {
            try
            {
                SE.Classes.Options oOptions = oOptionsRoot.GetOptions("ObjectBrowser");
                if (null == oOptions)
                    return false;

                oOptions.SetValueDouble("SplitterDistance", splitContainer1.GetSplitter());
            }
            catch { }
            return true;
        }
        #endregion Options
        #endregion Method(s)

        #region ViewNode
        #region Update(s)
        /// <summary>
        /// Dispatches on the tag's Type. A type matching no branch leaves the current view
        /// unchanged, and any exception from a view shows the empty view instead. The as casts pass
        /// null when the tag's Object is of another type, which leaves the view to decide.
        /// </summary>
        private void ViewNode(TreeNode oNode, TreeNodeTag oNodeTag)
        {
            try
            {
                if (oNodeTag.Type == TreeNodeTag.Types.Assembly)
                    ViewNodeAssembly(oNodeTag.Object as Assembly, oNodeTag.Value);
                else if (oNodeTag.Type == TreeNodeTag.Types.Folder)
                    ViewNodeFolder();
                else if (oNodeTag.Type == TreeNodeTag.Types.Type)
                    ViewNodeType(oNodeTag.Object as Type);
                else if (oNodeTag.Type == TreeNodeTag.Types.Namespace)
                    ViewNodeNamespace(oNode, oNodeTag.Object as Assembly);
            }
            catch { ViewNodeFolder(); }
        }
        #endregion Update(s)

        #region View(s)
        /// <summary>
        /// Each view's Set method returns false when it cannot show the item, and the empty view is
        /// then brought forward instead.
        /// </summary>
        private void ViewNodeAssembly(Assembly oAssembly, string sAssemblyPath)
        {
            if (viewAssembly1.SetAssembly(oAssembly, sAssemblyPath, null))
                viewAssembly1.BringToFront();
            else
                viewNothing1.BringToFront();
        }
        private void ViewNodeFolder()
        {
            viewNothing1.BringToFront();
        }
        private void ViewNodeType(Type oType)
        {
            if (viewType1.SetType(oType))
                viewType1.BringToFront();
            else
                viewNothing1.BringToFront();
        }
        /// <summary>
        /// The namespace is identified by the node's display text, together with the assembly in
        /// the tag.
        /// </summary>
        private void ViewNodeNamespace(TreeNode oNode, Assembly oAssembly)
        {
            if (viewAssembly1.SetNamespace(oAssembly, oNode.Text))
                viewAssembly1.BringToFront();
            else
                viewNothing1.BringToFront();
        }
        #endregion View(s)
        #endregion ViewNode

        #region Context menus

        #region Structure
        /// <summary>
        /// BeginUpdate and EndUpdate suppress repainting while the node's whole subtree expands.
        /// The guard skips the action when nothing is selected.
        /// </summary>
        private void contextMenuStructureExpandSelected_Click(object sender, EventArgs e)
        {
            if (null != viewStructure1.SelectedNode)
            {
                viewStructure1.BeginUpdate();
                viewStructure1.SelectedNode.ExpandAll();
                viewStructure1.EndUpdate();
            }
        }
        /// <summary>
        /// The node-count guard skips the update pair on an empty tree.
        /// </summary>
        private void contextMenuStructureExpandAll_Click(object sender, EventArgs e)
        {
            if (viewStructure1.Nodes.Count > 0)
            {
                viewStructure1.BeginUpdate();
                viewStructure1.ExpandAll();
                viewStructure1.EndUpdate();
            }
        }
        private void contextMenuStructureCollapseSelected_Click(object sender, EventArgs e)
        {
            if (null != viewStructure1.SelectedNode)
            {
                viewStructure1.BeginUpdate();
                // Passing false collapses the child nodes too, not just the selected node.
                viewStructure1.SelectedNode.Collapse(false);
                viewStructure1.EndUpdate();
            }
        }
        private void contextMenuStructureCollapseAll_Click(object sender, EventArgs e)
        {
            if (viewStructure1.Nodes.Count > 0)
            {
                viewStructure1.BeginUpdate();
                viewStructure1.CollapseAll();
                viewStructure1.EndUpdate();
            }
        }
        #endregion Structure
        #endregion Context menus

        #region Helpers

        /// <summary>
        /// Starts from the Public slot of the type's kind, then adds an offset for nested
        /// accessibility: private is plus 1, protected is plus 2, and internal, protected internal
        /// or private protected is plus 3. For example, a nested private class gives 4 + 1 = 5, and
        /// a nested protected internal struct gives 8 + 3 = 11.
        /// </summary>
        public static int GetTypeImage(System.Type oType)
        {
            int nResult = -1;

            //-------------------------
            //  Base value
            //-------------------------

            if (oType.IsInterface)
            {
                // A non-public interface that is not nested goes straight to the Internal slot. A
                // nested one starts from Public so the offset below applies.
                if (oType.IsPublic)
                    nResult = ObjectBrowser.c_nImageTypeInterfacePublic;
                else
                    nResult = oType.IsNested ? ObjectBrowser.c_nImageTypeInterfacePublic : ObjectBrowser.c_nImageTypeInterfaceInternal;
            }
            else if (oType.IsEnum)
            {
                // Enums are tested before IsValueType because every enum is also a value type.
                nResult = ObjectBrowser.c_nImageTypeEnumPublic;
            }
            else if (oType.IsClass)
            {
                // Delegates are classes, so they are told apart by deriving from System.Delegate.
                if (oType.IsSubclassOf(typeof(System.Delegate)))
                {
                    nResult = ObjectBrowser.c_nImageTypeDelegatePublic;
                }
                else
                {
                    nResult = ObjectBrowser.c_nImageTypeClassPublic;
                }
            }
            else if (oType.IsValueType)
            {
                nResult = ObjectBrowser.c_nImageTypeStructurePublic;
            }
            else
            {
                // A type matching none of the kinds returns -1 at once, with no offset added.
                return -1;
            }

            //-------------------------
            //  Secondary value
            //-------------------------

            if (oType.IsNestedPrivate)
                nResult += 1;
            else if (oType.IsNestedFamily)
                nResult += 2;
            else if (oType.IsNestedAssembly || oType.IsNestedFamANDAssem || oType.IsNestedFamORAssem)
                nResult += 3;

            return nResult;
        }

        #endregion Helpers

        /// <summary>
        /// Counts the root nodes of the structure tree.
        /// </summary>
        public int AssembliesCount
        {
            get { return viewStructure1.Nodes.Count; }
        }
    }

    #endregion ObjectBrowser
}
