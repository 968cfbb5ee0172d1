/*
 * Two separate pieces of a file manager share this source. A progress panel polls a running file
 * task on a UI timer and copies its current operation, count, percentage and elapsed time into
 * labels, raising RequestDone once the task leaves the running and pending states. A static helper reads the wallpaper path from the current
 * user's registry, and sets a new one by saving a bitmap to the temp folder, writing style values
 * and calling the system. The panel's cancel button only changes the task status, and the next
 * timer tick acts on that change.
 */
namespace SE.Explorer.Tabs.FileTasks
{
    /// <summary>
    /// Progress panel for the file task held in m_oTask, which comes from the base class. Execute
    /// runs the task, and the timer started by the constructor refreshes the labels until the task
    /// leaves the Running and Pending states.
    /// </summary>
    public class TaskViewFileOperationProcess : TaskViewFileOperationBase
    {
        /// <summary>
        /// Both accessors are Synchronized, so adding and removing handlers lock on this instance.
        /// The handlers are kept in m_oRequestDone and raised from the timer tick with null event
        /// args.
        /// </summary>
        public event System.EventHandler RequestDone
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_oRequestDone += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_oRequestDone -= value; }
        }
        private System.EventHandler m_oRequestDone;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus1;
        private System.Windows.Forms.Label labelItems;
        private System.Windows.Forms.Label labelTimeElapsed;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Label labelStatus2;
        private System.Windows.Forms.Label labelStatus3;
        private System.Windows.Forms.Label labelStatus4;

        public TaskViewFileOperationProcess()
        {
            InitializeComponent();
            // The designer sets no Interval, so the WinForms default of 100 ms applies. Ticks that
            // arrive before m_oTask is assigned just return.
            timerRefresh.Enabled = true;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Cancel stops nothing by itself. Cancelling is neither Running nor Pending, so the
            // next tick stops the timer and raises RequestDone.
            if (m_oTask != null)
                m_oTask.Status = (int)SE.Explorer.Classes.Tasks.Status.Cancelling;
        }

        private void timerRefresh_Tick(object sender, System.EventArgs e)
        {
            // Every failure during a refresh is swallowed, so a bad tick leaves the labels
            // unchanged and the timer keeps ticking.
            try
            {
                if (m_oTask == null)
                    return;

                // Any status other than Running or Pending ends polling. The timer is disabled
                // before the event is raised, so RequestDone fires only once.
                if (m_oTask.Status != (int)SE.Explorer.Classes.Tasks.Status.Running && m_oTask.Status != (int)SE.Explorer.Classes.Tasks.Status.Pending)
                {
                    timerRefresh.Enabled = false;
                    if (m_oRequestDone != null)
                        m_oRequestDone(this, null);
                }
                else
                {
                    // An index inside the list means the task has started working through its
                    // operations; before that CurrentOperation is out of range, for example while
                    // the list is still being built.
                    if (m_oTask.CurrentOperation >= 0 && m_oTask.CurrentOperation < m_oTask.FileOperations.Count)
                    {
                        SE.Explorer.Classes.Tasks.FileOperation oFileOp = m_oTask.FileOperations[m_oTask.CurrentOperation];
                        // The operation name is joined with "|" and split back into at most four
                        // label lines. For example "Copy|a.txt|src|dst" fills all four, a two-part
                        // name blanks labels 3 and 4, and parts past the fourth are dropped.
                        string[] strParts = oFileOp.GetName("|").Split('|');
                        labelStatus1.Text = (null != strParts && strParts.Length > 0 ? strParts[0] : "");
                        labelStatus2.Text = (null != strParts && strParts.Length > 1 ? strParts[1] : "");
                        labelStatus3.Text = (null != strParts && strParts.Length > 2 ? strParts[2] : "");
                        labelStatus4.Text = (null != strParts && strParts.Length > 3 ? strParts[3] : "");
                        // The count shown is the zero-based index of the current operation, so the
                        // first operation reads "0 of N".
                        labelItems.Text = "Items processed: " + m_oTask.CurrentOperation.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " of " + m_oTask.FileOperations.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                        // Progress is read as a fraction: 0.457 gives 45 after truncation and the
                        // label "45 %". A value outside the bar's 0 to 100 range makes the setter
                        // throw, and the catch absorbs that tick.
                        progressBar.Value = (int)(100.0 * m_oTask.Progress);
                        labelPercent.Text = (progressBar.Value).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " %";
                    }
                    else
                    {
                        labelStatus1.Text = "";
                        labelStatus2.Text = "";
                        labelStatus3.Text = "";
                        labelStatus4.Text = "Parsing files and folders...";
                        // While the list is still being filled, the count shows how many
                        // operations have been found so far.
                        labelItems.Text = "Items processed: " + m_oTask.FileOperations.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                        progressBar.Value = 0;
                        labelPercent.Text = "0 %";
                    }

                    System.TimeSpan oTimeSpan = m_oTask.TimeElapsed;
                    // Only the hour, minute and second components are used, so a span of a day or
                    // more shows its hours part without the days.
                    labelTimeElapsed.Text = "Time: " + oTimeSpan.Hours.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo)
                                            + ":" + oTimeSpan.Minutes.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo)
                                            + ":" + oTimeSpan.Seconds.ToString("00", System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true only when the task's own Execute reports success. A null task returns false
        /// without touching the status.
        /// </summary>
        public bool Execute()
        {
            try
            {
                if (null == m_oTask)
                    return false;

                if (m_oTask.Execute())
                    return true;
            }
            catch { }

            // Reached when the task returns false or throws. The status becomes Failed, so the
            // next timer tick ends polling and raises RequestDone.
            m_oTask.Status = (int)SE.Explorer.Classes.Tasks.Status.Failed;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer, which InitializeComponent created with it, so disposing
            // it also disposes the timer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout puts four status lines at the top and the progress bar below them. Count,
        /// elapsed time and percent share one row, and the Cancel button sits bottom right; the
        /// anchors make the lines and bar stretch with the panel width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelPercent = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus1 = new System.Windows.Forms.Label();
            this.labelItems = new System.Windows.Forms.Label();
            this.labelTimeElapsed = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.labelStatus2 = new System.Windows.Forms.Label();
            this.labelStatus3 = new System.Windows.Forms.Label();
            this.labelStatus4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPercent.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelPercent.Location = new System.Drawing.Point(512, 86);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(40, 19);
            this.labelPercent.TabIndex = 4;
            this.labelPercent.Text = "0%";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(7, 67);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(545, 16);
            this.progressBar.TabIndex = 1;
            // 
            // labelStatus1
            // 
            this.labelStatus1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus1.AutoEllipsis = true;
            this.labelStatus1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus1.Location = new System.Drawing.Point(7, 4);
            this.labelStatus1.Name = "labelStatus1";
            this.labelStatus1.Size = new System.Drawing.Size(545, 15);
            this.labelStatus1.TabIndex = 0;
            // 
            // labelItems
            // 
            this.labelItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelItems.AutoEllipsis = true;
            this.labelItems.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelItems.Location = new System.Drawing.Point(7, 86);
            this.labelItems.Name = "labelItems";
            this.labelItems.Size = new System.Drawing.Size(402, 19);
            this.labelItems.TabIndex = 2;
            this.labelItems.Text = "Items processed: 0";
            // 
            // labelTimeElapsed
            // 
            this.labelTimeElapsed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeElapsed.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelTimeElapsed.Location = new System.Drawing.Point(415, 86);
            this.labelTimeElapsed.Name = "labelTimeElapsed";
            this.labelTimeElapsed.Size = new System.Drawing.Size(91, 19);
            this.labelTimeElapsed.TabIndex = 3;
            this.labelTimeElapsed.Text = "Time: 00:00:00";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(477, 112);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Cancel";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // labelStatus2
            // 
            this.labelStatus2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus2.AutoEllipsis = true;
            this.labelStatus2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus2.Location = new System.Drawing.Point(7, 19);
            this.labelStatus2.Name = "labelStatus2";
            this.labelStatus2.Size = new System.Drawing.Size(545, 15);
            this.labelStatus2.TabIndex = 6;
            // 
            // labelStatus3
            // 
            this.labelStatus3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus3.AutoEllipsis = true;
            this.labelStatus3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus3.Location = new System.Drawing.Point(7, 34);
            this.labelStatus3.Name = "labelStatus3";
            this.labelStatus3.Size = new System.Drawing.Size(545, 15);
            this.labelStatus3.TabIndex = 7;
            // 
            // labelStatus4
            // 
            this.labelStatus4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus4.AutoEllipsis = true;
            this.labelStatus4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelStatus4.Location = new System.Drawing.Point(7, 49);
            this.labelStatus4.Name = "labelStatus4";
            this.labelStatus4.Size = new System.Drawing.Size(545, 15);
            this.labelStatus4.TabIndex = 8;
            this.labelStatus4.Text = "Preparing...";
            // 
            // TaskViewFileOperationProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelStatus4);
            this.Controls.Add(this.labelStatus3);
            this.Controls.Add(this.labelStatus2);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelStatus1);
            this.Controls.Add(this.labelItems);
            this.Controls.Add(this.labelTimeElapsed);
            this.MinimumSize = new System.Drawing.Size(200, 140);
            this.Name = "TaskViewFileOperationProcess";
            this.Size = new System.Drawing.Size(559, 140);
            this.ResumeLayout(false);
        }
    }
}
namespace SE.Explorer.Classes
{
    /// <summary>
    /// Static helpers that work on the current user's desktop registry key and the user32
    /// SystemParametersInfo call.
    /// </summary>
    public class Wallpapers
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);

        public enum Style : int
        {
            Shrink,
            Tiled,
            Centered,
            Stretched
        }

        public static string GetCurrentWallpaper()
        {
            // Any failure, including a missing key or value, makes this return an empty string.
            try
            {
                Microsoft.Win32.RegistryKey rkKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", false);
                string strValue = rkKey.GetValue("WallPaper").ToString();
                rkKey.Close();
                return strValue;
            }
            catch { }
            return "";
        }

        public static bool SetWallpaper(string strFilePath, Style eStyle)
        {
            // Loads the image and rescales it if needed. It then saves a bitmap to a fixed temp
            // path that each call overwrites, writes the style values and passes the bitmap to the
            // system. Any exception returns false, and steps already done stay done.
            try
            {
                System.Drawing.Image img = System.Drawing.Image.FromFile(strFilePath);
                string strTempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"seExplorerWallpaper.bmp");

                if (Style.Shrink == eStyle)
                {
                    // The scale factor is the larger of the screen-to-image width and height
                    // ratios, so the result covers the screen on both axes and can enlarge as well
                    // as shrink. A 1920x1080 screen and a 3840x1600 image give max(0.5, 0.675) =
                    // 0.675, so the result is 2592x1080; a 960x540 image doubles to 1920x1080.
                    double extrenity = System.Math.Max((double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / (double)img.Width, (double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / (double)img.Height);
                    // Each side is capped at 3000 separately, so a capped result can lose the
                    // source aspect ratio.
                    int nNewWidth = System.Math.Min(3000, (int)(extrenity * img.Width));
                    int nNewHeight = System.Math.Min(3000, (int)(extrenity * img.Height));
                    System.Drawing.Image resized = img.GetThumbnailImage(nNewWidth, nNewHeight, null, System.IntPtr.Zero);
                    img.Dispose();
                    System.GC.SuppressFinalize(img);
                    img = null;
                    img = resized;
                }

                img.Save(strTempPath, System.Drawing.Imaging.ImageFormat.Bmp);
                // An image loaded with FromFile keeps its source file open until disposed, so both
                // the resized and the unresized paths dispose before continuing.
                img.Dispose();
                System.GC.SuppressFinalize(img);
                img = null;

                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", true);
                // Shrink and Centered write the same pair of values; Shrink differs only by the
                // resize done earlier.
                if (Style.Shrink == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "0");
                }
                else if (Style.Stretched == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "2");
                    key.SetValue(@"TileWallpaper", "0");
                }
                else if (Style.Centered == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "0");
                }
                else if (Style.Tiled == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "1");
                }
                key.Close();

                // Runs only after the registry values are written and the key is closed. It
                // receives the temp bitmap path rather than the caller's file, with flags 0x01 |
                // 0x02.
                SystemParametersInfo(20, 0, strTempPath, 0x01 | 0x02);
                return true;
            }
            catch { }
            return false;
        }
    }
}
