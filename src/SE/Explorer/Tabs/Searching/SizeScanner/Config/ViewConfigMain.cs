/*
 * Lets the user pick a size-scan type and a root folder. The constructor adds one radio button per
 * ScanTypes option under the header, with the type stored in each Tag, then moves the Scan button
 * below them and sets its own height to fit. Choosing an option raises ScanTypeSelected with the
 * ScanTypes value as sender, and the Scan button raises ScanStarted. GetCurrentType and
 * SetCurrentType find the options by scanning Controls for RadioButtons tagged with a ScanTypes
 * value.
 */
using System;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Config
{
    public partial class ViewConfigMain : UserControl
    {
        
        /// <summary>
        /// The sender is the chosen ScanTypes value, boxed, not a control.
        /// </summary>
        public event EventHandler ScanTypeSelected = null;
        public event EventHandler ScanStarted = null;

        public ViewConfigMain()
        {
            InitializeComponent();
           
            // The radio column is indented 12 px from the header and starts 23 px below its top;
            // with the header at (5, 92) that gives nLeft 17 and nTop 115.
            int nLeft = 2 + this.labelHeader.Location.X + 10;
            int nTop = 23 + this.labelHeader.Location.Y;

            // Prepare user interface
            this.SuspendLayout();

            // AddButton appends to Controls, so this index points at the first added radio, "Disks
            // summary".
            int nFirstButtonIndex = this.Controls.Count;

            AddButton("Disks summary", ScanTypes.DrivesInfo, nLeft, ref nTop);
            AddButton("Folder sizes", ScanTypes.Folder, nLeft, ref nTop);
            AddButton("Top largest files", ScanTypes.TopFiles, nLeft, ref nTop);
            AddButton("File types info", ScanTypes.Types, nLeft, ref nTop);
            AddButton("File extensions info", ScanTypes.TopTypes, nLeft, ref nTop);
            AddButton("File sizes info", ScanTypes.FilesSizes, nLeft, ref nTop);

            // nTop now lies below the last radio; the Scan button goes there, and the control ends
            // 4 px under the button.
            this.buttonScan.Top = nTop;
            nTop += this.buttonScan.Height + 4;

            this.Height = nTop + 4;

            this.ResumeLayout();

            // Make first option default
            (this.Controls[nFirstButtonIndex] as RadioButton).Checked = true;
            // Setting Checked in code does not raise Click, so the handler is called directly to
            // send the first ScanTypeSelected.
            this.linkLabel_Click(this.Controls[nFirstButtonIndex], null); // We need notification
            
        }



        // ============================================================ EVENTS HANDLERS =
        private void linkLabel_Click(object sender, EventArgs e)
        {
            // The clicked control's Tag, a ScanTypes value for the radios, becomes the event
            // sender.
            if (!(sender is Control))
                return;
            Control oSender = sender as Control;

            // Notify parent for option selected
            if (null != ScanTypeSelected)
                ScanTypeSelected(oSender.Tag, null);
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_Click(sender, null);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Opens the dialog at the current path; the text changes only when the dialog returns
            // OK.
            if (this.textBoxRoot.Text.Length > 0)
                this.folderBrowserDialog1.SelectedPath = this.textBoxRoot.Text;
            if (this.folderBrowserDialog1.ShowDialog() != DialogResult.OK)
                return;
            this.textBoxRoot.Text = this.folderBrowserDialog1.SelectedPath;
        }

        private void buttonScan_Click(object sender, EventArgs e)
        {
            // Notify parent that scan was requested
            if (null != ScanStarted)
                ScanStarted(this, null);
        }

        // ============================================================ INTERFACE METHODS =

       public string PathFolderRoot
        {
            get { return this.textBoxRoot.Text;}
            set { this.textBoxRoot.Text = value;}
        }

        public bool ScanHiddenFolders
        {
            get { return this.checkBoxScanHidden.Checked;}
            set { this.checkBoxScanHidden.Checked = value;}
        }
        public bool ScanSystemFolders
        {
            get { return this.checkBoxScanSystem.Checked;}
            set { this.checkBoxScanSystem.Checked = value;}
        }
        
        
        /// <summary>
        /// Returns the Tag of the first checked radio with a ScanTypes tag; returns Unknown if none
        /// is checked or an exception occurs. The exact-type checks skip RadioButton subclasses.
        /// </summary>
        public ScanTypes GetCurrentType()
        {
            try
            {
                for (int nIndex = 0; nIndex < this.Controls.Count; nIndex++)
                {
                    if (this.Controls[nIndex].Tag == null)
                        continue;
                    if (this.Controls[nIndex].Tag.GetType() != typeof(ScanTypes))
                        continue;
                    if (this.Controls[nIndex].GetType() != typeof(RadioButton))
                        continue;
                    if (((RadioButton)this.Controls[nIndex]).Checked)
                        return (ScanTypes)this.Controls[nIndex].Tag;
                }
            }
            catch
            {
            }
            return ScanTypes.Unknown;
        }

        public void SetCurrentType(ScanTypes eType)
        {
            // Unknown is mapped to DrivesInfo so that one option still ends up checked.
            if (eType == ScanTypes.Unknown)
                eType = ScanTypes.DrivesInfo;
            try
            {
                for (int nIndex = 0; nIndex < this.Controls.Count; nIndex++)
                {
                    if (this.Controls[nIndex].Tag == null)
                        continue;
                    if (this.Controls[nIndex].Tag.GetType() != typeof(ScanTypes))
                        continue;
                    if (this.Controls[nIndex].GetType() != typeof(RadioButton))
                        continue;
                    (this.Controls[nIndex] as RadioButton).Checked = (eType == (ScanTypes)this.Controls[nIndex].Tag);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each option is placed at (nLeft, nTop), and nTop moves down by its height plus a 4 px
        /// gap. AutoSize is set after Size, so the control sizes itself to its text and the step
        /// uses that height. Click is wired to linkLabel_Click, which reports the Tag.
        /// </summary>
        private void AddButton(string sText, ScanTypes eType, int nLeft, ref int nTop)
        {
            // Add config buttons
            RadioButton oRadiobutton = new RadioButton();
            oRadiobutton.Text = sText;
            oRadiobutton.Location = new System.Drawing.Point(nLeft, nTop);
            oRadiobutton.Size = new System.Drawing.Size(this.ClientSize.Width - nLeft, 16);
            oRadiobutton.Click += new System.EventHandler(this.linkLabel_Click);
            oRadiobutton.Tag = eType;
            oRadiobutton.AutoSize = true;

            this.Controls.Add(oRadiobutton);
            nTop += oRadiobutton.Size.Height + 4; // Move for next 
        }
    }
}
