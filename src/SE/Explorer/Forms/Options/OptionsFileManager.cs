/*
 * A settings panel that edits the file manager's title style, bold folder names and selection
 * color, all stored in SE.Explorer.Classes.Options.Main. On Load it copies the stored values into
 * the controls while m_bBusy is set, so the change handlers raised by those assignments do not
 * write them back. After that, each handler writes its control's new value straight into
 * Options.Main. The title style is stored as an integer code: 0 default, 1 folder name, 2 full
 * path, 3 short path.
 */
using System;
using System.Windows.Forms;

namespace SE.Explorer.Forms.Options
{
	public class OptionsFileManager : UserControl
	{
		private System.Windows.Forms.CheckBox checkBoxFileManagerFoldersBold;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonTitleTypeDefault;
		private System.Windows.Forms.RadioButton radioButtonTitleTypeName;
		private System.Windows.Forms.RadioButton radioButtonTitleTypePathShort;
		private System.Windows.Forms.RadioButton radioButtonTitleTypePath;
		private SE.Controls.ColorButton colorFilesSelected;
		private System.Windows.Forms.Label labelSelectionColor;
		private System.Windows.Forms.Label labelSeparator1;

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.checkBoxFileManagerFoldersBold = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonTitleTypeDefault = new System.Windows.Forms.RadioButton();
			this.radioButtonTitleTypeName = new System.Windows.Forms.RadioButton();
			this.radioButtonTitleTypePathShort = new System.Windows.Forms.RadioButton();
			this.radioButtonTitleTypePath = new System.Windows.Forms.RadioButton();
			this.labelSelectionColor = new System.Windows.Forms.Label();
			this.labelSeparator1 = new System.Windows.Forms.Label();
			this.colorFilesSelected = new SE.Controls.ColorButton();
			this.SuspendLayout();
			// 
			// checkBoxFileManagerFoldersBold
			// 
			this.checkBoxFileManagerFoldersBold.AutoSize = true;
			this.checkBoxFileManagerFoldersBold.Location = new System.Drawing.Point(0, 111);
			this.checkBoxFileManagerFoldersBold.Name = "checkBoxFileManagerFoldersBold";
			this.checkBoxFileManagerFoldersBold.Size = new System.Drawing.Size(234, 17);
			this.checkBoxFileManagerFoldersBold.TabIndex = 6;
			this.checkBoxFileManagerFoldersBold.Text = "Use bold font style for folders in FileManager";
			this.checkBoxFileManagerFoldersBold.UseVisualStyleBackColor = true;
			this.checkBoxFileManagerFoldersBold.CheckedChanged += new System.EventHandler(this.checkBoxFileManagerFoldersBold_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(121, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Title of the File Manager";
			// 
			// radioButtonTitleTypeDefault
			// 
			this.radioButtonTitleTypeDefault.AutoSize = true;
			this.radioButtonTitleTypeDefault.Location = new System.Drawing.Point(18, 21);
			this.radioButtonTitleTypeDefault.Name = "radioButtonTitleTypeDefault";
			this.radioButtonTitleTypeDefault.Size = new System.Drawing.Size(160, 17);
			this.radioButtonTitleTypeDefault.TabIndex = 1;
			this.radioButtonTitleTypeDefault.TabStop = true;
			this.radioButtonTitleTypeDefault.Text = "Always show \"File Manager\"";
			this.radioButtonTitleTypeDefault.UseVisualStyleBackColor = true;
			this.radioButtonTitleTypeDefault.Click += new System.EventHandler(this.radioButtonTitleTypeDefault_Click);
			// 
			// radioButtonTitleTypeName
			// 
			this.radioButtonTitleTypeName.AutoSize = true;
			this.radioButtonTitleTypeName.Location = new System.Drawing.Point(18, 38);
			this.radioButtonTitleTypeName.Name = "radioButtonTitleTypeName";
			this.radioButtonTitleTypeName.Size = new System.Drawing.Size(176, 17);
			this.radioButtonTitleTypeName.TabIndex = 2;
			this.radioButtonTitleTypeName.TabStop = true;
			this.radioButtonTitleTypeName.Text = "Show name of the current folder";
			this.radioButtonTitleTypeName.UseVisualStyleBackColor = true;
			this.radioButtonTitleTypeName.Click += new System.EventHandler(this.radioButtonTitleTypeName_Click);
			// 
			// radioButtonTitleTypePathShort
			// 
			this.radioButtonTitleTypePathShort.AutoSize = true;
			this.radioButtonTitleTypePathShort.Location = new System.Drawing.Point(18, 55);
			this.radioButtonTitleTypePathShort.Name = "radioButtonTitleTypePathShort";
			this.radioButtonTitleTypePathShort.Size = new System.Drawing.Size(197, 17);
			this.radioButtonTitleTypePathShort.TabIndex = 3;
			this.radioButtonTitleTypePathShort.TabStop = true;
			this.radioButtonTitleTypePathShort.Text = "Show short path to the current folder";
			this.radioButtonTitleTypePathShort.UseVisualStyleBackColor = true;
			this.radioButtonTitleTypePathShort.Click += new System.EventHandler(this.radioButtonTitleTypePathShort_Click);
			// 
			// radioButtonTitleTypePath
			// 
			this.radioButtonTitleTypePath.AutoSize = true;
			this.radioButtonTitleTypePath.Location = new System.Drawing.Point(18, 72);
			this.radioButtonTitleTypePath.Name = "radioButtonTitleTypePath";
			this.radioButtonTitleTypePath.Size = new System.Drawing.Size(187, 17);
			this.radioButtonTitleTypePath.TabIndex = 4;
			this.radioButtonTitleTypePath.TabStop = true;
			this.radioButtonTitleTypePath.Text = "Show full path to the current folder";
			this.radioButtonTitleTypePath.UseVisualStyleBackColor = true;
			this.radioButtonTitleTypePath.Click += new System.EventHandler(this.radioButtonTitleTypePath_Click);
			// 
			// labelSelectionColor
			// 
			this.labelSelectionColor.Location = new System.Drawing.Point(71, 132);
			this.labelSelectionColor.Name = "labelSelectionColor";
			this.labelSelectionColor.Size = new System.Drawing.Size(168, 31);
			this.labelSelectionColor.TabIndex = 8;
			this.labelSelectionColor.Text = "Color for selected files and folders";
			this.labelSelectionColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSeparator1
			// 
			this.labelSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSeparator1.Location = new System.Drawing.Point(0, 99);
			this.labelSeparator1.Name = "labelSeparator1";
			this.labelSeparator1.Size = new System.Drawing.Size(272, 2);
			this.labelSeparator1.TabIndex = 5;
			// 
			// colorFilesSelected
			// 
			this.colorFilesSelected.BackColor = System.Drawing.SystemColors.Control;
			this.colorFilesSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.colorFilesSelected.Location = new System.Drawing.Point(0, 132);
			this.colorFilesSelected.Name = "colorFilesSelected";
			this.colorFilesSelected.Size = new System.Drawing.Size(65, 31);
			this.colorFilesSelected.TabIndex = 7;
			this.colorFilesSelected.UseVisualStyleBackColor = false;
			this.colorFilesSelected.BackColorChanged += new System.EventHandler(this.colorFilesSelected_BackColorChanged);
			// 
			// OptionsFileManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelSeparator1);
			this.Controls.Add(this.colorFilesSelected);
			this.Controls.Add(this.labelSelectionColor);
			this.Controls.Add(this.radioButtonTitleTypePath);
			this.Controls.Add(this.radioButtonTitleTypePathShort);
			this.Controls.Add(this.radioButtonTitleTypeName);
			this.Controls.Add(this.radioButtonTitleTypeDefault);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxFileManagerFoldersBold);
			this.Name = "OptionsFileManager";
			this.Size = new System.Drawing.Size(272, 253);
			this.Load += new System.EventHandler(this.OptionsFileManager_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Set only during OptionsFileManager_Load; every handler returns early while it is true.
		/// </summary>
		private bool m_bBusy = false;

		public OptionsFileManager()
		{
			InitializeComponent();
		}
		private void OptionsFileManager_Load(object sender, EventArgs e)
		{
			m_bBusy = true;

			int iTitleType = SE.Explorer.Classes.Options.Main.FileManagerTitleType;
			// Assigning BackColor raises BackColorChanged, which m_bBusy suppresses here.
			colorFilesSelected.BackColor = SE.Explorer.Classes.Options.Main.ColorFilesSelected;
			checkBoxFileManagerFoldersBold.Checked = SE.Explorer.Classes.Options.Main.FileManagerFoldersBold;
			radioButtonTitleTypeDefault.Checked = (iTitleType == 0);
			radioButtonTitleTypeName.Checked = (iTitleType == 1);
			// The short path option, third in the layout, is code 3; the full path option, fourth,
			// is code 2.
			radioButtonTitleTypePathShort.Checked = (iTitleType == 3);
			radioButtonTitleTypePath.Checked = (iTitleType == 2);

			m_bBusy = false;
		}

		private void colorFilesSelected_BackColorChanged(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;

			SE.Explorer.Classes.Options.Main.ColorFilesSelected = colorFilesSelected.BackColor;
			// One color button sets both the file and the folder selection colors.
			SE.Explorer.Classes.Options.Main.ColorFoldersSelected = colorFilesSelected.BackColor;
		}
		private void checkBoxFileManagerFoldersBold_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;

			SE.Explorer.Classes.Options.Main.FileManagerFoldersBold = checkBoxFileManagerFoldersBold.Checked;
		}

		/// <summary>
		/// Handles Click rather than CheckedChanged, so only user clicks store a code; the Checked
		/// assignments in the handlers do not raise Click.
		/// </summary>
		private void radioButtonTitleTypeDefault_Click(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;

			SE.Explorer.Classes.Options.Main.FileManagerTitleType = 0;
			radioButtonTitleTypeName.Checked = false;
			radioButtonTitleTypePathShort.Checked = false;
			radioButtonTitleTypePath.Checked = false;
		}
		private void radioButtonTitleTypeName_Click(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;

			SE.Explorer.Classes.Options.Main.FileManagerTitleType = 1;
			radioButtonTitleTypeDefault.Checked = false;
			radioButtonTitleTypePathShort.Checked = false;
			radioButtonTitleTypePath.Checked = false;
		}
		private void radioButtonTitleTypePathShort_Click(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;

			SE.Explorer.Classes.Options.Main.FileManagerTitleType = 3;
			radioButtonTitleTypeDefault.Checked = false;
			radioButtonTitleTypeName.Checked = false;
			radioButtonTitleTypePath.Checked = false;
		}
		private void radioButtonTitleTypePath_Click(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;

			SE.Explorer.Classes.Options.Main.FileManagerTitleType = 2;
			radioButtonTitleTypeDefault.Checked = false;
			radioButtonTitleTypeName.Checked = false;
			radioButtonTitleTypePathShort.Checked = false;
		}
	}
}
