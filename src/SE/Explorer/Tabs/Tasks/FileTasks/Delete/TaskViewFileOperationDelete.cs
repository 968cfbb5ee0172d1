/*
 * Runs a delete task through three panels: prepare, process and completed. Each panel is swapped
 * in as this view's only child control. Open creates a TaskFileOperations task and all three
 * panels, and gives the paths and the recycle-bin choice to the prepare panel. It then either
 * shows that panel or goes straight to processing. From there, panel events drive the flow: a
 * delete request from the prepare panel starts processing, while its cancel request, or the
 * process panel's done request, shows the completed panel. m_eStatus records which stage is
 * showing, and CompletedStatus turns the task's status into a result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SE.Explorer.Classes.Tasks;

namespace SE.Explorer.Tabs.Tasks.FileTasks.Delete
{
    /// <summary>
    /// A task view for the delete operation of file operations.
    /// </summary>
    public class TaskViewFileOperationDelete : TaskViewBase
    {
        #region Protected props
        #region CompletedStatus
        /// <summary>
        /// Gets whether or not the task was completed successfully.
        /// </summary>
        public override TaskViewBase.CompleteStatuses CompletedStatus
        {
            get
            {
                // Error status gives WithError and cancel status gives Cancelled. Any other
                // status, including one still preparing or running, gives Successfull.
                if( m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneError )
                    return TaskViewBase.CompleteStatuses.WithError;
                if( m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel )
                    return TaskViewBase.CompleteStatuses.Cancelled;
                else
                    return TaskViewBase.CompleteStatuses.Successfull;
            }
        }
        #endregion
        #endregion

        #region Private methods
        #region WindowPrepare_RequestDelete
        /// <summary>
        /// Handles the RequestDelete event of the WindowPrepare control.
        /// </summary>
        private void WindowPrepare_RequestDelete( object sender , EventArgs e )
        {
            OpenWindowProcess();
        }
        #endregion
        #region WindowPrepare_RequestCancel
        /// <summary>
        /// Handles the RequestCancel event of the WindowPrepare control.
        /// </summary>
        private void WindowPrepare_RequestCancel( object sender , EventArgs e )
        {
            // Cancelling from the prepare panel goes straight to the completed panel without
            // creating any file operation.
            OpenWindowCompleted();
        }
        #endregion
        #region WindowProcess_RequestDone
        /// <summary>
        /// Handles the RequestDone event of the WindowProcess control.
        /// </summary>
        private void WindowProcess_RequestDone( object sender , EventArgs e )
        {
            OpenWindowCompleted();
        }
        #endregion
        #endregion

        #region Public methods
        #region Open
        /// <summary>
        /// Starts the delete task.
        /// </summary>
        public bool Open( List<string> arrSourcePaths , bool bDeleteToRecycleBin , bool bShowPrepareWindow )
        {
            try
            {
                // An empty list returns false before any task or panel exists. A null list throws,
                // which is caught and also returns false.
                if( 1 > arrSourcePaths.Count ) return false;
                // CreateTask returns true unless constructing the task throws.
                if( false == CreateTask( arrSourcePaths ) ) return false;
                if( false == CreateWindows() ) return false;

                // OpenWindowProcess reads the paths and the recycle-bin flag back from the prepare
                // panel even when that panel is never shown, so they must be set first.
                m_oWindowPrepare.SourcePaths        = arrSourcePaths;
                m_oWindowPrepare.DeleteToRecycleBin = bDeleteToRecycleBin;

                if( bShowPrepareWindow )
                {
                    if( false == OpenWindowPrepare() ) return false;
                }
                else
                    OpenWindowProcess();

                return true;
            }
            catch { }
            return false;
        }
        #endregion
        #region CancelTask
        /// <summary>
        /// Cancels the task.
        /// </summary>
        public override void CancelTask()
        {
            // Only the status is changed. CompletedStatus then reports Cancelled.
            if( null != m_oTask ) m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;
        }
        #endregion
        #endregion

        #region Private methods
        #region CreateWindows
        /// <summary>
        /// Creates the windows.
        /// </summary>
        private bool CreateWindows()
        {
            try
            {
                // m_oTask has already been replaced by CreateTask, so every panel is bound to the
                // new task.
                if( null == m_oTask ) return false;
                m_oWindowPrepare                      = new TaskViewFileOperationDeletePrepare();
                m_oWindowPrepare.Task                 = m_oTask;
                m_oWindowPrepare.BackColor            = SystemColors.Control;
                m_oWindowPrepare.RequestCancel       += new EventHandler( WindowPrepare_RequestCancel );
                m_oWindowPrepare.RequestDelete       += new EventHandler( WindowPrepare_RequestDelete );
                m_oWindowProcess                      = new TaskViewFileOperationProcess();
                m_oWindowProcess.Task                 = m_oTask;
                m_oWindowProcess.BackColor            = SystemColors.Control;
                m_oWindowProcess.RequestDone         += new EventHandler( WindowProcess_RequestDone );
                // The completed panel is the final stage, so no events are attached to it.
                m_oWindowCompleted                    = new TaskViewFileOperationCompleted();
                m_oWindowCompleted.Task               = m_oTask;
                return true;
            }
            catch { }
            // On failure all three references are cleared, so no partly built set of panels is
            // used, and Open returns false.
            m_oWindowPrepare   = null;
            m_oWindowProcess   = null;
            m_oWindowCompleted = null;
            return false;
        }
        #endregion
        #region CreateTask
        /// <summary>
        /// Creates the task.
        /// </summary>
        private bool CreateTask( List<string> arrSourcePaths )
        {
            // This replaces the task created by the field initializer and starts it in prepare
            // status.
            m_oTask        = new TaskFileOperations();
            m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare;

            // With one path "a.txt" the name becomes Delete "a.txt"; with three paths it becomes
            // Delete 3 items.
            if( 1 == arrSourcePaths.Count )
                m_oTask.Name = "Delete \"" + arrSourcePaths[ 0 ] + "\"";
            else
                m_oTask.Name = "Delete " + arrSourcePaths.Count.ToString() + " items";
            return true;
        }
        #endregion
        #region OpenWindow
        /// <summary>
        /// Opens window.
        /// </summary>
        /// <param name="oWindow">The window.</param>
        private bool OpenWindow( UserControl oWindow )
        {
            try
            {
                if( null == oWindow ) return false;
                this.SuspendLayout();
                // Removing the current panel does not dispose it; all three stay in fields until
                // Dispose.
                this.Controls.Clear();
                // The view takes the panel's minimum height but at least 10, so a minimum of 0
                // gives 10 and a minimum of 120 gives 120.
                this.Height     = Math.Max( 10 , oWindow.MinimumSize.Height );
                oWindow.Location = new Point( 0 , 0 );
                oWindow.Size     = new Size( this.Width , oWindow.MinimumSize.Height );
                // Fill docking makes the panel follow the view's size after the initial location
                // and size are set.
                oWindow.Dock     = DockStyle.Fill;
                this.Controls.Add( oWindow );
                this.ResumeLayout();
                return true;
            }
            catch { }
            return false;
        }
        #endregion
        #region OpenWindowPrepare
        /// <summary>
        /// Opens window prepare.
        /// </summary>
        private bool OpenWindowPrepare()
        {
            if( false == OpenWindow( m_oWindowPrepare ) ) return false;
            // The view counts as not started while the prepare panel waits for a choice.
            m_eStatus = Statuses.NotYetStarted;
            return true;
        }
        #endregion
        #region OpenWindowProcess
        /// <summary>
        /// Opens window progress
        /// </summary>
        private bool OpenWindowProcess()
        {
            if( false == OpenWindow( m_oWindowProcess ) ) return false;

            // The delete operations are built from the paths held by the prepare panel, using
            // either the recycle-bin variant or the plain variant.
            if( m_oWindowPrepare.DeleteToRecycleBin )
            {
                if( false == m_oWindowProcess.Task.FileOperations.CreateDeleteToRecycleBin( m_oWindowPrepare.SourcePaths ) )
                    return OpenWindowCompleted();
            }
            else
            {
                if( false == m_oWindowProcess.Task.FileOperations.CreateDelete( m_oWindowPrepare.SourcePaths ) )
                    return OpenWindowCompleted();
            }
            
            // A failure to build or to start the operations shows the completed panel and returns
            // its result instead.
            if( false == m_oWindowProcess.Execute() ) return OpenWindowCompleted();
            // The status becomes Processing only after Execute succeeds.
            m_eStatus = Statuses.Processing;
            return true;
        }
        #endregion
        #region OpenWindowCompleted
        /// <summary>
        /// Opens window completed.
        /// </summary>
        private bool OpenWindowCompleted()
        {
            if( false == OpenWindow( m_oWindowCompleted ) ) return false;
            m_eStatus = Statuses.Completed;
            return true;
        }
        #endregion
        #endregion

        #region Private members
        /// <summary>
        /// The task
        /// </summary>
        private TaskFileOperations m_oTask = new TaskFileOperations();
        /// <summary>
        /// The window prepare
        /// </summary>
        private TaskViewFileOperationDeletePrepare m_oWindowPrepare = null;
        /// <summary>
        /// The window process
        /// </summary>
        private TaskViewFileOperationProcess m_oWindowProcess = null;
        /// <summary>
        /// The window completed
        /// </summary>
        private TaskViewFileOperationCompleted m_oWindowCompleted = null;
        #endregion

        /// <summary>
        /// All three panels are disposed here, since at most one is a child control at any time and
        /// the others would not be disposed together with the Controls collection.
        /// </summary>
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
