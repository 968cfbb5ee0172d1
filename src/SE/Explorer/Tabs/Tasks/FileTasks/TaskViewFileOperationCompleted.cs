/*
 * Shows a finished file task as two lines, the task name and a result message chosen from its
 * status. The background is tinted green-ish or red-ish by averaging it with a success or failure
 * color. Task must be assigned before the control loads, because all of this happens only in the
 * Load handler.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Tasks.FileTasks
{
	public partial class TaskViewFileOperationCompleted : TaskViewFileOperationBase
	{
		#region Construction
		public TaskViewFileOperationCompleted()
		{
			InitializeComponent();
		}
		#endregion

		#region Operating with data
		private void TaskViewFileOperationCompleted_Load( object sender, EventArgs e )
		{
			if ( m_oTask == null )
			{
				labelSource.Text = "Unknown error occured";
				labelResult.Text = "Please close application";
			}
			else
			{
				labelSource.Text = m_oTask.Name;
				// A status matching none of the checks below leaves the result text empty and uses
				// the success color. Cancellation by the user also counts as success; cancellation
				// during processing does not.
				Boolean bSuccess = true;
				if ( m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusPrepare )
				{
					labelResult.Text = "Operation failed with error: invalid source/destination paths.";
					bSuccess = false;
				}
				else
					if ( m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusProcess )
					{
						labelResult.Text = "Operation cancelled during execution";
						bSuccess = false;
					}
					else
						if ( m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneCancel )
						{
							labelResult.Text = "Operation cancelled by user";
							bSuccess = true;
						}
						else
							if ( m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneError )
							{
								labelResult.Text = "Operation failed with " + m_oTask.Fails.Count.ToString( NumberFormatInfo.InvariantInfo ) + " errors";
								bSuccess = false;
							}
							else
								if ( m_oTask.Status == SE.Explorer.Classes.Tasks.Task.c_nStatusDoneSuccess )
								{
									labelResult.Text = "Operation successfully completed";
									bSuccess = true;
								}
				Color c = ( bSuccess ? c_oColorSuccess : c_oColorFail );
				// Each channel is the integer average of the tint and the current background. For
				// example, (215,255,215) over (240,240,240) gives (227,247,227).
				this.BackColor = Color.FromArgb( ( c.R + this.BackColor.R ) / 2, ( c.G + this.BackColor.G ) / 2, ( c.B + this.BackColor.B ) / 2 );
			}
		}
		#endregion

	}
}
