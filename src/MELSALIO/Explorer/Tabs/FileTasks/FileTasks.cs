/*
 * Hosts copy, move and delete task views as an explorer tab, stacked in a top-down flow panel.
 * Each Execute method builds a task view, lets it Open the given paths and passes it to AddWindow.
 * It returns false if Open fails or anything throws. ResizeWindows gives every child the width
 * from GetWindowWidth and shows the empty-list label when no child is visible; it runs after
 * adding, filtering, resizing and visibility changes. FilterWindows hides or shows completed tasks
 * and keeps unfinished ones visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MELSALIO.Explorer.Controls;
using MELSALIO.Explorer.Tabs.FileTasks.Copy;
using MELSALIO.Explorer.Tabs.FileTasks.Move;
using MELSALIO.Explorer.Tabs.FileTasks.Delete;

namespace MELSALIO.Explorer.Tabs.FileTasks
{
    public partial class FileTasks : ExplorerWindow
    {
        public override string WindowName
        {
            get { return "FileTasks"; }
        }

        public override string TitleText
        {
            get { return "File Tasks"; }
        }

        public override string TitleTooltip
        {
            get { return "File Tasks. View your active file tasks"; }
        }

        public override Image TitleImage
        {
            get { return MELSALIO.Controls.Properties.Resources.Tasks; }
        }

        public FileTasks()
        {
            this.InitializeComponent();

            this.panelWindows.FlowDirection = FlowDirection.TopDown;
            // Visibility changes share the resize handler because Visible reads false while this
            // tab is hidden, so the empty-list label is recalculated once it is shown again.
            this.VisibleChanged += this.ExplorerWindowFileTasks_ClientSizeChanged;
        }

        private void ExplorerWindowFileTasks_ClientSizeChanged(object sender, EventArgs e)
        {
            this.ResizeWindows();
        }
        
        private void toolButtonTaskFilterAll_Click(object sender, EventArgs e)
        {
            this.FilterWindows(false);
        }

        /// <summary>
        /// The menu item and the toolbar button both pass true; the show-all item passes false,
        /// which makes every task view visible again.
        /// </summary>
        private void toolButtonTaskFilterFinished_Click(object sender, EventArgs e)
        {
            this.FilterWindows(true);
        }

        private void toolButtonHideFinished_Click(object sender, EventArgs e)
        {
            this.FilterWindows(true);
        }

        /// <summary>
        /// Handles no keys, so every key is left to other handlers.
        /// </summary>
        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            return (false);
        }

        /// <summary>
        /// Reports success without moving focus.
        /// </summary>
        public override bool SetFocus()
        {
            return (true);
        }

        /// <summary>
        /// Returns false and adds no view when Open rejects the paths or target folder, or when
        /// anything throws.
        /// </summary>
        public bool ExecuteCopyItems(List<string> arrSourcePaths, string strResultFolder)
        {
            try
            {
                TaskViewFileOperationCopy oRequest = new TaskViewFileOperationCopy();
                if (!oRequest.Open(arrSourcePaths, strResultFolder))
                {
                    return (false);
                }

                return this.AddWindow(oRequest);
            }
            catch {}

            return (false);
        }

        public bool ExecuteMoveItems(List<string> arrSourcePaths, string strResultFolder)
        {
            try
            {
                TaskViewFileOperationMove oRequest = new TaskViewFileOperationMove();
                if (!oRequest.Open(arrSourcePaths, strResultFolder))
                {
                    return (false);
                }

                return this.AddWindow(oRequest);
            }
            catch { }

            return (false);
        }

        public bool ExecuteDeleteItems(List<string> arrSourcePaths)
        {
            try
            {
                TaskViewFileOperationDelete oRequest = new TaskViewFileOperationDelete();
                if (!oRequest.Open(arrSourcePaths))
                {
                    return (false);
                }

                return this.AddWindow(oRequest);
            }
            catch { }

            return (false);
        }

        #region Protected

        /// <summary>
        /// The new view gets the current width before it is added, so it lays out at full width at
        /// once. BringToFront moves it to index 0 of the panel's controls, which the flow panel
        /// lays out first, so the newest task appears at the top.
        /// </summary>
        protected bool AddWindow(TaskViewBase oWindow)
        {
            try
            {
                if (oWindow == null)
                {
                    return (false);
                }
                
                oWindow.Width = this.GetWindowWidth();

                this.panelWindows.Controls.Add(oWindow);
                oWindow.BringToFront();
                oWindow.SetFocus();

                this.ResizeWindows();

                return (true);
            }
            catch { }

            return (false);
        }

        /// <summary>
        /// Width is set on hidden children too, so they already fit when a filter shows them again.
        /// </summary>
        protected bool ResizeWindows()
        {
            try
            {
                Int32 iWindowWidth = this.GetWindowWidth();
                
                this.SuspendLayout();
                
                Int32 iVisibleCount = 0;
                for (Int32 i = 0; i < this.panelWindows.Controls.Count; i++)
                {
                    this.panelWindows.Controls[i].Width = iWindowWidth;
                    if (this.panelWindows.Controls[i].Visible == true)
                        iVisibleCount++;
                }

                // Children's Visible also reads false while the tab is hidden, so counting then
                // would find nothing and show the label wrongly; the label is only updated while
                // the panel reports visible.
                if (this.panelWindows.Visible == true)
                    this.labelNoTasks.Visible = (iVisibleCount == 0);

                this.ResumeLayout();

                return (true);
            }
            catch { }

            this.ResumeLayout();

            return (false);
        }

        /// <summary>
        /// Controls that are not task views keep their visibility.
        /// </summary>
        protected bool FilterWindows(bool bHideCompleted)
        {
            try
            {
                this.SuspendLayout();
                
                for (Int32 i = this.panelWindows.Controls.Count-1; i >= 0; i--)
                {
                    TaskViewBase oCurrent = this.panelWindows.Controls[i] as TaskViewBase;
                    if (oCurrent != null)
                    {
                        // Any status other than Completed stays visible whatever the flag.
                        if (oCurrent.Status != TaskViewBase.Statuses.Completed)
                        {
                            this.panelWindows.Controls[i].Visible = true;
                        }
                        else
                        {
                            this.panelWindows.Controls[i].Visible = !(bHideCompleted);
                        }
                    }
                }
                
                this.ResumeLayout();

                // Runs after layout resumes so the empty-list label matches the new visibility;
                // hiding finished tasks when all tasks are finished shows the label.
                this.ResizeWindows();
                
                return (true);
            }
            catch { }

            this.ResumeLayout();

            return (false);
        }

        /// <summary>
        /// Takes the narrowest of client width, bounds and display rectangle, so a vertical scroll
        /// bar's width is left out. It then subtracts the panel's own left and right margins: a
        /// 553-pixel client with 3-pixel margins gives 547. The result never drops below 10.
        /// </summary>
        protected Int32 GetWindowWidth()
        {
            Int32 iVisibleWidth = Math.Min(this.panelWindows.ClientSize.Width, 
                                            this.panelWindows.Bounds.Width);

            iVisibleWidth = Math.Min(iVisibleWidth, this.panelWindows.DisplayRectangle.Width);

            Int32 iScrolledWidth = (iVisibleWidth - this.panelWindows.Margin.Left
                                                  - this.panelWindows.Margin.Right);

            return (Math.Max(10, iScrolledWidth));
        }
        #endregion
    }
}
