namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Config
{
    partial class ViewConfigAllFiles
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
            this.labelFileMask = new System.Windows.Forms.Label();
            this.comboBoxFileMask = new System.Windows.Forms.ComboBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.checkBoxSearchDate = new System.Windows.Forms.CheckBox();
            this.radioButtonSearchDateLastWeek = new System.Windows.Forms.RadioButton();
            this.radioButtonSearchDateToday = new System.Windows.Forms.RadioButton();
            this.radioButtonSearchDateCustom = new System.Windows.Forms.RadioButton();
            this.dateTimePickerBegin = new System.Windows.Forms.DateTimePicker();
            this.labelSearchDateAnd = new System.Windows.Forms.Label();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.checkBoxSearchSize = new System.Windows.Forms.CheckBox();
            this.numericUpDownBegin = new System.Windows.Forms.NumericUpDown();
            this.labelSearchSizeAnd = new System.Windows.Forms.Label();
            this.numericUpDownEnd = new System.Windows.Forms.NumericUpDown();
            this.radioButtonSearchSizeLess100 = new System.Windows.Forms.RadioButton();
            this.radioButtonSearchSizeLess1000 = new System.Windows.Forms.RadioButton();
            this.radioButtonSearchSizeCustom = new System.Windows.Forms.RadioButton();
            this.labelSearchSizeKB = new System.Windows.Forms.Label();
            this.panelSearchDate = new System.Windows.Forms.Panel();
            this.panelSearchSize = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).BeginInit();
            this.panelSearchDate.SuspendLayout();
            this.panelSearchSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFileMask
            // 
            this.labelFileMask.AutoSize = true;
            this.labelFileMask.Location = new System.Drawing.Point(0, 23);
            this.labelFileMask.Name = "labelFileMask";
            this.labelFileMask.Size = new System.Drawing.Size(229, 13);
            this.labelFileMask.TabIndex = 1;
            this.labelFileMask.Text = "Search mask (you can use *, ? and ; wildcards)";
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
            this.labelHeader.Size = new System.Drawing.Size(260, 13);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Search files by any or all of the criteria below";
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(186, 314);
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
            this.buttonSearch.Location = new System.Drawing.Point(264, 314);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 8;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkBoxSearchDate
            // 
            this.checkBoxSearchDate.AutoSize = true;
            this.checkBoxSearchDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.checkBoxSearchDate.Location = new System.Drawing.Point(3, 75);
            this.checkBoxSearchDate.Name = "checkBoxSearchDate";
            this.checkBoxSearchDate.Size = new System.Drawing.Size(273, 17);
            this.checkBoxSearchDate.TabIndex = 3;
            this.checkBoxSearchDate.Text = "Search files with specified modification date";
            this.checkBoxSearchDate.UseVisualStyleBackColor = true;
            this.checkBoxSearchDate.CheckedChanged += new System.EventHandler(this.checkBoxSearchDate_CheckedChanged);
            // 
            // radioButtonSearchDateLastWeek
            // 
            this.radioButtonSearchDateLastWeek.AutoSize = true;
            this.radioButtonSearchDateLastWeek.Location = new System.Drawing.Point(0, 19);
            this.radioButtonSearchDateLastWeek.Name = "radioButtonSearchDateLastWeek";
            this.radioButtonSearchDateLastWeek.Size = new System.Drawing.Size(210, 17);
            this.radioButtonSearchDateLastWeek.TabIndex = 1;
            this.radioButtonSearchDateLastWeek.Text = "Files were modified within the last week";
            this.radioButtonSearchDateLastWeek.UseVisualStyleBackColor = true;
            // 
            // radioButtonSearchDateToday
            // 
            this.radioButtonSearchDateToday.AutoSize = true;
            this.radioButtonSearchDateToday.Checked = true;
            this.radioButtonSearchDateToday.Location = new System.Drawing.Point(0, 0);
            this.radioButtonSearchDateToday.Name = "radioButtonSearchDateToday";
            this.radioButtonSearchDateToday.Size = new System.Drawing.Size(143, 17);
            this.radioButtonSearchDateToday.TabIndex = 0;
            this.radioButtonSearchDateToday.TabStop = true;
            this.radioButtonSearchDateToday.Text = "Files were modified today";
            this.radioButtonSearchDateToday.UseVisualStyleBackColor = true;
            // 
            // radioButtonSearchDateCustom
            // 
            this.radioButtonSearchDateCustom.AutoSize = true;
            this.radioButtonSearchDateCustom.Location = new System.Drawing.Point(0, 38);
            this.radioButtonSearchDateCustom.Name = "radioButtonSearchDateCustom";
            this.radioButtonSearchDateCustom.Size = new System.Drawing.Size(158, 17);
            this.radioButtonSearchDateCustom.TabIndex = 2;
            this.radioButtonSearchDateCustom.Text = "Files were modified between";
            this.radioButtonSearchDateCustom.UseVisualStyleBackColor = true;
            this.radioButtonSearchDateCustom.CheckedChanged += new System.EventHandler(this.radioButtonSearchDateCustom_CheckedChanged);
            // 
            // dateTimePickerBegin
            // 
            this.dateTimePickerBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerBegin.Location = new System.Drawing.Point(20, 61);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new System.Drawing.Size(90, 20);
            this.dateTimePickerBegin.TabIndex = 3;
            // 
            // labelSearchDateAnd
            // 
            this.labelSearchDateAnd.AutoSize = true;
            this.labelSearchDateAnd.Location = new System.Drawing.Point(116, 65);
            this.labelSearchDateAnd.Name = "labelSearchDateAnd";
            this.labelSearchDateAnd.Size = new System.Drawing.Size(25, 13);
            this.labelSearchDateAnd.TabIndex = 4;
            this.labelSearchDateAnd.Text = "and";
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(147, 61);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(90, 20);
            this.dateTimePickerEnd.TabIndex = 5;
            // 
            // checkBoxSearchSize
            // 
            this.checkBoxSearchSize.AutoSize = true;
            this.checkBoxSearchSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.checkBoxSearchSize.Location = new System.Drawing.Point(3, 196);
            this.checkBoxSearchSize.Name = "checkBoxSearchSize";
            this.checkBoxSearchSize.Size = new System.Drawing.Size(196, 17);
            this.checkBoxSearchSize.TabIndex = 5;
            this.checkBoxSearchSize.Text = "Search files with specified size";
            this.checkBoxSearchSize.UseVisualStyleBackColor = true;
            this.checkBoxSearchSize.CheckedChanged += new System.EventHandler(this.checkBoxSearchSize_CheckedChanged);
            // 
            // numericUpDownBegin
            // 
            this.numericUpDownBegin.Location = new System.Drawing.Point(20, 61);
            this.numericUpDownBegin.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownBegin.Name = "numericUpDownBegin";
            this.numericUpDownBegin.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownBegin.TabIndex = 3;
            // 
            // labelSearchSizeAnd
            // 
            this.labelSearchSizeAnd.AutoSize = true;
            this.labelSearchSizeAnd.Location = new System.Drawing.Point(116, 64);
            this.labelSearchSizeAnd.Name = "labelSearchSizeAnd";
            this.labelSearchSizeAnd.Size = new System.Drawing.Size(25, 13);
            this.labelSearchSizeAnd.TabIndex = 4;
            this.labelSearchSizeAnd.Text = "and";
            // 
            // numericUpDownEnd
            // 
            this.numericUpDownEnd.Location = new System.Drawing.Point(147, 61);
            this.numericUpDownEnd.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownEnd.Name = "numericUpDownEnd";
            this.numericUpDownEnd.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownEnd.TabIndex = 5;
            this.numericUpDownEnd.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // radioButtonSearchSizeLess100
            // 
            this.radioButtonSearchSizeLess100.AutoSize = true;
            this.radioButtonSearchSizeLess100.Checked = true;
            this.radioButtonSearchSizeLess100.Location = new System.Drawing.Point(0, 0);
            this.radioButtonSearchSizeLess100.Name = "radioButtonSearchSizeLess100";
            this.radioButtonSearchSizeLess100.Size = new System.Drawing.Size(138, 17);
            this.radioButtonSearchSizeLess100.TabIndex = 0;
            this.radioButtonSearchSizeLess100.TabStop = true;
            this.radioButtonSearchSizeLess100.Text = "Size is less than 100 KB";
            this.radioButtonSearchSizeLess100.UseVisualStyleBackColor = true;
            // 
            // radioButtonSearchSizeLess1000
            // 
            this.radioButtonSearchSizeLess1000.AutoSize = true;
            this.radioButtonSearchSizeLess1000.Location = new System.Drawing.Point(0, 19);
            this.radioButtonSearchSizeLess1000.Name = "radioButtonSearchSizeLess1000";
            this.radioButtonSearchSizeLess1000.Size = new System.Drawing.Size(128, 17);
            this.radioButtonSearchSizeLess1000.TabIndex = 1;
            this.radioButtonSearchSizeLess1000.Text = "Size is less than 1 MB";
            this.radioButtonSearchSizeLess1000.UseVisualStyleBackColor = true;
            // 
            // radioButtonSearchSizeCustom
            // 
            this.radioButtonSearchSizeCustom.AutoSize = true;
            this.radioButtonSearchSizeCustom.Location = new System.Drawing.Point(0, 38);
            this.radioButtonSearchSizeCustom.Name = "radioButtonSearchSizeCustom";
            this.radioButtonSearchSizeCustom.Size = new System.Drawing.Size(99, 17);
            this.radioButtonSearchSizeCustom.TabIndex = 2;
            this.radioButtonSearchSizeCustom.Text = "Size is between";
            this.radioButtonSearchSizeCustom.UseVisualStyleBackColor = true;
            this.radioButtonSearchSizeCustom.CheckedChanged += new System.EventHandler(this.radioButtonSearchSizeCustom_CheckedChanged);
            // 
            // labelSearchSizeKB
            // 
            this.labelSearchSizeKB.AutoSize = true;
            this.labelSearchSizeKB.Location = new System.Drawing.Point(243, 64);
            this.labelSearchSizeKB.Name = "labelSearchSizeKB";
            this.labelSearchSizeKB.Size = new System.Drawing.Size(21, 13);
            this.labelSearchSizeKB.TabIndex = 6;
            this.labelSearchSizeKB.Text = "KB";
            // 
            // panelSearchDate
            // 
            this.panelSearchDate.Controls.Add(this.radioButtonSearchDateToday);
            this.panelSearchDate.Controls.Add(this.radioButtonSearchDateLastWeek);
            this.panelSearchDate.Controls.Add(this.radioButtonSearchDateCustom);
            this.panelSearchDate.Controls.Add(this.dateTimePickerBegin);
            this.panelSearchDate.Controls.Add(this.labelSearchDateAnd);
            this.panelSearchDate.Controls.Add(this.dateTimePickerEnd);
            this.panelSearchDate.Location = new System.Drawing.Point(22, 98);
            this.panelSearchDate.Name = "panelSearchDate";
            this.panelSearchDate.Size = new System.Drawing.Size(317, 88);
            this.panelSearchDate.TabIndex = 4;
            // 
            // panelSearchSize
            // 
            this.panelSearchSize.Controls.Add(this.radioButtonSearchSizeLess100);
            this.panelSearchSize.Controls.Add(this.numericUpDownBegin);
            this.panelSearchSize.Controls.Add(this.labelSearchSizeKB);
            this.panelSearchSize.Controls.Add(this.labelSearchSizeAnd);
            this.panelSearchSize.Controls.Add(this.radioButtonSearchSizeCustom);
            this.panelSearchSize.Controls.Add(this.numericUpDownEnd);
            this.panelSearchSize.Controls.Add(this.radioButtonSearchSizeLess1000);
            this.panelSearchSize.Location = new System.Drawing.Point(22, 219);
            this.panelSearchSize.Name = "panelSearchSize";
            this.panelSearchSize.Size = new System.Drawing.Size(317, 88);
            this.panelSearchSize.TabIndex = 6;
            // 
            // ViewConfigAllFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSearchSize);
            this.Controls.Add(this.panelSearchDate);
            this.Controls.Add(this.checkBoxSearchSize);
            this.Controls.Add(this.checkBoxSearchDate);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelFileMask);
            this.Controls.Add(this.comboBoxFileMask);
            this.Name = "ViewConfigAllFiles";
            this.Size = new System.Drawing.Size(339, 341);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).EndInit();
            this.panelSearchDate.ResumeLayout(false);
            this.panelSearchDate.PerformLayout();
            this.panelSearchSize.ResumeLayout(false);
            this.panelSearchSize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFileMask;
        private System.Windows.Forms.ComboBox comboBoxFileMask;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.CheckBox checkBoxSearchDate;
        private System.Windows.Forms.RadioButton radioButtonSearchDateLastWeek;
        private System.Windows.Forms.RadioButton radioButtonSearchDateToday;
        private System.Windows.Forms.RadioButton radioButtonSearchDateCustom;
        private System.Windows.Forms.DateTimePicker dateTimePickerBegin;
        private System.Windows.Forms.Label labelSearchDateAnd;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.CheckBox checkBoxSearchSize;
        private System.Windows.Forms.NumericUpDown numericUpDownBegin;
        private System.Windows.Forms.Label labelSearchSizeAnd;
        private System.Windows.Forms.NumericUpDown numericUpDownEnd;
        private System.Windows.Forms.RadioButton radioButtonSearchSizeLess100;
        private System.Windows.Forms.RadioButton radioButtonSearchSizeLess1000;
        private System.Windows.Forms.RadioButton radioButtonSearchSizeCustom;
        private System.Windows.Forms.Label labelSearchSizeKB;
        private System.Windows.Forms.Panel panelSearchDate;
        private System.Windows.Forms.Panel panelSearchSize;
    }
}
