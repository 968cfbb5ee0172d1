/*
 * Runs a FileOperations plan on a new thread, records the index of each failed operation in Fails,
 * and reports progress as bytes done over bytes planned. Status is shared with the caller: the
 * worker checks it for cancel before each operation and sets a done state at the end, or sets
 * error if an exception escapes. The plan has to be built through FileOperations before Execute is
 * called.
 */
namespace SE.Explorer.Classes.Tasks
{

	using System;
	using System.Threading;

	using SE.Classes;

	public class TaskFileOperations : Task
	{
		public double SizeDone
		{
			get { return m_oFileOperations.SizeDone(m_nCurrentOperation); }
		}
		public double SizeTotal
		{
			get { return m_oFileOperations.SizeTotal; }
		}


		/// <summary>
		/// Example: 50 of 200 bytes done gives 0.25. All three done states report 1, including
		/// cancel and error, and an empty plan reports 0.
		/// </summary>
		public override double Progress
		{
			get
			{
				if (Status == Task.c_nStatusPrepare) return 0;
				if (Status == Task.c_nStatusDoneCancel || Status == Task.c_nStatusDoneError || Status == Task.c_nStatusDoneSuccess) return 1;
				double dTotal = SizeTotal;
				if (dTotal <= 0) return 0;
				return SizeDone / dTotal;
			}
		}
		public FileOperations FileOperations
		{
			get { return m_oFileOperations; }
		}
		public TaskIndexes Fails
		{
			get { return m_oFails; }
		}
		public int CurrentOperation
		{
			get { return m_nCurrentOperation; }
			set { m_nCurrentOperation = value; }
		}


		private FileOperations m_oFileOperations = new FileOperations();
		private TaskIndexes m_oFails = new TaskIndexes();
		
		/// <summary>
		/// Starts at -1, for which SizeDone returns 0 until the worker begins the first operation.
		/// </summary>
		protected int m_nCurrentOperation = -1;

		public TaskFileOperations()
		{
			m_nType = Task.c_nTypeFileOperations;
		}
		/// <summary>
		/// Returns true as soon as the thread is started, and does not change Status itself.
		/// </summary>
		public override bool Execute()
		{
			Thread oThread = new Thread(ThreadFunc);
			oThread.Start(this);

			return true;
		}

		/// <summary>
		/// Restores only the name, status and type, using 0 when a value does not parse. The plan
		/// and the failure list are cleared, not loaded.
		/// </summary>
		public override bool FromOptions(SE.Classes.Options oOptions)
		{
			if (null == oOptions) return false;

			m_strName = oOptions.GetValue("Name", "");
			if (!System.Int32.TryParse(oOptions.GetValue("Status", "0"), System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out m_nStatus)) m_nStatus = 0;
			if (!System.Int32.TryParse(oOptions.GetValue("Type", "0"), System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out m_nType)) m_nType = 0;

			m_oFileOperations.Clear();
			m_oFails.Clear();

			return true;
		}
		public override bool ToOptions(SE.Classes.Options oOptions)
		{
			if (null == oOptions) return false;

			oOptions.SetValue("Name", m_strName);
			oOptions.SetValue("Status", m_nStatus.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			oOptions.SetValue("Type", m_nType.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));

			return true;
		}


		/// <summary>
		/// Cancel is checked before each operation, and returning early leaves Status as cancelled.
		/// A failed operation is recorded and the loop goes on to the next one.
		/// </summary>
		private void ExecuteOperations()
		{
			m_oFails.Clear();

			for (int nOperation = 0; nOperation < m_oFileOperations.Count; ++nOperation)
			{
				if (Task.c_nStatusDoneCancel == Status) return; //Cancelled

				m_nCurrentOperation = nOperation;
				if (!m_oFileOperations[nOperation].Execute()) m_oFails.Add(nOperation);
			}

			if (m_oFails.Count < 1) Status = Task.c_nStatusDoneSuccess;
			else Status = Task.c_nStatusDoneError;
		}


		/// <summary>
		/// Any exception from the run marks the task as done with an error.
		/// </summary>
		private static void ThreadFunc(object oParams)
		{
			try
			{
				if (null == oParams) return;
				TaskFileOperations oFileOperationsTask = oParams as TaskFileOperations;
				oFileOperationsTask.ExecuteOperations();
			}
			catch
			{
				TaskFileOperations oFailedTask = oParams as TaskFileOperations;
				if (null != oFailedTask) oFailedTask.Status = Task.c_nStatusDoneError;
			}
		}
	}
}
