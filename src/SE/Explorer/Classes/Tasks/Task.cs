/*
 * Base class for background tasks: a type code, a status code, a name, a start time and a
 * time-remaining estimate derived from Progress. By default Execute, FromOptions and ToOptions
 * return false and Progress is 0, so derived classes override them to do real work.
 */
namespace SE.Explorer.Classes.Tasks
{
	using System;

	public class Task
	{
		public const int c_nTypeUnknown = 0;
		public const int c_nTypeFileOperations = 1;

		/// <summary>
		/// Statuses 0 and 1 are the active states, and the finished states start at 10.
		/// </summary>
		public const int c_nStatusPrepare = 0;
		public const int c_nStatusProcess = 1;
		public const int c_nStatusDoneSuccess = 10;
		public const int c_nStatusDoneCancel = 11;
		public const int c_nStatusDoneError = 12;

		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		public int Type
		{
			get { return m_nType; }
		}
		public int Status
		{
			get { return m_nStatus; }
			set { m_nStatus = value; }
		}

		public virtual double Progress
		{
			get { return 0; }
		}

		public DateTime TimeStarted
		{
			get { return m_oTimeStarted; }
			set { m_oTimeStarted = value; }
		}
		/// <summary>
		/// Measured from m_oTimeStarted, which holds the construction time unless TimeStarted is
		/// assigned.
		/// </summary>
		public TimeSpan TimeElapsed
		{
			get { return new TimeSpan(System.DateTime.Now.Ticks - m_oTimeStarted.Ticks); }
		}
		/// <summary>
		/// Projects the total time as elapsed / progress and returns the unfinished share of it.
		/// Example: 30 s elapsed at progress 0.25 gives 120 s total and 90 s remaining. It returns
		/// zero for any status other than processing and for progress outside 0.01 to 0.99.
		/// </summary>
		public TimeSpan TimeRemaining
		{
			get
			{
				if (Status == c_nStatusDoneCancel || Status == c_nStatusDoneError || Status == c_nStatusDoneSuccess || Status == c_nStatusPrepare) return new TimeSpan(0);

				double dProgress = Progress;

				if (dProgress < 0.01 || dProgress > 0.99) return new TimeSpan(0);

				double dTickRemaining = TimeElapsed.Ticks / dProgress;

				if (dTickRemaining < 0) dTickRemaining = 0;
				// The projection is capped at 2^62 ticks so the cast to long stays in range.
				if (dTickRemaining >= 4611686018427387904.0) dTickRemaining = 4611686018427387904.0;

				return new TimeSpan((long)((1 - dProgress) * dTickRemaining));
			}
		}

		public virtual bool Execute()
		{
			return false;
		}

		public virtual bool FromOptions(SE.Classes.Options oOptions)
		{
			return false;
		}
		public virtual bool ToOptions(SE.Classes.Options oOptions)
		{
			return false;
		}


		protected string m_strName = "";
		protected int m_nType = Task.c_nTypeUnknown;
		protected int m_nStatus = Task.c_nStatusPrepare;
		protected DateTime m_oTimeStarted = System.DateTime.Now;

	}
}
