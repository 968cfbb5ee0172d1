/*
 * Hosts a stack of file and FTP task views, each a TaskViewBase, and lets the rest of the explorer
 * start copy, move, delete and FTP delete tasks through its Execute methods. Each Execute method
 * creates a task view and passes it to AddWindow, which shows this window, sizes the view and adds
 * it to panelWindows; only then does it call the view's Open with the caller's arguments.
 * ResizeWindows gives every child one width and switches between the task panel and the empty-list
 * label depending on whether any child is visible. The status, cancel and filter operations walk
 * the same child collection and skip children that are not TaskViewBase. Most methods swallow
 * exceptions and report failure as false.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using SE.Explorer.Controls;

using SE.Explorer.Classes;
using SE.Controls.Strips;

#endregion

namespace SE.Explorer.Tabs.Tasks.FileTasks
{
	public partial class FileTasks : ExplorerWindow
	{
		#region Title

		// Display style

		public const int c_nTitleTypeTextAndImage	= 0;
		public const int c_nTitleTypeImageOnly		= 1;
		public const int c_nTitleTypeTextOnly		= 2;
			
		/// <summary>
		/// Selects what the title shows: 1 gives the image without text, 2 gives text without the
		/// image, and 0 or any other value gives both.
		/// </summary>
		private int m_nTitleType = c_nTitleTypeTextAndImage;
			

		public override String WindowName
		{
			get {	return "FileTasks";	}
		}

		public override string TitleText
		{
			get
			{
				if (m_nTitleType == c_nTitleTypeImageOnly)
					return "";
				return "File Tasks";
			}
		}

		public override string TitleTooltip
		{
			get { return "File Tasks. View your active file tasks"; }
		}


		private Bitmap m_oTitleBitmapTasks			= SE.Controls.Properties.Resources.Tasks;
		private Bitmap m_oTitleBitmapTasksWorking	= SE.Controls.Properties.Resources.TasksWorking;

		public override Image TitleImage 
		{
			get
			{
				if (m_nTitleType == c_nTitleTypeTextOnly)
					return null;

				// This is evaluated on every read, so the title shows the working bitmap while at
				// least one task view is not Completed, and the plain bitmap again once all are.
				bool bWorking = ExecuteIsTasksProcessed();
				if (bWorking)
					return m_oTitleBitmapTasksWorking;

				return m_oTitleBitmapTasks;
			}
		}


		// Options

		public override bool OptionsLoadDefaults()
		{
			// Replaces the constructor default with the user's stored title style.
			m_nTitleType = Options.Main.FileTasksTitleType;
			return true;
		}


		#endregion

		public FileTasks()
		{
			InitializeComponent();
			panelWindows.FlowDirection = FlowDirection.TopDown;
		}

		#region Sizing events

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// WinForms reports a child as not Visible while its parent is hidden, so the visible
			// count in ResizeWindows is recomputed here when this window appears or disappears.
			ResizeWindows();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			ResizeWindows();
		}
		
		#endregion


		#region Ribbon events


		/// <summary>
		/// This is the only handler that passes false, so it is the only way to show completed
		/// tasks again after they have been hidden.
		/// </summary>
		private void toolButtonTaskFilterAll_Click(object sender, EventArgs e)
		{
			FilterWindows(false);
		}

		private void toolButtonTaskFilterFinished_Click(object sender, EventArgs e)
		{
			FilterWindows(true);
		}

		private void toolButtonHideFinished_Click(object sender, EventArgs e)
		{
			FilterWindows(true);
		}

		#endregion

		// Task operations

		#region Status

		/// <summary>
		/// Checks if any of the tasks is still in progress
		/// </summary>
		public bool ExecuteIsTasksProcessed()
		{
			try
			{
				// Returns true at the first child that is a task view and is not Completed, so an
				// empty panel yields false.
				for (int i = panelWindows.Controls.Count - 1;  i >= 0;  i--)
				{
					// Its it not tasks window?
					TaskViewBase oWindow = panelWindows.Controls[i] as TaskViewBase;
					if (oWindow == null)
						continue;
					
					// It is in progress
					if (oWindow.Status != TaskViewBase.Statuses.Completed)
						return true;
				}
			}
			catch {}

			// Also reached when an exception is swallowed, so an error reads as no work in
			// progress.
			return false;
		}


		#endregion


		// Tasks

		#region Cancel

		public void ExecuteCancelTasks()
		{
			try
			{
				// Iterating from the end keeps the remaining indices valid if cancelling a task
				// removes its view from the collection during the loop.
				for (int i = panelWindows.Controls.Count - 1;  i >= 0;  i--)
				{
					// Its it not tasks window?
					TaskViewBase oWindow = panelWindows.Controls[i] as TaskViewBase;
					if (oWindow == null)
						continue;
					
					// It is in progress
					if (oWindow.Status != TaskViewBase.Statuses.Completed)
						oWindow.CancelTask();
				}
			}
			catch {}
		}


		#endregion

		#region Copy

		/// <summary>
		/// Returns false if the view could not be added, if Open fails or if anything throws; a
		/// view that AddWindow added stays in the panel even when Open later fails.
		/// </summary>
		public bool ExecuteCopyItems(List<string> arrSourcePaths, String strResultFolder, bool bOverwriteExistingFiles, bool bShowPrepareWindow)
		{
			try
			{
				// Create the new task
				Copy.TaskViewFileOperationCopy oWindow = new Copy.TaskViewFileOperationCopy();

				// Add the window to the form
				if (!AddWindow(oWindow))
					return false;

				// Start the copy process
				return oWindow.Open(arrSourcePaths, strResultFolder, bOverwriteExistingFiles, bShowPrepareWindow);
			}
			catch {}

			return false;
		}

		#endregion

		#region Move

		public bool ExecuteMoveItems(List<string> arrSourcePaths, String strResultFolder, bool bOverwriteExistingFiles, bool bShowPrepareWindow)
		{
			try
			{
				// Create the new task
				SE.Explorer.Tabs.Tasks.FileTasks.Move.TaskViewFileOperationMove oWindow = new SE.Explorer.Tabs.Tasks.FileTasks.Move.TaskViewFileOperationMove();

				// Add the window to the form
				if (!AddWindow(oWindow))
					return false;

				// Start the move process
				return oWindow.Open(arrSourcePaths, strResultFolder, bOverwriteExistingFiles, bShowPrepareWindow);
			}
			catch {}

			return false;
		}

		#endregion

		#region Delete

		public bool ExecuteDeleteItems(List<string> arrSourcePaths, bool bDeleteToRecycleBin, bool bShowPrepareWindow)
		{
			try
			{
				// Create the new task
				Delete.TaskViewFileOperationDelete oWindow = new Delete.TaskViewFileOperationDelete();

				// Add the window to the form
				if (!AddWindow(oWindow))
					return false;

				// Start the delete process
				return oWindow.Open(arrSourcePaths, bDeleteToRecycleBin, bShowPrepareWindow);
			}
			catch {}

			return false;
		}

		#endregion

		#region FtpCopy

		#region FtpDelete

		/// <summary>
		/// The caller's FTP client is passed unchanged to the task view, which uses it for the
		/// deletions.
		/// </summary>
		public bool ExecuteFtpDelete(List<string> arrSourcePaths, IO.Ftp.FtpClient oFtpClient)
		{
			try
			{
				// Create the new task
				FtpDelete.TaskViewFtpOperationDelete oWindow = new FtpDelete.TaskViewFtpOperationDelete();

				// Add the window to the form
				if (!AddWindow(oWindow))
					return false;

				// Start the delete process
				return oWindow.Open(arrSourcePaths, oFtpClient);
			}
			catch {}

			return false;
		}

		#endregion

		#endregion

		#region Common


		/// <summary>
		/// The width is set before the view is added so it is never laid out at its default size.
		/// BringToFront moves the view to index 0 of the panel's Controls, and the top-down flow
		/// layout follows that order, so the newest task appears at the top.
		/// </summary>
		protected bool AddWindow(TaskViewBase oWindow)
		{
			try
			{
				if (oWindow == null)
					return false;

				// Show the tasks tab
				this.Show();

				// Add the window
				oWindow.Width = GetWindowWidth();
				panelWindows.Controls.Add(oWindow);
				oWindow.BringToFront();

				// Resize windows
				ResizeWindows();

				// Completed successfully
				return true;
			}
			catch {}

			return false;
		}

		protected bool ResizeWindows()
		{
			try
			{
				// Get proper width
				int nNewWindowWidth = GetWindowWidth();

				// Prepare for resizing
				this.SuspendLayout();

				// Counts the children that are currently visible. A count of zero brings the
				// empty-list label in front of the panel, and a count of one or more brings the
				// panel in front.
				int nWindowVisible = 0;

				// Set new width
				for (int i = 0;  i < panelWindows.Controls.Count;  i++)
				{
					panelWindows.Controls[i].SuspendLayout();
					panelWindows.Controls[i].Width = nNewWindowWidth;
					panelWindows.Controls[i].ResumeLayout();
					if (panelWindows.Controls[i].Visible)
						nWindowVisible++;
				}

				// Show panel if it has items
				if (nWindowVisible != 0)
					panelWindows.BringToFront();
				else
					labelBorder.BringToFront();

				// Finish operation
				this.ResumeLayout();

				return true;
			}
			catch {}

			// Display changes
			this.ResumeLayout();

			return false;
		}

		/// <summary>
		/// Views that are not Completed are always shown. Completed views are hidden only when
		/// bHideCompleted is true; for example, with one running and two completed tasks and true,
		/// one view stays visible.
		/// </summary>
		protected bool FilterWindows(bool bHideCompleted)
		{
			try
			{
				this.SuspendLayout();

				// Show or hide windows 
				for (int i = panelWindows.Controls.Count - 1;  i >= 0;  i--)
				{
					// Its it not tasks window?
					TaskViewBase oWindow = panelWindows.Controls[i] as TaskViewBase;
					if (oWindow == null)
						continue;
					
					// It is in progress
					if (oWindow.Status != TaskViewBase.Statuses.Completed)
						panelWindows.Controls[i].Visible = true;
					else
						panelWindows.Controls[i].Visible = (!bHideCompleted);
				}

				// Layout is resumed before ResizeWindows runs, because ResizeWindows suspends and
				// resumes layout on its own.
				this.ResumeLayout();

				// Resize windows
				ResizeWindows();

				return true;
			}
			catch {}

			// Display changes
			this.ResumeLayout();

			return false;
		}

		protected int GetWindowWidth()
		{
			// Takes the narrowest of the three panel widths, so a vertical scroll bar reduces it.
			// For example, 551 minus left and right margins of 3 each gives 545.
			int nWindowWidth = Math.Min(panelWindows.ClientSize.Width, panelWindows.Bounds.Width);
			nWindowWidth = Math.Min(nWindowWidth, panelWindows.DisplayRectangle.Width);

			int nWidth = nWindowWidth - panelWindows.Margin.Left - panelWindows.Margin.Right;
			// The floor of 10 keeps views from getting a zero or negative width when the panel is
			// collapsed.
			return Math.Max(10, nWidth);
		}


		#endregion

		#region Dispose

		// Override dispose method
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				// Both title bitmaps are held for the life of the window and are released together
				// with it.
				m_oTitleBitmapTasks.Dispose();
				m_oTitleBitmapTasksWorking.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
