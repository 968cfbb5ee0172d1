/*
 * Asks the user to confirm deleting a set of FTP paths and reports the answer through events: the
 * twin of the delete prepare panel, without the recycle bin. The caller sets SourcePaths before
 * the panel loads; Delete and Cancel each set the task's status and raise RequestDelete or
 * RequestCancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Tasks.FileTasks.FtpDelete
{
    public class TaskViewFtpOperationDeletePrepare : TaskViewFileOperationBase
    {
        private IContainer components = null;
        private Label labelIcon;
        public event System.EventHandler RequestDelete;
        public event System.EventHandler RequestCancel;
        private Button buttonDelete;
        private Button buttonClose;
        private List<string> m_arrSourcePaths = new List<string>();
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
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelIcon = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.labelSource = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(397, 41);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 3;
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
            this.buttonClose.TabIndex = 4;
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
            // TaskViewFtpOperationDeletePrepare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelIcon);
            this.Controls.Add(this.buttonDelete);
            this.MinimumSize = new System.Drawing.Size(300, 70);
            this.Name = "TaskViewFtpOperationDeletePrepare";
            this.Size = new System.Drawing.Size(559, 70);
            this.Load += new System.EventHandler(this.TaskViewFtpDeletePrepare_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public TaskViewFtpOperationDeletePrepare()
        {
            InitializeComponent();
        }
        private void TaskViewFtpDeletePrepare_Load(object sender, EventArgs e)
        {
            //fill task data            
            if (!CreateTask())
            {
                labelSource.Text = "Unknown error occured";
                labelQuestion.Text = "Please close application";
                if (null != RequestCancel) RequestCancel(this, null);
            }
            else
            {
                labelQuestion.Text = "Are you sure you want to delete specified folders and files?";
            }
        }
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare;
            if (null != RequestDelete) RequestDelete(this, null);
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;
            if (null != RequestCancel) RequestCancel(this, null);
        }
        public List<string> SourcePaths
        {
            get { return m_arrSourcePaths; }
            set { m_arrSourcePaths = value; }
        }
        private bool CreateTask()
        {
            //check input data
            if (null == m_oTask) return false;
            if (m_arrSourcePaths.Count < 1) return false;
            //fill source
            if (m_arrSourcePaths.Count == 1)
            {
                labelSource.Text = "Delete \"" + m_arrSourcePaths[0] + "\"";
            }
            else
            {
                labelSource.Text = "Delete " + m_arrSourcePaths.Count.ToString() + " items: ";
                //insert first items, the name after the last '\' or '/' of each (a folder ends with one)
                for (int i = 0; i < m_arrSourcePaths.Count; ++i)
                {
                    if (i > 10)
                    {
                        labelSource.Text += ", ...";
                        break;
                    }
                    string item = m_arrSourcePaths[i].TrimEnd('\\', '/');
                    if (i > 0) labelSource.Text += ", ";
                    labelSource.Text += "\"" + item.Substring(item.LastIndexOfAny(new char[] { '\\', '/' }) + 1) + "\"";
                }
            }
            return true;
        }
    }
}
