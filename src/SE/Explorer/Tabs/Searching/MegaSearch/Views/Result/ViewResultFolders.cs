/*
 * Lists folders, one row per path showing its last segment and full path, and lets the user act on
 * the selected row. Each row's Tag holds the full path as a string, and GetCurrentItem reads it
 * back, so the context menu, the Enter/F3/F4 keys and SelectionChanged all work from that one
 * value. Actions go through EventsManager.Main with the window ID given to SetSearchParams, which
 * stays empty until that call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using SE.Controls.Lists;
using SE.Controls.Strips;
using SE.IO.Drives;
using SE.IO.Icons;
using SE.IO.Items;
using SE.Explorer.Handlers;
using SE.Explorer.Plugins;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Result
{
    public partial class ViewResultFolders : UserControl
    {
        /// <summary>
        /// Backing delegate for SelectionChanged; the sender it receives is a text summary of the
        /// selection, not this control.
        /// </summary>
        private System.EventHandler co = null;
        public event System.EventHandler SelectionChanged { add { co = (System.EventHandler)System.Delegate.Combine(co, value); } remove { co = (System.EventHandler)System.Delegate.Remove(co, value); } }

        /// <summary>
        /// The setter ignores the value assigned and always moves focus to the list.
        /// </summary>
        public bool IsFocused { get { return this.Focused || listView1.Focused; } set { listView1.Select(); listView1.Focus(); } }

        private string m_sWindowID = "";

        public ViewResultFolders()
        {
            InitializeComponent();
            listView1.SmallImageList = SE.IO.Icons.List.Main.List16;
            listView1.SelectedIndexChanged += new EventHandler(listView1_SelectedIndexChanged);
            contextMenuAction.Opening += new CancelEventHandler(contextMenuAction_Opening);
            contextMenuActionOpen.Click += new EventHandler(contextMenuActionOpen_Click);
            contextMenuFileCopy.Click += new EventHandler(contextMenuFileCopy_Click);
            contextMenuFileMove.Click += new EventHandler(contextMenuFileMove_Click);
            contextMenuFileDelete.Click += new EventHandler(contextMenuFileDelete_Click);
        }

        private void contextMenuAction_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                string sPath = this.GetCurrentItem();
                // The plugin View submenu is rebuilt for the selected path each time the menu
                // opens, and View is hidden when no entries result; errors are ignored so the menu
                // still opens.
                PluginsMenu.CreatePluginsMenu(m_sWindowID, contextMenuActionView.DropDownItems, sPath);
                contextMenuActionView.Visible = (contextMenuActionView.DropDownItems.Count > 0);
            }
            catch
            {
            }
        }

        private void contextMenuActionOpen_Click(object sender, System.EventArgs e)
        {
            string sPath = this.GetCurrentItem();
            // An empty path means no row is selected or its Tag is not a string, so nothing
            // happens.
            if (sPath.Length < 1) return;
            ItemBase oItem = SE.IO.Common.AppendPath(sPath);
            EventsManager.Main.SelectItem(m_sWindowID, oItem, true);
            return;
        }

        private void contextMenuFileCopy_Click(object sender, System.EventArgs e)
        {
            string sPath = this.GetCurrentItem();
            if (sPath.Length < 1) return;
            // The manager takes a list of paths, so the single selected folder is wrapped in one;
            // move and delete do the same.
            List<string> arPaths = new List<string>();
            arPaths.Add(sPath);
            EventsManager.Main.FilesCopy(arPaths, "");
        }

        private void contextMenuFileMove_Click(object sender, System.EventArgs e)
        {
            string sPath = this.GetCurrentItem();
            if (sPath.Length < 1) return;
            List<string> arPaths = new List<string>();
            arPaths.Add(sPath);
            EventsManager.Main.FilesMove(arPaths, "");
        }

        private void contextMenuFileDelete_Click(object sender, System.EventArgs e)
        {
            string sPath = this.GetCurrentItem();
            if (sPath.Length < 1) return;
            List<string> arPaths = new List<string>();
            arPaths.Add(sPath);
            EventsManager.Main.FilesDelete(arPaths, true);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is built when nobody listens or when no row is selected, as happens while
            // the old selection is cleared.
            if (null == co) return;
            if (listView1.SelectedItems.Count < 1) return;
            string sFilesCount = listView1.Items.Count.ToString();
            string sSelectedIndex = (1 + listView1.SelectedItems[0].Index).ToString();
            string sFullName = this.GetCurrentItem();
            // The sender reads "count|position|path" with a 1-based position; with 5 rows and the
            // third selected it starts "5|3|" followed by that row's path.
            co(sFilesCount + "|" + sSelectedIndex + "|" + sFullName, null);
        }

        public void SetSearchParams(string sWindowID)
        {
            m_sWindowID = sWindowID;
        }

        public void Clear()
        {
            listView1.BeginUpdate();
            listView1.Items.Clear();
            listView1.EndUpdate();
        }

        public bool AddFolders(List<String> arFolders)
        {
            // Returns false only for an empty list; otherwise true even if AddFolder rejected some
            // rows.
            if (arFolders.Count < 1) return false;
            listView1.BeginUpdate();
            for (int i = 0; i < arFolders.Count; i++) AddFolder(arFolders[i]);
            // Column widths are fitted once per batch, inside the update block, rather than per
            // row.
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listView1.EndUpdate();
            return true;
        }

        public bool AddFolder(string sFolderPath)
        {
            if (null == sFolderPath || sFolderPath.Length < 1) return false;
            try
            {
                ListViewItem oItem = new ListViewItem();
                string sName = Path.GetFileName(sFolderPath);
                // GetFileName gives the last segment, such as Logs for a path ending in \Logs; for
                // a root or a path ending in a separator it is empty, so the whole path is shown
                // instead.
                if (sName.Length < 1) sName = sFolderPath;
                oItem.Text = sName;
                oItem.SubItems.Add(sFolderPath);
                oItem.Tag = sFolderPath;
                // Index 0 of the SmallImageList assigned in the constructor.
                oItem.ImageIndex = 0;
                listView1.Items.Add(oItem);
                return true;
            }
            catch{}
            return false;
        }

        public string GetCurrentItem()
        {
            if (null == listView1.SelectedItems || listView1.SelectedItems.Count < 1) return "";
            // A missing Tag, or one that is not exactly a string, counts as no selection.
            if (null == listView1.SelectedItems[0].Tag || typeof(string) != listView1.SelectedItems[0].Tag.GetType()) return "";
            return (string)listView1.SelectedItems[0].Tag;
        }

        public List<String> GetAllItems()
        {
            List<String> arItems = new List<String>();
            string sLastDir = "";
            string sDir = "";
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (null == listView1.Items[i].Tag || typeof(string) != listView1.Items[i].Tag.GetType())
                {
                    continue;
                }
                sDir = (string)listView1.Items[i].Tag;
                // Only back-to-back duplicates are dropped, compared case-insensitively: tags A,
                // a, B, A give A, B, A.
                if (0 == string.Compare(sDir, sLastDir, true)) continue;
                arItems.Add(sDir);
                sLastDir = sDir;
            }
            return arItems;
        }

        public bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            // Enter with no modifiers opens the selected folder the same way as the menu item; a
            // true return tells the caller the key was consumed.
            if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Return)
            {
                oEventArgs.Handled = true;
                this.contextMenuActionOpen_Click(this, null);
                return true;
            }
            else if ((!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F3) ||
                     (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F4))
            {
                // F3 and F4 are marked handled even when no row is selected and nothing is shown.
                oEventArgs.Handled = true;

                string sPath = this.GetCurrentItem();
                if (sPath.Length > 0) EventsManager.Main.ShowView(m_sWindowID, sPath, "");
                return true;
            }
            return false;
        }
    }
}
