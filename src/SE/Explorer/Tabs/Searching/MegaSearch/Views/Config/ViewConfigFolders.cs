using System;
using System.Windows.Forms;

using SE.Explorer.Tabs.Searching.MegaSearch.Views.Result;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config
{
    public class ViewConfigFolders : UserControl
    {
        public event EventHandler RequestSearch = null;
        public event EventHandler RequestBack = null;

        private string m_sFolderRoot = "";
        private bool m_bRecursive = true;
        private ViewResultFolders m_oViewResult = null;

        public ViewConfigFolders()
        {
            InitializeComponent();
        }

        public void SetActive()
        {
        }

        public void SetSearchParams(string sFolderRoot, bool bRecursive, ViewResultFolders oViewResult)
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
                FormSearchFolders oFormSearch = new FormSearchFolders();
                oFormSearch.SetSearchParams(m_sFolderRoot, m_bRecursive, comboBoxFolderName.Text, checkBoxIgnoreCase.Checked);
                oFormSearch.ShowDialog();
                m_oViewResult.AddFolders(oFormSearch.SearchResult);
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

        private void comboBoxFolderName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !e.Control && !e.Alt && !e.Shift) Search();
            else if (e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift) buttonBack_Click(sender, null);
        }

        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelFolderName = new System.Windows.Forms.Label();
            this.comboBoxFolderName = new System.Windows.Forms.ComboBox();
            this.checkBoxIgnoreCase = new System.Windows.Forms.CheckBox();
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
            this.labelHeader.Text = "Search folders by name";
            // 
            // labelFolderName
            // 
            this.labelFolderName.AutoSize = true;
            this.labelFolderName.Location = new System.Drawing.Point(0, 23);
            this.labelFolderName.Name = "labelFolderName";
            this.labelFolderName.TabIndex = 1;
            this.labelFolderName.Text = "All or part of the folder name";
            // 
            // comboBoxFolderName
            // 
            this.comboBoxFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFolderName.Location = new System.Drawing.Point(3, 39);
            this.comboBoxFolderName.Name = "comboBoxFolderName";
            this.comboBoxFolderName.Size = new System.Drawing.Size(336, 21);
            this.comboBoxFolderName.TabIndex = 2;
            this.comboBoxFolderName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxFolderName_KeyDown);
            // 
            // checkBoxIgnoreCase
            // 
            this.checkBoxIgnoreCase.AutoSize = true;
            this.checkBoxIgnoreCase.Checked = true;
            this.checkBoxIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIgnoreCase.Location = new System.Drawing.Point(3, 66);
            this.checkBoxIgnoreCase.Name = "checkBoxIgnoreCase";
            this.checkBoxIgnoreCase.TabIndex = 3;
            this.checkBoxIgnoreCase.Text = "Ignore case";
            this.checkBoxIgnoreCase.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(186, 89);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 4;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(264, 89);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 5;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // ViewConfigFolders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelFolderName);
            this.Controls.Add(this.comboBoxFolderName);
            this.Controls.Add(this.checkBoxIgnoreCase);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonSearch);
            this.Name = "ViewConfigFolders";
            this.Size = new System.Drawing.Size(339, 116);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelFolderName;
        private System.Windows.Forms.ComboBox comboBoxFolderName;
        private System.Windows.Forms.CheckBox checkBoxIgnoreCase;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonSearch;
    }
}
