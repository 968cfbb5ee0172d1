/*
 * Fills a two-row status strip for a file list. The top row shows the focused item's label and
 * size. The bottom row shows the count and total size of the parent's items, and of the selected
 * ones. ExecuteRefresh with two items stores them and redraws. The parameterless overload and the
 * size-unit menu redraw from the stored items, so a unit change needs no new data from the caller.
 * The unit lives in m_eSizeType and is read from and written to the options under "SizeType",
 * while the colours come from the global main options.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;

using MELSALIO.Explorer.Classes;

using MELSALIO.Classes;
using MELSALIO.Classes.Filters;
using MELSALIO.IO;
using MELSALIO.IO.Directory;
using MELSALIO.IO.Items;

namespace MELSALIO.Explorer.Tabs.FileManager.Panels.Status
{
    public partial class StatusView: UserControl
    {
        /// <summary>
        /// Kept between refreshes so the unit menu can redraw without the caller passing the items
        /// again; a null item empties its row.
        /// </summary>
        private ItemBase m_oItemParent = null;
        private ItemBase m_oItemSelected = null;

        /// <summary>
        /// Unit passed to every size formatting call; stays Kb until an options object with a
        /// "SizeType" value is loaded.
        /// </summary>
        private SizeTypes m_eSizeType = SizeTypes.Kb;

        /// <summary>
        /// Replaced from the main options in the constructor; the file colour paints the total,
        /// name and size labels, the selected colour paints the selection label.
        /// </summary>
        private Color m_oColorFile = Color.Gray;
        private Color m_oColorFileSelected = Color.Violet;
        
        private Color m_oColorFolder = Color.Black;
        private Color m_oColorFolderSelected = Color.Violet;

        /// <summary>
        /// Options are loaded with null, so only the colours are taken and the unit keeps its Kb
        /// default until a caller passes an options object.
        /// </summary>
        public StatusView()
        {
            InitializeComponent();
            
            this.ExecuteOptionsLoad(null);
        }

        private void StatusView_ClientSizeChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            try
            {
                Int32 iLabelWidth1 = (this.labelStatusFileName.Width + this.labelStatusFileSize.Width);
                Int32 iLabelWidth2 = (this.labelStatusTotalInfo.Width + this.labelStatusSelectionInfo.Width);

                // Skips the layout while the control or either label pair has no usable width;
                // ResumeLayout is called here because this return bypasses the one at the end.
                if ((iLabelWidth1 < 2) || (iLabelWidth2 < 2) || (this.Width < 2))
                {
                    this.ResumeLayout();
                    return;
                }

                // Top row: the size label keeps its width at the right edge and the name takes the
                // rest, so at width 363 with a 116-pixel size label the name gets 247 and the size
                // label starts at 247.
                this.labelStatusFileName.Width = (this.Width - this.labelStatusFileSize.Width);
                this.labelStatusFileSize.Left = this.labelStatusFileName.Right;

                // Bottom row is split by integer division with the odd pixel going to the
                // selection label: width 363 gives 181 and 182, the selection label starting at
                // 181.
                this.labelStatusTotalInfo.Width = (this.Width / 2);
                this.labelStatusSelectionInfo.Width = (this.Width - this.labelStatusTotalInfo.Width);
                this.labelStatusSelectionInfo.Left = this.labelStatusTotalInfo.Right;
            }
            catch { }

            // Reached after the body or a swallowed exception, so layout is resumed in both cases.
            this.ResumeLayout();
        }

        /// <summary>
        /// Each unit item only changes the unit and redraws from the stored items.
        /// </summary>
        private void contextMenuSizeTypesBytes_Click(object sender, EventArgs e)
        {
            this.m_eSizeType = SizeTypes.Bytes;
            this.ExecuteRefresh();
        }

        private void contextMenuSizeTypesKb_Click(object sender, EventArgs e)
        {
            this.m_eSizeType = SizeTypes.Kb;
            this.ExecuteRefresh();
        }

        private void contextMenuSizeTypesMb_Click(object sender, EventArgs e)
        {
            this.m_eSizeType = SizeTypes.Mb;
            this.ExecuteRefresh();
        }

        /// <summary>
        /// Stores both items, either of which may be null, then rebuilds both rows.
        /// </summary>
        public void ExecuteRefresh(ItemBase oItemParent, ItemBase oItemSelected)
        {
            m_oItemParent = oItemParent;
            m_oItemSelected = oItemSelected;

            this.UpdateParent();
            this.UpdateSelected();
        }

        public void ExecuteRefresh()
        {
            this.UpdateParent();
            this.UpdateSelected();
        }
        #region Options

        /// <summary>
        /// Colours are taken from the global main options, not from oOptions. The unit is read only
        /// when oOptions is given, defaulting to "1" when the key is missing, parsed as an
        /// invariant integer and cast to SizeTypes. Non-numeric text makes int.Parse throw out of
        /// this method.
        /// </summary>
        public void ExecuteOptionsLoad(MELSALIO.Classes.Options oOptions)
        {
            m_oColorFile = MELSALIO.Explorer.Classes.Options.Main.ColorFilesNormal;
            m_oColorFileSelected = MELSALIO.Explorer.Classes.Options.Main.ColorFilesSelected;
            m_oColorFolder = MELSALIO.Explorer.Classes.Options.Main.ColorFoldersNormal;
            m_oColorFolderSelected = MELSALIO.Explorer.Classes.Options.Main.ColorFoldersSelected;

            if (oOptions != null)
            {
                m_eSizeType = (SizeTypes)int.Parse(
                        oOptions.GetValue("SizeType", "1"),
                        NumberFormatInfo.InvariantInfo);
            }
        }

        /// <summary>
        /// Writes the unit as an invariant integer string, the form ExecuteOptionsLoad parses back;
        /// oOptions must not be null.
        /// </summary>
        public void ExecuteOptionsSave(MELSALIO.Classes.Options oOptions)
        {
            oOptions.SetValue("SizeType", ((Int32)m_eSizeType).ToString(NumberFormatInfo.InvariantInfo));
        }
        #endregion

        #region Protected

        /// <summary>
        /// Sums the parent's children only when it is a folder, drive or network item; any other
        /// parent, or none, shows zero counts.
        /// </summary>
        private void UpdateParent()
        {
            Int64 iSummarySize = 0;
            Int64 iFilesCount = 0;

            Int64 iSummarySizeSel = 0;
            Int64 iFileCountSel = 0;

            string oSizeTitle = "";
            try
            {
                if (m_oItemParent != null)
                {
                    if ((m_oItemParent.ItemType == ItemTypes.Folder) ||
                        (m_oItemParent.ItemType == ItemTypes.Drive) ||
                        (m_oItemParent.ItemType == ItemTypes.Network))
                    {
                        for (Int32 iItemNumber = 0; iItemNumber < m_oItemParent.Items.Count; iItemNumber++)
                        {
                            ItemBase oItem = m_oItemParent.Items[iItemNumber];
                            if (oItem != null)
                            {
                                Int64 iSizeCurrent = oItem.Attributes.Size;
                                // A size of -1 leaves the item out of both count and total. Other
                                // negative sizes count as approximate: their magnitude is added
                                // and "~" is put in front of the totals. Example: sizes 100, -250
                                // and -1 give count 2 and total 350, shown as "2 : ~" followed by
                                // the formatted 350.
                                if (iSizeCurrent != -1)
                                {
                                    if (iSizeCurrent < 0)
                                    {
                                        iSizeCurrent = -iSizeCurrent;
                                        oSizeTitle = "~";
                                    }

                                    iFilesCount++;
                                    iSummarySize += iSizeCurrent;

                                    // Selected items add to the second pair of totals as well as
                                    // to the first.
                                    if (oItem.Attributes.Selected == true)
                                    {
                                        iFileCountSel++;
                                        iSummarySizeSel += iSizeCurrent;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // An exception inside the loop is swallowed, and these labels still show what was
            // summed up to that point. One "~" flag serves both labels, so a single approximate
            // item marks the selection total too.
            labelStatusTotalInfo.Text = iFilesCount.ToString(NumberFormatInfo.InvariantInfo) +
                " : " + oSizeTitle + Common.FileSizeToString(iSummarySize, m_eSizeType, true);

            labelStatusSelectionInfo.Text = iFileCountSel.ToString(NumberFormatInfo.InvariantInfo) +
                " : " + oSizeTitle + Common.FileSizeToString(iSummarySizeSel, m_eSizeType, true);

            labelStatusTotalInfo.ForeColor = m_oColorFile;
            labelStatusSelectionInfo.ForeColor = m_oColorFileSelected;
        }

        /// <summary>
        /// When the size string is empty, a type tag stands in for it. Item types other than the
        /// four listed leave the size label empty, and a null selection clears both labels.
        /// </summary>
        private void UpdateSelected()
        {
            string oText = "";
            string oInfo = "";

            try
            {
                if (m_oItemSelected != null)
                {
                    oText = m_oItemSelected.Names.Label;
                    oInfo = m_oItemSelected.Attributes.GetSizeString(m_eSizeType, true);

                    if (oInfo.Length < 1)
                    {
                        if (m_oItemSelected.ItemType == ItemTypes.File)
                            oInfo = "<FILE>";
                        else
                        if (m_oItemSelected.ItemType == ItemTypes.Folder)
                            oInfo = "<DIR>";
                        else
                        if (m_oItemSelected.ItemType == ItemTypes.Drive)
                            oInfo = "<DISK>";
                        else
                        if (m_oItemSelected.ItemType == ItemTypes.Network)
                            oInfo = "<NET-PC>";
                    }
                }
            }
            catch { }

            labelStatusFileName.Text = oText;
            labelStatusFileSize.Text = oInfo;

            // Both labels use the file colour whatever the item type.
            labelStatusFileName.ForeColor = m_oColorFile;
            labelStatusFileSize.ForeColor = m_oColorFile;
        }
        #endregion
    }
}
