using System;
using System.Windows.Forms;

using SE.Explorer.Tabs.Searching.FileSearch;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.Result;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config
{
    public class ViewConfigRecentFiles : UserControl
    {
        public event EventHandler RequestSearch = null;
        public event EventHandler RequestBack = null;

        private string m_sFolderRoot = "";
        private bool m_bRecursive = true;
        private ViewResultFiles m_oViewResult = null;

        public ViewConfigRecentFiles()
        {
            InitializeComponent();
        }

        public void SetActive()
        {
            SearchPatterns oSearchPatterns = new SearchPatterns();
            oSearchPatterns.CreateDefault();
            comboBoxFileMask.Items.Clear();
            for (int i = 0; i < oSearchPatterns.Count; i++) comboBoxFileMask.Items.Add(oSearchPatterns[i]);
        }

        public void SetSearchParams(string sFolderRoot, bool bRecursive, ViewResultFiles oViewResult)
        {
            m_sFolderRoot = sFolderRoot;
            m_bRecursive = bRecursive;
            m_oViewResult = oViewResult;
        }

        public void Search()
        {
            if (null != RequestSearch) RequestSearch(true, null);
            try
            {
                m_oViewResult.Clear();
                SearchPattern oPattern = comboBoxFileMask.SelectedItem as SearchPattern;
                FormSearchRecentFiles oFormSearch = new FormSearchRecentFiles();
                oFormSearch.SetSearchParams(m_sFolderRoot, m_bRecursive, (null != oPattern && oPattern.ToString() == comboBoxFileMask.Text) ? oPattern.Mask : comboBoxFileMask.Text,
                    checkBoxSearchHidden.Checked, checkBoxSearchSystem.Checked);
                oFormSearch.ShowDialog();
                m_oViewResult.AddItems(oFormSearch.SearchResult);
                oFormSearch.Dispose();
            }
            catch
            {
            }
            if (null != RequestSearch) RequestSearch(false, null);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (null != RequestBack) RequestBack(this, null);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void comboBoxFileMask_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !e.Control && !e.Alt && !e.Shift) Search();
            else if (e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift) buttonBack_Click(sender, null);
        }

        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelFileMask = new System.Windows.Forms.Label();
            this.comboBoxFileMask = new System.Windows.Forms.ComboBox();
            this.checkBoxSearchHidden = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchSystem = new System.Windows.Forms.CheckBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Search recently changed files";
            // 
            // labelFileMask
            // 
            this.labelFileMask.AutoSize = true;
            this.labelFileMask.Location = new System.Drawing.Point(0, 23);
            this.labelFileMask.Name = "labelFileMask";
            this.labelFileMask.TabIndex = 1;
            this.labelFileMask.Text = "Type of files";
            // 
            // comboBoxFileMask
            // 
            this.comboBoxFileMask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFileMask.Location = new System.Drawing.Point(3, 39);
            this.comboBoxFileMask.Name = "comboBoxFileMask";
            this.comboBoxFileMask.Size = new System.Drawing.Size(336, 21);
            this.comboBoxFileMask.TabIndex = 2;
            this.comboBoxFileMask.Text = "*.*";
            this.comboBoxFileMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxFileMask_KeyDown);
            // 
            // checkBoxSearchHidden
            // 
            this.checkBoxSearchHidden.AutoSize = true;
            this.checkBoxSearchHidden.Location = new System.Drawing.Point(3, 66);
            this.checkBoxSearchHidden.Name = "checkBoxSearchHidden";
            this.checkBoxSearchHidden.TabIndex = 3;
            this.checkBoxSearchHidden.Text = "Search in hidden folders";
            this.checkBoxSearchHidden.UseVisualStyleBackColor = true;
            // 
            // checkBoxSearchSystem
            // 
            this.checkBoxSearchSystem.AutoSize = true;
            this.checkBoxSearchSystem.Location = new System.Drawing.Point(3, 85);
            this.checkBoxSearchSystem.Name = "checkBoxSearchSystem";
            this.checkBoxSearchSystem.TabIndex = 4;
            this.checkBoxSearchSystem.Text = "Search in system folders";
            this.checkBoxSearchSystem.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(186, 108);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 5;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(264, 108);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 6;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // ViewConfigRecentFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelFileMask);
            this.Controls.Add(this.comboBoxFileMask);
            this.Controls.Add(this.checkBoxSearchHidden);
            this.Controls.Add(this.checkBoxSearchSystem);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonSearch);
            this.Name = "ViewConfigRecentFiles";
            this.Size = new System.Drawing.Size(339, 135);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelFileMask;
        private System.Windows.Forms.ComboBox comboBoxFileMask;
        private System.Windows.Forms.CheckBox checkBoxSearchHidden;
        private System.Windows.Forms.CheckBox checkBoxSearchSystem;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonSearch;
    }
}
