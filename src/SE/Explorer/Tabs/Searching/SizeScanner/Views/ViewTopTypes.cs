/*
 * Shows how a scanned folder's content splits by file extension, as a list (size, share of total,
 * file count per type) and a column chart of the top types by size or by file count. ViewUpdate
 * runs a modal type-scan dialog, sums its results and builds one list row per extension, then
 * calls UpdateChart, which re-sorts that list and reads its first rows back to build the chart.
 * The chart mode lives in m_eChartType and is switched from the chart menu. The list selection
 * drives the toolbar button and context menu that open a file search for the selected extension.
 * m_oFormSearch is kept after the scan because UpdateStatus and FindFilesOfType reuse its root
 * folder and hidden/system flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using SE.Controls.Lists;
using SE.Classes;
using SE.Controls.Charts.Columns;
using SE.IO;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;
using SE.Explorer.Handlers;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
    public partial class ViewTopTypes : ViewBase
    {
        #region Variables

        /// <summary>
        /// Selects which quantity UpdateChart plots; FilesSizes is the default, set on the field
        /// and again in the constructor.
        /// </summary>
        public enum ChartTypes
        {
            FilesSizes,
            FilesCount,
        };

        /// <summary>
        /// Holds the last type scan; ViewUpdate disposes it and replaces it with a fresh form each
        /// time, and Dispose releases the final one.
        /// </summary>
        private Forms.FormSearchTypes m_oFormSearch = new Forms.FormSearchTypes();

        private ChartTypes m_eChartType = ChartTypes.FilesSizes;

        #endregion


        public ViewTopTypes() : base()
        {
            InitializeComponent();

            // UpdateChart casts ListViewItemSorter back to ListViewSorter to call SortBy, so
            // another comparer here would make that cast throw inside its try block and leave the
            // chart empty.
            listViewItems.ListViewItemSorter = new ListViewSorter(listViewItems);

            #region Chart Style

            chartColumns.Chart.Title = "Files count";
            // Placeholder title and maximum only; UpdateChart overwrites both whenever it builds a
            // chart.
            chartColumns.Chart.Maximum = 1000;

            chartColumns.FontTitle = new Font(chartColumns.Font.FontFamily.Name, 15, FontStyle.Bold, GraphicsUnit.Pixel);
            chartColumns.FontTicks = new Font(chartColumns.Font.FontFamily.Name, 10, FontStyle.Regular, GraphicsUnit.Pixel);
            chartColumns.FontValues = new Font(chartColumns.Font.FontFamily.Name, 11, FontStyle.Bold, GraphicsUnit.Pixel);
            chartColumns.PenAxis = new Pen(Color.FromArgb(128, 0, 0, 0), 1);
            chartColumns.BrushSelection = new SolidBrush(Color.FromArgb(128, SystemColors.MenuHighlight));
            chartColumns.PenSelection = new Pen(Color.FromArgb(255, SystemColors.MenuHighlight), 1);

            chartColumns.ValueClicked += new MouseEventHandler(chartColumns_ValueClicked);

            #endregion

            m_eChartType = ChartTypes.FilesSizes;

            // The list is still empty at this point, so this leaves the find button disabled with
            // the "All Types" text.
            UpdateToolbar();
        }


        #region Event Handlers

        private void contextMenuList_Opening(object sender, CancelEventArgs e)
        {
            // Only rows whose name begins with a dot are real extensions; an empty selection or
            // the "[No Extension]" row cancels the menu, matching the checks FindFilesOfType
            // repeats.
            if (listViewItems.SelectedItems.Count < 1 ||
                !listViewItems.SelectedItems[0].Text.StartsWith("."))
            {
                // Don't show context menu unless types are selected
                e.Cancel = true;
            }
            else
            {
                // Update text to show "selected type"
                contextMenuListFindFiles.Text = "Find all files of type \"" + listViewItems.SelectedItems[0].Text + "\"";
                contextMenuListFindFiles.Tag = listViewItems.SelectedItems[0].Text;
            }
        }

        private void contextMenuListFindFiles_Click(object sender, EventArgs e)
        {
            FindFilesOfType();
        }

        private void contextMenuCharts_Opening(object sender, CancelEventArgs e)
        {
            // Refreshing the checks on every opening keeps them right whether the menu opens from
            // the chart or from the toolbar drop-down.
            contextMenuChartsFilesCount.Checked = (m_eChartType == ChartTypes.FilesCount);
            contextMenuChartsFilesSizes.Checked = (m_eChartType == ChartTypes.FilesSizes);
        }

        /// <summary>
        /// Switching mode makes UpdateChart re-sort the list by the new metric and rebuild the
        /// chart from it.
        /// </summary>
        private void contextMenuChartsFilesSizes_Click(object sender, EventArgs e)
        {
            // Set chart type
            m_eChartType = ChartTypes.FilesSizes;
            UpdateChart();
        }

        private void contextMenuChartsFilesCount_Click(object sender, EventArgs e)
        {
            // Set chart type
            m_eChartType = ChartTypes.FilesCount;
            UpdateChart();
        }

        private void toolButtonChartType_DropDownOpening(object sender, EventArgs e)
        {
            // The same menu serves as the chart's context menu and this button's drop-down;
            // chartColumns_ValueClicked clears OwnerItem, so it is reattached to the button before
            // the drop-down opens.
            toolButtonChartType.DropDown.OwnerItem = toolButtonChartType;
        }

        private void toolButtonFindFiles_Click(object sender, EventArgs e)
        {
            FindFilesOfType();
        }


        private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateToolbar();
        }

        private void chartColumns_ValueClicked(object sender, MouseEventArgs e)
        {
            // Detaches the shared chart menu from the toolbar button when a chart column is
            // clicked; toolButtonChartType_DropDownOpening restores the link.
            contextMenuCharts.OwnerItem = null;
        }

        #endregion


        #region Base Class Overridable Methods

        public override SE.Controls.Strips.ToolStripCustom GetToolStrip()
        {
            return toolStripCustom1;
        }

        /// <summary>
        /// Collapses the chart panel and empties the list; UpdateStatus then finds no rows and
        /// sends an empty status string.
        /// </summary>
        public override bool ViewClear()
        {
            // Clear all display variables
            splitContainer1.Panel1Collapsed = true;
            listViewItems.Items.Clear();
            UpdateStatus(0, 0);

            return false;
        }

        /// <summary>
        /// ShowDialog blocks until the scan dialog closes, so SearchResult is complete by the time
        /// the loops below read it.
        /// </summary>
        public override bool ViewUpdate(string sPathFolderRoot, bool bScanHidden, bool bScanSystem)
        {
            // Scan folder for sizes information
            m_oFormSearch.Dispose();
            m_oFormSearch = new Forms.FormSearchTypes();
            m_oFormSearch.SetSearchParams(sPathFolderRoot, bScanHidden, bScanSystem);
            m_oFormSearch.ShowDialog();

            // Create view
            listViewItems.SmallImageList = SE.IO.Icons.List.Main.List16;

            listViewItems.BeginUpdate();
            listViewItems.Items.Clear();

            // Totals are summed in a first pass because every row's percentage needs the grand
            // total before the row is built.
            long nTotalFiles = 0;
            double dTotalSize = 0;
            for (int i = 0; i < m_oFormSearch.SearchResult.Count; i++)
            {
                dTotalSize += m_oFormSearch.SearchResult[i].Size;
                nTotalFiles += m_oFormSearch.SearchResult[i].Files;
            }

            for (int i = 0; i < m_oFormSearch.SearchResult.Count; i++)
            {
                // A row whose construction throws comes back null and is skipped, though its size
                // and file count were already counted in the totals.
                ListViewItem oItem = ListViewCreateItem(m_oFormSearch.SearchResult.GetKeyAt(i), m_oFormSearch.SearchResult[i], dTotalSize);
                if (null != oItem) listViewItems.Items.Add(oItem);
            }

            // Selecting the first row raises SelectedIndexChanged, which updates the toolbar
            // button for that type.
            if (listViewItems.Items.Count > 0) listViewItems.Items[0].Selected = true;

            // Only the name and size columns auto-size; the percentage and files columns keep
            // their designer widths.
            listViewItems.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            listViewItems.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);

            listViewItems.EndUpdate();
            
            // UpdateChart sorts the list by the active metric, so the final row order follows the
            // chart mode rather than the order of SearchResult.
            UpdateChart();
            // With no rows the chart panel is hidden, leaving the list alone in the view.
            splitContainer1.Panel1Collapsed = (listViewItems.Items.Count < 1);

            UpdateStatus(dTotalSize, nTotalFiles);
            UpdateToolbar();

            return false;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Builds a row with Name, Size, percentage and Files columns; the raw ScanInfo goes into
        /// Tag because the sorter and the chart read numbers from it rather than parsing the
        /// formatted text. Any exception yields null.
        /// </summary>
        private ListViewItem ListViewCreateItem(string sName, Forms.FormSearchTypes.ScanInfo oInfo, double dTotalSize)
        {
            try
            {
                ListViewItem oItem = new ListViewItem();
                oItem.Text = sName;
                // An empty key stands for files without an extension; the replacement label does
                // not start with a dot, so no file search is offered for it.
                if (oItem.Text.Length < 1) oItem.Text = "[No Extension]";
                oItem.Tag = oInfo;

                oItem.ImageIndex = SE.IO.Icons.List.Main.FindByExtension(sName);

                oItem.SubItems.Add(FileSizeToLongString((long)oInfo.Size, false, true));
                // Share of all scanned types: Size 250 out of a total of 1000 gives "25.00 %". A
                // total below 0.1 (nothing scanned) shows "100 %" instead of dividing by zero.
                if (dTotalSize < 0.1) oItem.SubItems.Add("100 %"); else oItem.SubItems.Add((100 * oInfo.Size / dTotalSize).ToString("0.00") + " %");
                oItem.SubItems.Add(oInfo.Files.ToString());

                return oItem;
            }
            catch
            {
                // Do nothing
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the chart from the list rows: sorts them descending by the active metric, plots
        /// up to nine types individually plus one "Other Types" column summing the rest, and draws
        /// five evenly spaced ticks. Any exception clears the values and ticks, so an empty chart
        /// is shown instead.
        /// </summary>
        private void UpdateChart()
        {
            // Cleanup
            chartColumns.Chart.Values.Clear();
            chartColumns.Chart.Ticks.Clear();

            if (listViewItems.Items.Count < 1)
            {
                // Nothing to create. Update view and abort.
                chartColumns.RefreshView();
                return;
            }

            try
            {
                // With 12 types, rows 0 to 8 get their own columns and rows 9 to 11 are summed
                // into "Other Types"; with nine or fewer types the sum stays zero and no "Other"
                // column is added.
                const int cMaxTypes = 9;
                int i;

                if (m_eChartType == ChartTypes.FilesSizes)
                {
                    // Sort by size
                    ((ListViewSorter)listViewItems.ListViewItemSorter).SortBy(1, false);

                    chartColumns.Chart.Title = "Sizes";

                    // Find total size for other items
                    double dTotalOther = 0;
                    for (i = cMaxTypes; i < listViewItems.Items.Count; i++)
                    {
                        dTotalOther += ((Forms.FormSearchTypes.ScanInfo)listViewItems.Items[i].Tag).Size;
                    }

                    // Find the maximum range
                    double dMaxSize = Math.Max(((Forms.FormSearchTypes.ScanInfo)listViewItems.Items[0].Tag).Size, dTotalOther);

                    chartColumns.Chart.Maximum = dMaxSize;

                    // Create tick lines representing intervals
                    for (i = 0; i <= 4; i++)
                    {
                        // Ticks at 0, 1/4, 1/2, 3/4 and the full maximum; a maximum of 800 gives
                        // 0, 200, 400, 600 and 800.
                        double dTick =  dMaxSize * i / 4;
                        chartColumns.Chart.Ticks.Add(new ChartColumns.ChartTick(dTick, SE.Classes.Common.FileSizeToLongString((long)dTick, false, false)));
                    }

                    // Create/Add values
                    for (i = 0; i < Math.Min(cMaxTypes, listViewItems.Items.Count); i++)
                    {
                        double dSize = ((Forms.FormSearchTypes.ScanInfo)listViewItems.Items[i].Tag).Size;
                        chartColumns.Chart.Values.Add(new ChartColumns.ChartValue(dSize, listViewItems.Items[i].Text, SE.Classes.Common.FileSizeToLongString((long)dSize, false, false), Color.OliveDrab));
                    }


                    // Add value for the rest of the types
                    if (dTotalOther > 0)
                    {
                        chartColumns.Chart.Values.Add(new ChartColumns.ChartValue(dTotalOther, "Other Types", SE.Classes.Common.FileSizeToLongString((long)dTotalOther, false, false), Color.OliveDrab));
                    }
                }
                else if (m_eChartType == ChartTypes.FilesCount)
                {
                    // Sort by files count
                    ((ListViewSorter)listViewItems.ListViewItemSorter).SortBy(3, false);

                    chartColumns.Chart.Title = "Files count";

                    // Find total files count for other items
                    long lTotalOther = 0;
                    for (i = cMaxTypes; i < listViewItems.Items.Count; i++)
                    {
                        lTotalOther += ((Forms.FormSearchTypes.ScanInfo)listViewItems.Items[i].Tag).Files;
                    }

                    // Find the maximum range
                    long lMaxSize = Math.Max(((Forms.FormSearchTypes.ScanInfo)listViewItems.Items[0].Tag).Files, lTotalOther);

                    chartColumns.Chart.Maximum = lMaxSize;

                    // Create tick lines representing intervals
                    for (i = 0; i <= 4; i++)
                    {
                        // Integer division truncates each tick: a maximum of 10 gives ticks 0, 2,
                        // 5, 7 and 10.
                        long lTick = lMaxSize * i / 4;
                        chartColumns.Chart.Ticks.Add(new ChartColumns.ChartTick(lTick));
                    }

                    // Create/Add values
                    for (i = 0; i < Math.Min(cMaxTypes, listViewItems.Items.Count); i++)
                    {
                        long lFiles = ((Forms.FormSearchTypes.ScanInfo)listViewItems.Items[i].Tag).Files;
                        chartColumns.Chart.Values.Add(new ChartColumns.ChartValue(lFiles, listViewItems.Items[i].Text, Color.OliveDrab));
                    }


                    // Add value for the rest of the types
                    if (lTotalOther > 0)
                    {
                        chartColumns.Chart.Values.Add(new ChartColumns.ChartValue(lTotalOther, "Other Types", Color.OliveDrab));
                    }
                }

            }
            catch
            {
                // Clear chart values
                chartColumns.Chart.Values.Clear();
                chartColumns.Chart.Ticks.Clear();
            }

            // Update view
            chartColumns.RefreshView();
        }

        /// <summary>
        /// Builds the two-part status text, separated by '|', from the totals of the last scan; an
        /// empty list sends an empty string.
        /// </summary>
        private void UpdateStatus(double dTotalSize, long nTotalFiles)
        {
            string sText = "";

            if (listViewItems.Items.Count > 0)
            {
                // Scanned folder: C:\Folder|Contains XXX files with total size Y MB
                sText =  "Scanned folder: \"" + m_oFormSearch.FolderRoot + "\"" +
                        "|Contains " + nTotalFiles.ToString() + " files with total size " + FileSizeToLongString((long)dTotalSize, false, true);
            }

            // Update Status
            OnStatusChange(sText);
        }

        /// <summary>
        /// Enables the button for any selected row with a name, including "[No Extension]";
        /// FindFilesOfType itself returns without searching when the name does not start with a
        /// dot.
        /// </summary>
        private void UpdateToolbar()
        {
            string sType = "";
            if (listViewItems.SelectedItems.Count > 0) sType = listViewItems.SelectedItems[0].Text;
            if (sType.Length < 1)
            {
                toolButtonFindFiles.Text = "Find all files of type \"All Types\"";
                toolButtonFindFiles.Enabled = false;
            }
            else
            {
                toolButtonFindFiles.Text = "Find all files of type \"" + sType + "\"";
                toolButtonFindFiles.Enabled = true;
            }
        }

        /// <summary>
        /// Turns the selected extension into a mask (".TXT" becomes "*.txt") and runs a modal file
        /// search over the same root with the scan's hidden and system flags. Once the dialog
        /// closes, its results go to a temporary panel and the form is disposed.
        /// </summary>
        private void FindFilesOfType()
        {
            if (listViewItems.SelectedItems.Count < 1) return;
            if (!listViewItems.SelectedItems[0].Text.StartsWith(".")) return;

            String sExt = listViewItems.SelectedItems[0].Text.ToLower();
            String sMask = "*" + sExt;
            if (sExt.Length < 1 || sMask.Length < 1) return;

            // Get results
            FormSearchFiles oForm = new FormSearchFiles();
            oForm.SetSearchParams("Search Files", m_oFormSearch.FolderRoot, true, "", true, sMask);
            oForm.ScanHidden = m_oFormSearch.ScanHidden;
            oForm.ScanSystem = m_oFormSearch.ScanSystem;
            oForm.ShowDialog();
            
            // NOTE: ShowDialog() Will execute until exited by user
            EventsManager.Main.ShowTemporaryPanel(m_sWindowID, oForm.SearchResult, "Files of type \"" + sExt + "\" in \"" + m_oFormSearch.FolderRoot + "\"", 29);
            oForm.Dispose();
        }

        #endregion


        #region ListViewSorter

        /// <summary>
        /// Compares rows by the sort column: column 0 by name ignoring case, columns 1 and 2 both
        /// by raw Size (the percentage follows from size, so the order is the same), and column 3
        /// by Files. Ties, rows from another list and any exception count as equal.
        /// </summary>
        private class ListViewSorter : ListViewSorterBase
        {
            #region Class Defaults

            // Constructors
            public ListViewSorter(ListView oListView) : base(oListView)
            {
            }

            #endregion

            #region Compare Method

            protected override int OnCompare(object x, object y)
            {
                try
                {
                    if (m_oListView == null || m_oListView.Sorting == SortOrder.None || m_nCurrentColumn < 0) return 0;

                    ListViewItem itemX = x as ListViewItem;
                    ListViewItem itemY = y as ListViewItem;

                    if (itemX.ListView != m_oListView ||
                        itemY.ListView != m_oListView) return 0;

                    // 1 for ascending and -1 for descending; each comparison result is multiplied
                    // by or signed with it.
                    int nRetVal = (m_oListView.Sorting == SortOrder.Ascending ? 1 : -1);

                    if (m_nCurrentColumn == 0) // Display Name
                    {
                        return nRetVal * string.Compare(itemX.SubItems[m_nCurrentColumn].Text, itemY.SubItems[m_nCurrentColumn].Text, true);
                    }

                    // Process items based on Tag          
                    Forms.FormSearchTypes.ScanInfo SI_X = itemX.Tag as Forms.FormSearchTypes.ScanInfo;
                    Forms.FormSearchTypes.ScanInfo SI_Y = itemY.Tag as Forms.FormSearchTypes.ScanInfo;

                    if (SI_X != null && SI_Y != null)
                    {
                        if (m_nCurrentColumn == 1 ||
                            m_nCurrentColumn == 2) // Size || Size%
                        {
                            if (SI_X.Size > SI_Y.Size) return nRetVal;
                            if (SI_X.Size < SI_Y.Size) return -nRetVal;
                        }
                        else if (m_nCurrentColumn == 3) // Files
                        {
                            if (SI_X.Files > SI_Y.Files) return nRetVal;
                            if (SI_X.Files < SI_Y.Files) return -nRetVal;
                        }
                    }

                    // A row with ScanInfo sorts after one without it in ascending order, and
                    // before it in descending order.
                    if (SI_X != null && SI_Y == null) return nRetVal;
                    if (SI_X == null && SI_Y != null) return -nRetVal;
                }
                catch
                {
                    // Do nothing. Just assume that the two arguments are not the
                    // same.
                }

                // Equal
                return 0;
            }


            #endregion
        }

        #endregion
    }
}
