/*
 * Base user control holding the TaskFileOperations object; the completed view reads it in its Load
 * handler.
 */
using SE.Explorer.Classes.Tasks;

namespace SE.Explorer.Tabs.FileTasks
{
    public class TaskViewFileOperationBase : System.Windows.Forms.UserControl
    {
        protected TaskFileOperations m_oTask;
        public TaskFileOperations Task
        {
            get { return m_oTask; }
            set
            {
                this.m_oTask = value;
            }
        }
    }
}
