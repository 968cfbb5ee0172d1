namespace SE.Explorer.Tabs.Tasks.FileTasks.Move
{
    partial class TaskViewFileOperationMovePrepare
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
            this.labelResult = new System.Windows.Forms.Label();
            this.labelSource = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelIcon = new System.Windows.Forms.Label();
            this.checkBoxOverwriteExistingFiles = new System.Windows.Forms.CheckBox();
            this.buttonMove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelResult
            // 
            this.labelResult.AutoEllipsis = true;
            this.labelResult.Location = new System.Drawing.Point(50, 22);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(503, 18);
            this.labelResult.TabIndex = 8;
            // 
            // labelSource
            // 
            this.labelSource.AutoEllipsis = true;
            this.labelSource.Location = new System.Drawing.Point(50, 6);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(503, 16);
            this.labelSource.TabIndex = 7;
            this.labelSource.Text = "Preparing...";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(478, 41);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelIcon
            // 
            this.labelIcon.Image = global::SE.Controls.Properties.Resources.IconQuestion;
            this.labelIcon.Location = new System.Drawing.Point(6, 6);
            this.labelIcon.Name = "labelIcon";
            this.labelIcon.Size = new System.Drawing.Size(34, 34);
            this.labelIcon.TabIndex = 6;
            // 
            // checkBoxOverwriteExistingFiles
            // 
            this.checkBoxOverwriteExistingFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxOverwriteExistingFiles.AutoSize = true;
            this.checkBoxOverwriteExistingFiles.Location = new System.Drawing.Point(53, 45);
            this.checkBoxOverwriteExistingFiles.Name = "checkBoxOverwriteExistingFiles";
            this.checkBoxOverwriteExistingFiles.Size = new System.Drawing.Size(130, 17);
            this.checkBoxOverwriteExistingFiles.TabIndex = 9;
            this.checkBoxOverwriteExistingFiles.Text = "Overwrite existing files";
            this.checkBoxOverwriteExistingFiles.UseVisualStyleBackColor = true;
            // 
            // buttonMove
            // 
            this.buttonMove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMove.Location = new System.Drawing.Point(397, 41);
            this.buttonMove.Name = "buttonMove";
            this.buttonMove.Size = new System.Drawing.Size(75, 23);
            this.buttonMove.TabIndex = 10;
            this.buttonMove.Text = "Move";
            this.buttonMove.UseVisualStyleBackColor = true;
            this.buttonMove.Click += new System.EventHandler(this.buttonMove_Click);
            // 
            // TaskViewFileOperationMovePrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelIcon);
            this.Controls.Add(this.checkBoxOverwriteExistingFiles);
            this.Controls.Add(this.buttonMove);
            this.MinimumSize = new System.Drawing.Size(300, 70);
            this.Name = "TaskViewFileOperationMovePrepare";
            this.Size = new System.Drawing.Size(559, 70);
            this.Load += new System.EventHandler(this.TaskViewFileMovePrepare_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelIcon;
        private System.Windows.Forms.CheckBox checkBoxOverwriteExistingFiles;
        private System.Windows.Forms.Button buttonMove;
    }
}
