using System.ComponentModel;
using System.Windows.Forms;
namespace SE.Explorer.Tabs.FileManager.Panels.List
{
	public class PanelList : PanelBase
	{
		private IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labelBorder = new System.Windows.Forms.Label();
            this.statusView1 = new SE.Explorer.Tabs.FileManager.Panels.Status.StatusView();
            this.listViewItems = new SE.Explorer.Tabs.FileManager.Panels.List.ListViewFiles();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.contextMenuFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileView = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFileRename = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFileProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBorder
            // 
            this.labelBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBorder.BackColor = System.Drawing.SystemColors.Window;
            this.labelBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBorder.Location = new System.Drawing.Point(0, 0);
            this.labelBorder.Name = "labelBorder";
            this.labelBorder.Size = new System.Drawing.Size(428, 331);
            this.labelBorder.TabIndex = 5;
            // 
            // statusView1
            // 
            this.statusView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusView1.Location = new System.Drawing.Point(0, 331);
            this.statusView1.Name = "statusView1";
            this.statusView1.Size = new System.Drawing.Size(428, 32);
            this.statusView1.TabIndex = 6;
            // 
            // listViewItems
            // 
            this.listViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnSize,
            this.columnDate});
            this.listViewItems.ContextMenuStrip = this.contextMenuFile;
            this.listViewItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HideSelection = false;
            this.listViewItems.LabelEdit = true;
            this.listViewItems.Location = new System.Drawing.Point(2, 2);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.OwnerDraw = true;
            this.listViewItems.Size = new System.Drawing.Size(425, 328);
            this.listViewItems.TabIndex = 4;
            this.listViewItems.TabStop = false;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDoubleClick);
            this.listViewItems.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewItems_AfterLabelEdit);
            this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
            this.listViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDown);
            this.listViewItems.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewItems_BeforeLabelEdit);
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 200;
            // 
            // columnSize
            // 
            this.columnSize.Text = "Size";
            this.columnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnDate
            // 
            this.columnDate.Text = "Date Modified";
            this.columnDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnDate.Width = 130;
            // 
            // contextMenuFile
            // 
            this.contextMenuFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuFileOpen,
            this.contextMenuFileView,
            this.contextMenuFileSeparator1,
            this.contextMenuFileRename,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete,
            this.contextMenuFileSeparator2,
            this.contextMenuFileProperties});
            this.contextMenuFile.Name = "contextMenuFile";
            this.contextMenuFile.Size = new System.Drawing.Size(153, 192);
            this.contextMenuFile.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuFile_Opening);
            // 
            // contextMenuFileOpen
            // 
            this.contextMenuFileOpen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.contextMenuFileOpen.Name = "contextMenuFileOpen";
            this.contextMenuFileOpen.ShortcutKeyDisplayString = "";
            this.contextMenuFileOpen.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFileOpen.Text = "Open";
            this.contextMenuFileOpen.Click += new System.EventHandler(this.contextMenuFileOpen_Click);
            // 
            // contextMenuFileView
            // 
            this.contextMenuFileView.Name = "contextMenuFileView";
            this.contextMenuFileView.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFileView.Text = "View";
            // 
            // contextMenuFileSeparator1
            // 
            this.contextMenuFileSeparator1.Name = "contextMenuFileSeparator1";
            this.contextMenuFileSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // contextMenuFileRename
            // 
            this.contextMenuFileRename.Name = "contextMenuFileRename";
            this.contextMenuFileRename.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFileRename.Text = "Rename";
            this.contextMenuFileRename.Click += new System.EventHandler(this.contextMenuFileRename_Click);
            // 
            // contextMenuFileCopy
            // 
            this.contextMenuFileCopy.Name = "contextMenuFileCopy";
            this.contextMenuFileCopy.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFileCopy.Text = "Copy";
            this.contextMenuFileCopy.Click += new System.EventHandler(this.contextMenuFileCopy_Click);
            // 
            // contextMenuFileMove
            // 
            this.contextMenuFileMove.Name = "contextMenuFileMove";
            this.contextMenuFileMove.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFileMove.Text = "Move";
            this.contextMenuFileMove.Click += new System.EventHandler(this.contextMenuFileMove_Click);
            // 
            // contextMenuFileDelete
            // 
            this.contextMenuFileDelete.Name = "contextMenuFileDelete";
            this.contextMenuFileDelete.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFileDelete.Text = "Delete";
            this.contextMenuFileDelete.Click += new System.EventHandler(this.contextMenuFileDelete_Click);
            // 
            // contextMenuFileSeparator2
            // 
            this.contextMenuFileSeparator2.Name = "contextMenuFileSeparator2";
            this.contextMenuFileSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // contextMenuFileProperties
            // 
            this.contextMenuFileProperties.Name = "contextMenuFileProperties";
            this.contextMenuFileProperties.Size = new System.Drawing.Size(152, 22);
            this.contextMenuFileProperties.Text = "Properties";
            this.contextMenuFileProperties.Click += new System.EventHandler(this.contextMenuFileProperties_Click);
            // 
            // PanelList
            // 
            this.Controls.Add(this.statusView1);
            this.Controls.Add(this.listViewItems);
            this.Controls.Add(this.labelBorder);
            this.Name = "ViewFilesList";
            this.Size = new System.Drawing.Size(429, 364);
            this.contextMenuFile.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
        public SE.Explorer.Tabs.FileManager.Panels.List.Views.ViewTypes Type
        {
            get { return listViewItems.Type; }
            set { listViewItems.Type = value; }
        }
        #region Vars
        protected ListViewFiles listViewItems;
        private ColumnHeader columnName;
        private ColumnHeader columnSize;
        private ColumnHeader columnDate;
        private Label labelBorder;
        private SE.Explorer.Tabs.FileManager.Panels.Status.StatusView statusView1;
        private ContextMenuStrip contextMenuFile;
        private ToolStripMenuItem contextMenuFileOpen;
        private ToolStripMenuItem contextMenuFileView;
        private ToolStripSeparator contextMenuFileSeparator1;
        private ToolStripMenuItem contextMenuFileRename;
        private ToolStripMenuItem contextMenuFileCopy;
        private ToolStripMenuItem contextMenuFileMove;
        private ToolStripMenuItem contextMenuFileDelete;
        private ToolStripSeparator contextMenuFileSeparator2;
        private ToolStripMenuItem contextMenuFileProperties;
        protected bool m_bLabelEditing = false;
        protected string m_strPreviousSelection = "";
        protected int m_nItemIndent = 1;
        #endregion
        #region Init
        public PanelList()
        {
            InitializeComponent();
            this.listViewItems.OptionsLoad(SE.Explorer.Classes.Options.Main);
        }
        #endregion
        #region EventsWindows
        private void listViewItems_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.ExecuteOpenFile(null);
        }
        private void listViewItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.OnGotFocus(null);
        }
        private void listViewItems_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            if (!this.m_bLabelEditing)
            {
                e.CancelEdit = true;
            }
        }
        private void listViewItems_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            this.m_bLabelEditing = false;
            e.CancelEdit = true;
            if (e.Item < 0 || e.Item >= this.listViewItems.Items.Count || e.Label == null || e.Label.Length < 1)
            {
                return;
            }
            SE.IO.Items.ItemBase _itemSelected = this.listViewItems.Items[e.Item].Tag as SE.IO.Items.ItemBase;
            // do not change label if the name is the same
            if (_itemSelected.Names.Name.ToLower() == e.Label.ToLower())
            {
                return;
            }
            string _strItemFullName = _itemSelected.Names.FullName;
            string _strItemNewName = this.Item.Names.FullName + @"\" + e.Label;
            if (_itemSelected.ItemType == SE.IO.ItemTypes.File)
            {
                try
                {
                    System.IO.File.Move(_strItemFullName, _strItemNewName);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Failed to rename file");
                    return;
                }
            }
            else if (_itemSelected.ItemType == SE.IO.ItemTypes.Folder)
            {
                try
                {
                    System.IO.Directory.Move(_strItemFullName, _strItemNewName);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Failed to rename folder");
                    return;
                }
            }
            this.ItemSetFocused(e.Label);
        }
        private void listViewItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listViewItems.SelectedIndices.Count < 1)
            {
                return;
            }
            SE.IO.Items.ItemBase _item = this.listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase;
            if (_item == null)
            {
                return;
            }
            // if it's not .. then set item
            if (this.listViewItems.SelectedItems[0].Text != "..")
            {
                this.ItemSetCurrent(_item, false);
            }
            // else just update status
            else
            {
                this.ItemSetCurrent(this.Item, false);
            }
            this.UpdateStatus();
        }
        private void contextMenuFile_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                this.contextMenuFileView.Visible = false;
                if (this.listViewItems.SelectedIndices.Count != 1)
                {
                    return;
                }
                if (this.listViewItems.SelectedItems[0].Text == "..")
                {
                    return;
                }
                string _strItemFullName = (this.listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase).Names.FullName;
                SE.Explorer.Plugins.PluginsMenu.CreatePluginsMenu(this.contextMenuFileView.DropDownItems, _strItemFullName);
                this.contextMenuFileView.Visible = (this.contextMenuFileView.DropDownItems.Count > 0);
            }
            catch
            {
            }
        }
        private void contextMenuFileOpen_Click(object sender, System.EventArgs e)
        {
            this.ExecuteOpenFile(null);
        }
        private void contextMenuFileRename_Click(object sender, System.EventArgs e)
        {
            this.ItemRename();
        }
        private void contextMenuFileCopy_Click(object sender, System.EventArgs e)
        {
            SE.Explorer.Handlers.EventsManager.Main.FilesCopy();
        }
        private void contextMenuFileMove_Click(object sender, System.EventArgs e)
        {
            SE.Explorer.Handlers.EventsManager.Main.FilesMove();
        }
        private void contextMenuFileDelete_Click(object sender, System.EventArgs e)
        {
            SE.Explorer.Handlers.EventsManager.Main.FilesDelete();
        }
        private void contextMenuFileProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.listViewItems.SelectedIndices.Count != 1)
                {
                    return;
                }
                if (this.listViewItems.SelectedItems[0].Text == "..")
                {
                    return;
                }
                string _strItemFullName = (this.listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase).Names.FullName;
                SE.Explorer.Handlers.EventsManager.Main.ShowProperties(_strItemFullName);
            }
            catch
            {
            }
        }
        #endregion
        #region Operations - Public
        public override bool SetFocus()
        {
            this.listViewItems.Select();
            this.listViewItems.Focus();
            return true;
        }
        public override bool ProcessKeyDown(System.Windows.Forms.KeyEventArgs oEventArgs)
        {
            if (this.m_bLabelEditing)
            {
                return false;
            }
            if (oEventArgs.KeyCode == Keys.Return)
            {
                oEventArgs.Handled = true;
                this.ExecuteOpenFile(oEventArgs);
            }
            else if (oEventArgs.KeyCode == Keys.Insert)
            {
                oEventArgs.Handled = true;
                this.ExecuteItemSelect(oEventArgs);
            }
            else if (oEventArgs.KeyCode == Keys.OemPipe)
            {
                oEventArgs.Handled = true;
                this.OnKeyDown_Pipe(oEventArgs);
            }
            else if (oEventArgs.KeyCode == Keys.Subtract)
            {
                oEventArgs.Handled = true;
                this.OnKeyDown_Minus(oEventArgs);
            }
            else if (oEventArgs.KeyCode == Keys.Add)
            {
                oEventArgs.Handled = true;
                this.OnKeyDown_Plus(oEventArgs);
            }
            else if (oEventArgs.KeyCode == Keys.Multiply)
            {
                oEventArgs.Handled = true;
                this.OnKeyDown_Multiply(oEventArgs);
            }
            else
            {
                this.listViewItems.ProcessKeyDown(oEventArgs);
            }
            return oEventArgs.Handled;
        }
        public override void ItemGetSelected(System.Collections.Generic.List<string> arrSelectedItems)
        {
            base.ItemGetSelected(arrSelectedItems);
            if (arrSelectedItems.Count < 1)
            {
                if (listViewItems.SelectedIndices.Count == 1)
                {
                    if (listViewItems.SelectedItems[0].Text != "..")
                    {
                        arrSelectedItems.Add((listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase).Names.FullName);
                    }
                }
            }
        }
        public override void ItemSetFocused(string strItemName)
        {
            if (strItemName == null || strItemName.Length < 1)
            {
                return;
            }
            this.m_strPreviousSelection = strItemName;
            for (int i = 0; i < this.listViewItems.Items.Count; i++)
            {
                if (this.listViewItems.Items[i].Text == strItemName)
                {
                    this.listViewItems.SelectedIndex = i;
                    return;
                }
            }
        }
        public override void ItemGetFocused(ref string strFullName)
        {
            strFullName = "";
            if (this.listViewItems.SelectedIndices.Count == 1)
            {
                if (this.listViewItems.SelectedItems[0].Text == "..")
                {
                    strFullName = this.Item.Names.FullName;
                }
                else
                {
                    strFullName = (this.listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase).Names.FullName;
                }
            }
        }
        public override void ItemRename()
        {
            if (this.listViewItems.SelectedIndices.Count != 1)
            {
                return;
            }
            if (this.listViewItems.SelectedItems[0].Text == "..")
            {
                return;
            }
            this.m_bLabelEditing = true;
            this.listViewItems.SelectedItems[0].BeginEdit();
        }
        public override void ViewMoveUp()
        {
            this.m_strPreviousSelection = this.Item.Names.Label;
            base.ViewMoveUp();
        }
        public override void ViewRefresh()
        {
            if (this.m_bLabelEditing)
            {
                return;
            }
            if (this.m_strPreviousSelection.Length < 1)
            {
                if (listViewItems.SelectedIndices.Count == 1)
                {
                    this.m_strPreviousSelection = this.listViewItems.SelectedItems[0].Text;
                }
                else
                {
                    this.m_strPreviousSelection = "..";
                }
            }
            this.UpdateItems();
            if (this.Item.Updates.UpdateType != SE.IO.UpdateTypes.Started && this.Item.Updates.UpdateType != SE.IO.UpdateTypes.Updating)
            {
                this.m_strPreviousSelection = "";
            }
            base.ViewRefresh();
        }
        public override bool OptionsLoad(SE.Classes.Options oOptions)
        {
            this.listViewItems.OptionsLoad(SE.Explorer.Classes.Options.Main);
            this.statusView1.ExecuteOptionsLoad(oOptions);
            return base.OptionsLoad(oOptions);
        }
        public override bool OptionsSave(SE.Classes.Options oOptions)
        {
            this.statusView1.ExecuteOptionsSave(oOptions);
            return base.OptionsSave(oOptions);
        }
        #endregion
        #region Operations - Private
        protected void ExecuteOpenFile(System.Windows.Forms.KeyEventArgs oKeys)
        {
            if (this.listViewItems.SelectedIndices.Count != 1)
            {
                return;
            }
            SE.IO.Items.ItemBase _itemSelected = this.listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase;
            bool _bKeyShift = (oKeys != null ? oKeys.Shift : false);
            bool _bKeyAlt = (oKeys != null ? oKeys.Alt : false);
            if (_itemSelected.ItemType == SE.IO.ItemTypes.Folder ||
                _itemSelected.ItemType == SE.IO.ItemTypes.Drive ||
                _itemSelected.ItemType == SE.IO.ItemTypes.Network ||
                _itemSelected.ItemType == SE.IO.ItemTypes.Virtual)
            {
                if (_bKeyShift)
                {
                    System.Diagnostics.Process.Start("explorer.exe", _itemSelected.Names.FullName);
                    return;
                }
                else if (_bKeyAlt)
                {
                    SE.IO.File.ShellOperations _file = new SE.IO.File.ShellOperations();
                    _file.ShowPropertiesDiaog(_itemSelected.Names.FullName);
                    return;
                }
                else
                {
                    // select the parent item (.. indicates parent) prior to navigating down
                    if (this.listViewItems.SelectedItems[0].Text == "..")
                    {
                        this.m_strPreviousSelection = this.Item.Names.Label;
                    }
                    else
                    {
                        this.m_strPreviousSelection = "..";
                    }
                    this.ItemSetCurrent(_itemSelected, true);
                }
            }
            else if (_itemSelected.ItemType == SE.IO.ItemTypes.File)
            {
                if (_bKeyAlt)
                {
                    SE.IO.File.ShellOperations _file = new SE.IO.File.ShellOperations();
                    _file.ShowPropertiesDiaog(_itemSelected.Names.FullName);
                    return;
                }
                else
                {
                    SE.IO.File.ProcessLauncher.Launch(_itemSelected.Names.FullName);
                }
            }
        }
        protected void ExecuteItemSelect(System.Windows.Forms.KeyEventArgs e)
        {
            // toggle item selection on Insert key
            if (this.listViewItems.SelectedIndices.Count != 1)
            {
                return;
            }
            if (this.listViewItems.SelectedItems[0].Text == "..")
            {
                return;
            }
            if (this.listViewItems.SelectedItems[0].IndentCount != this.m_nItemIndent)
            {
                return;
            }
            SE.IO.Items.ItemBase _itemSelected = this.listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase;
            _itemSelected.Attributes.Selected = !_itemSelected.Attributes.Selected;
            if (!this.SelectListItemOffset(1))
            {
                this.UpdateStatus();
            }
            this.listViewItems.Invalidate();
        }
        protected void OnKeyDown_Pipe(System.Windows.Forms.KeyEventArgs e)
        {
            // ctrl+backslash navigates to the top most root view
            if (e.Control)
            {
                if (this.Item.ItemType == SE.IO.ItemTypes.Virtual)
                {
                    this.ItemSetCurrent(SE.IO.Common.Desktop, true);
                }
                else if (this.Item.ItemType == SE.IO.ItemTypes.Network)
                {
                    this.ItemSetCurrent(SE.IO.Common.MyNetworkPlaces, true);
                }
                else if (SE.IO.Common.IsNetworkResource(this.Item.Names.FullName))
                {
                    this.ItemSetCurrent(SE.IO.Common.MyNetworkPlaces, true);
                }
                else
                {
                    this.ItemSetCurrent(SE.IO.Common.MyComputer, true);
                }
            }
        }
        protected void OnKeyDown_Plus(System.Windows.Forms.KeyEventArgs e)
        {
            // plus selects all files with the same extension as the first selected item
            if (this.listViewItems.SelectedItems.Count < 1)
            {
                return;
            }
            SE.IO.Items.ItemBase _itemSelected = this.listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase;
            if (_itemSelected == null || _itemSelected.ItemType != SE.IO.ItemTypes.File)
            {
                return;
            }
            bool _bOperationComplete = false;
            string _strExtension = (_itemSelected as SE.IO.Items.ItemFile).Extension.ToLower();
            for (int i = 0; i < this.listViewItems.Items.Count; i++)
            {
                if (this.listViewItems.Items[i].Text == "..")
                {
                    continue;
                }
                if (this.listViewItems.Items[i].IndentCount != this.m_nItemIndent)
                {
                    continue;
                }
                if (this.listViewItems.Items[i].Tag == null)
                {
                    continue;
                }
                SE.IO.Items.ItemBase _item = this.listViewItems.Items[i].Tag as SE.IO.Items.ItemBase;
                if (_item.ItemType != SE.IO.ItemTypes.File)
                {
                    continue;
                }
                if (_item is SE.IO.Items.ItemFile && (_item as SE.IO.Items.ItemFile).Extension.ToLower() == _strExtension)
                {
                    _item.Attributes.Selected = true;
                    _bOperationComplete = true;
                }
            }
            if (_bOperationComplete)
            {
                this.listViewItems.Invalidate();
                this.UpdateStatus();
            }
        }
        protected void OnKeyDown_Minus(System.Windows.Forms.KeyEventArgs e)
        {
            // minus unselects all items
            bool _bOperationComplete = false;
            for (int i = 0; i < this.listViewItems.Items.Count; i++)
            {
                if (this.listViewItems.Items[i].Text == "..")
                {
                    continue;
                }
                if (this.listViewItems.Items[i].IndentCount != this.m_nItemIndent)
                {
                    continue;
                }
                if (this.listViewItems.Items[i].Tag == null)
                {
                    continue;
                }
                SE.IO.Items.ItemBase _item = this.listViewItems.Items[i].Tag as SE.IO.Items.ItemBase;
                _item.Attributes.Selected = false;
                _bOperationComplete = true;
            }
            if (_bOperationComplete)
            {
                this.listViewItems.Invalidate();
                this.UpdateStatus();
            }
        }
        protected void OnKeyDown_Multiply(System.Windows.Forms.KeyEventArgs e)
        {
            // multiply inverts the selection of all items
            bool _bOperationComplete = false;
            for (int i = 0; i < this.listViewItems.Items.Count; i++)
            {
                if (this.listViewItems.Items[i].Text == "..")
                {
                    continue;
                }
                if (this.listViewItems.Items[i].IndentCount != this.m_nItemIndent)
                {
                    continue;
                }
                if (this.listViewItems.Items[i].Tag == null)
                {
                    continue;
                }
                SE.IO.Items.ItemBase _item = this.listViewItems.Items[i].Tag as SE.IO.Items.ItemBase;
                _item.Attributes.Selected = !_item.Attributes.Selected;
                _bOperationComplete = true;
            }
            if (_bOperationComplete)
            {
                this.listViewItems.Invalidate();
                this.UpdateStatus();
            }
        }
        protected virtual void UpdateItems()
        {
            if (this.Item == null)
            {
                return;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.listViewItems.BeginUpdate();
            // clear all old items
            this.listViewItems.Items.Clear();
            // add parent item where appropriate
            SE.IO.Items.ItemBase _itemParent = this.Item.Parent;
            if (_itemParent != null)
            {
                System.Windows.Forms.ListViewItem _viewItem = this.listViewItems.CreateItem(_itemParent);
                _viewItem.IndentCount = 0;
                _viewItem.Text = "..";
                _itemParent.Attributes.Selected = false;
                this.listViewItems.Items.Add(_viewItem);
            }
            this.m_nItemIndent = 1;
            int nPreviousItemExists = -1;
            // add child items
            for (int i = 0; i < this.Item.Items.Count; i++)
            {
                this.Item.Items[i].Attributes.Selected = false;
                System.Windows.Forms.ListViewItem _viewItem = this.listViewItems.CreateItem(this.Item.Items[i]);
                _viewItem.IndentCount = this.m_nItemIndent;
                if (_viewItem.Text == this.m_strPreviousSelection)
                {
                    nPreviousItemExists = this.listViewItems.Items.Count;
                }
                this.listViewItems.Items.Add(_viewItem);
            }
            this.listViewItems.EndUpdate();
            // done
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if ((this.listViewItems.Items.Count > 0))
            {
                this.listViewItems.SelectedIndex = System.Math.Max(0, nPreviousItemExists);
            }
        }
        protected void UpdateStatus()
        {
            try
            {
                if (listViewItems.SelectedItems.Count == 1 && listViewItems.SelectedItems[0].Text != "..")
                {
                    statusView1.ExecuteRefresh(Item, listViewItems.SelectedItems[0].Tag as SE.IO.Items.ItemBase);
                }
                else
                {
                    statusView1.ExecuteRefresh(Item, null);
                }
            }
            catch
            {
            }
        }
        #endregion
        #region Operations - Protected
        protected bool SelectListItemAbsolute(int nSelectionIndex)
        {
            int i1 = this.listViewItems.SelectedIndices[0];
            int i2 = System.Math.Max(0, System.Math.Min(this.listViewItems.Items.Count - 1, nSelectionIndex));
            if (i2 == i1)
            {
                return false;
            }
            this.listViewItems.SelectedIndex = i2;
            return true;
        }
        protected bool SelectListItemOffset(int nOffsetFromCurrent)
        {
            if (this.listViewItems.SelectedIndices.Count < 1)
            {
                return false;
            }
            int i1 = this.listViewItems.SelectedIndices[0];
            int i2 = System.Math.Max(0, System.Math.Min(this.listViewItems.Items.Count - 1, (i1 + nOffsetFromCurrent)));
            if (i2 == i1)
            {
                return false;
            }
            return this.SelectListItemAbsolute(i2);
        }
        #endregion
	}
}
