/*
 * Shows a finished file operation's name and a one-line result chosen from the task's Status code.
 * This runs in the Load handler, so Task must be set before the control is first shown.
 */
using System;
using System.Windows.Forms;
using SE.Explorer.Classes.Tasks;

namespace SE.Explorer.Tabs.FileTasks
{
    public partial class TaskViewFileOperationCompleted : TaskViewFileOperationBase
    {
        public TaskViewFileOperationCompleted()
        {
            InitializeComponent();
        }

        private void TaskViewFileDeleteCompleted_Load(object sender, EventArgs e)
        {
            // Without a task, both labels show a generic error message instead of task details.
            if (m_oTask == null)
            {
                // - module error!
                labelSource.Text = "Unknown error occured";
                labelResult.Text = "Please close application";
                return;
            }
            labelSource.Text = m_oTask.Name;
            // Status 0 means copying a folder into itself, 1 and 11 are the two cancellations, 12
            // reports the count in Fails, and 10 is success. Any other code leaves labelResult
            // empty.
            if (m_oTask.Status == 0)
            {
                labelResult.Text = "Operation failed with error: cannot copy and move folders to itself.";
                return;
            }
            else if (m_oTask.Status == 1)
            {
                labelResult.Text = "Operation cancelled during execution";
                return;
            }
            else if (m_oTask.Status == 11)
            {
                labelResult.Text = "Operation cancelled by user";
                return;
            }
            else if (m_oTask.Status == 12)
            {
                labelResult.Text = "Operation failed with " + m_oTask.Fails.Count.ToString() + " errors";
                return;
            }
            else if (m_oTask.Status == 10)
            {
                labelResult.Text = "Operation successfully completed";
                return;
            }
        }
    }
}
