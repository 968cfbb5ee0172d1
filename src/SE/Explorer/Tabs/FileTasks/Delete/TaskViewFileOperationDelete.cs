/*
 * Runs a delete as three panes shown one at a time: prepare, process and completed, all sharing
 * one TaskFileOperations object. Open creates a fresh task and panes, fills the prepare pane with
 * the paths and the recycle-bin choice, and shows it. Its delete request shows the process pane,
 * builds a recycle-bin or plain delete from the prepare pane's paths and executes it. Cancelling,
 * a failure to build or start, and the process pane's done request each lead to the completed
 * pane. Status moves from NotYetStarted to Processing to Completed as the panes change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SE.Explorer.Classes.Tasks;

namespace SE.Explorer.Tabs.FileTasks.Delete
{
	public class TaskViewFileOperationDelete : TaskViewBase
	{
		#region Controls

		/// <summary>
		/// Replaced on each Open before the panes are built, so all three point at the same new
		/// task; CompletedStatus reads its status.
		/// </summary>
		private TaskFileOperations m_oTask = new TaskFileOperations();

		private TaskViewFileOperationDeletePrepare m_oWindowPrepare = null;

		private TaskViewFileOperationProcess m_oWindowProcess = null;

		private TaskViewFileOperationCompleted m_oWindowCompleted = null;

		#endregion

		#region Status Function Overrides

		/// <summary>
		/// Failed maps to WithError and Cancelled to Cancelled; any other task status, including
		/// one still running, reports Successfull.
		/// </summary>
		public override CompleteStatuses CompletedStatus
		{
			get
			{
				if (m_oTask.Status == TaskBase.ExecuteStatuses.Failed)
					return CompleteStatuses.WithError;

				if (m_oTask.Status == TaskBase.ExecuteStatuses.Cancelled)
					return CompleteStatuses.Cancelled;

				return CompleteStatuses.Successfull;
			}
		}

		#endregion

		#region Window Event Handling Functions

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

		#region Public Functions

		public bool Open(List<string> arrSourcePaths)
		{
			try
			{
				if (arrSourcePaths.Count < 1)
					return false;

				// Created before CreateWindows because that method hands this instance to each
				// pane.
				m_oTask = new TaskFileOperations();

				if (!CreateWindows())
					return false;

				m_oWindowPrepare.SourcePaths = arrSourcePaths;
				// The prepare pane starts with the recycle bin chosen; OpenWindowProcess reads the
				// value back from the pane, not from here.
				m_oWindowPrepare.DeleteToRecycleBin = true;

				if (!OpenWindowPrepare())
					return false;

				return true;
			}
			catch
			{
			}

			return false;
		}

		#endregion

		#region Private Functions

		#region Create Windows

		private bool CreateWindows()
		{
			try
			{
				m_oWindowPrepare = new TaskViewFileOperationDeletePrepare();
				m_oWindowPrepare.Task = m_oTask;
				m_oWindowPrepare.BackColor = SystemColors.Control;
				m_oWindowPrepare.RequestCancel += WindowPrepare_RequestCancel;
				m_oWindowPrepare.RequestDelete += WindowPrepare_RequestDelete;

				m_oWindowProcess = new TaskViewFileOperationProcess();
				m_oWindowProcess.Task = m_oTask;
				m_oWindowProcess.BackColor = SystemColors.Control;
				m_oWindowProcess.RequestDone += WindowProcess_RequestDone;

				m_oWindowCompleted = new TaskViewFileOperationCompleted();
				m_oWindowCompleted.Task = m_oTask;
				m_oWindowCompleted.BackColor = SE.Classes.Common.ColorLighter(SystemColors.Control);

				return true;
			}
			catch
			{
			}

			// An exception while building leaves all three fields null, so a later OpenWindow on
			// any of them returns false.
			m_oWindowPrepare = null;
			m_oWindowProcess = null;
			m_oWindowCompleted = null;

			return false;
		}

		/// <summary>
		/// Swaps the hosted pane: clears the current controls, sets this view's height to the
		/// pane's minimum height but at least 10, and docks the pane to fill.
		/// </summary>
		private bool OpenWindow(UserControl oWindow)
		{
			try
			{
				if (oWindow == null)
					return false;

				SuspendLayout();
				Controls.Clear();
				Height = Math.Max(10, oWindow.MinimumSize.Height);

				oWindow.Location = new System.Drawing.Point(0, 0);
				oWindow.Size = new System.Drawing.Size(Width, oWindow.MinimumSize.Height);
				oWindow.Dock = DockStyle.Fill;

				Controls.Add(oWindow);
				ResumeLayout();

				oWindow.Focus();

				return true;
			}
			catch
			{
			}

			return false;
		}

		#endregion

		#region Open Windows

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

			// A failure to build or start the delete shows the completed pane instead, and the
			// result is then whatever OpenWindowCompleted returns.
			if (m_oWindowPrepare.DeleteToRecycleBin)
			{
				if (!m_oWindowProcess.Task.FileOperations.CreateDeleteToRecycleBin(m_oWindowPrepare.SourcePaths))
					return OpenWindowCompleted();
			}
			else
			{
				if (!m_oWindowProcess.Task.FileOperations.CreateDelete(m_oWindowPrepare.SourcePaths))
					return OpenWindowCompleted();
			}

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
			// All three panes are disposed here, including those not currently in Controls.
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
