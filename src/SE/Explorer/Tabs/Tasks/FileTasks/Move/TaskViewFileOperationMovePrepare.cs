/*
 * Confirmation pane for a move. On load it checks the source paths and target folder, names the
 * task, fills the labels and sets the overwrite box from OverwriteExistingFiles. The Move and
 * Cancel buttons set the task status, copy the box back into OverwriteExistingFiles and raise
 * RequestMove or RequestCancel for the host to act on. SourcePaths, ResultFolder and
 * OverwriteExistingFiles are read only at load, so they must be set before the pane loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SE.Explorer.Classes.Tasks;

namespace SE.Explorer.Tabs.Tasks.FileTasks.Move
{
	public partial class TaskViewFileOperationMovePrepare : TaskViewFileOperationBase
	{
		#region Constructor

		public TaskViewFileOperationMovePrepare()
		{
			InitializeComponent();
		}

		#endregion

		#region Events

		public event EventHandler RequestMove;

		public event EventHandler RequestCancel;

		#endregion

		#region Public Values

		public List<string> SourcePaths
		{
			set { m_arrSourcePaths = value; }
			get { return m_arrSourcePaths; }
		}

		public string ResultFolder
		{
			set { m_strResultFolder = value; }
			get { return m_strResultFolder; }
		}

		public bool OverwriteExistingFiles
		{
			set { m_bOverwriteExistingFiles = value; }
			get { return m_bOverwriteExistingFiles; }
		}

		#endregion

		#region Private Values

		private List<string> m_arrSourcePaths = new List<string>();

		private string m_strResultFolder = "";

		private bool m_bOverwriteExistingFiles = false;

		#endregion

		#region Form Handling Functions

		/// <summary>
		/// If the task cannot be set up, the labels show an error and RequestCancel is raised at
		/// once, so the host moves on without waiting for the user.
		/// </summary>
		private void TaskViewFileMovePrepare_Load(object sender, EventArgs e)
		{
			if (!CreateTask())
			{
				labelSource.Text = "Unknown error occured";
				labelResult.Text = "Please close application";

				if (RequestCancel != null)
					RequestCancel(this, null);

				return;
			}

			checkBoxOverwriteExistingFiles.Checked = m_bOverwriteExistingFiles;
		}

		private void buttonMove_Click(object sender, EventArgs e)
		{
			m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare;

			// Both buttons save the box state before raising their event, so a handler that reads
			// OverwriteExistingFiles gets the user's choice.
			m_bOverwriteExistingFiles = checkBoxOverwriteExistingFiles.Checked;

			if (RequestMove != null)
				RequestMove(this, null);
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			m_oTask.Status = SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel;

			m_bOverwriteExistingFiles = checkBoxOverwriteExistingFiles.Checked;

			if (RequestCancel != null)
				RequestCancel(this, null);
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Returns false when there is no task, no source path or an empty folder. A single path is
		/// named in full, while several are counted and their last segments listed, e.g. paths
		/// ending in x and y give: Move 2 items: "x", "y".
		/// </summary>
		private bool CreateTask()
		{
			if (m_oTask == null)
				return false;

			if (m_arrSourcePaths.Count < 1 || m_strResultFolder.Length < 1)
				return false;

			labelResult.Text = "To \"" + m_strResultFolder + "\"";

			if (m_arrSourcePaths.Count == 1)
			{
				m_oTask.Name = "Move \"" + m_arrSourcePaths[0] + "\" to \"" + m_strResultFolder + "\"";

				labelSource.Text = "Move \"" + m_arrSourcePaths[0] + "\"";
			}
			else
			{
				m_oTask.Name = "Move " + m_arrSourcePaths.Count.ToString() + " items to \"" + m_strResultFolder +
						"\"";

				labelSource.Text = "Move " + m_arrSourcePaths.Count.ToString() + " items: ";

 				bool bAdded = false;

				for (int i = 0; i < m_arrSourcePaths.Count; i++)
				{
					string strPath = m_arrSourcePaths[i];

					// Paths with no separator are left out of the label, so it can list fewer
					// names than the count it shows.
					int nIndex = strPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

					if (nIndex < 0)
						continue;

					if (bAdded)
						labelSource.Text += ", ";

					labelSource.Text += "\"" + strPath.Substring(nIndex + 1) + "\"";

 					bAdded = true;
				}
			}

			return true;
		}

		#endregion
	}
}
