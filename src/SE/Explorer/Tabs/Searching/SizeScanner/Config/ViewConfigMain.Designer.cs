namespace SE.Explorer.Tabs.Searching.SizeScanner.Config
{
    partial class ViewConfigMain
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelScanIn = new System.Windows.Forms.Label();
            this.textBoxRoot = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.checkBoxScanHidden = new System.Windows.Forms.CheckBox();
            this.checkBoxScanSystem = new System.Windows.Forms.CheckBox();
            this.labelSeparator1 = new System.Windows.Forms.Label();
            this.buttonScan = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelHeader.Location = new System.Drawing.Point(5, 92);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(178, 13);
            this.labelHeader.TabIndex = 6;
            this.labelHeader.Text = "What do you want to scan for?";
            // 
            // labelScanIn
            // 
            this.labelScanIn.AutoSize = true;
            this.labelScanIn.Location = new System.Drawing.Point(5, 12);
            this.labelScanIn.Name = "labelScanIn";
            this.labelScanIn.Size = new System.Drawing.Size(43, 13);
            this.labelScanIn.TabIndex = 0;
            this.labelScanIn.Text = "Scan in";
            // 
            // textBoxRoot
            // 
            this.textBoxRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRoot.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBoxRoot.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.textBoxRoot.Location = new System.Drawing.Point(54, 9);
            this.textBoxRoot.Name = "textBoxRoot";
            this.textBoxRoot.Size = new System.Drawing.Size(204, 20);
            this.textBoxRoot.TabIndex = 1;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.Location = new System.Drawing.Point(262, 9);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(32, 20);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // checkBoxScanHidden
            // 
            this.checkBoxScanHidden.AutoSize = true;
            this.checkBoxScanHidden.Location = new System.Drawing.Point(54, 35);
            this.checkBoxScanHidden.Name = "checkBoxScanHidden";
            this.checkBoxScanHidden.Size = new System.Drawing.Size(120, 17);
            this.checkBoxScanHidden.TabIndex = 3;
            this.checkBoxScanHidden.Text = "Scan hidden folders";
            this.checkBoxScanHidden.UseVisualStyleBackColor = true;
            // 
            // checkBoxScanSystem
            // 
            this.checkBoxScanSystem.AutoSize = true;
            this.checkBoxScanSystem.Location = new System.Drawing.Point(54, 54);
            this.checkBoxScanSystem.Name = "checkBoxScanSystem";
            this.checkBoxScanSystem.Size = new System.Drawing.Size(120, 17);
            this.checkBoxScanSystem.TabIndex = 4;
            this.checkBoxScanSystem.Text = "Scan system folders";
            this.checkBoxScanSystem.UseVisualStyleBackColor = true;
            // 
            // labelSeparator1
            // 
            this.labelSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparator1.Location = new System.Drawing.Point(5, 81);
            this.labelSeparator1.Name = "labelSeparator1";
            this.labelSeparator1.Size = new System.Drawing.Size(289, 1);
            this.labelSeparator1.TabIndex = 5;
            // 
            // buttonScan
            // 
            this.buttonScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonScan.Location = new System.Drawing.Point(219, 116);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(75, 23);
            this.buttonScan.TabIndex = 7;
            this.buttonScan.Text = "Scan";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Select root folder for analysis";
            // 
            // ViewConfigMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.labelSeparator1);
            this.Controls.Add(this.checkBoxScanSystem);
            this.Controls.Add(this.checkBoxScanHidden);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxRoot);
            this.Controls.Add(this.labelScanIn);
            this.Controls.Add(this.labelHeader);
            this.Name = "ViewConfigMain";
            this.Size = new System.Drawing.Size(301, 297);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelScanIn;
        private System.Windows.Forms.TextBox textBoxRoot;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.CheckBox checkBoxScanHidden;
        private System.Windows.Forms.CheckBox checkBoxScanSystem;
        private System.Windows.Forms.Label labelSeparator1;
        private System.Windows.Forms.Button buttonScan;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
