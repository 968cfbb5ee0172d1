namespace SE.Explorer.Tabs.FileTasks
{
    /// <summary>
    /// Progress panel for the file task held in m_oTask, which comes from the base class. Execute
    /// runs the task, and the timer started by the constructor refreshes the labels until the task
    /// leaves the Running and Pending states.
    /// </summary>
    public class TaskViewFileOperationProcess : TaskViewFileOperationBase
    {
        /// <summary>
        /// Both accessors are Synchronized, so adding and removing handlers lock on this instance.
        /// The handlers are kept in m_oRequestDone and raised from the timer tick with null event
        /// args.
        /// </summary>
        public event System.EventHandler RequestDone
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_oRequestDone += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_oRequestDone -= value; }
        }
        private System.EventHandler m_oRequestDone;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus1;
        private System.Windows.Forms.Label labelItems;
        private System.Windows.Forms.Label labelTimeElapsed;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Label labelStatus2;
        private System.Windows.Forms.Label labelStatus3;
        private System.Windows.Forms.Label labelStatus4;

        public TaskViewFileOperationProcess()
        {
            InitializeComponent();
            // The designer sets no Interval, so the WinForms default of 100 ms applies. Ticks that
            // arrive before m_oTask is assigned just return.
            timerRefresh.Enabled = true;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Cancel stops nothing by itself. Cancelling is neither Running nor Pending, so the
            // next tick stops the timer and raises RequestDone.
            if (m_oTask != null)
                m_oTask.Status = (int)SE.Explorer.Classes.Tasks.Status.Cancelling;
        }

        private void timerRefresh_Tick(object sender, System.EventArgs e)
        {
            // Every failure during a refresh is swallowed, so a bad tick leaves the labels
            // unchanged and the timer keeps ticking.
            try
            {
                if (m_oTask == null)
                    return;

                // Any status other than Running or Pending ends polling. The timer is disabled
                // before the event is raised, so RequestDone fires only once.
                if (m_oTask.Status != (int)SE.Explorer.Classes.Tasks.Status.Running && m_oTask.Status != (int)SE.Explorer.Classes.Tasks.Status.Pending)
                {
                    timerRefresh.Enabled = false;
                    if (m_oRequestDone != null)
                        m_oRequestDone(this, null);
                }
                else
                {
                    // An index inside the list means the task has started working through its
                    // operations; before that CurrentOperation is out of range, for example while
                    // the list is still being built.
                    if (m_oTask.CurrentOperation >= 0 && m_oTask.CurrentOperation < m_oTask.FileOperations.Count)
                    {
                        SE.Explorer.Classes.Tasks.FileOperation oFileOp = m_oTask.FileOperations[m_oTask.CurrentOperation];
                        // The operation name is joined with "|" and split back into at most four
                        // label lines. For example "Copy|a.txt|src|dst" fills all four, a two-part
                        // name blanks labels 3 and 4, and parts past the fourth are dropped.
                        string[] strParts = oFileOp.GetName("|").Split('|');
                        labelStatus1.Text = (null != strParts && strParts.Length > 0 ? strParts[0] : "");
                        labelStatus2.Text = (null != strParts && strParts.Length > 1 ? strParts[1] : "");
                        labelStatus3.Text = (null != strParts && strParts.Length > 2 ? strParts[2] : "");
                        labelStatus4.Text = (null != strParts && strParts.Length > 3 ? strParts[3] : "");
                        // The count shown is the zero-based index of the current operation, so the
                        // first operation reads "0 of N".
                        labelItems.Text = "Items processed: " + m_oTask.CurrentOperation.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " of " + m_oTask.FileOperations.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                        // Progress is read as a fraction: 0.457 gives 45 after truncation and the
                        // label "45 %". A value outside the bar's 0 to 100 range makes the setter
                        // throw, and the catch absorbs that tick.
                        progressBar.Value = (int)(100.0 * m_oTask.Progress);
                        labelPercent.Text = (progressBar.Value).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " %";
                    }
                    else
                    {
                        labelStatus1.Text = "";
                        labelStatus2.Text = "";
                        labelStatus3.Text = "";
                        labelStatus4.Text = "Parsing files and folders...";
                        // While the list is still being filled, the count shows how many
                        // operations have been found so far.
                        labelItems.Text = "Items processed: " + m_oTask.FileOperations.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                        progressBar.Value = 0;
                        labelPercent.Text = "0 %";
                    }

                    System.TimeSpan oTimeSpan = m_oTask.TimeElapsed;
                    // Only the hour, minute and second components are used, so a span of a day or
                    // more shows its hours part without the days.
                    labelTimeElapsed.Text = "Time: " + oTimeSpan.Hours.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo)
                                            + ":" + oTimeSpan.Minutes.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo)
                                            + ":" + oTimeSpan.Seconds.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true only when the task's own Execute reports success. A null task returns false
        /// without touching the status.
        /// </summary>
        public bool Execute()
        {
            try
            {
                if (null == m_oTask)
                    return false;

                if (m_oTask.Execute())
                    return true;
            }
            catch { }

            // Reached when the task returns false or throws. The status becomes Failed, so the
            // next timer tick ends polling and raises RequestDone.
            m_oTask.Status = (int)SE.Explorer.Classes.Tasks.Status.Failed;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer, which InitializeComponent created with it, so disposing
            // it also disposes the timer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout puts four status lines at the top and the progress bar below them. Count,
        /// elapsed time and percent share one row, and the Cancel button sits bottom right; the
        /// anchors make the lines and bar stretch with the panel width.
        /// </summary>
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
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(7, 67);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(545, 16);
            this.progressBar.TabIndex = 1;
            // 
            // labelStatus1
            // 
            this.labelStatus1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus1.AutoEllipsis = true;
            this.labelStatus1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus1.Location = new System.Drawing.Point(7, 4);
            this.labelStatus1.Name = "labelStatus1";
            this.labelStatus1.Size = new System.Drawing.Size(545, 15);
            this.labelStatus1.TabIndex = 0;
            // 
            // labelItems
            // 
            this.labelItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // labelStatus2
            // 
            this.labelStatus2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus2.AutoEllipsis = true;
            this.labelStatus2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus2.Location = new System.Drawing.Point(7, 19);
            this.labelStatus2.Name = "labelStatus2";
            this.labelStatus2.Size = new System.Drawing.Size(545, 15);
            this.labelStatus2.TabIndex = 6;
            // 
            // labelStatus3
            // 
            this.labelStatus3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus3.AutoEllipsis = true;
            this.labelStatus3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus3.Location = new System.Drawing.Point(7, 34);
            this.labelStatus3.Name = "labelStatus3";
            this.labelStatus3.Size = new System.Drawing.Size(545, 15);
            this.labelStatus3.TabIndex = 7;
            // 
            // labelStatus4
            // 
            this.labelStatus4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
    }
}
