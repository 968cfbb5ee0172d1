/*
 * Collects a file mask, tag text and match options, then runs a modal tag search and feeds its
 * hits into a result view. SetSearchParams must be called before Search, because Search clears the
 * stored result view and passes the stored folder root and recursion flag to the search form.
 * While the modal search form is open, a 100 ms timer moves whatever has built up in the form's
 * SearchResult list into the result view. RequestSearch is raised before the search with a boxed
 * true as sender and after it with false.
 */
using System;
using System.Windows.Forms;

using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.Result;
using SE.Explorer.Tabs.Searching.FileSearch;
using static SE.Explorer.Classes.Options;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config
{
    public partial class ViewConfigFilesByTags : UserControl
    {
        /// <summary>
        /// The sender is a boxed bool (true when the search starts, false when it ends), not this
        /// control.
        /// </summary>
        public event EventHandler RequestSearch = null;
        public event EventHandler RequestBack = null; 

        // Members
        private string m_sFolderRoot = "";
        private bool m_bRecursive = true;
        /// <summary>
        /// Set by SetSearchParams and cleared at the start of each Search; must be set before
        /// Search is called.
        /// </summary>
        private ViewResultFiles m_oViewResult = null;
        /// <summary>
        /// A new instance is made for each Search, and the previous one is disposed first; the
        /// timer tick reads its SearchResult.
        /// </summary>
        private FormSearchFilesByTags m_oFormSearch = null;
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread, including inside the modal
        /// loop of ShowDialog.
        /// </summary>
        private Timer m_oTimerUpdate = new Timer();

        public ViewConfigFilesByTags()
        {
            InitializeComponent();

            // Enabled only while the search dialog is shown in Search.
            m_oTimerUpdate.Interval   =   100;
            m_oTimerUpdate.Enabled    = false;
            m_oTimerUpdate.Tick      += new EventHandler(timerUpdate_Tick);
        }

        // ============================================================ BASIC CONTROLS HANDLERS =

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (null != RequestBack)
                RequestBack(this, null);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void comboBoxFileMask_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key except Return drops the list selection, so the typed text is what
            // SearchMaskFromControls matches against the items.
            if (e.KeyCode != Keys.Return)
                this.comboBoxFileMask.SelectedIndex = -1;

            // Only unmodified Return and Escape are handled; Escape acts like the Back button.
            if (e.KeyCode == Keys.Return && !e.Control && !e.Alt && !e.Shift)
                Search();
            else if (e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift)
                buttonBack_Click(sender, null);
        }

        private void comboBoxText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !e.Control && !e.Alt && !e.Shift)
                Search();
            else if (e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift)
                buttonBack_Click(sender, null);
        }

        /// <summary>
        /// Moves the pending results into the view and empties the list, so the next tick does not
        /// add them again; does nothing if no search has been set up or nothing is pending.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            if (m_oViewResult == null || m_oFormSearch == null)
                return;
           
            if (m_oFormSearch.SearchResult.Count < 1)
                return;

            m_oViewResult.AddItems(m_oFormSearch.SearchResult);
            m_oFormSearch.SearchResult.Clear();
        }

        // ============================================================ PUBLIC INTERFACE =

        public void SetActive()
        {
            // Both lists are rebuilt on each call.
            SearchMasksToControls();
            SearchCacheToControls();
        }

        public void SetSearchParams(string sFolderRoot, bool bRecursive, ViewResultFiles oViewResult)
        {
            m_sFolderRoot        =   sFolderRoot;
            m_bRecursive         =   bRecursive;
            m_oViewResult        =   oViewResult;
        }

        public void Search()
        {
            // This is time consuming operation so mark application as busy
            if (null != RequestSearch)
                RequestSearch(true, null);

            try
            {
                // Save search param in cache
                Main.CacheSearchText.AddString(this.comboBoxText.Text);
                // The cache is refilled right away so the new text shows up in the drop-down
                // history.
                SearchCacheToControls();

                // Prepare UI and search engine
                m_oViewResult.Clear();
                if (m_oFormSearch != null)
                    m_oFormSearch.Dispose();
                m_oFormSearch = new FormSearchFilesByTags();
                m_oFormSearch.SearchResult.Clear();
                m_oFormSearch.SetSearchParams(m_sFolderRoot, m_bRecursive, SearchMaskFromControls(), comboBoxText.Text,
                                        checkBoxIgnoreCase.Checked, checkBoxWholeWord.Checked);
                
                // Ready to search now!
                m_oTimerUpdate.Enabled = true;
                // Blocks until the search form closes; the modal loop keeps the timer ticking, so
                // results appear while the search runs.
                m_oFormSearch.ShowDialog();
                m_oTimerUpdate.Enabled = false;

                // After a normal close, one last drain picks up results added since the final
                // tick; after a cancel, those results are not added.
                if (!m_oFormSearch.Cancelled)
                    timerUpdate_Tick(this, null);
            }
            catch (Exception ex)
            {
                // Stops the polling so it does not continue after the error is reported.
                m_oTimerUpdate.Enabled = false;
                MessageBox.Show(this, ex.Message);
            }

            // Runs after both success and a caught exception, so the busy flag set above is
            // cleared.
            if (null != RequestSearch)
                RequestSearch(false, null);
        }
 
        // ============================================================ INTERNAL INTERFACE =
        private void SearchMasksToControls()
        {
            // The items are SearchPattern objects, which SearchMaskFromControls casts back to read
            // their Mask.
            SearchPatterns oSearchMasks = new SearchPatterns();
            oSearchMasks.CreateDefault();
            comboBoxFileMask.Items.Clear();
            for (int nIndex = 0; nIndex < oSearchMasks.Count; nIndex++)
                comboBoxFileMask.Items.Add(oSearchMasks[nIndex]);
        }

        private void SearchCacheToControls()
        {
            // BeginUpdate and EndUpdate keep the combo from redrawing while it is refilled.
            comboBoxText.BeginUpdate();
            comboBoxText.Items.Clear();
            for (int nIndex = 0; nIndex < Main.CacheSearchText.Count; nIndex++)
                comboBoxText.Items.Add(Main.CacheSearchText[nIndex]);
            comboBoxText.EndUpdate();
        }

         /// <summary>
         /// If the text equals an item's ToString (ignoring case), that item's Mask is used;
         /// otherwise the text is used as typed. Blank or whitespace text gives "*.*", and any
         /// exception also falls back to "*.*".
         /// </summary>
         private string SearchMaskFromControls()
        {
            string sSearchMask;

            try
            {

                // Try to obtain search mask
                sSearchMask = comboBoxFileMask.Text;

                // Do we have this one in list?
                int    nInList  =   -1;
                string sTemp    =   comboBoxFileMask.Text.ToLower();
                for (int nIndex = 0; nIndex < comboBoxFileMask.Items.Count; nIndex++)
                {
                    if (0 == String.Compare(comboBoxFileMask.Items[nIndex].ToString(), sTemp, true))
                    {
                        nInList = nIndex;
                        break;
                    }
                }

                // Patch parameters
                if (nInList >= 0 && nInList < comboBoxFileMask.Items.Count)
                    sSearchMask = (comboBoxFileMask.Items[nInList] as SearchPattern).Mask;
                if ((null == sSearchMask) || ( sSearchMask.Trim().Length < 1))
                    sSearchMask = "*.*";
                return sSearchMask;

            }

            catch
            {
            }
            return "*.*";
        }
    }
}
