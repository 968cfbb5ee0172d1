/*
 * Collects a file mask, an optional modification-date range and an optional size range, then runs
 * a modal search form and copies its results into the result view. SetSearchParams must be called
 * before Search so the root folder, recursion flag and result view are set. While the dialog is
 * open, a 100 ms timer moves results from the form's SearchResult list into the view, and one last
 * move runs after the dialog closes. Checking or unchecking the boxes and the Custom radio buttons
 * re-runs the layout routine, which collapses unused panels and resizes the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config
{
    public partial class ViewConfigAllFiles : UserControl
    {
        #region Events

        /// <summary>
        /// Search raises this with a bool as the sender: true before the search starts and false
        /// after it ends. Subscribers get no reference to this control.
        /// </summary>
        public event EventHandler RequestSearch = null;
        public event EventHandler RequestBack = null;

        #endregion

        #region Constructor

        public ViewConfigAllFiles()
        {
            InitializeComponent();

            dateTimePickerBegin.Value = DateTime.Now;
            dateTimePickerEnd.Value = DateTime.Now;
            // The designer leaves both boxes unchecked, so setting Checked to false raises no
            // CheckedChanged. The handlers are called directly so the panels start collapsed and
            // the buttons are placed.
            checkBoxSearchDate.Checked = false;
            checkBoxSearchDate_CheckedChanged(this, null);
            checkBoxSearchSize.Checked = false;
            checkBoxSearchSize_CheckedChanged(this, null);

            // This is a WinForms timer, so it ticks on the UI thread through the message loop.
            // That loop includes the modal loop ShowDialog runs, so it can fill the view during
            // the search.
            m_oTimerUpdate.Interval = 100;
            m_oTimerUpdate.Enabled = false;
            m_oTimerUpdate.Tick += new EventHandler(timerUpdate_Tick);
        }

        #endregion

        #region Private Data

        private string m_sFolderRoot = "";
        private bool m_bRecursive = true;

        /// <summary>
        /// The result view is supplied by SetSearchParams. The search form is created by each
        /// Search call, and finally disposes it and sets it back to null.
        /// </summary>
        private SE.Explorer.Tabs.Searching.MegaSearch.Views.Result.ViewResultFiles m_oViewResult = null;
        private SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms.FormSearchFiles m_oFormSearch = null;

        private Timer m_oTimerUpdate = new Timer();

        #endregion

        #region Public Methods

        public void SetActive()
        {
            // Items are cleared before the default patterns are added, so calling this on every
            // activation does not add the patterns twice.
            SearchMasksToControls();
        }

        public void SetSearchParams(string sFolderRoot, bool bRecursive, SE.Explorer.Tabs.Searching.MegaSearch.Views.Result.ViewResultFiles oViewResult)
        {
            m_sFolderRoot = sFolderRoot;
            m_bRecursive = bRecursive;
            m_oViewResult = oViewResult;
        }

        public void Search()
        {
            if (null != RequestSearch)
                RequestSearch(true, null);

            try
            {
                m_oViewResult.Clear();

                m_oFormSearch = new SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms.FormSearchFiles();
                m_oFormSearch.SearchResult.Clear();

                m_oViewResult.ViewType = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.DetailsFull;

                bool bSearchByDate = checkBoxSearchDate.Checked;
                // If the date filter stays off, these bounds are still passed on, with the flag
                // set to false.
                DateTime oBeginDate = DateTime.MinValue;
                DateTime oEndDate = DateTime.MaxValue;
                if (bSearchByDate)
                {
                    if (radioButtonSearchDateToday.Checked)
                    {
                        // The range starts at midnight today and ends at midnight tomorrow. For
                        // example, on 10 March it runs from 10 March 00:00 to 11 March 00:00.
                        oBeginDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                        oEndDate = oBeginDate.AddDays(1);
                    }
                    else if (radioButtonSearchDateLastWeek.Checked)
                    {
                        // The range is today plus the six days before it. For example, on 10 March
                        // it runs from 4 March 00:00 to 11 March 00:00.
                        oBeginDate = DateTime.Today.AddDays(1 - 7);
                        oEndDate = oBeginDate.AddDays(7);
                    }
                    else
                    {
                        // Whole days are used: 00:00:00.000 of the first day through 23:59:59.999
                        // of the last day.
                        oBeginDate = new DateTime(dateTimePickerBegin.Value.Year, dateTimePickerBegin.Value.Month, dateTimePickerBegin.Value.Day, 0, 0, 0, 0);
                        oEndDate = new DateTime(dateTimePickerEnd.Value.Year, dateTimePickerEnd.Value.Month, dateTimePickerEnd.Value.Day, 23, 59, 59, 999);
                    }

                    // A reversed range turns the date filter off and raises no error.
                    if (oEndDate.Ticks < oBeginDate.Ticks)
                        bSearchByDate = false;
                }

                bool bSearchBySize = checkBoxSearchSize.Checked;
                long lBeginSize = long.MinValue;
                long lEndSize = long.MaxValue;
                if (bSearchBySize)
                {
                    // Bounds are in bytes. The first preset is 100 * 1024 = 102400 and the second
                    // is 1000 * 1024 = 1024000, which is labelled 1 MB.
                    if (radioButtonSearchSizeLess100.Checked)
                    {
                        lBeginSize = 0;
                        lEndSize = 100 * 1024L;
                    }
                    else if (radioButtonSearchSizeLess1000.Checked)
                    {
                        lBeginSize = 0L;
                        lEndSize = 1000 * 1024L;
                    }
                    else
                    {
                        // The custom boxes take kilobytes, up to 1000000000, so the largest byte
                        // value is 1.024e12, which fits in a long.
                        lBeginSize = (long)numericUpDownBegin.Value * 1024L;
                        lEndSize = (long)numericUpDownEnd.Value * 1024L;
                    }

                    // A reversed range turns the size filter off and raises no error.
                    if (lEndSize < lBeginSize)
                        bSearchBySize = false;
                }

                m_oFormSearch.SetSearchParams("Search Files", m_sFolderRoot, m_bRecursive, "",
                    true, SearchMaskFromControls(),
                    bSearchByDate, oBeginDate, oEndDate,
                    bSearchBySize, lBeginSize, lEndSize );

                // The timer runs only while the modal dialog is open, so results already found
                // appear in the view as the search goes on.
                m_oTimerUpdate.Enabled = true;
                m_oFormSearch.ShowDialog();
                m_oTimerUpdate.Enabled = false;

                // After a cancel, results still waiting in SearchResult are not added to the view.
                if (!m_oFormSearch.Cancelled)
                    timerUpdate_Tick(this, null);
            }
            catch (Exception ex)
            {
                // The timer is stopped before the message box so that no tick runs while the error
                // is shown.
                m_oTimerUpdate.Enabled = false;
                MessageBox.Show(ex.Message, "Search Files", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (null != m_oFormSearch)
                {
                    m_oFormSearch.Dispose();
                    m_oFormSearch = null;
                }
            }

            // This call sits outside the try, so subscribers get the end signal even after a
            // failure.
            if (null != RequestSearch)
                RequestSearch(false, null);
        }

        #endregion

        #region Private Methods

        private void SearchMasksToControls()
        {
            Searching.FileSearch.SearchPatterns oSearchPatterns = new Searching.FileSearch.SearchPatterns();
            oSearchPatterns.CreateDefault();

            comboBoxFileMask.Items.Clear();

            for (int i = 0; i < oSearchPatterns.Count; i++)
                comboBoxFileMask.Items.Add(oSearchPatterns[i]);
        }

        /// <summary>
        /// Stacks the sections top to bottom. Example: with both boxes unchecked, the date checkbox
        /// bottom is 92, so the size checkbox top is 94. Its bottom is 111, so the buttons go to
        /// 111 + 2 + 4 = 117, and the control height is 117 + 23 + 4 = 144.
        /// </summary>
        private void SearchChecksToControls()
        {
            this.SuspendLayout();

            int iTop = 0;
            int iTop2 = 0;
            int iSpace = 2;

            if (!checkBoxSearchDate.Checked)
            {
                panelSearchDate.Enabled = false;
                // A collapsed panel is also disabled, so its inputs cannot take focus.
                panelSearchDate.Height = 0;
                iTop = checkBoxSearchDate.Bottom + iSpace;
            }
            else
            {
                panelSearchDate.Enabled = true;
                panelSearchDate.Height = 88;
                iTop = panelSearchDate.Bottom + iSpace;
            }

            checkBoxSearchSize.Top = iTop;

            panelSearchSize.Top = checkBoxSearchSize.Bottom + iSpace;
            if (!checkBoxSearchSize.Checked)
            {
                panelSearchSize.Enabled = false;
                panelSearchSize.Height = 0;
                iTop2 = checkBoxSearchSize.Bottom + iSpace;
            }
            else
            {
                panelSearchSize.Enabled = true;
                panelSearchSize.Height = 88;
                iTop2 = panelSearchSize.Bottom + iSpace;
            }

            iTop2 += 4;

            buttonBack.Top = iTop2;
            buttonSearch.Top = iTop2;

            // The date pickers, the size boxes and their labels are enabled only while their
            // Custom radio button is checked.
            dateTimePickerBegin.Enabled = dateTimePickerEnd.Enabled = labelSearchDateAnd.Enabled =
                radioButtonSearchDateCustom.Checked;
            numericUpDownBegin.Enabled = numericUpDownEnd.Enabled = labelSearchSizeAnd.Enabled = labelSearchSizeKB.Enabled =
                radioButtonSearchSizeCustom.Checked;
            
            this.Height = buttonSearch.Bottom + 4;

            this.ResumeLayout();
        }

        #endregion

        #region Helpers & Events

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
            // Enter with no modifier keys starts a search. Escape with no modifier keys acts like
            // the Back button.
            if (Keys.Return == e.KeyCode && !e.Control && !e.Alt && !e.Shift)
                Search();
            else if (Keys.Escape == e.KeyCode && !e.Control && !e.Alt && !e.Shift)
                buttonBack_Click(sender, null);
        }

        private void checkBoxSearchDate_CheckedChanged(object sender, EventArgs e)
        {
            SearchChecksToControls();
        }

        private void checkBoxSearchSize_CheckedChanged(object sender, EventArgs e)
        {
            SearchChecksToControls();
        }

        private string SearchMaskFromControls()
        {
            try
            {
                // Typed text is used as it is unless it matches a list item's display text,
                // ignoring case. In that case, that item's Mask is used instead.
                string sMask = comboBoxFileMask.Text;

                // mask of search can be selected or inputed
                // if mask of search is present in a list of masks
                // it should the selected mask
                int iMask = -1;
                string sMask2 = comboBoxFileMask.Text.ToLower();
                for (int i = 0; i < comboBoxFileMask.Items.Count; i++)
                {
                    if (0 == string.Compare(comboBoxFileMask.Items[i].ToString(), sMask2, true))
                    {
                        iMask = i;
                        break;
                    }
                }

                if (iMask >= 0 && iMask < comboBoxFileMask.Items.Count)
                    sMask = (comboBoxFileMask.Items[iMask] as Searching.FileSearch.SearchPattern).Mask;

                // Blank text, and any exception caught below, fall back to "*.*".
                return (null == sMask || sMask.Trim().Length < 1) ? "*.*" : sMask;
            }
            catch
            { }
            return "*.*";
        }

        private void radioButtonSearchDateCustom_CheckedChanged(object sender, EventArgs e)
        {
            SearchChecksToControls();
        }

        private void radioButtonSearchSizeCustom_CheckedChanged(object sender, EventArgs e)
        {
            SearchChecksToControls();
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // This returns early once the form has been disposed and set to null, or when no
            // results are waiting.
            if (null == m_oViewResult || null == m_oFormSearch || m_oFormSearch.SearchResult.Count < 1)
                return;

            m_oViewResult.AddItems(m_oFormSearch.SearchResult);
            // Clearing after each move means every result is added to the view only once.
            m_oFormSearch.SearchResult.Clear();
        }

        #endregion
    }
}
