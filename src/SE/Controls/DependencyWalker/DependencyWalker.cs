/*
 * Shows a tree of a library's dependencies on the left and the details of the selected node on the
 * right, and can raise an event that passes a selected file on for inspection. Selecting a tree
 * node first collects the paths of all nodes below it, then fills the details pane with those
 * paths and the node's loaded assembly or its name and path. The context menu expands or collapses
 * the tree, or raises AssemblyOpened. Callers add files, clear the panel, route Tab key presses
 * through ProcessKeyDown, and store the splitter position in saved options.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SE.Classes;
using SE.Controls.Strips;

namespace SE.Controls.DependencyWalker
{
    public class DependencyWalker : UserControl
    {
        /// <summary>
        /// Holds the context menu, which InitializeComponent creates with this container, so
        /// disposing the container in Dispose also releases the menu.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SplitContainer splitContainer1;
        private ViewDependencies viewDependencies1;
        private SE.Controls.ObjectBrowser.Views.Assembly.ViewAssembly viewAssembly1;
        private ContextMenuStripCustom contextMenuDepends;
        private ToolStripMenuItem contextMenuDependsInspectFile;
        private ToolStripSeparator contextMenuDependsSep1;
        private ToolStripMenuItem contextMenuDependsExpandSelected;
        private ToolStripMenuItem contextMenuDependsExpandAll;
        private ToolStripSeparator contextMenuDependsSep2;
        private ToolStripMenuItem contextMenuDependsCollapseSelected;
        private ToolStripMenuItem contextMenuDependsCollapseAll;

        #region Event AssemblyOpenedHandler

        public delegate void AssemblyOpenedHandler(string sAssemblyPath);
        /// <summary>
        /// Raised with the selected node's file path when Inspect Selected File is chosen; it stays
        /// null until a caller subscribes, and until then OnAssemblyOpened does nothing.
        /// </summary>
        public event AssemblyOpenedHandler AssemblyOpened = null;

        #endregion

        #region Construction

        public DependencyWalker()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because the tree is created there; handling
            // BeforeSelect lets the details pane change before the new node is shown as selected.
            viewDependencies1.BeforeSelect += 
                new TreeViewCancelEventHandler(viewDependencies1_BeforeSelect);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Construction

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new SplitContainer();
            this.viewDependencies1 = new ViewDependencies();
            this.contextMenuDepends = new ContextMenuStripCustom(this.components);
            this.contextMenuDependsInspectFile = new ToolStripMenuItem();
            this.contextMenuDependsSep1 = new ToolStripSeparator();
            this.contextMenuDependsExpandSelected = new ToolStripMenuItem();
            this.contextMenuDependsExpandAll = new ToolStripMenuItem();
            this.contextMenuDependsSep2 = new ToolStripSeparator();
            this.contextMenuDependsCollapseSelected = new ToolStripMenuItem();
            this.contextMenuDependsCollapseAll = new ToolStripMenuItem();
            this.viewAssembly1 = new SE.Controls.ObjectBrowser.Views.Assembly.ViewAssembly();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuDepends.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.viewDependencies1);
            this.splitContainer1.Panel2.Controls.Add(this.viewAssembly1);
            this.splitContainer1.Size = new Size(600, 300);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.TabStop = false;
            // 
            // viewDependencies1
            // 
            this.viewDependencies1.ContextMenuStrip = this.contextMenuDepends;
            this.viewDependencies1.Dock = DockStyle.Fill;
            this.viewDependencies1.FullRowSelect = true;
            this.viewDependencies1.HideSelection = false;
            this.viewDependencies1.ImageIndex = 0;
            this.viewDependencies1.Location = new Point(0, 0);
            this.viewDependencies1.Name = "viewDependencies1";
            this.viewDependencies1.SelectedImageIndex = 0;
            this.viewDependencies1.Size = new Size(300, 300);
            this.viewDependencies1.TabIndex = 1;
            // 
            // contextMenuDepends
            // 
            this.contextMenuDepends.Items.AddRange(new ToolStripItem[] {
                this.contextMenuDependsInspectFile,
                this.contextMenuDependsSep1,
                this.contextMenuDependsExpandSelected,
                this.contextMenuDependsExpandAll,
                this.contextMenuDependsSep2,
                this.contextMenuDependsCollapseSelected,
                this.contextMenuDependsCollapseAll});
            this.contextMenuDepends.Name = "contextMenuStructure";
            this.contextMenuDepends.Size = new Size(185, 126);
            // 
            // contextMenuDependsInspectFile
            // 
            this.contextMenuDependsInspectFile.Name = "contextMenuDependsInspectFile";
            this.contextMenuDependsInspectFile.Size = new Size(184, 22);
            this.contextMenuDependsInspectFile.Text = "Inspect Selected File";
            this.contextMenuDependsInspectFile.Click += 
                new EventHandler(this.contextMenuDependsOpenInObjectBrowser_Click);
            // 
            // contextMenuDependsSep1
            // 
            this.contextMenuDependsSep1.Name = "contextMenuDependsSep1";
            this.contextMenuDependsSep1.Size = new Size(181, 6);
            // 
            // contextMenuDependsExpandSelected
            // 
            this.contextMenuDependsExpandSelected.Name = "contextMenuDependsExpandSelected";
            this.contextMenuDependsExpandSelected.Size = new Size(184, 22);
            this.contextMenuDependsExpandSelected.Text = "Expand Selected";
            this.contextMenuDependsExpandSelected.Click += 
                new EventHandler(this.contextMenuDependsExpandSelected_Click);
            // 
            // contextMenuDependsExpandAll
            // 
            this.contextMenuDependsExpandAll.Name = "contextMenuDependsExpandAll";
            this.contextMenuDependsExpandAll.Size = new Size(184, 22);
            this.contextMenuDependsExpandAll.Text = "Expand All";
            this.contextMenuDependsExpandAll.Click += 
                new EventHandler(this.contextMenuDependsExpandAll_Click);
            // 
            // contextMenuDependsSep2
            // 
            this.contextMenuDependsSep2.Name = "contextMenuDependsSep2";
            this.contextMenuDependsSep2.Size = new Size(181, 6);
            // 
            // contextMenuDependsCollapseSelected
            // 
            this.contextMenuDependsCollapseSelected.Name = "contextMenuDependsCollapseSelected";
            this.contextMenuDependsCollapseSelected.Size = new Size(184, 22);
            this.contextMenuDependsCollapseSelected.Text = "Collapse Selected";
            this.contextMenuDependsCollapseSelected.Click += 
                new EventHandler(this.contextMenuDependsCollapseSelected_Click);
            // 
            // contextMenuDependsCollapseAll
            // 
            this.contextMenuDependsCollapseAll.Name = "contextMenuDependsCollapseAll";
            this.contextMenuDependsCollapseAll.Size = new Size(184, 22);
            this.contextMenuDependsCollapseAll.Text = "Collapse All";
            this.contextMenuDependsCollapseAll.Click += 
                new EventHandler(this.contextMenuDependsCollapseAll_Click);
            // 
            // viewAssembly1
            // 
            this.viewAssembly1.Dock = DockStyle.Fill;
            this.viewAssembly1.FullRowSelect = true;
            this.viewAssembly1.HeaderStyle = ColumnHeaderStyle.None;
            this.viewAssembly1.HideSelection = false;
            this.viewAssembly1.Location = new Point(0, 0);
            this.viewAssembly1.Name = "viewAssembly1";
            this.viewAssembly1.Size = new Size(296, 300);
            this.viewAssembly1.TabIndex = 0;
            this.viewAssembly1.UseCompatibleStateImageBehavior = false;
            this.viewAssembly1.View = View.Details;
            // 
            // DependencyWalker
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DependencyWalker";
            this.Size = new Size(600, 300);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuDepends.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Events

        private void viewDependencies1_BeforeSelect(object sender, 
            TreeViewCancelEventArgs e)
        {
            // Only nodes whose tag is exactly TreeNodeTag are handled; a derived type or any other
            // tag leaves the details pane unchanged.
            if (e.Node == null || e.Node.Tag == null || 
                e.Node.Tag.GetType() != typeof(ViewDependencies.TreeNodeTag)) 
                return;

            ViewDependencies.TreeNodeTag oNodeTag =
                e.Node.Tag as ViewDependencies.TreeNodeTag;

            // e.Node is the node about to become selected, so the paths gathered here come from
            // its descendants.
            List<string> oReferences = GetAllReferences(e.Node);

            // A loaded assembly object is preferred; otherwise the name and path are passed, and
            // when either of them is empty the pane is cleared.
            if (null != oNodeTag.Assembly) viewAssembly1.SetAssembly(
                oNodeTag.Assembly, oNodeTag.Path, oReferences);
            else
            {
                if (oNodeTag.Name.Length > 0 && oNodeTag.Path.Length > 0)
                    viewAssembly1.SetAssembly(
                        oNodeTag.Name, oNodeTag.Path, oReferences);
                else viewAssembly1.SetNothing();
            }
        }

        private void contextMenuDependsOpenInObjectBrowser_Click(
            object sender, EventArgs e)
        {
            OnAssemblyOpened();
        }

        private void contextMenuDependsExpandSelected_Click(object sender, 
            EventArgs e)
        {
            if (null != viewDependencies1.SelectedNode)
            {
                // BeginUpdate and EndUpdate stop the tree from repainting while many nodes change,
                // then redraw it once.
                viewDependencies1.BeginUpdate();
                viewDependencies1.SelectedNode.ExpandAll();
                viewDependencies1.EndUpdate();
            }
        }

        private void contextMenuDependsExpandAll_Click(object sender, 
            EventArgs e)
        {
            if (viewDependencies1.Nodes.Count > 0)
            {
                viewDependencies1.BeginUpdate();
                viewDependencies1.ExpandAll();
                viewDependencies1.EndUpdate();
            }
        }

        private void contextMenuDependsCollapseSelected_Click(object sender, 
            EventArgs e)
        {
            if (null != viewDependencies1.SelectedNode)
            {
                viewDependencies1.BeginUpdate();
                // Passing false also collapses every child node, so expanding the selected node
                // again later shows its children folded.
                viewDependencies1.SelectedNode.Collapse(false);
                viewDependencies1.EndUpdate();
            }
        }

        private void contextMenuDependsCollapseAll_Click(object sender, 
            EventArgs e)
        {
            if (viewDependencies1.Nodes.Count > 0)
            {
                viewDependencies1.BeginUpdate();
                viewDependencies1.CollapseAll();
                viewDependencies1.EndUpdate();
            }
        }

        #endregion // Events

        #region Properties

        public int ItemsCount { get { return viewDependencies1.Nodes.Count; } }

        /// <summary>
        /// Focused is true only for the control that holds focus itself, so each child view is
        /// checked as well.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                if (this.Focused) return true;
                if (viewDependencies1.Focused) return true;
                if (viewAssembly1.Focused) return true;

                return false;
            }
        }

        #endregion

        #region Operattions

        public bool AddFile(string sFilePath)
        {
            return viewDependencies1.AddAssembly(sFilePath);
        }

        /// <summary>
        /// Always returns true; clearing both the tree and the details pane leaves no details shown
        /// for a node that no longer exists.
        /// </summary>
        public bool Clear()
        {
            viewDependencies1.Nodes.Clear();
            viewAssembly1.SetNothing();
            return true;
        }

        /// <summary>
        /// Plain Tab with no modifier moves focus to the tree unless the tree already has it, in
        /// which case focus moves to the details list. The key is then marked handled and true is
        /// returned, so the caller can stop its own processing. Any other key returns false.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (oEventArgs.KeyCode == Keys.Tab)
                if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift)
                {
                    oEventArgs.Handled = true;

                    if (!viewDependencies1.Focused) 
                    { 
                        viewDependencies1.Select(); 
                        viewDependencies1.Focus(); 
                    }
                    else
                    {
                        viewAssembly1.Select();
                        viewAssembly1.Focus();
                    }

                    return true;
                }

            return false;
        }

        #endregion // Operattions

        #region Misc Options

        /// <summary>
        /// Returns false only when the DependencyWalker section is missing; any exception while
        /// reading is swallowed and true is still returned.
        /// </summary>
        public bool OptionsLoad(Options oOptionsRoot)
        {
            try
            {
                Options oOptions;

                oOptions = oOptionsRoot.GetOptions("DependencyWalker");
                if (null == oOptions) return false;

                splitContainer1.SetSplitter(
                    oOptions.GetValueInt("SplitterDistance", 50));
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Follows the same contract as OptionsLoad: false for a missing section, and true
        /// otherwise, including after a swallowed exception.
        /// </summary>
        public bool OptionsSave(Options oOptionsRoot)
        {
            try
            {
                Options oOptions;

                oOptions = oOptionsRoot.GetOptions("DependencyWalker");
                if (null == oOptions) return false;

                oOptions.SetValueDouble("SplitterDistance", 
                    splitContainer1.GetSplitter());
            }
            catch { }

            return true;
        }

        #endregion

        #region Private

        /// <summary>
        /// Raises AssemblyOpened only when it has subscribers, the selected node's tag is exactly
        /// TreeNodeTag and its path is not empty; in every other case it returns silently.
        /// </summary>
        public void OnAssemblyOpened()
        {
            if (null == AssemblyOpened) return;
            if (viewDependencies1.SelectedNode == null ||
                null == viewDependencies1.SelectedNode.Tag) return;
            if (viewDependencies1.SelectedNode.Tag.GetType() != 
                typeof(ViewDependencies.TreeNodeTag)) return;

            ViewDependencies.TreeNodeTag oTag =
                viewDependencies1.SelectedNode.Tag as ViewDependencies.TreeNodeTag;
            if (oTag.Path.Length < 1) return;

            AssemblyOpened(oTag.Path); ;
        }

        /// <summary>
        /// Collects the paths of all descendants of oNode, depth first. A child whose tag is not
        /// exactly TreeNodeTag, or whose path is empty, is skipped together with its whole subtree.
        /// </summary>
        private List<string> GetAllReferences(TreeNode oNode)
        {
            List<string> oResult = new List<string>();

            if (oNode == null || oNode.Nodes.Count < 1) return oResult;
            for (int i = 0; i < oNode.Nodes.Count; i++)
            {
                if (oNode.Nodes[i].Tag == null || 
                    oNode.Nodes[i].Tag.GetType() != 
                        typeof(ViewDependencies.TreeNodeTag)) 
                    continue;

                ViewDependencies.TreeNodeTag oTag = 
                    oNode.Nodes[i].Tag as ViewDependencies.TreeNodeTag;
                if (oTag.Path.Length < 1) continue;

                oResult.Add(oTag.Path);
                oResult.AddRange(GetAllReferences(oNode.Nodes[i]));
            }

            // Sorting puts equal paths next to each other, so the backward pass can drop repeats
            // that differ only in case. Walking from the end keeps the indices still to be visited
            // from shifting. For example, children x.dll (which has a child y.dll) and Y.dll give
            // x, y and Y; after sorting, one of y and Y is removed, which leaves two paths.
            oResult.Sort();
            for (int i = oResult.Count - 1; i > 0; i--) 
                if (string.Compare(oResult[i - 1], oResult[i], true) == 0)
                    oResult.RemoveAt(i);

            return oResult;
        }

        #endregion // Private
    }
}
