/*
 * A user control base that carries the TaskFileOperations task which derived task views read when
 * displaying it.
 */
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Tasks.FileTasks
{
	public class TaskViewFileOperationBase : UserControl
	{
		#region Properties
		public Classes.Tasks.TaskFileOperations Task
		{
			get
			{
				return m_oTask;
			}
			set
			{
				m_oTask = value;
			}
		}
		#endregion

		#region Member variables
		protected Classes.Tasks.TaskFileOperations m_oTask = null;
		#endregion
	}
}
