/*
 * Base task view holding a status that subclasses set as they switch views, with a default success
 * outcome and a no-op cancel for subclasses to override.
 */
namespace SE.Explorer.Tabs.Tasks.FileTasks
{
	public class TaskViewBase :
		SE.Explorer.Controls.ExplorerWindow
	{
		#region typedefs

		public enum Statuses : int
		{
			Unknown,
			NotYetStarted,
			Processing,
			Completed,
		}

		public enum CompleteStatuses : int
		{
			/// <summary>
			/// Numbering starts at 1, so no member equals 0.
			/// </summary>
			Successfull = 1,
			Cancelled,
			WithError,
		}

		#endregion

		public Statuses Status
		{
			get { return m_eStatus; }
		}

		public virtual CompleteStatuses CompletedStatus
		{
			get { return CompleteStatuses.Successfull; }
		}

		public virtual void CancelTask()
		{
		}

		protected Statuses m_eStatus = Statuses.Unknown;
	}
}
