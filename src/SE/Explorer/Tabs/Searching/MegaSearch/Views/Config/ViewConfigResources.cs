/*
 * Collects search options for files with embedded images, then runs the search in a modal search
 * form while a timer feeds its results into a result view. SetSearchParams must supply the folder,
 * recursion flag and result view before Search runs. Search raises RequestSearch with true as the
 * sender before the work and false after it. While the dialog is open, every 100 ms the timer
 * moves items from the form's SearchResult list into the result view.
 */
using System;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config {
    public partial class ViewConfigResources : UserControl {
        public event EventHandler RequestSearch = null;
        public event EventHandler RequestBack = null;

        string m_sFolderRoot = "";
        bool m_bRecursive = true;
        SE.Explorer.Tabs.Searching.MegaSearch.Views.Result.ViewResultResources m_oViewResult = null;
        SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms.FormSearchFiles m_oFormSearch = null;
        /// <summary>
        /// This is a WinForms timer, so Tick runs on the UI thread and keeps firing inside the
        /// modal ShowDialog loop.
        /// </summary>
        System.Windows.Forms.Timer m_oTimerUpdate = new Timer();

        public ViewConfigResources() {
            InitializeComponent();

            //
            // Timer
            //
            m_oTimerUpdate.Interval = 100;
            m_oTimerUpdate.Enabled = false;
            m_oTimerUpdate.Tick += new EventHandler(timerUpdate_Tick);
        }

        /// <summary>
        /// Each time the control is shown, focus goes to the name box so the user can type and
        /// press Return at once.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);

            if (this.Visible) {
                comboBoxFileName.Select();
                comboBoxFileName.Focus();
            }
        }

        private void buttonBack_Click(object sender, EventArgs e) {
            if (null!=RequestBack) RequestBack.Invoke(this,null);
        }

        private void buttonSearch_Click(object sender, EventArgs e) {
            Search();
        }

        /// <summary>
        /// Only Return and Escape with no modifier keys act here; Ctrl+Return or Shift+Escape fall
        /// through to the combo box.
        /// </summary>
        private void comboBoxFileName_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode==Keys.Return && !e.Control && !e.Alt && !e.Shift) Search();
            else if (e.KeyCode==Keys.Escape && !e.Control && !e.Alt && !e.Shift) buttonBack_Click(sender,null);
        }

        private void timerUpdate_Tick(object sender, EventArgs e) {
            // Does nothing until a search form exists and has a pending result; after a batch is
            // passed on the list is emptied, so the next tick adds only new items.
            if (null==m_oViewResult || null==m_oFormSearch || m_oFormSearch.SearchResult.Count<1) return;

            m_oViewResult.AddItems(m_oFormSearch.SearchResult);
            m_oFormSearch.SearchResult.Clear();
        }

        public void SetActive() {
            SearchCacheToControls();
        }

        public void SetSearchParams(string sFolderRoot, bool bRecursive, SE.Explorer.Tabs.Searching.MegaSearch.Views.Result.ViewResultResources oViewResult) {
            m_sFolderRoot = sFolderRoot;
            m_bRecursive = bRecursive;
            m_oViewResult = oViewResult;
        }

        public void Search() {
            // With no file type ticked there is no pattern to search, so nothing happens and no
            // RequestSearch is raised.
            if (!checkBoxSearchExecutables.Checked 
                && !checkBoxSearchIcons.Checked 
                && !checkBoxSearchThumbnails.Checked) 
                return;
            if (RequestSearch!=null) RequestSearch.Invoke(true,null);
            // Any exception is caught here, including a null result view when SetSearchParams was
            // never called, so the closing RequestSearch(false) is always raised.
            try {
                SE.Explorer.Classes.Options.Main.CacheSearchFiles.AddString(comboBoxFileName.Text);
                SearchCacheToControls();

                m_oViewResult.Clear();
                m_oFormSearch = new SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms.FormSearchFiles();
                m_oFormSearch.SearchResult.Clear();

                //
                // Search Resources In Files
                //
                string sTypes="";
                SE.Explorer.Tabs.Searching.FileSearch.SearchPatterns oPats;
                { 
                oPats=new SE.Explorer.Tabs.Searching.FileSearch.SearchPatterns(); oPats.CreateDefault(); 
                }
                // Patterns build up in check-box order; with executables and icons ticked, sTypes
                // becomes "*.dll;*.exe;*.ocx;*.ico;*.icl;".
                if (checkBoxSearchExecutables.Checked) sTypes+="*.dll;*.exe;*.ocx;";
                if (checkBoxSearchIcons.Checked) sTypes+="*.ico;*.icl;";
                if (checkBoxSearchThumbnails.Checked) sTypes+="*.db;";
                m_oFormSearch.SetSearchParams("Search Resources",m_sFolderRoot,m_bRecursive,comboBoxFileName.Text,
                    checkBoxIgnoreCase.Checked,sTypes);                

                m_oViewResult.SetViewFilter(SE.Controls.ResourceBrowser.Views.ViewImages.Filter.ShowAll);
                m_oTimerUpdate.Enabled = true;
                // Blocks until the search dialog closes; the timer is enabled just before this, so
                // results appear while the dialog runs.
                m_oFormSearch.ShowDialog();
                m_oTimerUpdate.Enabled = false;
                // A final direct tick passes on anything added after the last timer tick; after a
                // cancel, those leftovers are not added.
                if (!m_oFormSearch.Cancelled) timerUpdate_Tick(this,null);
                m_oFormSearch.Dispose();
            } catch { }
            if (RequestSearch!=null) RequestSearch.Invoke(false,null);
        }

        private void SearchCacheToControls() {
            comboBoxFileName.BeginUpdate();
            comboBoxFileName.Items.Clear();
            for (int i=0; i<SE.Explorer.Classes.Options.Main.CacheSearchFiles.Count; i++) comboBoxFileName.Items.Add(SE.Explorer.Classes.Options.Main.CacheSearchFiles[i]);
            comboBoxFileName.EndUpdate();
        }
    }
}
