/*
 * Base for task panes: holds a Statuses value that subclasses set as the task moves along, and a
 * CompletedStatus that reports Successfull unless a subclass overrides it.
 */
using System.Windows.Forms;

namespace SE.Explorer.Tabs.FileTasks
{
	public class TaskViewBase : Controls.ExplorerWindow
	{
		#region Statuses

		public enum Statuses
		{
			Unknown = 0,

			NotYetStarted,

			Processing,

			Completed
		};

		public enum CompleteStatuses
		{
			Successfull = 1,

			Cancelled,

			WithError
		};

		#endregion

		#region Protected Values

		protected Statuses m_eStatus = Statuses.Unknown;

		#endregion

		#region Status Functions

		public Statuses Status
		{
			get { return m_eStatus; }
		}

		public virtual CompleteStatuses CompletedStatus
		{
			get { return CompleteStatuses.Successfull; }
		}

		#endregion
	}
}
