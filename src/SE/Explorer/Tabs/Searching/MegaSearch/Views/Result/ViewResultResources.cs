/*
 * Wraps a resource browser that shows the images found in the files passed to AddItems or AddItem.
 * Selection changes are forwarded to the host as one "count|index|path" string. Menu and keyboard
 * actions act on the file that contains the selected image (its Container), not on the image
 * itself. Those actions pass the window id stored by SetSearchParams to the plugins menu and the
 * events manager; it stays empty until that call is made. The filter combo and SetViewFilter keep
 * the browser's size filter and the combo's index in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using SE.Controls.Strips;
using lib_IO = SE.IO;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Result
{
    public partial class ViewResultResources : UserControl
    {
        /// <summary>
        /// Raised with the composed selection string as sender and null event args; see
        /// resourceBrowser1_SelectionChanged.
        /// </summary>
        public event EventHandler SelectionChanged = null;
        /// <summary>
        /// The getter reports focus when either this control or the embedded browser has it.
        /// </summary>
        public bool IsFocused { get { return (this.Focused || resourceBrowser1.IsFocused); } set { resourceBrowser1.IsFocused = true; } }
        /// <summary>
        /// Window id handed to the plugins menu and to every events manager call.
        /// </summary>
        private string m_sWindowID = "";

        public ViewResultResources()
        {
            InitializeComponent();

            // The menu handlers are wired here; the export button and the filter combo are wired
            // in InitializeComponent.
            contextMenuAction.Opening += new CancelEventHandler(contextMenuAction_Opening);
            contextMenuActionOpen.Click += new EventHandler(contextMenuActionOpen_Click);
            contextMenuActionExport.Click += new EventHandler(contextMenuActionExport_Click);

            contextMenuFileCopy.Click += new EventHandler(contextMenuFileCopy_Click);
            contextMenuFileMove.Click += new EventHandler(contextMenuFileMove_Click);
            contextMenuFileDelete.Click += new EventHandler(contextMenuFileDelete_Click);

            // Setting the index raises SelectedIndexChanged, which sets ShowAll on the browser,
            // matching its designer default.
            toolStripComboBoxFilter.SelectedIndex = 0;

            resourceBrowser1.SelectionChanged += new EventHandler(resourceBrowser1_SelectionChanged);
        }

        private void contextMenuAction_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Returns "" when nothing is selected, and the plugins menu is then built for that
                // empty path.
                string sItemPath = GetCurrentItem();

                SE.Explorer.Plugins.PluginsMenu.CreatePluginsMenu(m_sWindowID, contextMenuActionView.DropDownItems, sItemPath);
                contextMenuActionView.Visible = (contextMenuActionView.DropDownItems.Count > 0);
            }
            catch
            {
            }
        }
        private void contextMenuActionOpen_Click(object sender, EventArgs e)
        {
            string sItemPath = GetCurrentItem();

            // An empty path means no selection, so there is nothing to open.
            if (sItemPath.Length < 1)
                return;

            lib_IO.Items.ItemBase oItem = lib_IO.Common.AppendPath(sItemPath);
            SE.Explorer.Handlers.EventsManager.Main.SelectItem(m_sWindowID, oItem, true);
        }

        private void contextMenuActionExport_Click(object sender, EventArgs e)
        {
            // Shares the toolbar's export flow, so both entry points use the same dialog and PNG
            // filter.
            toolStripButtonExport_Click(sender, e);
        }

        private void contextMenuFileCopy_Click(object sender, EventArgs e)
        {
            string sItemPath = GetCurrentItem();

            if (sItemPath.Length < 1)
                return;

            // The events manager takes a list, so the single containing file is wrapped in one.
            List<string> arItems = new List<string>();
            arItems.Add(sItemPath);
            SE.Explorer.Handlers.EventsManager.Main.FilesCopy(arItems, "");
        }
        private void contextMenuFileMove_Click(object sender, EventArgs e)
        {
            string sItemPath = GetCurrentItem();

            if (sItemPath.Length < 1)
                return;

            List<string> arItems = new List<string>();
            arItems.Add(sItemPath);
            SE.Explorer.Handlers.EventsManager.Main.FilesMove(arItems, "");
        }
        private void contextMenuFileDelete_Click(object sender, EventArgs e)
        {
            string sItemPath = GetCurrentItem();

            if (sItemPath.Length < 1)
                return;

            List<string> arItems = new List<string>();
            arItems.Add(sItemPath);
            SE.Explorer.Handlers.EventsManager.Main.FilesDelete(arItems, true);
        }

        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves without exporting anything.
            if (DialogResult.OK != saveFileDialog1.ShowDialog())
                return;

            resourceBrowser1.ExportImagePng(saveFileDialog1.FileName);
        }
        private void toolStripComboBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes must follow the designer's item order: 0 Show All, 1 16x16 and so on up to 7
            // 128x128. For example, index 3 sets Size32. Any other index, such as -1, leaves the
            // filter unchanged.
            if (0 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.ShowAll;

            else if (1 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size16;

            else if (2 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size24;

            else if (3 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size32;

            else if (4 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size48;

            else if (5 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size64;

            else if (6 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size96;

            else if (7 == toolStripComboBoxFilter.SelectedIndex)
                resourceBrowser1.ViewFilter = SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size128;
        }

        private void resourceBrowser1_SelectionChanged(object sender, EventArgs e)
        {
            // With no subscribers the string is not built. A cleared selection raises no event, so
            // listeners keep the last path they received.
            if (null == SelectionChanged)
                return;

            if (null == resourceBrowser1.SelectedItem)
                return;

            string sItemCount = resourceBrowser1.ItemsCount.ToString();
            // The index is made one-based for display. For example, selecting the first of 5 items
            // gives "5|1|" followed by the containing file's path.
            string sItemIndex = (1 + resourceBrowser1.SelectedIndex).ToString();
            string sItemPath = GetCurrentItem();

            SelectionChanged.Invoke(sItemCount + "|" + sItemIndex + "|" + sItemPath, null);
        }

        /// <summary>
        /// The toolbar is created hidden, and it is handed out for the host to place and show.
        /// </summary>
        public SE.Controls.Strips.ToolStripCustom GetToolStrip()
        {
            return toolStripCustom1;
        }

        public void SetSearchParams(string sWindowID)
        {
            m_sWindowID = sWindowID;
        }

        /// <summary>
        /// Sets the browser's filter first, then the combo. The index change fires
        /// SelectedIndexChanged, which sets the same filter again. A filter with no matching branch
        /// leaves the combo as it was.
        /// </summary>
        public void SetViewFilter(SE.Controls.ResourceBrowser.Views.ViewImages.Filter oViewFilter)
        {
            resourceBrowser1.ViewFilter = oViewFilter;

            if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.ShowAll)
                toolStripComboBoxFilter.SelectedIndex = 0;

            else if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size16)
                toolStripComboBoxFilter.SelectedIndex = 1;

            else if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size24)
                toolStripComboBoxFilter.SelectedIndex = 2;

            else if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size32)
                toolStripComboBoxFilter.SelectedIndex = 3;

            else if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size48)
                toolStripComboBoxFilter.SelectedIndex = 4;

            else if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size64)
                toolStripComboBoxFilter.SelectedIndex = 5;

            else if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size96)
                toolStripComboBoxFilter.SelectedIndex = 6;

            else if (oViewFilter == SE.Controls.ResourceBrowser.Views.ViewImages.Filter.Size128)
                toolStripComboBoxFilter.SelectedIndex = 7;
        }

        public void Clear()
        {
            resourceBrowser1.Clear();
        }

        public bool AddItems(List<string> arItems)
        {
            // Layout is suspended for the batch so the browser does not lay out again after each
            // file. The method returns true even if some files fail to add.
            resourceBrowser1.SuspendLayout();
            for (int l = 0; l < arItems.Count; l++)
                AddItem(arItems[l]);

            resourceBrowser1.ResumeLayout();
            return true;
        }
        public bool AddItem(string sItemPath)
        {
            // Null or empty paths are rejected with false before the browser is called.
            if (null == sItemPath || sItemPath.Length < 1)
                return false;

            // Exceptions from AddFile are turned into a false result.
            try
            {
                return resourceBrowser1.AddFile(sItemPath);
            }
            catch
            {
            }

            return false;
        }

        public string GetCurrentItem()
        {
            if (null == resourceBrowser1.SelectedItem)
                return "";

            // Returns the path of the file holding the selected image, which is what every file
            // action works on.
            return resourceBrowser1.SelectedItem.Item.Container;
        }

        public List<string> GetAllItems()
        {
            List<string> arResult = resourceBrowser1.GetAllItems();

            if (arResult.Count < 1)
                return arResult;

            // Walks backward and removes an entry equal, ignoring case, to the one before it, so
            // removals never shift entries not yet visited. For example, ["a.dll","A.DLL","b.exe"]
            // becomes ["a.dll","b.exe"]. Only adjacent duplicates are removed.
            for (int l = (-1 + arResult.Count); l > 0; l--)
            {
                if (0 == string.Compare(arResult[l], arResult[l - 1], true))
                    arResult.RemoveAt(l);
            }

            return arResult;
        }

        public bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            // Plain Enter opens the containing file in the file manager.
            if
            (
                false == oEventArgs.Control
                &&
                false == oEventArgs.Alt
                &&
                false == oEventArgs.Shift
                &&
                Keys.Return == oEventArgs.KeyCode
            )
            {
                // The key is marked handled even when nothing is selected, since the open handler
                // then returns without acting.
                oEventArgs.Handled = true;
                // A null EventArgs is passed, and the handler does not read it.
                contextMenuActionOpen_Click(this, null);

                return true;
            }

            // Plain F3 or F4 opens the viewer for the containing file.
            if
            (
                false == oEventArgs.Control
                &&
                false == oEventArgs.Alt
                &&
                false == oEventArgs.Shift
                &&
                (
                    Keys.F3 == oEventArgs.KeyCode
                    ||
                    Keys.F4 == oEventArgs.KeyCode
                )
            )
            {
                oEventArgs.Handled = true;

                string sItemPath = GetCurrentItem();

                if (sItemPath.Length > 0)
                    SE.Explorer.Handlers.EventsManager.Main.ShowView(m_sWindowID, sItemPath, "");

                // Returns true even with no selection, so the key is consumed either way.
                return true;
            }

            // Other keys go to the browser only while it has focus; otherwise the method reports
            // them as unhandled.
            if (resourceBrowser1.IsFocused)
                return resourceBrowser1.ProcessKeyDown(oEventArgs);

            return false;
        }
    }
}
