/*
 * Shows the live state of a running file-operation task and lets the user stop it. A timer started
 * in the constructor polls the task in m_oTask on every tick and copies its current item, count,
 * progress and elapsed time into the labels. Once the task's status is neither Executing nor
 * WaitingToExecute, the timer stops and RequestDone is raised. Execute runs the task itself, while
 * Cancel only changes the task's status, which the next tick picks up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SE.Classes;
using SE.Explorer.Classes.Tasks;

namespace SE.Explorer.Tabs.Tasks.FileTasks
{
    public class TaskViewFileOperationProcess : TaskViewFileOperationBase
    {       
        private IContainer components = null;
        private Label labelPercent;
        private ProgressBar progressBar;
        private Label labelStatus1;
        private Label labelItems;
        private Label labelTimeElapsed;
        private Button buttonClose;
        private Timer timerRefresh;
        private Label labelStatus2;
        private Label labelStatus3;
        private Label labelStatus4;
        /// <summary>
        /// Raised at most once, because the tick disables the private timer just before raising it.
        /// </summary>
        public event System.EventHandler RequestDone;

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
            this.components = new System.ComponentModel.Container();
            this.labelPercent = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus1 = new System.Windows.Forms.Label();
            this.labelItems = new System.Windows.Forms.Label();
            this.labelTimeElapsed = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.labelStatus2 = new System.Windows.Forms.Label();
            this.labelStatus3 = new System.Windows.Forms.Label();
            this.labelStatus4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPercent.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelPercent.Location = new System.Drawing.Point(512, 86);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(40, 19);
            this.labelPercent.TabIndex = 4;
            this.labelPercent.Text = "0%";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(7, 67);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(545, 16);
            this.progressBar.TabIndex = 1;
            // 
            // labelStatus1
            // 
            this.labelStatus1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus1.AutoEllipsis = true;
            this.labelStatus1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus1.Location = new System.Drawing.Point(7, 4);
            this.labelStatus1.Name = "labelStatus1";
            this.labelStatus1.Size = new System.Drawing.Size(545, 15);
            this.labelStatus1.TabIndex = 0;
            // 
            // labelItems
            // 
            this.labelItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItems.AutoEllipsis = true;
            this.labelItems.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelItems.Location = new System.Drawing.Point(7, 86);
            this.labelItems.Name = "labelItems";
            this.labelItems.Size = new System.Drawing.Size(402, 19);
            this.labelItems.TabIndex = 2;
            this.labelItems.Text = "Items processed: 0";
            // 
            // labelTimeElapsed
            // 
            this.labelTimeElapsed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeElapsed.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelTimeElapsed.Location = new System.Drawing.Point(415, 86);
            this.labelTimeElapsed.Name = "labelTimeElapsed";
            this.labelTimeElapsed.Size = new System.Drawing.Size(91, 19);
            this.labelTimeElapsed.TabIndex = 3;
            this.labelTimeElapsed.Text = "Time: 00:00:00";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(477, 112);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.TabStop = false;
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseDown);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // labelStatus2
            // 
            this.labelStatus2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus2.AutoEllipsis = true;
            this.labelStatus2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus2.Location = new System.Drawing.Point(7, 19);
            this.labelStatus2.Name = "labelStatus2";
            this.labelStatus2.Size = new System.Drawing.Size(545, 15);
            this.labelStatus2.TabIndex = 6;
            // 
            // labelStatus3
            // 
            this.labelStatus3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus3.AutoEllipsis = true;
            this.labelStatus3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus3.Location = new System.Drawing.Point(7, 34);
            this.labelStatus3.Name = "labelStatus3";
            this.labelStatus3.Size = new System.Drawing.Size(545, 15);
            this.labelStatus3.TabIndex = 7;
            // 
            // labelStatus4
            // 
            this.labelStatus4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus4.AutoEllipsis = true;
            this.labelStatus4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus4.Location = new System.Drawing.Point(7, 49);
            this.labelStatus4.Name = "labelStatus4";
            this.labelStatus4.Size = new System.Drawing.Size(545, 15);
            this.labelStatus4.TabIndex = 8;
            this.labelStatus4.Text = "Preparing...";
            // 
            // TaskViewFileOperationProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelStatus4);
            this.Controls.Add(this.labelStatus3);
            this.Controls.Add(this.labelStatus2);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelStatus1);
            this.Controls.Add(this.labelItems);
            this.Controls.Add(this.labelTimeElapsed);
            this.MinimumSize = new System.Drawing.Size(200, 140);
            this.Name = "TaskViewFileOperationProcess";
            this.Size = new System.Drawing.Size(559, 140);
            this.ResumeLayout(false);

        }

        #endregion
        public TaskViewFileOperationProcess()
        {
            InitializeComponent();
            // Polling starts here, and ticks return at once while m_oTask is null, so the task can
            // be assigned after construction.
            timerRefresh.Enabled = true;
        }
        private void buttonClose_MouseDown(object sender, MouseEventArgs e)
        {
            if (null == m_oTask) return;
            // Only marks the task; the next tick sees a status other than Executing or
            // WaitingToExecute and raises RequestDone.
            m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;
        }
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                if (null == m_oTask) return;                
                if (m_oTask.Status != SE.Explorer.Classes.Tasks.Task.c_nStatusProcess && m_oTask.Status != SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare)
                {
                    timerRefresh.Enabled = false;
                    if (null != RequestDone) RequestDone(this, null);
                    return;
                }
                FileOperation file;
                string[] arrStatus;
                // CurrentOperation is used as an index only while it lies inside the list;
                // otherwise, for example while it is negative, the else branch shows the gathering
                // state.
                if (m_oTask.CurrentOperation >= 0 && m_oTask.CurrentOperation < m_oTask.FileOperations.Count)
                {
                    file = m_oTask.FileOperations[m_oTask.CurrentOperation];
                    // The name is split on '|' into at most four label lines: missing segments
                    // clear their label, and segments past the fourth are not shown.
                    arrStatus = file.GetName("|").Split('|');
                    labelStatus1.Text = null != arrStatus && arrStatus.Length > 0 ? arrStatus[0] : "";
                    labelStatus2.Text = null != arrStatus && arrStatus.Length > 1 ? arrStatus[1] : "";
                    labelStatus3.Text = null != arrStatus && arrStatus.Length > 2 ? arrStatus[2] : "";
                    labelStatus4.Text = null != arrStatus && arrStatus.Length > 3 ? arrStatus[3] : "";
                    // The zero-based index serves as the processed count, so CurrentOperation 3
                    // with 10 operations reads "Items processed: 3 of 10".
                    labelItems.Text = "Items processed: " + 
                        m_oTask.CurrentOperation.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " of " + 
                        m_oTask.FileOperations.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                    // Progress is a fraction scaled to the bar's 0–100 range and truncated, so
                    // 0.425 becomes 42 and shows "42 %". A value the bar rejects throws, and the
                    // empty catch then skips the rest of this tick.
                    progressBar.Value = (int)(100.0 * m_oTask.Progress);
                    labelPercent.Text = progressBar.Value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " %";
                }
                else
                {
                    labelStatus1.Text = "";
                    labelStatus2.Text = "";
                    labelStatus3.Text = "";                    
                    labelStatus4.Text = "Parsing files and folders...";
                    labelItems.Text = "Items processed: " + m_oTask.FileOperations.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                    progressBar.Value = 0;
                    labelPercent.Text = "0 %";
                }
                // Only the Hours, Minutes and Seconds components are shown, so 1 day 2 h 5 min
                // reads "Time: 02:05:00".
                TimeSpan time = m_oTask.TimeElapsed;
                labelTimeElapsed.Text = "Time: " +
                    time.Hours.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo) + ":" + 
                    time.Minutes.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo) + ":" +
                    time.Seconds.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo);

            }
            catch
            {
            }
       }
        public bool Execute()
        {
            try
            {
                if (null == m_oTask) return false;
                // Only a task that is waiting or already running is started; any other status
                // returns false and leaves the status unchanged.
                if (m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare || m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusProcess)
                {
                    m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusProcess;
                    m_oTask.TimeStarted = DateTime.Now;
                    if (m_oTask.Execute()) return true;
                }
                else return false;
            }
            catch
            {
            }
            // Reached when the task's Execute returns false or throws; both cases mark the task as
            // Error.
            m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneError;
            return false;
       }
    }
}
