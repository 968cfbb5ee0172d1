/*
 * Runs a file copy as three panels shown in turn inside this control. The prepare panel holds
 * sources, target and the overwrite choice, the process panel runs the copy, and the completed
 * panel shows the result. All three share one TaskFileOperations object created in Open. Panel
 * events drive the flow: prepare's RequestCopy goes to processing, while prepare's RequestCancel
 * and process's RequestDone go to the completed panel. Each step records its stage in m_eStatus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Tasks.FileTasks.Copy
{
    public class TaskViewFileOperationCopy : TaskViewBase
    {
        /// <summary>
        /// Maps the task's final status to the panel result. An error wins, then cancellation, and
        /// any other status counts as success.
        /// </summary>
        public override TaskViewBase.CompleteStatuses CompletedStatus
        {
            get
            {
                if (m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneError)
                    return TaskViewBase.CompleteStatuses.WithError;
                if (m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel)
                    return TaskViewBase.CompleteStatuses.Cancelled;
                return TaskViewBase.CompleteStatuses.Successfull;
            }
        }

        #region events

        private void WindowPrepare_RequestCopy(object sender, EventArgs e)
        {
            this.OpenWindowProcess();
        }
        private void WindowPrepare_RequestCancel(object sender, EventArgs e)
        {
            this.OpenWindowCompleted();
        }

        private void WindowProcess_RequestDone(object sender, EventArgs e)
        {
            this.OpenWindowCompleted();
        }

        #endregion

        /// <summary>
        /// Returns false for an empty source list or target folder, for a failure to build the
        /// panels, or on any exception, including a null argument. A fresh task replaces the
        /// current one before the panels are built, because each panel keeps the task it was given.
        /// Without the prepare panel the copy starts at once with the given overwrite choice.
        /// </summary>
        public bool Open(List<string> arrSourcePaths, string strResultFolder, bool bOverwriteExistingFiles, bool bShowPrepareWindow)
        {
            try
            {
                if (arrSourcePaths.Count < 1 || strResultFolder.Length<1)
                    return false;

                m_oTask = new SE.Explorer.Classes.Tasks.TaskFileOperations();
                if (arrSourcePaths.Count == 1)
                    m_oTask.Name = "Copy \"" + arrSourcePaths[0] + "\" to \"" + strResultFolder + "\"";
                else
                    m_oTask.Name = "Copy " + arrSourcePaths.Count.ToString() + " items to \"" + strResultFolder + "\"";
                if (this.CreateWindows() == false)
                    return false;
                m_oWindowPrepare.SourcePaths = arrSourcePaths;
                m_oWindowPrepare.ResultFolder = strResultFolder;
                // The prepare panel holds the overwrite choice, and OpenWindowProcess reads it
                // from there.
                m_oWindowPrepare.OverwriteExistingFiles = bOverwriteExistingFiles;
                if (bShowPrepareWindow)
                    return this.OpenWindowPrepare();

                this.OpenWindowProcess();
                return true;
            }
            catch { }
            return false;
        }

        public override void CancelTask()
        {
            if (m_oTask != null)
                m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;
        }

        #region private methods

        /// <summary>
        /// Builds all three panels up front, gives each the shared task, and wires their events
        /// back to this control. On any exception all three are reset to null, so later OpenWindow
        /// calls fail instead of showing a partial set.
        /// </summary>
        private bool CreateWindows()
        {
            try
            {
                // prepare task window
                m_oWindowPrepare = new TaskViewFileOperationCopyPrepare();
                m_oWindowPrepare.Task = m_oTask;
                m_oWindowPrepare.BackColor = System.Drawing.SystemColors.Control;
                m_oWindowPrepare.RequestCancel +=
                    new EventHandler(this.WindowPrepare_RequestCancel);
                m_oWindowPrepare.RequestCopy +=
                    new EventHandler(this.WindowPrepare_RequestCopy);

                // process task window
                m_oWindowProcess = new TaskViewFileOperationProcess();
                m_oWindowProcess.Task = m_oTask;
                m_oWindowProcess.BackColor = System.Drawing.SystemColors.Control;
                m_oWindowProcess.RequestDone +=
                    new EventHandler(this.WindowProcess_RequestDone);

                // completed task window
                m_oWindowCompleted = new TaskViewFileOperationCompleted();
                m_oWindowCompleted.Task = m_oTask;
                m_oWindowCompleted.BackColor = SE.Classes.Common.ColorLighter(System.Drawing.SystemColors.Control);

                return true;
            }
            catch { }
            m_oWindowPrepare = null;
            m_oWindowProcess = null;
            m_oWindowCompleted = null;
            return false;
        }

        /// <summary>
        /// Replaces whatever panel is shown with oWindow, docked to fill. This control's height is
        /// set to the panel's minimum height, but at least 10 pixels. Layout is suspended during
        /// the swap so it is applied once.
        /// </summary>
        private bool OpenWindow(UserControl oWindow)
        {
            try
            {
                if (oWindow == null)
                    return false;

                this.SuspendLayout();

                // remove all
                this.Controls.Clear();

                // set size
                this.Height = Math.Max(10, oWindow.MinimumSize.Height);

                // place edit box
                oWindow.Location = new System.Drawing.Point(0, 0);
                oWindow.Size = new System.Drawing.Size(this.Width, oWindow.MinimumSize.Height);
                oWindow.Dock = System.Windows.Forms.DockStyle.Fill;

                // add controls
                this.Controls.Add(oWindow);

                this.ResumeLayout();

                oWindow.Focus();

                return true;
            }
            catch { }

            return false;
        }
        private bool OpenWindowPrepare()
        {
            if (this.OpenWindow(m_oWindowPrepare) == false)
                return false;
            m_eStatus = Statuses.NotYetStarted;
            return true;
        }
        /// <summary>
        /// The process panel is shown before the copy is created and started. A failure in either
        /// step goes straight to the completed panel, whose result then comes from the task's
        /// status.
        /// </summary>
        private bool OpenWindowProcess()
        {
            if (this.OpenWindow(m_oWindowProcess) == false)
                return false;
            // Reads the sources, target and overwrite flag from the prepare panel, so that panel
            // must still hold them.
            if (m_oWindowProcess.Task.FileOperations.CreateCopy(m_oWindowPrepare.SourcePaths,
                m_oWindowPrepare.ResultFolder, m_oWindowPrepare.OverwriteExistingFiles) == false)
            {
                // A plan that cannot be made (a folder into itself) is no cancel: the completed
                // panel reports it from the prepare status.
                m_oWindowProcess.Task.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare;
                return this.OpenWindowCompleted();
            }
            if (m_oWindowProcess.Execute() == false)
            {
                return this.OpenWindowCompleted();
            }
            m_eStatus = Statuses.Processing;
            return true;
        }
        private bool OpenWindowCompleted()
        {
            if (this.OpenWindow(m_oWindowCompleted) == false)
                return false;
            m_eStatus = Statuses.Completed;
            return true;
        }

        #endregion
        #region private data

        /// <summary>
        /// Open replaces this instance, so it is only used until then.
        /// </summary>
        private SE.Explorer.Classes.Tasks.TaskFileOperations m_oTask =
            new SE.Explorer.Classes.Tasks.TaskFileOperations();

        private TaskViewFileOperationCopyPrepare m_oWindowPrepare;
        private TaskViewFileOperationProcess m_oWindowProcess;
        private TaskViewFileOperationCompleted m_oWindowCompleted;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_oWindowPrepare != null)
                    m_oWindowPrepare.Dispose();
                if (m_oWindowProcess != null)
                    m_oWindowProcess.Dispose();
                if (m_oWindowCompleted != null)
                    m_oWindowCompleted.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
