/*
 * Asks the user to confirm deleting a set of paths and reports the answer through events. The
 * caller sets SourcePaths and DeleteToRecycleBin before the panel loads. On Load, CreateTask
 * checks the input, uses the first path's drive to decide whether the recycle-bin option is
 * offered, and builds the summary text. Delete and Cancel each set the task's status, copy the
 * check box into DeleteToRecycleBin so the caller can read the choice, and raise RequestDelete or
 * RequestCancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IOPath = System.IO.Path;
using SE.Classes;

namespace SE.Explorer.Tabs.Tasks.FileTasks.Delete
{
    public class TaskViewFileOperationDeletePrepare : TaskViewFileOperationBase
    {
        private IContainer components = null;
        private Label labelIcon;
        private CheckBox checkBoxDeleteToRecycleBin;
        public event System.EventHandler RequestDelete;
        public event System.EventHandler RequestCancel;
        private Button buttonDelete;
        private Button buttonClose;
        private List<string> m_arrSourcePaths = new List<string>();
        /// <summary>
        /// Defaults to recycle-bin deletion; CreateTask forces it to false when the first path is
        /// not on a fixed drive.
        /// </summary>
        private bool m_bDeleteToRecycleBin = true;
        private Label labelQuestion;
        private Label labelSource;

        protected override void Dispose(bool disposing) 
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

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
        public TaskViewFileOperationDeletePrepare()
        {
            InitializeComponent();
        }
        private void TaskViewFileDeletePrepare_Load(object sender, EventArgs e)
        {
            //fill task data            
            if (!CreateTask())
            {
                labelSource.Text = "Unknown error occured";
                labelQuestion.Text = "Please close application";
                // CreateTask fails only when there is no task or no path, and the panel then
                // cancels itself at once.
                if (null != RequestCancel) RequestCancel(this, null);
            }
            else
            {
                labelQuestion.Text = "Are you sure you want to delete specified folders and files?";
                // Reflects the flag after CreateTask, so a path that is not on a fixed drive shows
                // the box cleared and disabled.
                checkBoxDeleteToRecycleBin.Checked = m_bDeleteToRecycleBin;
            }
        }
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare;
            m_bDeleteToRecycleBin = checkBoxDeleteToRecycleBin.Checked;
            if (null != RequestDelete) RequestDelete(this, null);
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;
            m_bDeleteToRecycleBin = checkBoxDeleteToRecycleBin.Checked;
            if (null != RequestCancel) RequestCancel(this, null);
        }
        public List<string> SourcePaths
        {
            get { return m_arrSourcePaths; }
            set { m_arrSourcePaths = value; }
        }
        public bool DeleteToRecycleBin
        {
            get { return m_bDeleteToRecycleBin; }
            set { m_bDeleteToRecycleBin = value; }
        }
        private bool CreateTask()
        {
            //check input data
            if (null == m_oTask) return false;
            if (m_arrSourcePaths.Count < 1) return false;
            //check, if the drive is fixed
            bool isFixed = false;
            // Only the first path decides the drive type, and its text before the first ':' is
            // taken as the letter: "D:\Backup\a.txt" gives "D". A path with no colon, or with the
            // colon at position 0, counts as not fixed, as does an unknown letter.
            int nDigitIndex = m_arrSourcePaths[0].IndexOf(':');
            if (nDigitIndex > 0)
            {
                //get drive
                string driveLetter = m_arrSourcePaths[0].Substring(0, nDigitIndex);
                SE.IO.Drives.Items drives = new SE.IO.Drives.Items();
                int index = drives.FindByLetter(driveLetter);
                if (index >= 0)
                {
                    isFixed = drives[index].DriveType == System.IO.DriveType.Fixed;
                }
            }
            if (!isFixed)
            {
                m_bDeleteToRecycleBin = false;
                checkBoxDeleteToRecycleBin.Enabled = false;
            }
            //fill source
            if (m_arrSourcePaths.Count == 1)
            {
                labelSource.Text = m_oTask.Name;
            }
            else
            {
                labelSource.Text = "Delete " + m_arrSourcePaths.Count.ToString() + " items: ";
                //insert first items
                bool bFoundFirstItem = false;
                for (int i = 0; i < m_arrSourcePaths.Count; ++i)
                {
                    // Entries for indices 0 to 10 are considered, and a twelfth path ends the list
                    // with ", ...". So 12 paths show 11 names and the ellipsis, while exactly 11
                    // paths show no ellipsis.
                    if (i > 10)
                    {
                        labelSource.Text += ", ...";
                        break;
                    }
                    string item = m_arrSourcePaths[i];
                    int index = item.LastIndexOf(IOPath.DirectorySeparatorChar);
                    // Paths without a separator are skipped but still use one of the eleven slots.
                    if (index < 0) continue;
                    // The flag adds a separator only between names actually written, even when
                    // earlier paths were skipped.
                    if (bFoundFirstItem) labelSource.Text += ", ";
                    // Only the part after the last separator is shown: "C:\Docs\report.txt" gives
                    // "report.txt".
                    labelSource.Text += "\"" + item.Substring(index + 1, item.Length - index - 1) + "\"";
                    bFoundFirstItem = true;
                }
            }
            return true;
        }
    }
}
