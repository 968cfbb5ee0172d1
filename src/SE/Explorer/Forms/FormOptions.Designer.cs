namespace SE.Explorer.Forms
{
    partial class FormOptions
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelFileColor = new System.Windows.Forms.Label();
            this.labelFolderColor = new System.Windows.Forms.Label();
            this.colorFoldersSelected = new SE.Controls.ColorButton();
            this.colorFilesSelected = new SE.Controls.ColorButton();
            this.tabControlPages = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageFileManager = new System.Windows.Forms.TabPage();
            this.tabPageFileTypes = new System.Windows.Forms.TabPage();
            this.optionsGeneral = new SE.Explorer.Forms.Options.OptionsGeneral();
            this.optionsFileManager = new SE.Explorer.Forms.Options.OptionsFileManager();
            this.optionsFileTypes = new SE.Explorer.Forms.Options.OptionsFileTypes();
            this.tabControlPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlPages
            // 
            this.tabControlPages.Controls.Add(this.tabPageGeneral);
            this.tabControlPages.Controls.Add(this.tabPageFileManager);
            this.tabControlPages.Controls.Add(this.tabPageFileTypes);
            this.tabControlPages.Location = new System.Drawing.Point(12, 12);
            this.tabControlPages.Name = "tabControlPages";
            this.tabControlPages.Size = new System.Drawing.Size(370, 300);
            this.tabControlPages.TabIndex = 9;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.optionsGeneral);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Text = "General";
            this.optionsGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPageFileManager
            // 
            this.tabPageFileManager.Controls.Add(this.optionsFileManager);
            this.tabPageFileManager.Name = "tabPageFileManager";
            this.tabPageFileManager.Text = "File Manager";
            this.optionsFileManager.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPageFileTypes
            // 
            this.tabPageFileTypes.Controls.Add(this.optionsFileTypes);
            this.tabPageFileTypes.Name = "tabPageFileTypes";
            this.tabPageFileTypes.Text = "File Types";
            this.optionsFileTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(307, 380);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelFileColor
            // 
            this.labelFileColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFileColor.Location = new System.Drawing.Point(61, 322);
            this.labelFileColor.Name = "labelFileColor";
            this.labelFileColor.Size = new System.Drawing.Size(321, 21);
            this.labelFileColor.TabIndex = 1;
            this.labelFileColor.Text = "Selected files color";
            this.labelFileColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFolderColor
            // 
            this.labelFolderColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFolderColor.Location = new System.Drawing.Point(61, 349);
            this.labelFolderColor.Name = "labelFolderColor";
            this.labelFolderColor.Size = new System.Drawing.Size(321, 21);
            this.labelFolderColor.TabIndex = 3;
            this.labelFolderColor.Text = "Selected folders color";
            this.labelFolderColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorFoldersSelected
            // 
            this.colorFoldersSelected.BackColor = System.Drawing.SystemColors.Control;
            this.colorFoldersSelected.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.colorFoldersSelected.Location = new System.Drawing.Point(12, 349);
            this.colorFoldersSelected.Name = "colorFoldersSelected";
            this.colorFoldersSelected.Size = new System.Drawing.Size(41, 21);
            this.colorFoldersSelected.TabIndex = 8;
            this.colorFoldersSelected.UseVisualStyleBackColor = false;
            // 
            // colorFilesSelected
            // 
            this.colorFilesSelected.BackColor = System.Drawing.SystemColors.Control;
            this.colorFilesSelected.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.colorFilesSelected.Location = new System.Drawing.Point(12, 322);
            this.colorFilesSelected.Name = "colorFilesSelected";
            this.colorFilesSelected.Size = new System.Drawing.Size(41, 21);
            this.colorFilesSelected.TabIndex = 6;
            this.colorFilesSelected.UseVisualStyleBackColor = false;
            // 
            // FormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 415);
            this.Controls.Add(this.tabControlPages);
            this.Controls.Add(this.colorFoldersSelected);
            this.Controls.Add(this.colorFilesSelected);
            this.Controls.Add(this.labelFolderColor);
            this.Controls.Add(this.labelFileColor);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.FormOptions_Load);
            this.tabControlPages.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelFileColor;
        private System.Windows.Forms.Label labelFolderColor;
        private SE.Controls.ColorButton colorFoldersSelected;
        private SE.Controls.ColorButton colorFilesSelected;
        private System.Windows.Forms.TabControl tabControlPages;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageFileManager;
        private System.Windows.Forms.TabPage tabPageFileTypes;
        private SE.Explorer.Forms.Options.OptionsGeneral optionsGeneral;
        private SE.Explorer.Forms.Options.OptionsFileManager optionsFileManager;
        private SE.Explorer.Forms.Options.OptionsFileTypes optionsFileTypes;
    }
}
