/*
 * Confirmation strip shown before a delete, fed with SourcePaths, DeleteToRecycleBin and the
 * inherited task before it loads. On Load, CreateTask decides whether the recycle-bin option is
 * allowed, names the task and fills the labels; missing inputs show an error and raise
 * RequestCancel instead. Delete sets the task to Processing and raises RequestDelete; Cancel sets
 * it to Cancelling and raises RequestCancel. Both copy the checkbox into DeleteToRecycleBin first,
 * so handlers read the final choice.
 */
using System;
using System.Collections.Generic;
using SE.Localization;
using SE.Explorer.Objects;
using SE.Explorer.Classes;

namespace SE.Explorer.Tabs.FileTasks.Delete
{
    public class TaskViewFileOperationDeletePrepare : SE.Explorer.Tabs.FileTasks.TaskViewFileOperationBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelIcon;
        private System.Windows.Forms.CheckBox checkBoxDeleteToRecycleBin;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Label labelSource;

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
            this.checkBoxDeleteToRecycleBin = new System.Windows.Forms.CheckBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelIcon = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.labelSource = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxDeleteToRecycleBin
            // 
            this.checkBoxDeleteToRecycleBin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxDeleteToRecycleBin.AutoSize = true;
            this.checkBoxDeleteToRecycleBin.Checked = true;
            this.checkBoxDeleteToRecycleBin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDeleteToRecycleBin.Location = new System.Drawing.Point(53, 45);
            this.checkBoxDeleteToRecycleBin.Name = "checkBoxDeleteToRecycleBin";
            this.checkBoxDeleteToRecycleBin.Size = new System.Drawing.Size(123, 17);
            this.checkBoxDeleteToRecycleBin.TabIndex = 3;
            this.checkBoxDeleteToRecycleBin.Text = "Delete to recycle bin";
            this.checkBoxDeleteToRecycleBin.UseVisualStyleBackColor = true;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(397, 41);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // labelIcon
            // 
            this.labelIcon.Image = global::SE.Controls.Properties.Resources.IconQuestion;
            this.labelIcon.Location = new System.Drawing.Point(6, 6);
            this.labelIcon.Name = "labelIcon";
            this.labelIcon.Size = new System.Drawing.Size(34, 34);
            this.labelIcon.TabIndex = 0;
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
            // labelQuestion
            // 
            this.labelQuestion.AutoEllipsis = true;
            this.labelQuestion.Location = new System.Drawing.Point(50, 22);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(503, 18);
            this.labelQuestion.TabIndex = 2;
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
            // TaskViewFileOperationDeletePrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelIcon);
            this.Controls.Add(this.checkBoxDeleteToRecycleBin);
            this.Controls.Add(this.buttonDelete);
            this.MinimumSize = new System.Drawing.Size(300, 70);
            this.Name = "TaskViewFileOperationDeletePrepare";
            this.Size = new System.Drawing.Size(559, 70);
            this.Load += new System.EventHandler(this.TaskViewFileDeletePrepare_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Callback for buttons: yes
        /// </summary>
        public event System.EventHandler RequestDelete;

        /// <summary>
        /// Callback for buttons: no
        /// </summary>
        public event System.EventHandler RequestCancel;

        /// <summary>
        /// Full paths to delete; only the first one decides whether the recycle-bin option is
        /// allowed.
        /// </summary>
        private List<string> m_arrSourcePaths = new List<string>();
        public List<string> SourcePaths
        {
            get { return m_arrSourcePaths; }
            set { m_arrSourcePaths = value; }
        }

        /// <summary>
        /// Starts true. CreateTask forces it to false when the first path is not on a fixed drive,
        /// and Load then shows that value in the checkbox.
        /// </summary>
        private bool m_bDeleteToRecycleBin = true;
        public bool DeleteToRecycleBin
        {
            get { return m_bDeleteToRecycleBin; }
            set { m_bDeleteToRecycleBin = value; }
        }

        #region Initialization

        public TaskViewFileOperationDeletePrepare()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Events from form

        private void TaskViewFileDeletePrepare_Load(object sender, EventArgs e)
        {
            if (!CreateTask())
            {
                labelSource.Text = "Unknown error occured";
                labelQuestion.Text = "Please close application";
                if (RequestCancel != null) RequestCancel(this, null);
                return;
            }

            // Reached only after CreateTask succeeded, so a value CreateTask forced off appears
            // here as an unchecked box.
            labelQuestion.Text = "Are you sure you want to delete specified folders and files?";
            checkBoxDeleteToRecycleBin.Checked = m_bDeleteToRecycleBin;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Status is set before the event, so RequestDelete handlers see the task as
            // processing.
            m_oTask.Status = (long)SE.Explorer.Classes.Tasks.TaskBase.TaskStatus.Processing;
            m_bDeleteToRecycleBin = checkBoxDeleteToRecycleBin.Checked;
            if (RequestDelete != null) RequestDelete(this, null);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            m_oTask.Status = (long)SE.Explorer.Classes.Tasks.TaskBase.TaskStatus.Cancelling;
            m_bDeleteToRecycleBin = checkBoxDeleteToRecycleBin.Checked;
            if (RequestCancel != null) RequestCancel(this, null);
        }

        #endregion

        #region Private Methods

        private bool CreateTask()
        {
            if (m_oTask == null) return false;
            if (m_arrSourcePaths.Count < 1) return false;

            bool bButtonDeleteToRecycleBinEnabled = false;

            // Enable or disable checkbox for Recycle Bin
            int nDriveLetter = m_arrSourcePaths[0].IndexOf(':');
            // The drive letter is the text before the first colon: C:\Data\a.txt gives C. A path
            // with no colon, or one that starts with a colon, leaves the option disabled.
            if (nDriveLetter > 0)
            {
                string strDriveLetter = m_arrSourcePaths[0].Substring(0, nDriveLetter);
                SE.IO.Drives.Items items = new SE.IO.Drives.Items();
                int nDriveIndex = items.FindByLetter(strDriveLetter);
                // Only a found drive (index 0 or more) of type Fixed enables the option; anything
                // else leaves it disabled.
                if (nDriveIndex >= 0)
                {
                    bButtonDeleteToRecycleBinEnabled = (items[nDriveIndex].DriveType == System.IO.DriveType.Fixed);
                }
            }

            // The checkbox is disabled so the user cannot turn the option back on. The field is
            // cleared too, so Load shows the box unchecked and either button reads false.
            if (!bButtonDeleteToRecycleBinEnabled)
            {
                m_bDeleteToRecycleBin = false;
                checkBoxDeleteToRecycleBin.Enabled = false;
            }

            // Update name
            if (m_arrSourcePaths.Count == 1)
            {
                // A single item shows its full path and uses the same text as the task name.
                m_oTask.Name = "Delete \"" + m_arrSourcePaths[0] + "\"";
                labelSource.Text = m_oTask.Name;
            }
            else
            {
                labelSource.Text = "Delete " + m_arrSourcePaths.Count.ToString() + " items: ";
                bool bAddSeparator = false;
                for (int i = 0; i < m_arrSourcePaths.Count; i++)
                {
                    string strItemPath = m_arrSourcePaths[i];
                    // Paths without a backslash count toward the total but are left out of the
                    // name list.
                    int nLastIndexDir = strItemPath.LastIndexOf('\\');
                    if (nLastIndexDir >= 0)
                    {
                        if (bAddSeparator) labelSource.Text += ", ";
                        labelSource.Text += "\"" + strItemPath.Substring(nLastIndexDir + 1, strItemPath.Length - nLastIndexDir - 1) + "\"";
                        // The task name is the label as it stands after path index 1, plus ",...".
                        // For example: Delete 3 items: "a.txt", "b",... It is set only when that
                        // second path contains a backslash.
                        if (i == 1) m_oTask.Name = labelSource.Text + ",...";
                        bAddSeparator = true;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
