namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config
{
    partial class ViewConfigTextInFiles
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreCase = new System.Windows.Forms.CheckBox();
            this.labelText = new System.Windows.Forms.Label();
            this.comboBoxText = new System.Windows.Forms.ComboBox();
            this.labelFileMask = new System.Windows.Forms.Label();
            this.comboBoxFileMask = new System.Windows.Forms.ComboBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.checkBoxFindAllInstances = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxWholeWord
            // 
            this.checkBoxWholeWord.AutoSize = true;
            this.checkBoxWholeWord.Location = new System.Drawing.Point(3, 129);
            this.checkBoxWholeWord.Name = "checkBoxWholeWord";
            this.checkBoxWholeWord.Size = new System.Drawing.Size(83, 17);
            this.checkBoxWholeWord.TabIndex = 6;
            this.checkBoxWholeWord.Text = "Whole word";
            this.checkBoxWholeWord.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreCase
            // 
            this.checkBoxIgnoreCase.AutoSize = true;
            this.checkBoxIgnoreCase.Checked = true;
            this.checkBoxIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIgnoreCase.Location = new System.Drawing.Point(3, 110);
            this.checkBoxIgnoreCase.Name = "checkBoxIgnoreCase";
            this.checkBoxIgnoreCase.Size = new System.Drawing.Size(82, 17);
            this.checkBoxIgnoreCase.TabIndex = 5;
            this.checkBoxIgnoreCase.Text = "Ignore case";
            this.checkBoxIgnoreCase.UseVisualStyleBackColor = true;
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(0, 67);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(132, 13);
            this.labelText.TabIndex = 3;
            this.labelText.Text = "A word or phrase in the file";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxText
            // 
            this.comboBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxText.FormattingEnabled = true;
            this.comboBoxText.Location = new System.Drawing.Point(3, 83);
            this.comboBoxText.Name = "comboBoxText";
            this.comboBoxText.Size = new System.Drawing.Size(336, 21);
            this.comboBoxText.TabIndex = 4;
            this.comboBoxText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxText_KeyDown);
            // 
            // labelFileMask
            // 
            this.labelFileMask.AutoSize = true;
            this.labelFileMask.Location = new System.Drawing.Point(0, 23);
            this.labelFileMask.Name = "labelFileMask";
            this.labelFileMask.Size = new System.Drawing.Size(124, 13);
            this.labelFileMask.TabIndex = 1;
            this.labelFileMask.Text = "Type of the file to search";
            this.labelFileMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFileMask
            // 
            this.comboBoxFileMask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFileMask.FormattingEnabled = true;
            this.comboBoxFileMask.Location = new System.Drawing.Point(3, 39);
            this.comboBoxFileMask.Name = "comboBoxFileMask";
            this.comboBoxFileMask.Size = new System.Drawing.Size(336, 21);
            this.comboBoxFileMask.TabIndex = 2;
            this.comboBoxFileMask.Text = "*.*";
            this.comboBoxFileMask.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxFileMask_KeyDown);
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(208, 13);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Search text in files of specified type";
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(186, 171);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 8;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(264, 171);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 9;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkBoxFindAllInstances
            // 
            this.checkBoxFindAllInstances.AutoSize = true;
            this.checkBoxFindAllInstances.Checked = true;
            this.checkBoxFindAllInstances.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFindAllInstances.Location = new System.Drawing.Point(3, 148);
            this.checkBoxFindAllInstances.Name = "checkBoxFindAllInstances";
            this.checkBoxFindAllInstances.Size = new System.Drawing.Size(114, 17);
            this.checkBoxFindAllInstances.TabIndex = 7;
            this.checkBoxFindAllInstances.Text = "Show all instances";
            this.checkBoxFindAllInstances.UseVisualStyleBackColor = true;
            // 
            // ViewConfigTextInFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxFindAllInstances);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.checkBoxWholeWord);
            this.Controls.Add(this.checkBoxIgnoreCase);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.comboBoxText);
            this.Controls.Add(this.labelFileMask);
            this.Controls.Add(this.comboBoxFileMask);
            this.Name = "ViewConfigTextInFiles";
            this.Size = new System.Drawing.Size(339, 197);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBoxWholeWord;
        private System.Windows.Forms.CheckBox checkBoxIgnoreCase;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.ComboBox comboBoxText;
        private System.Windows.Forms.Label labelFileMask;
        private System.Windows.Forms.ComboBox comboBoxFileMask;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.CheckBox checkBoxFindAllInstances;
    }
}
