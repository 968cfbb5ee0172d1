/*
 * Confirmation strip shown before a copy. The caller fills SourcePaths, ResultFolder,
 * OverwriteExistingFiles and the inherited task before the control loads. On Load, CreateTask
 * names the task and fills the labels, or shows an error and raises RequestCancel when inputs are
 * missing. Copy sets the task to Processing and raises RequestCopy; Cancel sets it to Cancelling
 * and raises RequestCancel. Both buttons copy the checkbox into OverwriteExistingFiles before
 * raising their event, so handlers read the user's choice.
 */
using System;
using System.Collections.Generic;
using SE.Localization;
using SE.Explorer.Objects;
using SE.Explorer.Classes;
using SE.Explorer.Classes.Tasks;

namespace SE.Explorer.Tabs.FileTasks.Copy
{
    public class TaskViewFileOperationCopyPrepare : SE.Explorer.Tabs.FileTasks.TaskViewFileOperationBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelIcon;
        private System.Windows.Forms.CheckBox checkBoxOverwriteExistingFiles;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Label labelResult;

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
            this.buttonClose = new System.Windows.Forms.Button();
            this.checkBoxOverwriteExistingFiles = new System.Windows.Forms.CheckBox();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.labelIcon = new System.Windows.Forms.Label();
            this.labelSource = new System.Windows.Forms.Label();
            this.labelResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(478, 41);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // checkBoxOverwriteExistingFiles
            // 
            this.checkBoxOverwriteExistingFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxOverwriteExistingFiles.AutoSize = true;
            this.checkBoxOverwriteExistingFiles.Location = new System.Drawing.Point(53, 45);
            this.checkBoxOverwriteExistingFiles.Name = "checkBoxOverwriteExistingFiles";
            this.checkBoxOverwriteExistingFiles.Size = new System.Drawing.Size(130, 17);
            this.checkBoxOverwriteExistingFiles.TabIndex = 3;
            this.checkBoxOverwriteExistingFiles.Text = "Overwrite existing files";
            this.checkBoxOverwriteExistingFiles.UseVisualStyleBackColor = true;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopy.Location = new System.Drawing.Point(397, 41);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(75, 23);
            this.buttonCopy.TabIndex = 4;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // labelIcon
            // 
            this.labelIcon.Image = global::SE.Controls.Properties.Resources.IconQuestion;
            this.labelIcon.Location = new System.Drawing.Point(6, 6);
            this.labelIcon.Name = "labelIcon";
            this.labelIcon.Size = new System.Drawing.Size(34, 34);
            this.labelIcon.TabIndex = 0;
            // 
            // labelSource
            // 
            this.labelSource.AutoEllipsis = true;
            this.labelSource.Location = new System.Drawing.Point(50, 6);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(503, 16);
            this.labelSource.TabIndex = 1;
            this.labelSource.Text = "Preparing...";
            // 
            // labelResult
            // 
            this.labelResult.AutoEllipsis = true;
            this.labelResult.Location = new System.Drawing.Point(50, 22);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(503, 18);
            this.labelResult.TabIndex = 2;
            // 
            // TaskViewFileOperationCopyPrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelIcon);
            this.Controls.Add(this.checkBoxOverwriteExistingFiles);
            this.Controls.Add(this.buttonCopy);
            this.MinimumSize = new System.Drawing.Size(300, 70);
            this.Name = "TaskViewFileOperationCopyPrepare";
            this.Size = new System.Drawing.Size(559, 70);
            this.Load += new System.EventHandler(this.TaskViewFileCopyPrepare_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Callback for buttons: yes
        /// </summary>
        public event System.EventHandler RequestCopy;

        /// <summary>
        /// Callback for buttons: no
        /// </summary>
        public event System.EventHandler RequestCancel;

        /// <summary>
        /// Full paths of the items to copy; it must hold at least one entry before Load, and the
        /// setter replaces the list reference rather than copying its entries.
        /// </summary>
        private List<string> m_arrSourcePaths = new List<string>();
        public List<string> SourcePaths
        {
            get { return m_arrSourcePaths; }
            set { m_arrSourcePaths = value; }
        }

        /// <summary>
        /// Target folder; an empty string makes CreateTask fail on Load.
        /// </summary>
        private string m_strResultFolder = "";
        public string ResultFolder
        {
            get { return m_strResultFolder; }
            set { m_strResultFolder = value; }
        }

        /// <summary>
        /// Pushed into the checkbox on Load and read back from it on either button click.
        /// </summary>
        private bool m_bOverwriteExistingFiles = false;
        public bool OverwriteExistingFiles
        {
            get { return m_bOverwriteExistingFiles; }
            set { m_bOverwriteExistingFiles = value; }
        }

        #region Initialization

        public TaskViewFileOperationCopyPrepare()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Events from form

        private void TaskViewFileCopyPrepare_Load(object sender, EventArgs e)
        {
            if (!CreateTask())
            {
                labelSource.Text = "Unknown error occured";
                labelResult.Text = "Please close application";
                // The event is raised with null EventArgs, and the error text stays in the labels
                // for the user.
                if (RequestCancel != null) RequestCancel(this, null);
                return;
            }
            checkBoxOverwriteExistingFiles.Checked = m_bOverwriteExistingFiles;
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // Status is set before the event, so RequestCopy handlers already see the task as
            // processing.
            m_oTask.Status = (long)SE.Explorer.Classes.Tasks.TaskBase.TaskStatus.Processing;
            m_bOverwriteExistingFiles = checkBoxOverwriteExistingFiles.Checked;
            if (RequestCopy != null) RequestCopy(this, null);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            m_bOverwriteExistingFiles = checkBoxOverwriteExistingFiles.Checked;
            m_oTask.Status = (long)SE.Explorer.Classes.Tasks.TaskBase.TaskStatus.Cancelling;
            if (RequestCancel != null) RequestCancel(this, null);
        }


        #endregion

        #region Private Methods

        private bool CreateTask()
        {
            if (m_oTask == null) return false;
            if (m_arrSourcePaths.Count < 1 || m_strResultFolder.Length < 1) return false;
            labelResult.Text = "To \"" + m_strResultFolder + "\"";
            // One item shows its full path; several show a count followed by file names. For
            // example, C:\a\x.txt and C:\b\y give: Copy 2 items: "x.txt", "y".
            if (m_arrSourcePaths.Count == 1)
            {
                m_oTask.Name = "Copy \"" + m_arrSourcePaths[0] + "\" to \"" + m_strResultFolder + "\"";
                labelSource.Text = "Copy \"" + m_arrSourcePaths[0] + "\"";
            }
            else
            {
                m_oTask.Name = "Copy " + m_arrSourcePaths.Count.ToString() + " items to \"" + m_strResultFolder + "\"";
                labelSource.Text = "Copy " + m_arrSourcePaths.Count.ToString() + " items: ";
                bool bAddSeparator = false;
                for (int i = 0; i < m_arrSourcePaths.Count; i++)
                {
                    string strItemPath = m_arrSourcePaths[i];
                    // Paths without a backslash still count toward the total but are left out of
                    // the name list; the separator flag puts commas only between listed names.
                    int nLastIndexDir = strItemPath.LastIndexOf('\\');
                    if (nLastIndexDir >= 0)
                    {
                        if (bAddSeparator) labelSource.Text += ", ";
                        labelSource.Text += "\"" + strItemPath.Substring(nLastIndexDir + 1, strItemPath.Length - nLastIndexDir - 1) + "\"";
                        bAddSeparator = true;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
