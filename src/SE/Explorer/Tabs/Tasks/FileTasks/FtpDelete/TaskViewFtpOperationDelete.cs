/*
 * Runs an FTP delete as a three-step sequence of views (prepare, process, completed), showing one
 * at a time inside this control. Open stores the client, creates a fresh task that all three views
 * share, and shows the prepare view with the source paths. The prepare view's delete request
 * switches to the process view, which builds the FTP delete on the shared task and runs it.
 * Cancel, the process view's done request, or a failed start all switch to the completed view.
 * Each successful switch sets the inherited status, and the shared task's status decides the
 * reported outcome.
 */
using System;
using System.Collections.Generic;

namespace SE.Explorer.Tabs.Tasks.FileTasks.FtpDelete
{
	public class TaskViewFtpOperationDelete :
		TaskViewBase
	{
		#region Fields

		private SE.Explorer.Classes.Tasks.TaskFileOperations m_oTask = new Explorer.Classes.Tasks.TaskFileOperations();
		private SE.IO.Ftp.FtpClient m_oFtpClient = new IO.Ftp.FtpClient();

		private TaskViewFtpOperationDeletePrepare m_oWindowPrepare = null;
		private TaskViewFileOperationProcess m_oWindowProcess = null;
		private TaskViewFileOperationCompleted m_oWindowCompleted = null;

		#endregion

		#region DOS
		public TaskViewFtpOperationDelete()
		{
		}
		#endregion

		#region Overrides
		public override CompleteStatuses CompletedStatus
		{
			get
			{
				// Only the done-error and done-cancel task statuses map to a non-success result,
				// so any other status, including one still in progress, reports Successfull.
				if (m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneError)
					return CompleteStatuses.WithError;
				else if (m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel)
					return CompleteStatuses.Cancelled;
				return CompleteStatuses.Successfull;
			}
		}
		#endregion

		#region Events

		private void WindowPrepare_RequestDelete(object sender, EventArgs e)
		{
			OpenWindowProcess();
		}
		private void WindowPrepare_RequestCancel(object sender, EventArgs e)
		{
			OpenWindowCompleted();
		}

		private void WindowProcess_RequestDone(object sender, EventArgs e)
		{
			OpenWindowCompleted();
		}

		#endregion

		#region Methods

		public bool Open(List<string> arrSourcePaths, SE.IO.Ftp.FtpClient oFtpClient)
		{
			try
			{
				// An empty list or a null client returns false before any state changes; a null
				// list throws, and the catch turns that into false.
				if (arrSourcePaths.Count < 1 || null == oFtpClient)
					return false;

				m_oFtpClient = oFtpClient;

				// The new task must exist before CreateWindows, because each view receives m_oTask
				// there; reversing the order would bind the views to the previous task.
				m_oTask = new SE.Explorer.Classes.Tasks.TaskFileOperations();
				if (!CreateWindows())
					return false;

				// OpenWindowProcess later reads these paths back from the prepare view, so the
				// list the prepare view holds at delete time is the one that gets deleted.
				m_oWindowPrepare.SourcePaths = arrSourcePaths;
				if (!OpenWindowPrepare())
					return false;

				return true;
			}
			catch
			{
			}
			return false;
		}

		public override void CancelTask()
		{
			// Cancelling only changes the task's status; CompletedStatus then reports Cancelled.
			if (null != m_oTask)
				m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;
		}

		#region Create windows

		private bool CreateWindows()
		{
			try
			{
				#region Create Prepare window

				m_oWindowPrepare = new TaskViewFtpOperationDeletePrepare();
				m_oWindowPrepare.Task = m_oTask;
				m_oWindowPrepare.BackColor = System.Drawing.SystemColors.Control;

				m_oWindowPrepare.RequestCancel += new EventHandler(WindowPrepare_RequestCancel);
				m_oWindowPrepare.RequestDelete += new EventHandler(WindowPrepare_RequestDelete);

				#endregion

				#region Create Process window

				m_oWindowProcess = new TaskViewFileOperationProcess();
				m_oWindowProcess.Task = m_oTask;
				m_oWindowProcess.BackColor = System.Drawing.SystemColors.Control;

				m_oWindowProcess.RequestDone += new EventHandler(WindowProcess_RequestDone);

				#endregion

				#region Create completed window

				m_oWindowCompleted = new TaskViewFileOperationCompleted();
				m_oWindowCompleted.Task = m_oTask;

				#endregion

				return true;
			}
			catch
			{
			}

			// After any exception all three views are nulled, so OpenWindow rejects them and Open
			// returns false.
			m_oWindowPrepare = null;
			m_oWindowProcess = null;
			m_oWindowCompleted = null;
			return false;
		}

		#endregion

		#region Open windows

		private bool OpenWindow(System.Windows.Forms.UserControl oWindow)
		{
			try
			{
				if (null == oWindow)
					return false;

				// Layout is suspended while the old view is removed and the new one is added, so
				// the swap is laid out once.
				this.SuspendLayout();

				this.Controls.Clear();

				// The host height follows the incoming view's minimum height but is never below
				// 10; for example, a minimum height of 0 gives 10.
				this.Height = Math.Max(10, oWindow.MinimumSize.Height);

				oWindow.Location = new System.Drawing.Point(0, 0);
				oWindow.Size = new System.Drawing.Size(this.Width, oWindow.MinimumSize.Height);
				oWindow.Dock = System.Windows.Forms.DockStyle.Fill;
				this.Controls.Add(oWindow);

				this.ResumeLayout();

				return true;
			}
			catch
			{
			}
			return false;
		}

		private bool OpenWindowPrepare()
		{
			if (!OpenWindow(m_oWindowPrepare))
				return false;
			m_eStatus = Statuses.NotYetStarted;
			return true;
		}

		private bool OpenWindowProcess()
		{
			if (!OpenWindow(m_oWindowProcess))
				return false;

			// If building or starting the delete fails, the completed view is shown instead and
			// its result is returned, so the status ends as Completed rather than Processing.
			if (!m_oWindowProcess.Task.FileOperations.CreateFtpDelete(m_oWindowPrepare.SourcePaths, m_oFtpClient))
				return OpenWindowCompleted();

			if (!m_oWindowProcess.Execute())
				return OpenWindowCompleted();

			m_eStatus = Statuses.Processing;
			return true;
		}

		private bool OpenWindowCompleted()
		{
			if (!OpenWindow(m_oWindowCompleted))
				return false;
			m_eStatus = Statuses.Completed;
			return true;
		}

		#endregion

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// All three views are disposed, including those not currently in Controls, since
				// only one view is added at a time.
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
