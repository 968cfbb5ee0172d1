/*
 * Collects a file mask, search text and match options, then runs a text-in-files search in a modal
 * FormSearchTextInFiles and feeds its hits into a ViewResultTextInFiles. SetSearchParams must
 * supply the root folder, recursion flag and result view before Search runs. SetActive refills
 * both combo boxes from the default patterns and the shared search-text cache. While the dialog is
 * open, a 100 ms timer moves whatever the dialog has gathered into the result view.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using SE.Explorer.Tabs.Searching.FileSearch;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.Result;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;
using SearchOptions = SE.Explorer.Classes.Options;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config
{
    public partial class ViewConfigTextInFiles : UserControl
    {
        /// <summary>
        /// Backing delegate for RequestSearch; Search invokes it with a boxed bool as sender, true
        /// as a search starts and false when it ends.
        /// </summary>
        private System.EventHandler cp = null;
        public event System.EventHandler RequestSearch   { add { cp = (System.EventHandler)System.Delegate.Combine(cp, value); } remove { cp = (System.EventHandler)System.Delegate.Remove(cp, value); } }

        /// <summary>
        /// Backing delegate for RequestBack, raised by the Back button and by Escape in either
        /// combo box.
        /// </summary>
        private System.EventHandler cq = null;
        public event System.EventHandler RequestBack     { add { cq = (System.EventHandler)System.Delegate.Combine(cq, value); } remove { cq = (System.EventHandler)System.Delegate.Remove(cq, value); } }

        private string m_sFolderRoot = "";
        private bool m_bRecursive = true;

        private ViewResultTextInFiles m_oViewResult = null;
        private FormSearchTextInFiles m_oFormSearch = null;

        /// <summary>
        /// A WinForms timer ticks on the UI thread and keeps firing inside ShowDialog's modal loop,
        /// so hits appear while the search runs.
        /// </summary>
        private System.Windows.Forms.Timer m_oTimerUpdate = new System.Windows.Forms.Timer();

        public ViewConfigTextInFiles()
        {
            InitializeComponent();
            m_oTimerUpdate.Interval = 100; // 1/10 second
            m_oTimerUpdate.Enabled = false;
            m_oTimerUpdate.Tick += new EventHandler(timerUpdate_Tick);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (null != cq) cq(this, null);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            this.Search();
        }

        private void comboBoxFileMask_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key but Return drops the list selection, so the box holds typed text that
            // SearchMaskFromControls matches back to an item if it can.
            if (e.KeyCode != Keys.Return) comboBoxFileMask.SelectedIndex = -1;
            if (e.KeyCode == Keys.Return && !e.Control && !e.Alt && !e.Shift) this.Search();
            else if (e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift) this.buttonBack_Click(sender, null);
        }

        private void comboBoxText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !e.Control && !e.Alt && !e.Shift) this.Search();
            else if (e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift) this.buttonBack_Click(sender, null);
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // Nothing to do before a search exists or when no new hits arrived since the last
            // tick.
            if (null == m_oViewResult || null == m_oFormSearch || m_oFormSearch.SearchResult.Count < 1) return;
            m_oViewResult.AddItems(m_oFormSearch.SearchResult);
            // Clearing after the copy means each hit reaches the view once.
            m_oFormSearch.SearchResult.Clear();
        }

        public void SetActive()
        {
            this.SearchMasksToControls();
            this.SearchCacheToControls();
        }

        public void SetSearchParams(string sFolderRoot, bool bRecursive, ViewResultTextInFiles oViewResult)
        {
            m_sFolderRoot = sFolderRoot;
            m_bRecursive = bRecursive;
            m_oViewResult = oViewResult;
        }

        public void Search()
        {
            if (null != cp) cp(true, null);
            try
            {
                // store cache
                SearchOptions.Main.CacheSearchText.AddString(comboBoxText.Text);
                this.SearchCacheToControls();
                // init searcher
                m_oViewResult.Clear();
                // A fresh dialog per search; the previous one was disposed and nulled, which also
                // keeps the timer handler away from it.
                m_oFormSearch = new FormSearchTextInFiles();
                m_oFormSearch.SearchResult.Clear();
                m_oFormSearch.SetSearchParams(m_sFolderRoot, m_bRecursive, this.SearchMaskFromControls(),
                    comboBoxText.Text, checkBoxIgnoreCase.Checked, checkBoxWholeWord.Checked, checkBoxFindAllInstances.Checked);
                m_oTimerUpdate.Enabled = true;
                m_oFormSearch.ShowDialog();
                m_oTimerUpdate.Enabled = false;
                // The timer is stopped first, then hits gathered after its last tick are flushed;
                // a cancelled run drops them with the dialog.
                if (!m_oFormSearch.Cancelled) this.timerUpdate_Tick(this, null);
                m_oFormSearch.Dispose();
                m_oFormSearch = null;
            }
            catch (Exception ex)
            {
                m_oTimerUpdate.Enabled = false;
                // Errors are shown and swallowed, so RequestSearch still receives its closing
                // false below.
                MessageBox.Show(this, ex.Message);
            }
            if (null != cp) cp(false, null);
        }

        private void SearchMasksToControls()
        {
            SearchPatterns oSearchPatterns = new SearchPatterns();
            oSearchPatterns.CreateDefault();
            // masks
            comboBoxFileMask.Items.Clear();
            // Items are SearchPattern objects, which SearchMaskFromControls casts back to read
            // their Mask.
            for (int i = 0; i < oSearchPatterns.Count; i++) comboBoxFileMask.Items.Add(oSearchPatterns[i]);
        }

        private void SearchCacheToControls()
        {
            comboBoxText.BeginUpdate();
            comboBoxText.Items.Clear();
            for (int i = 0; i < SearchOptions.Main.CacheSearchText.Count; i++) comboBoxText.Items.Add(SearchOptions.Main.CacheSearchText[i]);
            comboBoxText.EndUpdate();
        }

        private string SearchMaskFromControls()
        {
            try
            {
                string sMask = comboBoxFileMask.Text;
                int iFoundIndex = -1;
                string sComboBoxFileMaskLower = comboBoxFileMask.Text.ToLower();
                // Typed text is compared with each item's display text ignoring case; on a match
                // the item's Mask is used, otherwise the text itself is the mask. Blank text or
                // any exception gives "*.*".
                for (int i = 0; i < comboBoxFileMask.Items.Count; i++)
                {
                    if (0 == string.Compare(comboBoxFileMask.Items[i].ToString(), sComboBoxFileMaskLower, true))
                    {
                        iFoundIndex = i;
                        break;
                    }
                }
                if (iFoundIndex >= 0 && iFoundIndex < comboBoxFileMask.Items.Count) sMask = ((SearchPattern)comboBoxFileMask.Items[iFoundIndex]).Mask;
                if (null == sMask || sMask.Trim().Length < 1) return "*.*";
                return sMask;
            }
            catch
            {
            }
            return "*.*";
        }
    }
}
