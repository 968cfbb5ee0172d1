/*
 * Hosts a folder browser in an explorer tab and reopens the last selected folder between sessions.
 * OptionsLoad reads a saved path and passes it to ItemSetCurrent, which only stores it. A 100 ms
 * timer started in the constructor applies any stored path to the browser on the UI thread and
 * then clears it. OptionsSave reads the path back from the browser's selected tree node, so
 * loading and saving meet only through the options node named "FileExplorer".
 */
namespace SE.Explorer.Tabs.Management.FileExplorer
{
	using Forms;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using SE.Controls.Strips;

	/// <summary>
	/// File explorer windows
	/// </summary>
	public class FileExplorer : SE.Explorer.Controls.ExplorerWindow
	{
		#region Define

		private SE.Controls.Strips.StatusStripCustom statusStrip1;
		private SE.Controls.Explorer.FileBrowser.Browser browser1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Runs for the control's whole life; every tick checks for a pending path, so a path that
		/// is set is applied within about 100 ms.
		/// </summary>
		private Timer m_oTimeLaunch = new Timer();
		/// <summary>
		/// Pending path to open, where an empty string means no request. ItemSetCurrent writes it
		/// and the timer tick consumes and resets it.
		/// </summary>
		private string m_strPathOpen = "";

		#endregion

		#region Code

		/// <summary>
		/// Construct
		/// </summary>
		public FileExplorer()
		{
			InitializeComponent();

			// Explorer/Browser configuration
			browser1.ShowFolders                        = true;
			// Must run after InitializeComponent, which creates browser1; ShowNavigationBar set
			// here overrides the false value set in the designer code.
			browser1.ShowFoldersButton                  = false;
			browser1.ShowNavigationBar                  = true;
			browser1.FileView.TileSize                  = new Size(280, 60);
			// The wrapper has to exist before plugins are added to its ColumnPlugins and
			// ContextPlugins lists below.
			browser1.PluginWrapper                      = new SE.Controls.Explorer.FileBrowser.BrowserPluginWrapper();
			browser1.PluginWrapper.ColumnPlugins.Add(new ExplorerPluginColumns());

			// Open timer created
			m_oTimeLaunch.Interval = 100;
			m_oTimeLaunch.Tick += new EventHandler(TimeLaunch_Tick);
			// Ticks can fire before OptionsLoad has supplied a path; such ticks return at once
			// because the pending path is still empty.
			m_oTimeLaunch.Enabled = true;

			// The context plugin is given this window's ID.
			browser1.PluginWrapper.ContextPlugins.Add(new ExplorerPluginContext(this.ID));
		}

