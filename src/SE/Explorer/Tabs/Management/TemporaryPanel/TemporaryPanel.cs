/*
 * Shows a list of files and folders from any locations in one list view, where each row's Tag
 * holds the ItemBase the row was built from. ExecuteSetItems fills the view from ItemBase objects
 * or from full paths, which SE.IO.Common.AppendPath resolves into items. OptionsSave and
 * OptionsLoad keep the view type, the description and the item paths under a "TemporaryPanel"
 * options node, and loading rebuilds the list from those paths. Toolbar, context menu and key
 * actions use ExecuteGetCurrentItem to get the path of the one selected row, then pass the work to
 * EventsManager.Main or the plugins menu. ExecuteGetAllItems collects every path for export to a
 * text file, an M3U file or the clipboard.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

using SE.Controls;
using SE.Controls.Properties;
using SE.Controls.Strips;

using SE.IO.Items;
using SE.IO.File.Searching;
using SE.Classes;

using SE.Explorer.Classes;
using SE.Explorer.Controls;
using SE.Explorer.Handlers;
using SE.Explorer.Plugins;

using SE.Explorer.Tabs.Management.FileManager.Panels.List;
using SE.Explorer.Tabs.Management.FileManager.Panels.List.Views;

namespace SE.Explorer.Tabs.Management.TemporaryPanel
{
    /// <summary>
    /// Temporary Panel view.
    /// </summary>
    public class TemporaryPanel : ExplorerWindow
    {
        private ToolStripCustom toolStripAddress;
        private System.Windows.Forms.ToolStripDropDownButton toolButtonView;
        private ToolStripMenuItem toolButtonViewFileListNoIcons;
        private ToolStripMenuItem toolButtonViewFileListWithIcons;
        private ToolStripSeparator toolButtonViewSeparator0;
        private ToolStripMenuItem toolButtonViewDetailsSize;
        private ToolStripMenuItem toolButtonViewDetailsSizeAttributes;
        private ToolStripSeparator toolButtonViewSeparator1;
        private ToolStripMenuItem toolButtonViewThumbnailsSmall;
        private ToolStripMenuItem toolButtonViewThumbnailsLarge;
        private ToolStripCustom toolStripCommands;
        private System.Windows.Forms.ToolStripDropDownButton toolButonCommandNew;
        private ToolStripMenuItem toolButonCommandNewFolder;
        private ToolStripMenuItem toolButonCommandNewTextFile;
        private System.Windows.Forms.ToolStripDropDownButton toolButonCommandView;
        private ToolStripButton toolButonCommandRefresh;
        private ToolStripSeparator toolSeparator2;
        private ToolStripButton toolButonCommandRename;
        private ToolStripButton toolButonCommandCopy;
        private ToolStripButton toolButonCommandMove;
        private ToolStripButton toolButonCommandDelete;
        /// <summary>
        /// Every handler reads rows back by casting Tag to ItemBase, so rows added without an
        /// ItemBase tag are skipped by the export, save and item-collection code.
        /// </summary>
        private ListViewFiles listViewItems;
        private ContextMenuStripCustom contextMenuAction;
        private ToolStripMenuItem contextMenuActionOpen;
        private ToolStripSeparator contextMenuActionSeparator1;
        private ToolStripMenuItem contextMenuActionView;
        private ToolStripMenuItem toolButtonViewDetailsLong;
        private ToolStripSeparator contextMenuActionSeparator2;
        private ToolStripMenuItem contextMenuFileCopy;
        private ToolStripMenuItem contextMenuFileMove;
        private ToolStripMenuItem contextMenuFileDelete;
        private ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton toolButtonSaveListTo;
        private ToolStripMenuItem toolButtonSaveListToTextFile;
        private ToolStripMenuItem toolButtonSaveListToM3U;
        private ToolStripMenuItem toolButtonSaveListToClipboard;
        /// <summary>
        /// Shared by the text and M3U export handlers, which each set Filter and DefaultExt again
        /// before showing the dialog, so the last export's settings never carry over.
        /// </summary>
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// File list view type.
        /// </summary>
        public ViewTypes ViewType
        {
            get { return listViewItems.Type; }
            // Negative values are ignored, but there is no upper-bound check, so any non-negative
            // value is passed on to the list view.
            set
            {
                if ((int)value < 0)
                    return;

                listViewItems.Type = value;
            }
        }

        /// <summary>
        /// Default tooltip text, also used as the fallback by SetDescription. OptionsSave stores
        /// this field as the "Description" value, so the tooltip and the saved description are
        /// always the same string.
        /// </summary>
        private string m_strToolTip = "Temporary Panel. List of files from different locations groupped by some criteria.";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TemporaryPanel()
        {
            InitializeComponent();

            // Replaces the Standard type set by InitializeComponent; a later OptionsLoad on the
            // panel replaces it again with the stored ViewType.
            listViewItems.Type = ViewTypes.DetailsFull;

            listViewItems.OptionsLoad(SE.Explorer.Classes.Options.Main);
        }

        /// <summary>
        /// Rebuilds the plugin "View" submenu for the selected path each time the context menu
        /// opens. The path is "" unless exactly one row is selected. The submenu is disabled when
        /// it ends up with no entries, and exceptions are swallowed so the menu still opens.
        /// </summary>
        private void contextMenuAction_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                string strFullName = ExecuteGetCurrentItem(false);

                PluginsMenu.CreatePluginsMenu(
                                    ID, 
                                    contextMenuActionView.DropDownItems, 
                                    strFullName
                                    );

                contextMenuActionView.Enabled = (contextMenuActionView.DropDownItems.Count > 0);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Also called by the double-click and Enter-key handlers with null EventArgs, so it must
        /// not use its arguments. It turns the selected path back into an ItemBase and asks
        /// EventsManager to select it, with the panel's ID as the source.
        /// </summary>
        private void contextMenuActionOpen_Click(object sender, EventArgs e)
        {
            string strFullName = ExecuteGetCurrentItem(false);

            if (strFullName.Length < 1)
                return;

            ItemBase oItem = SE.IO.Common.AppendPath(strFullName);

            EventsManager.Main.SelectItem(ID, oItem, true);
        }

        /// <summary>
        /// Wired to both the context menu item and the toolbar Copy button. Because the list is
        /// single-select, the list passed on always holds exactly one path.
        /// </summary>
        private void contextMenuFileCopy_Click(object sender, EventArgs e)
        {
            string strFullName = ExecuteGetCurrentItem(false);

            if (strFullName.Length < 1)
                return;

            List<string> arrNames = new List<string>();
            arrNames.Add(strFullName);

            EventsManager.Main.FilesCopy(arrNames, "");
        }

        /// <summary>
        /// Shared by the context menu and the toolbar Move button, in the same way as the copy
        /// handler.
        /// </summary>
        private void contextMenuFileMove_Click(object sender, EventArgs e)
        {
            string strFullName = ExecuteGetCurrentItem(false);

            if (strFullName.Length < 1)
                return;

            List<string> arrNames = new List<string>();
            arrNames.Add(strFullName);

            EventsManager.Main.FilesMove(arrNames, "");
        }

        /// <summary>
        /// Shared by the context menu and the toolbar Delete button; it passes the single selected
        /// path along with a true flag.
        /// </summary>
        private void contextMenuFileDelete_Click(object sender, EventArgs e)
        {
            string strFullName = ExecuteGetCurrentItem(false);

            if (strFullName.Length < 1)
                return;

            List<string> arrNames = new List<string>();
            arrNames.Add(strFullName);

            EventsManager.Main.FilesDelete(arrNames, true);
        }

        /// <summary>
        /// Each view-menu handler sets listViewItems.Type directly. OptionsSave later stores that
        /// choice as its integer value.
        /// </summary>
        private void toolButtonViewFileListNoIcons_Click(object sender, EventArgs e)
        {
            listViewItems.Type = ViewTypes.ListNoIcons;
        }

        private void toolButtonViewFileListWithIcons_Click(object sender, EventArgs e)
        {
            listViewItems.Type = ViewTypes.ListWithIcons;
        }

        private void toolButtonViewDetailsLong_Click(object sender, EventArgs e)
        {
            listViewItems.Type = ViewTypes.DetailsFull;
        }

        private void toolButtonViewDetailsSize_Click(object sender, EventArgs e)
        {
            listViewItems.Type = ViewTypes.DetailsSize;
        }

        private void toolButtonViewDetailsSizeAttributes_Click(object sender, EventArgs e)
        {
            listViewItems.Type = ViewTypes.DetailsSizeAndAttributes;
        }

        private void toolButtonViewThumbnailsSmall_Click(object sender, EventArgs e)
        {
            listViewItems.Type = ViewTypes.ThumbnailsSmall;
        }

        private void toolButtonViewThumbnailsLarge_Click(object sender, EventArgs e)
        {
            listViewItems.Type = ViewTypes.ThumbnailsLarge;
        }

        private void toolButtonSaveListToTextFile_Click(object sender, EventArgs e)
        {
            // An empty list returns before the dialog is shown, so no empty file is ever written.
            List<string> arrNames = ExecuteGetAllItems();

            if (arrNames.Count < 1)
                return;

            // Set here because the dialog is shared with the M3U export.
            saveFileDialog1.Filter = "Text Files|*.txt";
            saveFileDialog1.DefaultExt = "txt";

            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            if (!FileList.ToFileText(arrNames, saveFileDialog1.FileName))
                MessageBox.Show("Failed to save list of found files to specified file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void toolButtonSaveListToM3U_Click(object sender, EventArgs e)
        {
            List<string> arrNames = ExecuteGetAllItems();

            if (arrNames.Count < 1)
                return;

            saveFileDialog1.Filter = "M3U Files|*.m3u";
            saveFileDialog1.DefaultExt = "m3u";

            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            // Writes the paths in row order; FileList reports failure through its return value,
            // and the user then sees an error box.
            if (!FileList.ToFileM3U(arrNames, saveFileDialog1.FileName, true))
                MessageBox.Show("Failed to save list of found files to specified file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void toolButtonSaveListToClipboard_Click(object sender, EventArgs e)
        {
            List<string> arrNames = ExecuteGetAllItems();

            if (arrNames.Count < 1)
                return;

            // Every name is followed by CRLF, including the last; for example, the names a and b
            // give "a\r\nb\r\n". The count check above matters because Clipboard.SetText rejects
            // an empty string, and with at least one name the text holds at least one CRLF.
            string strText = "";

            for (int i = 0; i < arrNames.Count; i++)
                strText = strText + arrNames[i] + "\r\n";

            Clipboard.SetText(strText, TextDataFormat.UnicodeText);
        }

        private void toolButonCommandNewFolder_Click(object sender, EventArgs e)
        {
            // With true, this returns the parent folder of the selected item, so the new folder is
            // created beside that item. When nothing is selected or the item has no parent it
            // returns "", and nothing happens.
            string strFolder = ExecuteGetCurrentItem(true);

            if (strFolder.Length > 0)
                EventsManager.Main.FolderCreate(strFolder, "New Folder");
        }

        private void toolButonCommandView_DropDownOpening(object sender, EventArgs e)
        {
            string strFullName = ExecuteGetCurrentItem(false);

            // The submenu is cleared on every opening and rebuilt only when one row is selected,
            // so entries for an earlier selection never remain.
            toolButonCommandView.DropDownItems.Clear();

            if (strFullName.Length > 0)
                PluginsMenu.CreatePluginsMenu(ID, toolButonCommandView.DropDownItems, strFullName);
        }

        private void toolButonCommandRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds every row from its current path, so each ItemBase is created again through
            // AppendPath and reflects the file system as it is now.
            ExecuteSetItems(ExecuteGetAllItems());
        }

        private void toolButonCommandRename_Click(object sender, EventArgs e)
        {
            string strFullName = ExecuteGetCurrentItem(false);

            // Checks the disk to decide between a folder rename and a file rename. An empty path
            // or a path that no longer exists matches neither check, so nothing happens.
            if (System.IO.Directory.Exists(strFullName))
                EventsManager.Main.FolderRename(strFullName);
            else if (System.IO.File.Exists(strFullName))
                EventsManager.Main.FileRename(strFullName);
        }

        private void listViewItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the left button opens the item, which keeps right-clicks free for the context
            // menu.
            if (e.Button == MouseButtons.Left)
                contextMenuActionOpen_Click(sender, null);
        }

        /// <summary>
        /// Fill items to the view.
        /// </summary>
        public void ExecuteSetItems(Items oItems)
        {
            // The clear and refill are bracketed by BeginUpdate and EndUpdate, so the view redraws
            // once; the previous contents are always replaced, never merged.
            listViewItems.BeginUpdate();

            listViewItems.ItemsClear();

            for (int i = 0; i < oItems.Count; i++)
                listViewItems.Items.Add(CreateListViewItem(oItems[i]));

            listViewItems.EndUpdate(ViewBase.UpdateTypes.All);
        }

        /// <summary>
        /// Fill items to the view.
        /// </summary>
        public void ExecuteSetItems(List<string> arrFullNames)
        {
            listViewItems.BeginUpdate();

            listViewItems.ItemsClear();

            for (int i = 0; i < arrFullNames.Count; i++)
                listViewItems.Items.Add(CreateListViewItem(arrFullNames[i]));

            listViewItems.EndUpdate(ViewBase.UpdateTypes.All);
        }

        /// <summary>
        /// Get all items.
        /// </summary>
        public void ExecureGetItems(ref Items oItems)
        {
            // The collection is passed by ref so a null argument can be replaced by a new
            // instance. An existing collection is cleared first, so it ends up holding only the
            // current rows' items, in row order.
            if (null == oItems)
                oItems = new Items();

            oItems.Clear();

            for (int i = 0; i < listViewItems.Items.Count; i++)
            {
                if (null == listViewItems.Items[i].Tag)
                    continue;

                oItems.Add(listViewItems.Items[i].Tag as ItemBase);
            }
        }

        private ListViewItem CreateListViewItem(ItemBase oItem)
        {
            // Returns null for a null item or when the list view fails to build a row from it.
            if (null == oItem)
                return null;

            try
            {
                return listViewItems.CreateItem(oItem);
            }
            catch
            {
            }

            return null;
        }

        private ListViewItem CreateListViewItem(string strFullName)
        {
            try
            {
                // If a path cannot be resolved into an ItemBase, the exception is swallowed and
                // the result is null, the same as in the ItemBase overload.
                ItemBase oItem = SE.IO.Common.AppendPath(strFullName);

                return CreateListViewItem(oItem);
            }
            catch
            {
            }
            return null;
        }

        private string GetFileSizeString(long nFileSize)
        {
            if (nFileSize < 0)
                return "";

            // Integer division truncates: 1536 bytes gives "1 KB" and 1023 gives "0 KB". Invariant
            // culture keeps the digits the same in every locale.
            return (nFileSize / 1024).ToString(NumberFormatInfo.InvariantInfo) + " KB";
        }

        /// <summary>
        /// Never returns null: it returns "" unless exactly one row is selected and its Tag is an
        /// ItemBase. A Tag of another type makes oItem null, and the resulting exception is caught
        /// and also gives "". Callers therefore only test Length.
        /// </summary>
        private string ExecuteGetCurrentItem(bool bOnlyFolder)
        {
            try
            {
                if (listViewItems.SelectedItems.Count != 1)
                    return "";

                if (null == listViewItems.SelectedItems[0].Tag)
                    return "";

                ItemBase oItem = listViewItems.SelectedItems[0].Tag as ItemBase;

                if (bOnlyFolder)
                {
                    if (null != oItem.Parent)
                        return oItem.Parent.Names.FullName;

                    return "";
                }

                return oItem.Names.FullName;
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Each row is wrapped in its own try, so a failing row is dropped without losing the rest;
        /// the order of the rows is kept.
        /// </summary>
        private List<string> ExecuteGetAllItems()
        {
            List<string> arrNames = new List<string>();

            for (int i = 0; i < listViewItems.Items.Count; i++)
            {
                try
                {
                    if (null == listViewItems.Items[i].Tag)
                        continue;

                    arrNames.Add((listViewItems.Items[i].Tag as ItemBase).Names.FullName);
                }
                catch
                {
                }
            }

            return arrNames;
        }

        /// <summary>
        /// Get a flag allowing control to close
        /// </summary>
        public override bool CanClose
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Get a window name
        /// </summary>
        public override string WindowName
        {
            get
            {
                return "TemporaryPanel";
            }
        }

        /// <summary>
        /// Get a full path to element.
        /// </summary>
        public override string FullPath
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Get a title text
        /// </summary>
        public override string TitleText
        {
            get
            {
                return "Temporary Panel";
            }
        }

        /// <summary>
        /// Get a title tooltip
        /// </summary>
        public override string TitleTooltip
        {
            get
            {
                // Returns the current description, which is either the text set through
                // SetDescription or the default.
                return m_strToolTip;
            }
        }

        /// <summary>
        /// Get a title image
        /// </summary>
        public override Image TitleImage
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Handle a keypress event
        /// </summary>
        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            // Enter with no modifier key opens the selected item, like a double-click. The event
            // is marked handled and true is returned so the host stops processing the key.
            if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Return)
            {
                oEventArgs.Handled = true;

                contextMenuActionOpen_Click(this, null);

                return true;
            }
            else
                if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F3 ||
                    !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F4
                    )
                {
                    oEventArgs.Handled = true;

                    string strFullName = ExecuteGetCurrentItem(false);

                    if (strFullName.Length > 0)
                        EventsManager.Main.ShowView(ID, strFullName, "");

                    return true;
                }

            // Returning false leaves every other key to the caller.
            return false;
        }

        /// <summary>
        /// Load options.
        /// </summary>
        public override bool OptionsLoad(SE.Classes.Options oOptionsRoot)
        {
            // The base options are loaded first; the panel's own values then come from its
            // "TemporaryPanel" child node.
            base.OptionsLoad(oOptionsRoot);

            SE.Classes.Options oOptions = oOptionsRoot.GetOptions("TemporaryPanel");

            int nType = oOptions.GetValueInt("ViewType", (int)ViewTypes.ListWithIcons);

            // The stored integer is cast and applied without the negative check in the ViewType
            // setter; ListWithIcons is used only when no value is stored.
            listViewItems.Type = (ViewTypes)nType;

            // An empty or missing description falls back to the default text through
            // SetDescription.
            SetDescription(oOptions.GetValue("Description", ""));

            List<string> arrNames = new List<string>();

            SE.Classes.Options oOptionsItems = oOptions.GetOptions("Items");

            if (null != oOptionsItems.XmlNode)
            {
                for (int i = 0; i < oOptionsItems.XmlNode.ChildNodes.Count; i++)
                {
                    // Each child node's inner text is read whatever the node's name, so the Item0,
                    // Item1 naming used by OptionsSave does not matter on load. Empty texts are
                    // skipped.
                    string strFullName = oOptionsItems.XmlNode.ChildNodes[i].InnerText;

                    if (null != strFullName && strFullName.Length > 0)
                        arrNames.Add(strFullName);
                }
            }

            // When there is no Items node, the list is still cleared and left empty.
            ExecuteSetItems(arrNames);

            return true;
        }

        /// <summary>
        /// Save options;
        /// </summary>
        public override bool OptionsSave(SE.Classes.Options oOptionsRoot)
        {
            base.OptionsSave(oOptionsRoot);

            SE.Classes.Options oOptions = oOptionsRoot.GetOptions("TemporaryPanel");

            // Invariant culture matches GetValueInt on load, so the number reads back the same in
            // any locale.
            oOptions.SetValue("ViewType", ((int)listViewItems.Type).ToString(NumberFormatInfo.InvariantInfo));
            oOptions.SetValue("Description", m_strToolTip);

            SE.Classes.Options oOptionsItems = oOptions.GetOptions("Items");

            if (null != oOptionsItems.XmlNode)
            {
                // Old values are removed first so that rows deleted since the last save do not
                // come back. If the Items node has no XmlNode, no items are written at all.
                oOptionsItems.RemoveAllValues();

                for (int i = 0; i < listViewItems.Items.Count; i++)
                {
                    if (null == listViewItems.Items[i].Tag)
                        continue;

                    ItemBase oItem = listViewItems.Items[i].Tag as ItemBase;

                    // Keys use the row index, so skipped rows leave gaps (rows 0 and 2 give Item0
                    // and Item2); this is harmless because OptionsLoad ignores the names.
                    oOptionsItems.SetValue("Item" + i.ToString(NumberFormatInfo.InvariantInfo), oItem.Names.FullName);
                }
            }

            return true;
        }

        /// <summary>
        /// Close view.
        /// </summary>
        public override bool Close()
        {
            // Clears the rows and calls Destroy on the list view inside one update bracket; it
            // always reports success, which matches CanClose always being true.
            listViewItems.BeginUpdate();

            listViewItems.ItemsClear();

            listViewItems.Destroy();

            listViewItems.EndUpdate(ViewBase.UpdateTypes.All);

            return true;
        }

        /// <summary>
        /// Set focus.
        /// </summary>
        public override bool SetFocus()
        {
            listViewItems.Focus();

            return true;
        }

        /// <summary>
        /// Set description.
        /// </summary>
        public void SetDescription(string strDescription)
        {
            // A null or empty description restores the default. This literal repeats the field
            // initializer, so both copies have to be changed together.
            if (null != strDescription && strDescription.Length > 0)
                m_strToolTip = strDescription;
            else
                m_strToolTip = "Temporary Panel. List of files from different locations groupped by some criteria.";
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container, which owns the context menu; the base class
            // handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The commands strip docks at the bottom and the list fills the remaining space. The
        /// toolbar Copy, Move and Delete buttons share the context menu's handlers. The list is
        /// single-select, which fits ExecuteGetCurrentItem only accepting one selected row, and the
        /// Standard type set here is overridden in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemporaryPanel));
            this.toolStripAddress = new SE.Controls.Strips.ToolStripCustom();
            this.toolButtonView = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolButtonViewFileListNoIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonViewFileListWithIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonViewSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonViewDetailsSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonViewDetailsSizeAttributes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonViewDetailsLong = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonViewThumbnailsSmall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonViewThumbnailsLarge = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonSaveListTo = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolButtonSaveListToTextFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonSaveListToM3U = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButtonSaveListToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCommands = new SE.Controls.Strips.ToolStripCustom();
            this.toolButonCommandNew = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolButonCommandNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButonCommandNewTextFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButonCommandView = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolButonCommandRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButonCommandRename = new System.Windows.Forms.ToolStripButton();
            this.toolButonCommandCopy = new System.Windows.Forms.ToolStripButton();
            this.toolButonCommandMove = new System.Windows.Forms.ToolStripButton();
            this.toolButonCommandDelete = new System.Windows.Forms.ToolStripButton();
            this.listViewItems = new SE.Explorer.Tabs.Management.FileManager.Panels.List.ListViewFiles();
            this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStripAddress.SuspendLayout();
            this.toolStripCommands.SuspendLayout();
            this.contextMenuAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripAddress
            // 
            this.toolStripAddress.CanOverflow = false;
            this.toolStripAddress.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonView,
            this.toolStripSeparator1,
            this.toolButtonSaveListTo});
            this.toolStripAddress.Location = new System.Drawing.Point(0, 0);
            this.toolStripAddress.Name = "toolStripAddress";
            this.toolStripAddress.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripAddress.Size = new System.Drawing.Size(476, 25);
            this.toolStripAddress.TabIndex = 1;
            this.toolStripAddress.Text = "toolStrip1";
            // 
            // toolButtonView
            // 
            this.toolButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonViewFileListNoIcons,
            this.toolButtonViewFileListWithIcons,
            this.toolButtonViewSeparator0,
            this.toolButtonViewDetailsSize,
            this.toolButtonViewDetailsSizeAttributes,
            this.toolButtonViewDetailsLong,
            this.toolButtonViewSeparator1,
            this.toolButtonViewThumbnailsSmall,
            this.toolButtonViewThumbnailsLarge});
            this.toolButtonView.Image = global::SE.Controls.Properties.Resources.ViewType;
            this.toolButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonView.Name = "toolButtonView";
            this.toolButtonView.Size = new System.Drawing.Size(29, 22);
            this.toolButtonView.Text = "Views";
            // 
            // toolButtonViewFileListNoIcons
            // 
            this.toolButtonViewFileListNoIcons.Name = "toolButtonViewFileListNoIcons";
            this.toolButtonViewFileListNoIcons.Size = new System.Drawing.Size(207, 22);
            this.toolButtonViewFileListNoIcons.Text = "List : No Icons";
            this.toolButtonViewFileListNoIcons.Click += new System.EventHandler(this.toolButtonViewFileListNoIcons_Click);
            // 
            // toolButtonViewFileListWithIcons
            // 
            this.toolButtonViewFileListWithIcons.Name = "toolButtonViewFileListWithIcons";
            this.toolButtonViewFileListWithIcons.Size = new System.Drawing.Size(207, 22);
            this.toolButtonViewFileListWithIcons.Text = "List : With Icons";
            this.toolButtonViewFileListWithIcons.Click += new System.EventHandler(this.toolButtonViewFileListWithIcons_Click);
            // 
            // toolButtonViewSeparator0
            // 
            this.toolButtonViewSeparator0.Name = "toolButtonViewSeparator0";
            this.toolButtonViewSeparator0.Size = new System.Drawing.Size(204, 6);
            // 
            // toolButtonViewDetailsSize
            // 
            this.toolButtonViewDetailsSize.Name = "toolButtonViewDetailsSize";
            this.toolButtonViewDetailsSize.Size = new System.Drawing.Size(207, 22);
            this.toolButtonViewDetailsSize.Text = "Details : Size Only";
            this.toolButtonViewDetailsSize.Click += new System.EventHandler(this.toolButtonViewDetailsSize_Click);
            // 
            // toolButtonViewDetailsSizeAttributes
            // 
            this.toolButtonViewDetailsSizeAttributes.Name = "toolButtonViewDetailsSizeAttributes";
            this.toolButtonViewDetailsSizeAttributes.Size = new System.Drawing.Size(207, 22);
            this.toolButtonViewDetailsSizeAttributes.Text = "Details : Size && Attributes";
            this.toolButtonViewDetailsSizeAttributes.Click += new System.EventHandler(this.toolButtonViewDetailsSizeAttributes_Click);
            // 
            // toolButtonViewDetailsLong
            // 
            this.toolButtonViewDetailsLong.Name = "toolButtonViewDetailsLong";
            this.toolButtonViewDetailsLong.Size = new System.Drawing.Size(207, 22);
            this.toolButtonViewDetailsLong.Text = "Details : Full";
            this.toolButtonViewDetailsLong.Click += new System.EventHandler(this.toolButtonViewDetailsLong_Click);
            // 
            // toolButtonViewSeparator1
            // 
            this.toolButtonViewSeparator1.Name = "toolButtonViewSeparator1";
            this.toolButtonViewSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // toolButtonViewThumbnailsSmall
            // 
            this.toolButtonViewThumbnailsSmall.Name = "toolButtonViewThumbnailsSmall";
            this.toolButtonViewThumbnailsSmall.Size = new System.Drawing.Size(207, 22);
            this.toolButtonViewThumbnailsSmall.Text = "Thumbnails : Small";
            this.toolButtonViewThumbnailsSmall.Click += new System.EventHandler(this.toolButtonViewThumbnailsSmall_Click);
            // 
            // toolButtonViewThumbnailsLarge
            // 
            this.toolButtonViewThumbnailsLarge.Name = "toolButtonViewThumbnailsLarge";
            this.toolButtonViewThumbnailsLarge.Size = new System.Drawing.Size(207, 22);
            this.toolButtonViewThumbnailsLarge.Text = "Thumbnails : Large";
            this.toolButtonViewThumbnailsLarge.Click += new System.EventHandler(this.toolButtonViewThumbnailsLarge_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonSaveListTo
            // 
            this.toolButtonSaveListTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonSaveListToTextFile,
            this.toolButtonSaveListToM3U,
            this.toolButtonSaveListToClipboard});
            this.toolButtonSaveListTo.Image = global::SE.Controls.Properties.Resources.Save;
            this.toolButtonSaveListTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSaveListTo.Name = "toolButtonSaveListTo";
            this.toolButtonSaveListTo.Size = new System.Drawing.Size(131, 22);
            this.toolButtonSaveListTo.Text = "Save List of Files To";
            // 
            // toolButtonSaveListToTextFile
            // 
            this.toolButtonSaveListToTextFile.Name = "toolButtonSaveListToTextFile";
            this.toolButtonSaveListToTextFile.Size = new System.Drawing.Size(170, 22);
            this.toolButtonSaveListToTextFile.Text = "Save to Text File";
            this.toolButtonSaveListToTextFile.Click += new System.EventHandler(this.toolButtonSaveListToTextFile_Click);
            // 
            // toolButtonSaveListToM3U
            // 
            this.toolButtonSaveListToM3U.Name = "toolButtonSaveListToM3U";
            this.toolButtonSaveListToM3U.Size = new System.Drawing.Size(170, 22);
            this.toolButtonSaveListToM3U.Text = "Save to M3U File";
            this.toolButtonSaveListToM3U.Click += new System.EventHandler(this.toolButtonSaveListToM3U_Click);
            // 
            // toolButtonSaveListToClipboard
            // 
            this.toolButtonSaveListToClipboard.Name = "toolButtonSaveListToClipboard";
            this.toolButtonSaveListToClipboard.Size = new System.Drawing.Size(170, 22);
            this.toolButtonSaveListToClipboard.Text = "Save to Clipboard";
            this.toolButtonSaveListToClipboard.Click += new System.EventHandler(this.toolButtonSaveListToClipboard_Click);
            // 
            // toolStripCommands
            // 
            this.toolStripCommands.CanOverflow = false;
            this.toolStripCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripCommands.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCommands.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButonCommandNew,
            this.toolButonCommandView,
            this.toolButonCommandRefresh,
            this.toolSeparator2,
            this.toolButonCommandRename,
            this.toolButonCommandCopy,
            this.toolButonCommandMove,
            this.toolButonCommandDelete});
            this.toolStripCommands.Location = new System.Drawing.Point(0, 292);
            this.toolStripCommands.Name = "toolStripCommands";
            this.toolStripCommands.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripCommands.Size = new System.Drawing.Size(476, 25);
            this.toolStripCommands.TabIndex = 2;
            this.toolStripCommands.Text = "toolStrip1";
            // 
            // toolButonCommandNew
            // 
            this.toolButonCommandNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButonCommandNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButonCommandNewFolder,
            this.toolButonCommandNewTextFile});
            this.toolButonCommandNew.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandNew.Image")));
            this.toolButonCommandNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButonCommandNew.Name = "toolButonCommandNew";
            this.toolButonCommandNew.Size = new System.Drawing.Size(41, 22);
            this.toolButonCommandNew.Text = "New";
            // 
            // toolButonCommandNewFolder
            // 
            this.toolButonCommandNewFolder.Name = "toolButonCommandNewFolder";
            this.toolButonCommandNewFolder.Size = new System.Drawing.Size(126, 22);
            this.toolButonCommandNewFolder.Text = "Folder";
            this.toolButonCommandNewFolder.Click += new System.EventHandler(this.toolButonCommandNewFolder_Click);
            // 
            // toolButonCommandNewTextFile
            // 
            this.toolButonCommandNewTextFile.Name = "toolButonCommandNewTextFile";
            this.toolButonCommandNewTextFile.Size = new System.Drawing.Size(126, 22);
            this.toolButonCommandNewTextFile.Text = "Text File";
            // 
            // toolButonCommandView
            // 
            this.toolButonCommandView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButonCommandView.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandView.Image")));
            this.toolButonCommandView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButonCommandView.Name = "toolButonCommandView";
            this.toolButonCommandView.Size = new System.Drawing.Size(42, 22);
            this.toolButonCommandView.Text = "View";
            this.toolButonCommandView.ToolTipText = "View selected file (F3)";
            this.toolButonCommandView.DropDownOpening += new System.EventHandler(this.toolButonCommandView_DropDownOpening);
            // 
            // toolButonCommandRefresh
            // 
            this.toolButonCommandRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButonCommandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandRefresh.Image")));
            this.toolButonCommandRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButonCommandRefresh.Name = "toolButonCommandRefresh";
            this.toolButonCommandRefresh.Size = new System.Drawing.Size(49, 22);
            this.toolButonCommandRefresh.Text = "Refresh";
            this.toolButonCommandRefresh.ToolTipText = "Refresh file list (Ctrl+F5)";
            this.toolButonCommandRefresh.Click += new System.EventHandler(this.toolButonCommandRefresh_Click);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButonCommandRename
            // 
            this.toolButonCommandRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButonCommandRename.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandRename.Image")));
            this.toolButonCommandRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButonCommandRename.Name = "toolButonCommandRename";
            this.toolButonCommandRename.Size = new System.Drawing.Size(50, 22);
            this.toolButonCommandRename.Text = "Rename";
            this.toolButonCommandRename.ToolTipText = "Rename currently selected file or folder (F2)";
            this.toolButonCommandRename.Click += new System.EventHandler(this.toolButonCommandRename_Click);
            // 
            // toolButonCommandCopy
            // 
            this.toolButonCommandCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButonCommandCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandCopy.Image")));
            this.toolButonCommandCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButonCommandCopy.Name = "toolButonCommandCopy";
            this.toolButonCommandCopy.Size = new System.Drawing.Size(36, 22);
            this.toolButonCommandCopy.Text = "Copy";
            this.toolButonCommandCopy.ToolTipText = "Copy selected files and folders (F5)";
            this.toolButonCommandCopy.Click += new System.EventHandler(this.contextMenuFileCopy_Click);
            // 
            // toolButonCommandMove
            // 
            this.toolButonCommandMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButonCommandMove.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandMove.Image")));
            this.toolButonCommandMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButonCommandMove.Name = "toolButonCommandMove";
            this.toolButonCommandMove.Size = new System.Drawing.Size(37, 22);
            this.toolButonCommandMove.Text = "Move";
            this.toolButonCommandMove.ToolTipText = "Move selected files and folders (F6)";
            this.toolButonCommandMove.Click += new System.EventHandler(this.contextMenuFileMove_Click);
            // 
            // toolButonCommandDelete
            // 
            this.toolButonCommandDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButonCommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolButonCommandDelete.Image")));
            this.toolButonCommandDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButonCommandDelete.Name = "toolButonCommandDelete";
            this.toolButonCommandDelete.Size = new System.Drawing.Size(42, 22);
            this.toolButonCommandDelete.Text = "Delete";
            this.toolButonCommandDelete.ToolTipText = "Delete selected files and folders (F8)";
            this.toolButonCommandDelete.Click += new System.EventHandler(this.contextMenuFileDelete_Click);
            // 
            // listViewItems
            // 
            this.listViewItems.ContextMenuStrip = this.contextMenuAction;
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewItems.HideSelection = false;
            this.listViewItems.Location = new System.Drawing.Point(0, 25);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.SelectedIndex = -1;
            this.listViewItems.Size = new System.Drawing.Size(476, 292);
            this.listViewItems.TabIndex = 9;
            this.listViewItems.TabStop = false;
            this.listViewItems.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.Standard;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDoubleClick);
            // 
            // contextMenuAction
            // 
            this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView,
            this.contextMenuActionSeparator2,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete});
            this.contextMenuAction.Name = "contextMenuAction";
            this.contextMenuAction.Size = new System.Drawing.Size(187, 126);
            this.contextMenuAction.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuAction_Opening);
            // 
            // contextMenuActionOpen
            // 
            this.contextMenuActionOpen.Name = "contextMenuActionOpen";
            this.contextMenuActionOpen.Size = new System.Drawing.Size(186, 22);
            this.contextMenuActionOpen.Text = "Open in File Manager";
            this.contextMenuActionOpen.Click += new System.EventHandler(this.contextMenuActionOpen_Click);
            // 
            // contextMenuActionSeparator1
            // 
            this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
            this.contextMenuActionSeparator1.Size = new System.Drawing.Size(183, 6);
            // 
            // contextMenuActionView
            // 
            this.contextMenuActionView.Name = "contextMenuActionView";
            this.contextMenuActionView.Size = new System.Drawing.Size(186, 22);
            this.contextMenuActionView.Text = "View";
            // 
            // contextMenuActionSeparator2
            // 
            this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
            this.contextMenuActionSeparator2.Size = new System.Drawing.Size(183, 6);
            // 
            // contextMenuFileCopy
            // 
            this.contextMenuFileCopy.Name = "contextMenuFileCopy";
            this.contextMenuFileCopy.Size = new System.Drawing.Size(186, 22);
            this.contextMenuFileCopy.Text = "Copy";
            this.contextMenuFileCopy.Click += new System.EventHandler(this.contextMenuFileCopy_Click);
            // 
            // contextMenuFileMove
            // 
            this.contextMenuFileMove.Name = "contextMenuFileMove";
            this.contextMenuFileMove.Size = new System.Drawing.Size(186, 22);
            this.contextMenuFileMove.Text = "Move";
            this.contextMenuFileMove.Click += new System.EventHandler(this.contextMenuFileMove_Click);
            // 
            // contextMenuFileDelete
            // 
            this.contextMenuFileDelete.Name = "contextMenuFileDelete";
            this.contextMenuFileDelete.Size = new System.Drawing.Size(186, 22);
            this.contextMenuFileDelete.Text = "Delete";
            this.contextMenuFileDelete.Click += new System.EventHandler(this.contextMenuFileDelete_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "All Files|*.*";
            this.saveFileDialog1.Title = "Save File List";
            // 
            // TemporaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewItems);
            this.Controls.Add(this.toolStripCommands);
            this.Controls.Add(this.toolStripAddress);
            this.Name = "TemporaryPanel";
            this.Size = new System.Drawing.Size(476, 317);
            this.toolStripAddress.ResumeLayout(false);
            this.toolStripAddress.PerformLayout();
            this.toolStripCommands.ResumeLayout(false);
            this.toolStripCommands.PerformLayout();
            this.contextMenuAction.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion 

    }

}
