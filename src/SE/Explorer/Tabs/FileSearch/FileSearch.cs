/*
 * Searches a folder tree for files whose names match the patterns from viewSearchMain1, keeps only
 * files with a matching text line when content search is on, and lists the hits with name, folder,
 * size and date columns. The Search button runs ExecuteSearch synchronously on the UI thread.
 * Application.DoEvents at the start of each directory lets a second click clear m_bSearching, and
 * the walk then stops at the next directory it enters. The selected row's folder and file name
 * feed FullPath, the context menu and the Enter, F3 and F4 keys through ExecuteGetCurrentItem.
 * Options supply the result colour and the search settings kept in viewSearchMain1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using SE.Controls;
using SE.Explorer.Classes;
using SE.Explorer.Plugins;
using SE.IO;
using SE.IO.Items;
using SE.Explorer.Handlers;
using SE.Explorer.Controls;

namespace SE.Explorer.Tabs.FileSearch
{
    public partial class FileSearch : ExplorerWindow
    {
        //===========================================================================
        // Constant definitions
        //---------------------------------------------------------------------------
        public const int c_nTypeUnknown = 0;
        /// <summary>
        /// Only c_nTypeMain shows viewSearchMain1; the filter and advanced types only change which
        /// toolbar button is checked.
        /// </summary>
        public const int c_nTypeMain = 1;
        public const int c_nTypeFilter = 2;
        public const int c_nTypeAdvanced = 3;
        //===========================================================================
        // Def global variables
        private int m_nType = c_nTypeUnknown;
        // Def internal variables
        private bool m_bSearching = false;
        /// <summary>
        /// Foreground colour of each result row; OptionsLoad replaces it with
        /// Options.Main.ColorFilesNormal, and rows already listed keep their old colour.
        /// </summary>
        private Color m_oColorFile = Color.Gray;
        //===========================================================================
        #region Properties
        public override string WindowName
        {
            get {return "FileSearch";}
        }
        public override string FullPath
        {
            // The selected row's folder, or an empty string unless exactly one row is selected.
            get{return this.ExecuteGetCurrentItem(true);}
        }
        public override string TitleText
        {
            get {return "File Search";}
        }
        public override string TitleTooltip
        {
            get { return "File Search. Search necessary file and folders on your computer"; }
        }
        public override Image TitleImage
        {
            get { return SE.Controls.Properties.Resources.Search; }
        }
        public int Type
        {
            set
            {
                // Because of this early return, focus and layout are only touched on a real
                // change. The field starts at c_nTypeUnknown, so the first assignment in
                // PanelSearch_Load still takes effect.
                if (m_nType == value)
                    return;
                m_nType = value;
                this.SuspendLayout();
                bool bShowSettings = (m_nType == c_nTypeMain);
                bool bShowFilter = (m_nType == c_nTypeFilter);
                bool bShowAdvanced = (m_nType == c_nTypeAdvanced);

                viewSearchMain1.Visible = bShowSettings;

                this.toolButtonSettings.Checked = bShowSettings;
                this.toolButtonFilter.Checked = bShowFilter;
                this.toolButtonAdvanced.Checked = bShowAdvanced;

                this.ExecuteSetFocus();

                this.ResumeLayout();
            }
            get { return m_nType; }
        }
        #endregion
        #region Event methods for component functionality
        public FileSearch()
        {
            InitializeComponent();
        }
        private void PanelSearch_Load(object sender, EventArgs e)
        {
            this.viewSearchMain1.Dock = DockStyle.Fill;
            // Picks the main settings view on first load, which shows viewSearchMain1 and checks
            // the Settings button.
            this.Type = c_nTypeMain;
        }
        private void contextMenuAction_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Get viewed item
                string strItem = this.ExecuteGetCurrentItem(false);
                // Create plugins menu
                PluginsMenu.CreatePluginsMenu(this.contextMenuActionView.DropDownItems, strItem);
                this.contextMenuActionView.Visible = (this.contextMenuActionView.DropDownItems.Count > 0);
            }
            catch
            {
            }

        }
        private void contextMenuActionOpen_Click(object sender, EventArgs e)
        {
            // Only the folder column is used. With no single selection the string is empty and
            // nothing is opened.
            string strFolderName = this.ExecuteGetCurrentItem(true);
            if (strFolderName.Length > 0)
            {
                ItemBase oItem = Common.AppendPath(strFolderName);
                EventsManager.Main.SelectItem(oItem, true);
            }
        }
        private void toolButtonSettings_Click(object sender, EventArgs e)
        {
            this.Type = c_nTypeMain;
        }
        private void toolButtonSearch_Click(object sender, EventArgs e)
        {
            // First click, flag false then true: controls are locked, the list is cleared, the
            // whole search runs here, and the flag is reset. A click handled by DoEvents during
            // the search flips the flag to false instead. That click skips this block and restores
            // the controls, and the running search unwinds at its next directory check.
            m_bSearching = !m_bSearching;
            if (m_bSearching == true)
            {
                UpdateControlsWhenSearch();
                listViewItems.Items.Clear();
                timerSearch.Enabled = true;
                ExecuteSearch(viewSearchMain1.SearchWhere);
                timerSearch.Enabled = false;
                m_bSearching = false;
            }
            UpdateControlsWhenSearch();
        }
        private void timerSearch_Tick(object sender, EventArgs e)
        {
            if (m_bSearching == true)
                return;
        }
        #endregion
        #region Event methods for component functionality
        private void listViewItems_Layout(object sender, LayoutEventArgs e)
        {
            // The In Folder column takes the spare width. Example: list 557, Name 150, Size at the
            // default 60, Date 120, so 557 - 150 - 60 - 120 - 32 = 195.
            int nNewWidth = listViewItems.Width - listViewItems.Columns[0].Width -
                            listViewItems.Columns[2].Width - listViewItems.Columns[3].Width - 32;
            // Writing only on change avoids resizing a column to the width it already has.
            if (nNewWidth != listViewItems.Columns[1].Width)
                listViewItems.Columns[1].Width = nNewWidth;
        }
        #endregion

        //=============================================================
        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (oEventArgs.KeyCode == Keys.Enter)
            {
                // Enter is consumed even with nothing selected; with one row selected it opens
                // that row's folder, like the context menu.
                oEventArgs.Handled = true;
                string strFolderName = this.ExecuteGetCurrentItem(true);
                if (strFolderName.Length > 0)
                {
                    ItemBase oItem = Common.AppendPath(strFolderName);
                    EventsManager.Main.SelectItem(oItem, true);
                }
                return true;
            }
            // F3 and F4 both open the selected file's full path in the viewer.
            if (oEventArgs.KeyCode == Keys.F3 || oEventArgs.KeyCode == Keys.F4)
            {
                oEventArgs.Handled = true;
                string strFileName = this.ExecuteGetCurrentItem(false);
                if (strFileName.Length > 0)
                {
                    EventsManager.Main.ShowView(strFileName, "");
                }
                return true;
            }
            return false;
        }
        //=============================================================
        public override bool OptionsLoad()
        {
            m_oColorFile = Options.Main.ColorFilesNormal;
            this.viewSearchMain1.ExecuteOptionsLoad(Options.Main);
            return true;
        }
        public override bool OptionsSave()
        {
            this.viewSearchMain1.ExecuteOptionsSave(Options.Main);
            return true;
        }
        //=============================================================
        public bool ExecuteSetSearchRoot(string strFullName)
        {
            // Sets the folder the next search starts from; the result is false in every case.
            viewSearchMain1.SearchWhere = strFullName;
            return false;
        }
        public void ExecuteSetFocus()
        {
            listViewItems.Focus();
        }
        /// <summary>
        /// Search files and directories, and add them to list view
        /// </summary>
        /// <param name="strSearchWhere"></param>
        public void ExecuteSearch(string strSearchWhere)
        {
            try
            {
                // Lets pending clicks and repaints run between directories; the flag check just
                // after is where a Stop click ends the walk.
                Application.DoEvents();
                if (m_bSearching == false)
                {
                    return;
                }
                // Get directory
                DirectoryInfo oDir = new DirectoryInfo(strSearchWhere);
                // A root that does not exist ends this call with nothing added.
                if ((oDir == null) || !Directory.Exists(strSearchWhere))
                    return;
                // At first - read sub directories, if need
                if (viewSearchMain1.IsSearchRecursive == true)
                {
                    // Subfolders are searched before this folder's own files, so deeper matches
                    // are listed first. An exception here, such as denied access, is caught at the
                    // bottom of this call. The rest of this folder is then skipped, while the
                    // parent call goes on with its next subfolder.
                    DirectoryInfo[] aSubDirs = oDir.GetDirectories();
                    if ((aSubDirs != null) && (aSubDirs.Length > 0))
                    {
                        for (int i = 0; i < aSubDirs.Length; i++)
                            ExecuteSearch(aSubDirs[i].FullName);
                    }
                }

                // Search names in files
                List<FileInfo> oFiles = new List<FileInfo>();
                // The patterns are read again for every directory. If there are none, nothing is
                // listed anywhere.
                string[] arrNames = viewSearchMain1.SearchFiles;
                if ((arrNames == null) || (arrNames.Length < 1))
                {
                    return;
                }
                for (int i = 0; i < arrNames.Length; i++)
                {
                    // Each entry is a wildcard pattern for GetFiles. A file matching two patterns
                    // is added once per pattern.
                    FileInfo[] files = oDir.GetFiles(arrNames[i]);
                    if ((files != null) && (files.Length > 0))
                        oFiles.AddRange(files);
                }
                for (int i = 0; i < oFiles.Count; i++)
                {
                    bool bTextFound = true;
                    // Search in text - if need
                    if (viewSearchMain1.IsSearchText == true)
                    {
                        // The file content is only read when text search is on; otherwise every
                        // name match is listed.
                        bTextFound = ExecuteSearchInFile(oFiles[i].FullName);
                    }
                    if (bTextFound == true)
                    {
                        ListViewItem oListViewItem = CreateListViewItem(oFiles[i]);
                        if (oListViewItem != null)
                            listViewItems.Items.Add(oListViewItem);
                    }
                }

            }
            catch
            {
            }
        }
        //=================================================================
        private bool ExecuteSearchInFile(string strFileName)
        {
            // Reads the file line by line and returns true at the first line where the search text
            // matches as a regular expression. Regex characters in the text therefore act as
            // pattern syntax, and an invalid pattern throws, so the catch returns false. Empty
            // lines are skipped. A file that cannot be opened also yields false.
            try
            {
                using (StreamReader oStream = File.OpenText(strFileName))
                {
                    if (oStream == null)
                        return false;
                    bool bIgnoreCase = viewSearchMain1.IsSearchIgnoreCase;
                    string strSearchText = viewSearchMain1.SearchText;
                    string strLine = "";

                    if (viewSearchMain1.IsSearchWholeWord == true)
                        strSearchText = @"\b" + strSearchText + @"\b";
                    bool bRes = false;
                    while (oStream.Peek() >= 0)
                    {
                        strLine = oStream.ReadLine();
                        if (strLine == null)
                            continue;
                        if (strLine.Length < 1)
                            continue;
                        Match oMatch;

                        if (bIgnoreCase == true)
                            oMatch = Regex.Match(strLine, strSearchText, RegexOptions.IgnoreCase);
                        else
                            oMatch = Regex.Match(strLine, strSearchText);
                        if (oMatch.Success == true)
                        {
                            bRes = true;
                            break;
                        }
                    }
                    oStream.Close();
                    return bRes;
                }
            }
            catch
            {
            }
            return false;
        }
        //=============================================================
        private string ExecuteGetCurrentItem(bool bOnlyFolder)
        {
            // The folder is sub-item 1 and the name sub-item 0, matching the order in
            // CreateListViewItem. Example: "C:\Docs" and "a.txt" give "C:\Docs\a.txt".
            if (this.listViewItems.SelectedItems.Count != 1)
                return "";
            if (bOnlyFolder == true)
                return this.listViewItems.SelectedItems[0].SubItems[1].Text;
            return this.listViewItems.SelectedItems[0].SubItems[1].Text + @"\" +
                   this.listViewItems.SelectedItems[0].SubItems[0].Text;
        }
        //=============================================================
        /// <summary>
        /// Create new list view item
        /// </summary>
        /// <param name="oFileInfo"></param>
        private ListViewItem CreateListViewItem(FileInfo oFileInfo)
        {
            if (oFileInfo == null)
                return null;
            try
            {
                // Sub-items must follow the column order Name, In Folder, Size, Date, because
                // ExecuteGetCurrentItem reads the first two by index.
                ListViewItem oListViewItem = new ListViewItem(oFileInfo.Name);
                oListViewItem.SubItems.Add(oFileInfo.Directory.FullName);
                oListViewItem.SubItems.Add(GetFileSizeString(oFileInfo.Length));
                oListViewItem.SubItems.Add(oFileInfo.LastWriteTime.ToString());
                oListViewItem.ForeColor = m_oColorFile;
                return oListViewItem;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Get file size in strint name
        /// </summary>
        /// <param name="nFileSize"></param>
        /// <returns></returns>
        private string GetFileSizeString(long nFileSize)
        {
            if (nFileSize < 0)
                return "";
            // Integer division truncates: 1023 bytes shows "0 KB", 2047 shows "1 KB".
            return (nFileSize / 1024).ToString() + " KB";
        }
        private void UpdateControlsWhenSearch()
        {
            // The Search button itself stays enabled so that, labelled Stop, it can end a running
            // search.
            this.toolButtonSettings.Enabled = !m_bSearching;
            this.toolButtonFilter.Enabled = !m_bSearching;
            this.toolButtonAdvanced.Enabled = !m_bSearching;
            this.viewSearchMain1.Enabled = !m_bSearching;
            if (m_bSearching == true)
                toolButtonSearch.Text = "Stop";
            else
                toolButtonSearch.Text = "Search";
        }
        //=============================================================
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //=============================================================

    }
}
