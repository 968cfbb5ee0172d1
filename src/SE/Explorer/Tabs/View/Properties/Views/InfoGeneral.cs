/*
 * Builds a "general" properties panel for one path: Open decides whether the path is a file, a
 * drive root or a folder, then stacks label and read-only text box rows downward from just below
 * the Path box, using a running Y offset shared by all the Add helpers. For folders and drives a
 * BackgroundWorker walks the directory tree, writing running totals into shared fields. The 250 ms
 * timer only raises a flag, and progress reports refresh the Size and Contains boxes when that
 * flag is set or on the final report. The Change button opens an attributes dialog and then
 * re-reads attributes and dates from disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

using SE.Classes;
using SE.IO;
using SE.IO.Items;

namespace SE.Explorer.Tabs.View.Properties.Views
{
	public class InfoGeneral : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Timer timerRefresh;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelIcon;
		private System.Windows.Forms.TextBox textBoxPath;
		private System.Windows.Forms.Label labelPath;
		///<summary> 
		///Required designer variable.
		///</summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Path passed to Open; the Change button hands it to the dialog and uses it to reload the
        /// file or folder info afterwards.
        /// </summary>
        private string              m_sFullPath = "";
        /// <summary>
        /// FileInfo or DirectoryInfo of the opened item. OpenDrive does not set it, and
        /// InitializeAttributes returns early while it is null.
        /// </summary>
        private System.IO.FileSystemInfo        m_oSystemInfo = null;
        private System.Windows.Forms.TextBox    m_oTextBoxSize = null;
        /// <summary>
        /// Created only for folders and drives, and filled in by the progress handler once counting
        /// has run.
        /// </summary>
        private System.Windows.Forms.TextBox    m_oTextBoxContains = null;
        /// <summary>
        /// For drives these three boxes hold capacity, used and free space rather than dates.
        /// </summary>
        private System.Windows.Forms.TextBox    m_oTextBoxDateCreated = null;
        private System.Windows.Forms.TextBox    m_oTextBoxDateModified = null;  
        private System.Windows.Forms.TextBox    m_oTextBoxDateAccessed = null;
        /// <summary>
        /// Created only by AddAttributes, which OpenFile alone calls; folders show just the Change
        /// button.
        /// </summary>
        private System.Windows.Forms.CheckBox   m_oCheckBoxReadOnly = null;
        private System.Windows.Forms.CheckBox   m_oCheckBoxHidden = null;
        private System.Windows.Forms.CheckBox   m_oCheckBoxSystem = null;
        private System.Windows.Forms.CheckBox   m_oCheckBoxArchive = null;
        private System.Windows.Forms.Button     m_oButtonChange = null;

        /// <summary>
        /// Y coordinate where the next row is placed. InitializeControls sets it, and each Add
        /// helper advances it, so the call order is the on-screen order.
        /// </summary>
        private int                             m_nValueCurrentY   = 0;    
        /// <summary>
        /// Vertical gap used above and below each row; it is derived from the designer layout in
        /// InitializeControls.
        /// </summary>
        private int                             m_nValueMarginY    = 0;

        private BackgroundWorker                m_oSizeComputer    = new BackgroundWorker();
        /// <summary>
        /// The worker thread writes these totals and the UI-thread progress handler reads them.
        /// </summary>
        private long                            m_nTotalSize       = 0;
        private long                            m_nTotalFiles      = 0;
        private long                            m_nTotalFolders    = 0;
        /// <summary>
        /// Set by each timer tick and cleared after a refresh, so intermediate progress reports
        /// update the boxes at most once per tick.
        /// </summary>
        private bool                            m_bNeedUpdate      = false;

        public InfoGeneral()
		{
			// Required designer support
			InitializeComponent();

            // Allow threaded
            m_oSizeComputer.WorkerSupportsCancellation = true;
            // ReportProgress throws unless this is true, and both DoWork and ComputeFolderSize
            // call it.
            m_oSizeComputer.WorkerReportsProgress = true;
            // No RunWorkerCompleted handler is attached; the final display comes from the
            // ReportProgress(100) call at the end of DoWork.
            m_oSizeComputer.DoWork += new DoWorkEventHandler(SizeComputer_DoWork);
            m_oSizeComputer.ProgressChanged += new ProgressChangedEventHandler(SizeComputer_ProgressChanged);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerRefresh = new System.Windows.Forms.Timer(this.components);
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.labelIcon = new System.Windows.Forms.Label();
			this.textBoxPath = new System.Windows.Forms.TextBox();
			this.labelPath = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timerRefresh
			// 
			this.timerRefresh.Enabled = true;
			this.timerRefresh.Interval = 250;
			this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxName.Location = new System.Drawing.Point(131, 8);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.ReadOnly = true;
			this.textBoxName.Size = new System.Drawing.Size(302, 13);
			this.textBoxName.TabIndex = 1;
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(50, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(75, 13);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelIcon
			// 
			this.labelIcon.Location = new System.Drawing.Point(8, 8);
			this.labelIcon.Name = "labelIcon";
			this.labelIcon.Size = new System.Drawing.Size(32, 32);
			this.labelIcon.TabIndex = 13;
			// 
			// textBoxPath
			// 
			this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxPath.Location = new System.Drawing.Point(131, 27);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.ReadOnly = true;
			this.textBoxPath.Size = new System.Drawing.Size(302, 13);
			this.textBoxPath.TabIndex = 15;
			// 
			// labelPath
			// 
			this.labelPath.Location = new System.Drawing.Point(50, 27);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(75, 13);
			this.labelPath.TabIndex = 14;
			this.labelPath.Text = "Path";
			this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InfoGeneral
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBoxPath);
			this.Controls.Add(this.labelPath);
			this.Controls.Add(this.labelIcon);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.Name = "InfoGeneral";
			this.Size = new System.Drawing.Size(436, 453);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Only marks that a refresh is due; the text is written in SizeComputer_ProgressChanged on
        /// the next report. The timer starts enabled from the designer code, so the flag is raised
        /// even before anything is opened.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            m_bNeedUpdate = true;
        }

        /// <summary>
        /// Returns true once a view has been built. Existing files are tested before directories. A
        /// directory is tried as a drive first, because a drive root also passes Directory.Exists,
        /// and falls back to the folder view when OpenDrive returns false.
        /// </summary>
        public bool Open(string strFullName)
        {
            try
            {
                // Store the open path
                m_sFullPath = strFullName;

                // Initialize the controls background color
                this.InitializeControls(this.BackColor);

                // Retrieve the item
                ItemBase oItem = SE.IO.Common.AppendPath(strFullName);
                // An unresolved item stops here, before any type-specific rows are added.
                if (null == oItem) return false;

                // Set the icon
                labelIcon.Image = oItem.Images.Image32;

                // Open the file
                if (File.Exists(strFullName)) return OpenFile(strFullName);

                // Open the disk
                if (Directory.Exists(strFullName)) 
                {
                    // Try opening it as a drive
                    if (OpenDrive(strFullName)) /*/ Nothing else to do /*/ return true;

                    // Try to open a folder
                    return OpenFolder(strFullName);
                }
            }
            catch { }
            // Reached when the path is neither an existing file nor a directory, or when an
            // exception was swallowed above.
            return false;
        }

        /// <summary>
        /// Only requests cancellation. The walk stops at the next folder it enters, because
        /// ComputeFolderSize checks the flag on entry, and DoWork still stores the partial totals
        /// and reports 100.
        /// </summary>
        public void Close()
        {
            // Cancel calculations
            m_oSizeComputer.CancelAsync();
        }
        
        //////////////////////////////////////////////////////////////////////
        // File
        //////////////////////////////////////////////////////////////////////
        private bool OpenFile(string strFullName)
        {
            try
            {
                // Create the FileInfo
                FileInfo oFileInfo = new FileInfo(strFullName);
                if(null == oFileInfo) return false;

                // Store the file for changes
                m_oSystemInfo = oFileInfo;

                // One last try at reading the icon
                if (null == labelIcon.Image)
                {
                    // Fallback used only when the item from AppendPath supplied no 32-pixel image.
                    labelIcon.Image = SE.IO.Icons.IconReader.GetFileBitmap(strFullName, SE.IO.Icons.IconReader.IconSize.Large);
                }
                
                // Set the fields
                this.textBoxName.Text = oFileInfo.Name;
                this.textBoxPath.Text = oFileInfo.FullName;

                // Add right after name
                m_oTextBoxSize = this.AddValue("Size", 
                    SE.Classes.Common.FileSizeToLongString(oFileInfo.Length));
                // Files get a Size row but no Contains row, and no background walk is started for
                // them.
                this.AddSeparator();

                // Add dates
                m_oTextBoxDateCreated   = this.AddValue("Created"   , oFileInfo.CreationTime.ToString("dd MMMM yyyy HH:mm"));
                // The date format gives the day, the full month name in the current culture, the
                // year and a 24-hour time.
                m_oTextBoxDateModified  = this.AddValue("Modified"  , oFileInfo.LastWriteTime.ToString("dd MMMM yyyy HH:mm"));
                m_oTextBoxDateAccessed  = this.AddValue("Accessed"  , oFileInfo.LastAccessTime.ToString("dd MMMM yyyy HH:mm"));
                this.AddSeparator();

                // Add attributes
                this.AddAttributes();
                // Passes false because AddAttributes already drew an "Attributes" label beside the
                // checkboxes; the button goes on the next row without a label.
                this.AddAttributesChange(false);

                // Initialize attributes
                InitializeAttributes();

                return true;
            }
            catch {}
            return false;
        }

        //////////////////////////////////////////////////////////////////////
        // Folder
        //////////////////////////////////////////////////////////////////////
        private bool OpenFolder(string strFullName)
        {
            try
            {
                // Create the DirInfo
                DirectoryInfo oDirInfo = new DirectoryInfo(strFullName);
                if (null == oDirInfo) return false;

                // Store the file for changes
                m_oSystemInfo = oDirInfo;

                // Set the fields
                this.textBoxName.Text = oDirInfo.Name;
                this.textBoxPath.Text = oDirInfo.FullName;

                // Add right after name
                m_oTextBoxSize = this.AddValue("Size", SE.Classes.Common.FileSizeToLongString(0L));
                // Placeholder text until the worker's first refresh replaces it with file and
                // folder counts.
                m_oTextBoxContains = this.AddValue("Contains", "0 Files");
                this.AddSeparator();

                // Add dates
                m_oTextBoxDateCreated   = this.AddValue("Created"   , oDirInfo.CreationTime.ToString("dd MMMM yyyy HH:mm"));
                m_oTextBoxDateModified  = this.AddValue("Modified"  , oDirInfo.LastWriteTime.ToString("dd MMMM yyyy HH:mm"));
                m_oTextBoxDateAccessed  = this.AddValue("Accessed"  , oDirInfo.LastAccessTime.ToString("dd MMMM yyyy HH:mm"));
                // Folders get only the Change button under a label, with no checkbox rows.
                this.AddSeparator();

                // Add attributes
                this.AddAttributesChange(true);

                // Initialize attributes
                InitializeAttributes();

                // Start background process to fill size
                timerRefresh.Enabled = true;
                // Re-enabled because the final progress report of an earlier walk turns the timer
                // off.
                m_oSizeComputer.CancelAsync();
                // The folder path is the worker argument, and DoWork reads it back from
                // e.Argument.
                m_oSizeComputer.RunWorkerAsync(strFullName);

                return true;
            }
            catch { }
            return false;
        }

        //////////////////////////////////////////////////////////////////////
        // Drives
        //////////////////////////////////////////////////////////////////////

        private bool OpenDrive(string strFullName)
        {
            // A path counts as a drive only if it is its own root: for "C:\" GetPathRoot returns
            // "C:\", so it matches, while for "C:\Temp" the root "C:\" differs and Open falls
            // through to OpenFolder.
            try
            {
                // A path that is its own root is a drive
                if (Path.GetPathRoot(strFullName) != strFullName) return false;

                // Calculate size
                long nSize = 0, nUsed = 0, nAvail = 0;
                // If the drive cannot be queried, this returns false and Open then tries the path
                // as a folder.
                if (!ComputeDiskSize(strFullName, ref nSize, ref nUsed, ref nAvail)) return false;                

                // Set the fields
                this.textBoxName.Text = strFullName;
                this.textBoxPath.Text = "My Computer";

                // Add right after name
                m_oTextBoxContains = this.AddValue("Contains", "0 Files");
                // No Size row is created here, so the walk for a drive updates only the Contains
                // box.
                this.AddSeparator();

                // Add dates
                m_oTextBoxDateCreated   = this.AddValue("Drive capacity"    , SE.Classes.Common.FileSizeToLongString(nSize));
                // Drive sizes are stored in the date fields. OpenDrive does not set m_oSystemInfo,
                // so InitializeAttributes returns early instead of overwriting them with dates.
                m_oTextBoxDateModified  = this.AddValue("Used space"        , SE.Classes.Common.FileSizeToLongString(nUsed));
                m_oTextBoxDateAccessed  = this.AddValue("Free space"        , SE.Classes.Common.FileSizeToLongString(nAvail));

                // Start background process to fill size
                timerRefresh.Enabled = true;
                m_oSizeComputer.CancelAsync();
                // Counts every file and folder reachable from the drive root.
                m_oSizeComputer.RunWorkerAsync(strFullName);

                return true;
            }
            catch { }
            return false;
        }

        //////////////////////////////////////////////////////////////////////
        // Threaded size computation
        //////////////////////////////////////////////////////////////////////

        private void SizeComputer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Variables to track size computation
            long nTotalSize = 0, nTotalFiles = 0, nTotalFolders = 0;

            // Try to compute the size folder
            DirectoryInfo oFolder = new DirectoryInfo((string)e.Argument);
            // Runs on the worker thread. After the recursive walk, possibly cut short by
            // cancellation, the totals are copied to the shared fields and a report of 100 forces
            // one last UI refresh.
            if (null == oFolder) return;

            // Compute size
            ComputeFolderSize(oFolder, ref nTotalSize, ref nTotalFiles, ref nTotalFolders,
                sender as BackgroundWorker, e);

            // For alaways
            m_nTotalFiles = nTotalFiles; m_nTotalFolders = nTotalFolders; m_nTotalSize = nTotalSize;
            (sender as BackgroundWorker).ReportProgress(100);
        }

        /// <summary>
        /// Runs on the thread that started the worker, here the UI thread. A report of 100 is the
        /// final one: it stops the timer and always refreshes, while other reports refresh only
        /// when a tick has set the flag.
        /// </summary>
        private void SizeComputer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Final call, should change
            if (e.ProgressPercentage == 100) timerRefresh.Enabled = false;

            // Update only if needed
            if (m_bNeedUpdate || e.ProgressPercentage == 100)
            {
                // Update text boxes
                if(null != m_oTextBoxContains) m_oTextBoxContains.Text = m_nTotalFiles.ToString(NumberFormatInfo.InvariantInfo) + 
                          " Files; " + m_nTotalFolders.ToString(NumberFormatInfo.InvariantInfo) + " Folders";
                // Null for drives, which have no Size row.
                if(null != m_oTextBoxSize) 
                {
                    m_oTextBoxSize.Text = SE.Classes.Common.FileSizeToLongString(m_nTotalSize);
                    // Moves the caret to the start with no text selected after the text is
                    // replaced.
                    m_oTextBoxSize.SelectionStart = 0; m_oTextBoxSize.SelectionLength = 0;
                }
                // Cleared so the next intermediate update waits for another timer tick.
                m_bNeedUpdate = false;
            }
        }
        
        /// <summary>
        /// Depth-first walk. The totals are passed by ref, so every level adds into the same
        /// counters. Example: a folder with files of 10 and 20 bytes and one subfolder holding a
        /// 5-byte file gives files 2, size 30 and folders 1 at the top, then files 3 and size 35
        /// after recursing.
        /// </summary>
        private void ComputeFolderSize(DirectoryInfo oFolder, ref long nTotalSize, ref long nTotalFiles, ref long nTotalFolders, BackgroundWorker oWorker, DoWorkEventArgs e)
        {
            try
            {
                // Check for cancel
                if (oWorker.CancellationPending) 
                { 
                    // Marks the work as cancelled. Callers further up keep looping, but each
                    // further call returns here at once.
                    e.Cancel = true; 
                    return; 
                }
                
                // Get files
                FileInfo[] aoFiles = oFolder.GetFiles();
                if (null != aoFiles)
                {
                    // Files are counted even if reading their length fails below.
                    nTotalFiles += aoFiles.Length;

                    // Compute size
                    for(int i = 0; i < aoFiles.Length; i++)
                    {
                        // Per-file guard, so one unreadable length does not drop the rest of the
                        // folder.
                        try { nTotalSize += aoFiles[i].Length; } catch {}
                    }
                }
                // Publishes the running totals before descending. A report of 0 causes a refresh
                // only if the timer flag is set.
                m_nTotalFiles = nTotalFiles; m_nTotalFolders = nTotalFolders; m_nTotalSize = nTotalSize;
                oWorker.ReportProgress(0);

                // Get folders
                DirectoryInfo[] aoFolders = oFolder.GetDirectories();
                if (null != aoFolders)
                {
                    // Counts only the direct subfolders here; deeper folders are added by the
                    // recursive calls.
                    nTotalFolders += aoFolders.Length;

                    // Process folders
                    for(int i = 0; i < aoFolders.Length; i++)
                    {
                        // A subfolder whose listing fails is still counted by its parent but adds
                        // no files or size.
                        try { ComputeFolderSize(aoFolders[i], ref nTotalSize, ref nTotalFiles, ref nTotalFolders, oWorker, e); }
                        catch{}
                    }
                }
            }
            catch {} // Apparently some folders have accesss issues
        }

        private bool ComputeDiskSize(string strDriveLetter, ref long nSize, ref long nUsed, ref long nAvail)
        {
            try
            {
                // DiskInfo
                DriveInfo oDiskInfo = new DriveInfo(strDriveLetter);
                // DriveInfo throws for drives that are not ready, which makes this method return
                // false.
                nSize = oDiskInfo.TotalSize; 
                nAvail = oDiskInfo.AvailableFreeSpace; 
                // Used space is derived as total minus space available to the current user: 500 GB
                // total with 120 GB available gives 380 GB used.
                nUsed = nSize - nAvail;

                return true; // Passed
            }
            catch {}
            return false; // Error
        }

        //////////////////////////////////////////////////////////////////////
        // Layout helpers
        //////////////////////////////////////////////////////////////////////
        private void InitializeControls(Color oBackColor)
        {
            // With the designer values, labelPath.Top is 27 and labelName.Bottom is 8+13=21, so
            // the margin is (27-21)/2 = 3, and the first Y is textBoxPath.Bottom (40) + 3 = 43.
            m_nValueMarginY = (labelPath.Bounds.Top - labelName.Bounds.Bottom) / 2;
            m_nValueCurrentY = textBoxPath.Bounds.Bottom + m_nValueMarginY;

            for (int i = 0; i < this.Controls.Count; i++) 
            {
                // Each control is guarded separately, so one that rejects the color does not stop
                // the others.
                try { this.Controls[i].BackColor = oBackColor; } catch { }
            }
        }

        private void InitializeAttributes()
        {
            try
            {
                // Null for drives, so nothing is refreshed for them.
                if (null == m_oSystemInfo) return;

                // Attributes
                if (null != m_oCheckBoxReadOnly)    m_oCheckBoxReadOnly.Checked = (m_oSystemInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                // Each checkbox shows whether its flag bit is set in the attribute mask.
                if (null != m_oCheckBoxHidden)      m_oCheckBoxHidden.Checked = (m_oSystemInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
                if (null != m_oCheckBoxSystem)      m_oCheckBoxSystem.Checked = (m_oSystemInfo.Attributes & FileAttributes.System) == FileAttributes.System;
                if (null != m_oCheckBoxArchive)     m_oCheckBoxArchive.Checked = (m_oSystemInfo.Attributes & FileAttributes.Archive) == FileAttributes.Archive;

                // Dates
                if (null != m_oTextBoxDateCreated)  m_oTextBoxDateCreated.Text   = m_oSystemInfo.CreationTime.ToString("dd MMMM yyyy HH:mm");
                // Dates are re-read as well, since the attributes dialog may have changed them.
                if (null != m_oTextBoxDateModified) m_oTextBoxDateModified.Text  = m_oSystemInfo.LastWriteTime.ToString("dd MMMM yyyy HH:mm");
                if (null != m_oTextBoxDateAccessed) m_oTextBoxDateAccessed.Text  = m_oSystemInfo.LastAccessTime.ToString("dd MMMM yyyy HH:mm");
            }
            catch { }
        }

        /// <summary>
        /// Adds a margin, places a label in labelName's column and a borderless read-only box in
        /// textBoxName's column, then advances by the label height plus the margin. Starting from
        /// 43, the row lands at 46 and the next Y is 46+13+3 = 62. Returns the box so callers can
        /// update it later.
        /// </summary>
        private TextBox AddValue(string strName, string strValue)
        {
            // Calculate position
            m_nValueCurrentY += m_nValueMarginY;

            // Create the new controls
            Label oLabel = new Label();
            oLabel.Location = new System.Drawing.Point(this.labelName.Location.X, m_nValueCurrentY);
            oLabel.Size = this.labelName.Size;
            oLabel.Text = strName;
            oLabel.AutoSize = false;
            oLabel.BackColor = this.BackColor;

            TextBox oBox = new TextBox();
            oBox.Location = new System.Drawing.Point(this.textBoxName.Location.X, m_nValueCurrentY);
            oBox.Size = this.textBoxName.Size;
            oBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            oBox.Text = strValue;
            oBox.ReadOnly = true;
            oBox.BackColor = this.BackColor;
            // Anchored to the right so the value box widens with the panel.
            oBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));

            // Add the labels
            this.Controls.Add(oLabel);
            this.Controls.Add(oBox);

            // Calculate next
            m_nValueCurrentY += this.labelName.Bounds.Height + m_nValueMarginY;

            return oBox;
        }

        /// <summary>
        /// Advances Y by 4, draws a 2-pixel etched line, then advances by 2+4, so each separator
        /// takes 10 pixels in total.
        /// </summary>
        private void AddSeparator() 
        {
            // Calculate position
            m_nValueCurrentY += 4;

            // Create the new control
            Label oLabel = new Label();
            oLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            oLabel.AutoSize = false;
            oLabel.Text = "";
            oLabel.Location = new System.Drawing.Point(3, m_nValueCurrentY);
            // Width comes from the panel width at creation time; the right anchor keeps it in step
            // with later resizes.
            oLabel.Size = new System.Drawing.Size(this.Bounds.Width - 4, 2);
            oLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            oLabel.BackColor = this.BackColor;

            // Add it
            this.Controls.Add(oLabel);

            // Calculate next
            m_nValueCurrentY += oLabel.Size.Height + 4;
        }

        /// <summary>
        /// Draws an "Attributes" label beside the first of four stacked checkboxes, advancing Y
        /// past each one. The checkboxes only display state: InitializeAttributes sets them after
        /// the rows exist.
        /// </summary>
        private void AddAttributes()
        {
            // Calculate position
            m_nValueCurrentY += m_nValueMarginY;

            // Checkboxes sizes differ a bit
            Size oCheckSize = new Size(textBoxName.Size.Width, textBoxName.Size.Height + 1);

            // Create the new controls
            Label oLabel = new Label();
            oLabel.Location = new System.Drawing.Point(this.labelName.Location.X, m_nValueCurrentY);
            oLabel.Size = this.labelName.Size;
            oLabel.Text = "Attributes";
            oLabel.AutoSize = false;
            oLabel.BackColor = this.BackColor;

            m_oCheckBoxReadOnly = new CheckBox();
            m_oCheckBoxReadOnly.Location = new System.Drawing.Point(this.textBoxName.Location.X, m_nValueCurrentY);
            m_oCheckBoxReadOnly.Size = oCheckSize;
            m_oCheckBoxReadOnly.Text = "Readonly";
            m_oCheckBoxReadOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            m_oCheckBoxReadOnly.BackColor = this.BackColor;
            m_oCheckBoxReadOnly.AutoSize = true;
            // Disabled, so the user cannot toggle attributes here; changes go through the Change
            // button's dialog.
            m_oCheckBoxReadOnly.Enabled = false;

            // Calculate next
            m_nValueCurrentY += m_oCheckBoxReadOnly.Height + m_nValueMarginY;

            m_oCheckBoxHidden = new CheckBox();
            m_oCheckBoxHidden.Location = new System.Drawing.Point(this.textBoxName.Location.X, m_nValueCurrentY);
            m_oCheckBoxHidden.Size = oCheckSize;
            m_oCheckBoxHidden.Text = "Hidden";
            m_oCheckBoxHidden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            m_oCheckBoxHidden.BackColor = this.BackColor;
            m_oCheckBoxHidden.AutoSize = true;
            m_oCheckBoxHidden.Enabled = false;

            // Calculate next
            m_nValueCurrentY += m_oCheckBoxHidden.Height + m_nValueMarginY;

            m_oCheckBoxSystem = new CheckBox();
            m_oCheckBoxSystem.Location = new System.Drawing.Point(this.textBoxName.Location.X, m_nValueCurrentY);
            m_oCheckBoxSystem.Size = oCheckSize;
            m_oCheckBoxSystem.Text = "System";
            m_oCheckBoxSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            m_oCheckBoxSystem.BackColor = this.BackColor;
            m_oCheckBoxSystem.AutoSize = true;
            m_oCheckBoxSystem.Enabled = false;

            // Calculate next
            m_nValueCurrentY += m_oCheckBoxSystem.Height + m_nValueMarginY;

            m_oCheckBoxArchive = new CheckBox();
            m_oCheckBoxArchive.Location = new System.Drawing.Point(this.textBoxName.Location.X, m_nValueCurrentY);
            m_oCheckBoxArchive.Size = oCheckSize;
            m_oCheckBoxArchive.Text = "Archive";
            m_oCheckBoxArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            m_oCheckBoxArchive.BackColor = this.BackColor;
            m_oCheckBoxArchive.AutoSize = true;
            m_oCheckBoxArchive.Enabled = false;

            // Calculate next
            m_nValueCurrentY += m_oCheckBoxArchive.Height + m_nValueMarginY;

            // Add the labels
            this.Controls.Add(oLabel);
            // All controls are added after positioning; the label shares the Read-only checkbox's
            // row.
            this.Controls.Add(m_oCheckBoxReadOnly);
            this.Controls.Add(m_oCheckBoxHidden);
            this.Controls.Add(m_oCheckBoxSystem);
            this.Controls.Add(m_oCheckBoxArchive);
        }

        /// <summary>
        /// Places the Change button at the next row without advancing Y afterwards, so it must be
        /// the last row added. The label is wanted only when no checkbox block already shows
        /// "Attributes".
        /// </summary>
        private void AddAttributesChange(bool bAddLabel)
        {
            // Calculate position
            m_nValueCurrentY += m_nValueMarginY;

            // Checkboxes sizes differ a bit
            Size oCheckSize = new Size(textBoxName.Size.Width, textBoxName.Size.Height + 1);

            // Create the new controls
            Label oLabel = new Label();
            oLabel.Location = new System.Drawing.Point(this.labelName.Location.X, m_nValueCurrentY);
            oLabel.Size = this.labelName.Size;
            oLabel.Text = "Attributes";
            oLabel.AutoSize = false;
            oLabel.BackColor = this.BackColor;

            m_oButtonChange = new Button();
            m_oButtonChange.Location = new System.Drawing.Point(this.textBoxName.Location.X, m_nValueCurrentY);
            m_oButtonChange.Text = "Change...";
            m_oButtonChange.BackColor = SystemColors.ButtonFace;
            m_oButtonChange.Click += new EventHandler(buttonChange_Click);
            
            // Add the labels
            if (bAddLabel) this.Controls.Add(oLabel);
            this.Controls.Add(m_oButtonChange);
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            // The dialog is disposed right after closing, and only an OK result leads to
            // re-reading the item.
            FormAttributes oForm = new FormAttributes(m_sFullPath);
            DialogResult eResult = oForm.ShowDialog();
            oForm.Dispose();
            if (eResult != DialogResult.OK) return;

            // Update dates
            try
            {
                // Replace by new object to get updated values
                if (File.Exists(m_sFullPath))
                {
                    // A fresh info object is created rather than reusing the stored one, and the
                    // file and directory tests choose which type to build.
                    FileInfo oFileInfo = new FileInfo(m_sFullPath);
                    if (null == oFileInfo) return;
                    m_oSystemInfo = oFileInfo;
                }
                else if (Directory.Exists(m_sFullPath))
                {
                    DirectoryInfo oDirInfo = new DirectoryInfo(m_sFullPath);
                    if (null == oDirInfo) return;
                    m_oSystemInfo = oDirInfo; 
                }

                // Initialize
                InitializeAttributes();
            }
            catch { }
        }
	}
}
