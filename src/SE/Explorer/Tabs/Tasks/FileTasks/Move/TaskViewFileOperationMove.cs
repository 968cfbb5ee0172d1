/*
 * Runs a file move as the copy owner's twin: prepare, process and completed panels shown in turn,
 * all sharing one TaskFileOperations planned by FileOperations.CreateMove.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Tasks.FileTasks.Move
{
    public class TaskViewFileOperationMove : TaskViewBase
    {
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

        private void WindowPrepare_RequestMove(object sender, EventArgs e)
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
        public bool Open(List<string> arrSourcePaths, string strResultFolder, bool bOverwriteExistingFiles, bool bShowPrepareWindow)
        {
            try
            {
                if (arrSourcePaths.Count < 1 || strResultFolder.Length<1)
                    return false;

                m_oTask = new SE.Explorer.Classes.Tasks.TaskFileOperations();
                if (arrSourcePaths.Count == 1)
                    m_oTask.Name = "Move \"" + arrSourcePaths[0] + "\" to \"" + strResultFolder + "\"";
                else
                    m_oTask.Name = "Move " + arrSourcePaths.Count.ToString() + " items to \"" + strResultFolder + "\"";
                if (this.CreateWindows() == false)
                    return false;
                m_oWindowPrepare.SourcePaths = arrSourcePaths;
                m_oWindowPrepare.ResultFolder = strResultFolder;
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
        private bool CreateWindows()
        {
            try
            {
                m_oWindowPrepare = new TaskViewFileOperationMovePrepare();
                m_oWindowPrepare.Task = m_oTask;
                m_oWindowPrepare.BackColor = System.Drawing.SystemColors.Control;
                m_oWindowPrepare.RequestCancel +=
                    new EventHandler(this.WindowPrepare_RequestCancel);
                m_oWindowPrepare.RequestMove +=
                    new EventHandler(this.WindowPrepare_RequestMove);
                m_oWindowProcess = new TaskViewFileOperationProcess();
                m_oWindowProcess.Task = m_oTask;
                m_oWindowProcess.BackColor = System.Drawing.SystemColors.Control;
                m_oWindowProcess.RequestDone +=
                    new EventHandler(this.WindowProcess_RequestDone);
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
        private bool OpenWindow(UserControl oWindow)
        {
            try
            {
                if (oWindow == null)
                    return false;

                this.SuspendLayout();
                this.Controls.Clear();
                this.Height = Math.Max(10, oWindow.MinimumSize.Height);
                oWindow.Location = new System.Drawing.Point(0, 0);
                oWindow.Size = new System.Drawing.Size(this.Width, oWindow.MinimumSize.Height);
                oWindow.Dock = System.Windows.Forms.DockStyle.Fill;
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
        private bool OpenWindowProcess()
        {
            if (this.OpenWindow(m_oWindowProcess) == false)
                return false;
            if (m_oWindowProcess.Task.FileOperations.CreateMove(m_oWindowPrepare.SourcePaths,
                m_oWindowPrepare.ResultFolder, m_oWindowPrepare.OverwriteExistingFiles) == false)
            {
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
        private SE.Explorer.Classes.Tasks.TaskFileOperations m_oTask =
            new SE.Explorer.Classes.Tasks.TaskFileOperations();

        private TaskViewFileOperationMovePrepare m_oWindowPrepare;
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