		/// <summary>
		/// Timer open/synchronize path
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TimeLaunch_Tick(object sender, EventArgs e)
		{
			// No pending request, so most ticks end here.
			if( m_strPathOpen.Length < 1 ) return;
			
			browser1.SelectPath(m_strPathOpen, true);
			// Clearing after selection applies each request once. Example: OptionsLoad queues a
			// LastPath, the next tick selects it and sets "", and later ticks return at the length
			// check until ItemSetCurrent is called again.
			m_strPathOpen = "";
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			if( disposing )
			{
				m_oTimeLaunch.Stop();
				m_oTimeLaunch.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
            this.browser1 = new SE.Controls.Explorer.FileBrowser.Browser();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 315);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(577, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // browser1
            // 
            this.browser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser1.ListViewMode = System.Windows.Forms.View.List;
            this.browser1.Location = new System.Drawing.Point(0, 0);
            this.browser1.Name = "browser1";
            this.browser1.ShowFoldersButton = false;
            this.browser1.ShowNavigationBar = false;
            this.browser1.Size = new System.Drawing.Size(577, 315);
            this.browser1.SplitterDistance = 300;
            this.browser1.TabIndex = 1;
            // 
            // FileExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browser1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FileExplorer";
            this.Size = new System.Drawing.Size(577, 337);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

		#endregion

		#region Public

		/// <summary>
		/// Can close
		/// </summary>
		public override bool CanClose
		{
			// Together with Close returning true, the tab never refuses to close.
			get { return(true); }
		}
		/// <summary>
		/// Get the name of window
		/// </summary>
		/// <returns>Name</returns>
		public override string WindowName
		{
			get { return("FileExplorer"); }
		}
		/// <summary>
		/// Get full name with path
		/// </summary>
		/// <returns>Full name</returns>
		public override string FullPath
		{
			// No single file stands behind this window, so the full path is empty.
			get { return(""); }
		}
		/// <summary>
		/// Get the title text
		/// </summary>
		/// <returns>Title text</returns>
		public override string TitleText
		{
			get { return("File Explorer"); }
		}
		/// <summary>
		/// Get the title description
		/// </summary>
		/// <returns>Title description</returns>
		public override string TitleTooltip
		{
			get { return("File Explorer. Manage your local and network files and folders"); }
		}
		/// <summary>
		/// Get the image for header pane
		/// </summary>
		/// <returns>Title image</returns>
		public override Image TitleImage
		{
			get { return( SE.Controls.Properties.Resources.Folder16 ); }
		}


		/// <summary>
		/// Close, delete tab 
		/// </summary>
		/// <returns>Boolean</returns>
		public override bool Close()
		{
			return(true);
		}
		/// <summary>
		/// Event windows set focus
		/// </summary>
		public override bool SetFocus()
		{
			// Focus goes to the inner browser, and true is returned whatever Focus does.
			browser1.Focus();
			return(true);
		}


		/// <summary>
		/// Setup from a configuration file
		/// </summary>
		/// <param name="oOptionsRoot">Configuration file</param>
		/// <returns>Boolean</returns>
		public override bool OptionsLoad(SE.Classes.Options oOptionsRoot)
		{
			base.OptionsLoad(oOptionsRoot);

			// This node is valid (?)
			SE.Classes.Options oOptions = oOptionsRoot.GetOptions("FileExplorer");
			// Without a "FileExplorer" node backed by XML, nothing is restored and false is
			// returned; the base load has already run.
			if( null == oOptions || null == oOptions.XmlNode ) return(false);

			// Set last path
			string strPath = oOptions.GetValue("LastPath", "");
			// An empty or missing LastPath leaves the browser as it is; otherwise the path is only
			// queued, and it takes effect on a later timer tick.
			if( strPath.Length > 0 ) ItemSetCurrent(strPath);

			return(true);
		}
		/// <summary>
		/// Save configuration
		/// </summary>
		/// <param name="oOptionsRoot">Configuration file</param>
		/// <returns>Boolean</returns>
		public override bool OptionsSave(SE.Classes.Options oOptionsRoot)
		{
			base.OptionsSave(oOptionsRoot);

			// This node is valid (?)
			SE.Classes.Options oOptions = oOptionsRoot.GetOptions("FileExplorer");
			if( null == oOptions || null == oOptions.XmlNode ) return(false);

			// Get last path
			string strPath = "";
			// Tag holds the selected node's shell item; with no node or no tag, an empty path is saved.
			if( null != browser1.SelectedNode && null != browser1.SelectedNode.Tag )
			{
				try
				{
					// If Tag is not a ShellItem, the as-cast gives null and reading Path throws;
					// the empty catch keeps strPath as "", so an empty LastPath is written.
					strPath = (browser1.SelectedNode.Tag as SE.Controls.Explorer.ShellDll.ShellItem).Path;
				}
				catch
				{
				}
			}

			// Save last path
			oOptions.SetValue("LastPath", strPath);

			return(true);
		}

		/// <summary>
		/// Set to current path, open if it has to:
		/// </summary>
		/// <param name="strFullName">Path</param>
		public void ItemSetCurrent(string strFullName)
		{
			// Only queues the path, and TimeLaunch_Tick does the selection. A second call before
			// the next tick replaces the first.
			m_strPathOpen = strFullName;
		}

		#endregion
    }
}
