namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config {
    partial class ViewConfigResources {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.checkBoxSearchThumbnails = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchIcons = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchExecutables = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreCase = new System.Windows.Forms.CheckBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.comboBoxFileName = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(273, 13);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Search embedded resources by type and name";
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(186, 153);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 7;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Location = new System.Drawing.Point(264, 153);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 8;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkBoxSearchThumbnails
            // 
            this.checkBoxSearchThumbnails.AutoSize = true;
            this.checkBoxSearchThumbnails.Checked = true;
            this.checkBoxSearchThumbnails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSearchThumbnails.Location = new System.Drawing.Point(3, 61);
            this.checkBoxSearchThumbnails.Name = "checkBoxSearchThumbnails";
            this.checkBoxSearchThumbnails.Size = new System.Drawing.Size(96, 17);
            this.checkBoxSearchThumbnails.TabIndex = 3;
            this.checkBoxSearchThumbnails.Text = "Thumbnail files";
            this.checkBoxSearchThumbnails.UseVisualStyleBackColor = true;
            // 
            // checkBoxSearchIcons
            // 
            this.checkBoxSearchIcons.AutoSize = true;
            this.checkBoxSearchIcons.Checked = true;
            this.checkBoxSearchIcons.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSearchIcons.Location = new System.Drawing.Point(3, 42);
            this.checkBoxSearchIcons.Name = "checkBoxSearchIcons";
            this.checkBoxSearchIcons.Size = new System.Drawing.Size(135, 17);
            this.checkBoxSearchIcons.TabIndex = 2;
            this.checkBoxSearchIcons.Text = "Icons and Icon libraries";
            this.checkBoxSearchIcons.UseVisualStyleBackColor = true;
            // 
            // checkBoxSearchExecutables
            // 
            this.checkBoxSearchExecutables.AutoSize = true;
            this.checkBoxSearchExecutables.Checked = true;
            this.checkBoxSearchExecutables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSearchExecutables.Location = new System.Drawing.Point(3, 23);
            this.checkBoxSearchExecutables.Name = "checkBoxSearchExecutables";
            this.checkBoxSearchExecutables.Size = new System.Drawing.Size(100, 17);
            this.checkBoxSearchExecutables.TabIndex = 1;
            this.checkBoxSearchExecutables.Text = "Executable files";
            this.checkBoxSearchExecutables.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreCase
            // 
            this.checkBoxIgnoreCase.AutoSize = true;
            this.checkBoxIgnoreCase.Checked = true;
            this.checkBoxIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIgnoreCase.Location = new System.Drawing.Point(3, 130);
            this.checkBoxIgnoreCase.Name = "checkBoxIgnoreCase";
            this.checkBoxIgnoreCase.Size = new System.Drawing.Size(82, 17);
            this.checkBoxIgnoreCase.TabIndex = 6;
            this.checkBoxIgnoreCase.Text = "Ignore case";
            this.checkBoxIgnoreCase.UseVisualStyleBackColor = true;
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(0, 87);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(126, 13);
            this.labelFileName.TabIndex = 4;
            this.labelFileName.Text = "All or part of the file name";
            this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFileName
            // 
            this.comboBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFileName.FormattingEnabled = true;
            this.comboBoxFileName.Location = new System.Drawing.Point(3, 103);
            this.comboBoxFileName.Name = "comboBoxFileName";
            this.comboBoxFileName.Size = new System.Drawing.Size(336, 21);
            this.comboBoxFileName.TabIndex = 5;
            this.comboBoxFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxFileName_KeyDown);
            // 
            // ViewConfigResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxSearchThumbnails);
            this.Controls.Add(this.checkBoxSearchIcons);
            this.Controls.Add(this.checkBoxSearchExecutables);
            this.Controls.Add(this.checkBoxIgnoreCase);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.comboBoxFileName);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.labelHeader);
            this.Name = "ViewConfigResources";
            this.Size = new System.Drawing.Size(339, 180);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.CheckBox checkBoxSearchThumbnails;
        private System.Windows.Forms.CheckBox checkBoxSearchIcons;
        private System.Windows.Forms.CheckBox checkBoxSearchExecutables;
        private System.Windows.Forms.CheckBox checkBoxIgnoreCase;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.ComboBox comboBoxFileName;
    }
}
