/*
 * A Windows Forms user control that gathers the settings for a file search: the root folder, one
 * or more file masks, the search text, and case, subfolder and whole-word options. The host fills
 * the mask list with named default patterns by calling ExecuteOptionsLoad. Committing a pattern
 * choice starts a one-shot timer, and on the next tick the combo box text is replaced with that
 * pattern's raw mask. The public properties read the controls directly, so each read reflects what
 * is on screen at that moment.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.FileSearch
{
	/// <summary>
	/// Class for search main view
	/// </summary>
	public class ViewSearchMain : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Owns the timer, which is created with this container, so disposing the container also
		/// releases the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBoxFileMask;
		private System.Windows.Forms.Label labelFileMask;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.ComboBox comboBoxText;
		private System.Windows.Forms.Label labelRoot;
		private System.Windows.Forms.TextBox textBoxRoot;
		private System.Windows.Forms.Button buttonRootBrowse;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Label labelSeparator1;
		private System.Windows.Forms.CheckBox checkBoxIgnoreCase;
		private System.Windows.Forms.CheckBox checkBoxRecursive;
		private System.Windows.Forms.CheckBox checkBoxWholeWord;
		/// <summary>
		/// One-shot timer that defers the mask text replacement until after the combo box has
		/// finished committing the selection.
		/// </summary>
		private System.Windows.Forms.Timer timerReplaceText;
		
		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only set by InitializeComponent, so it can be null if construction
			// failed before that point.
			if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}
		/// <summary>
		/// Intialize components
		/// </summary>
		private void InitializeComponent()
		{	
			this.components = new System.ComponentModel.Container();
			this.comboBoxFileMask = new System.Windows.Forms.ComboBox();
			this.labelFileMask = new System.Windows.Forms.Label();
			this.labelText = new System.Windows.Forms.Label();
			this.comboBoxText = new System.Windows.Forms.ComboBox();
			this.labelRoot = new System.Windows.Forms.Label();
			this.textBoxRoot = new System.Windows.Forms.TextBox();
			this.buttonRootBrowse = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.labelSeparator1 = new System.Windows.Forms.Label();
			this.checkBoxIgnoreCase = new System.Windows.Forms.CheckBox();
			this.checkBoxRecursive = new System.Windows.Forms.CheckBox();
			this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
			this.timerReplaceText = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// comboBoxFileMask
			// 
			this.comboBoxFileMask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxFileMask.FormattingEnabled = true;
			this.comboBoxFileMask.Location = new System.Drawing.Point(72, 33);
			this.comboBoxFileMask.Name = "comboBoxFileMask";
			this.comboBoxFileMask.Size = new System.Drawing.Size(206, 21);
			this.comboBoxFileMask.TabIndex = 4;
			this.comboBoxFileMask.Text = "*.*";
			this.comboBoxFileMask.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFileMask_SelectionChangeCommitted);
			// 
			// labelFileMask
			// 
			this.labelFileMask.Location = new System.Drawing.Point(4, 33);
			this.labelFileMask.Name = "labelFileMask";
			this.labelFileMask.Size = new System.Drawing.Size(52, 21);
			this.labelFileMask.TabIndex = 3;
			this.labelFileMask.Text = "File mask";
			this.labelFileMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(4, 59);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(62, 21);
			this.labelText.TabIndex = 5;
			this.labelText.Text = "Search text";
			this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxText
			// 
			this.comboBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxText.FormattingEnabled = true;
			this.comboBoxText.Location = new System.Drawing.Point(72, 60);
			this.comboBoxText.Name = "comboBoxText";
			this.comboBoxText.Size = new System.Drawing.Size(206, 21);
			this.comboBoxText.TabIndex = 6;
			// 
			// labelRoot
			// 
			this.labelRoot.Location = new System.Drawing.Point(4, 7);
			this.labelRoot.Name = "labelRoot";
			this.labelRoot.Size = new System.Drawing.Size(52, 21);
			this.labelRoot.TabIndex = 0;
			this.labelRoot.Text = "Search in";
			this.labelRoot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxRoot
			// 
			this.textBoxRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxRoot.Location = new System.Drawing.Point(72, 8);
			this.textBoxRoot.Name = "textBoxRoot";
			this.textBoxRoot.Size = new System.Drawing.Size(166, 20);
			this.textBoxRoot.TabIndex = 1;
			// 
			// buttonRootBrowse
			// 
			this.buttonRootBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRootBrowse.Location = new System.Drawing.Point(244, 8);
			this.buttonRootBrowse.Name = "buttonRootBrowse";
			this.buttonRootBrowse.Size = new System.Drawing.Size(34, 20);
			this.buttonRootBrowse.TabIndex = 2;
			this.buttonRootBrowse.Text = "...";
			this.buttonRootBrowse.UseVisualStyleBackColor = true;
			this.buttonRootBrowse.Click += new System.EventHandler(this.buttonRootBrowse_Click);
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Choose directory to search";
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// labelSeparator1
			// 
			this.labelSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSeparator1.Location = new System.Drawing.Point(289, 10);
			this.labelSeparator1.Name = "labelSeparator1";
			this.labelSeparator1.Size = new System.Drawing.Size(2, 72);
			this.labelSeparator1.TabIndex = 7;
			// 
			// checkBoxIgnoreCase
			// 
			this.checkBoxIgnoreCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxIgnoreCase.AutoSize = true;
			this.checkBoxIgnoreCase.Checked = true;
			this.checkBoxIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxIgnoreCase.Location = new System.Drawing.Point(300, 11);
			this.checkBoxIgnoreCase.Name = "checkBoxIgnoreCase";
			this.checkBoxIgnoreCase.Size = new System.Drawing.Size(82, 17);
			this.checkBoxIgnoreCase.TabIndex = 8;
			this.checkBoxIgnoreCase.Text = "Ignore case";
			this.checkBoxIgnoreCase.UseVisualStyleBackColor = true;
			// 
			// checkBoxRecursive
			// 
			this.checkBoxRecursive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxRecursive.AutoSize = true;
			this.checkBoxRecursive.Checked = true;
			this.checkBoxRecursive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRecursive.Location = new System.Drawing.Point(300, 37);
			this.checkBoxRecursive.Name = "checkBoxRecursive";
			this.checkBoxRecursive.Size = new System.Drawing.Size(122, 17);
			this.checkBoxRecursive.TabIndex = 9;
			this.checkBoxRecursive.Text = "Search in subfolders";
			this.checkBoxRecursive.UseVisualStyleBackColor = true;
			// 
			// checkBoxWholeWord
			// 
			this.checkBoxWholeWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxWholeWord.AutoSize = true;
			this.checkBoxWholeWord.Location = new System.Drawing.Point(300, 63);
			this.checkBoxWholeWord.Name = "checkBoxWholeWord";
			this.checkBoxWholeWord.Size = new System.Drawing.Size(83, 17);
			this.checkBoxWholeWord.TabIndex = 10;
			this.checkBoxWholeWord.Text = "Whole word";
			this.checkBoxWholeWord.UseVisualStyleBackColor = true;
			// 
			// timerReplaceText
			// 
			this.timerReplaceText.Interval = 1;
			this.timerReplaceText.Tick += new System.EventHandler(this.timerReplaceText_Tick);
			// 
			// ViewSearchMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxWholeWord);
			this.Controls.Add(this.checkBoxRecursive);
			this.Controls.Add(this.checkBoxIgnoreCase);
			this.Controls.Add(this.labelSeparator1);
			this.Controls.Add(this.buttonRootBrowse);
			this.Controls.Add(this.textBoxRoot);
			this.Controls.Add(this.labelRoot);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.comboBoxText);
			this.Controls.Add(this.labelFileMask);
			this.Controls.Add(this.comboBoxFileMask);
			this.Name = "ViewSearchMain";
			this.Size = new System.Drawing.Size(438, 95);
			this.Load += new System.EventHandler(this.ViewSearchMain_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#region FORM PROPERTIES
		/// <summary>
		/// Root of search
		/// </summary>
		public string SearchWhere
		{
			get
			{
				return this.textBoxRoot.Text;
			}
			set
			{
				this.textBoxRoot.Text=value;
			}
		}
		/// <summary>
		/// Masks of matching files
		/// </summary>
		public string[] SearchFiles
		{
			get
			{
				// Defaults to the typed text, so a mask the user entered by hand still counts.
				string strSearchFiles = this.comboBoxFileMask.Text;
				// A selected list item wins over the displayed text, because the text may still
				// show the pattern's display name rather than its mask.
				if (this.comboBoxFileMask.SelectedIndex >= 0 && this.comboBoxFileMask.SelectedIndex < this.comboBoxFileMask.Items.Count)
				{
					strSearchFiles = (this.comboBoxFileMask.SelectedItem as SearchPattern).Mask;
				}
				// A null, empty or whitespace-only mask falls back to matching every file.
				if (strSearchFiles == null || strSearchFiles.Trim().Length < 1)
				{
					return new string[1]{"*.*"};
				}
				else
				{
					// Masks are split on ';' only and are not trimmed, so "*.wav;*.mp3" gives
					// {"*.wav", "*.mp3"}.
					return strSearchFiles.Split(';');
				}
			}
		}
		/// <summary>
		/// Text of searched files
		/// </summary>
		public string SearchText
		{
			get
			{
				return this.comboBoxText.Text;
			}
			set
			{
				this.comboBoxText.Text=value;
			}
		}
		/// <summary>
		/// Is search text supplied
		/// </summary>
		public bool IsSearchText
		{
			get
			{
				// Any non-empty text counts, including text made only of spaces.
				if (this.comboBoxText.Text != null && this.comboBoxText.Text.Length>0)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Is search recursive
		/// </summary>
		public bool IsSearchRecursive
		{
			get
			{
				return this.checkBoxRecursive.Checked;
			}
		}
		/// <summary>
		/// Is search ignore case
		/// </summary>
		public bool IsSearchIgnoreCase
		{
			get
			{
				return this.checkBoxIgnoreCase.Checked;
			}
		}
		/// <summary>
		/// Is search whole words
		/// </summary>
		public bool IsSearchWholeWord
		{
			get
			{
				return this.checkBoxWholeWord.Checked;
			}
		}		

		#endregion FORM PROPERTIES
		#region STARTUP
		/// <summary>
		/// Constructor
		/// </summary>
		public ViewSearchMain()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		/// <summary>
		/// On load
		/// </summary>
		private void ViewSearchMain_Load(object sender, System.EventArgs e)
		{
			// Load runs before the control is first shown, so a root set through SearchWhere
			// before then is replaced by this value.
			this.textBoxRoot.Text = @"C:\";
		}
		/// <summary>
		/// Class <see cref="SearchPattern"/>
		/// </summary>
		public class SearchPattern
		{
			/// <summary>
			/// A new pattern matches all files until Mask is assigned.
			/// </summary>
			string m_strMask = "*.*";
			string m_strName = "All Files (*.*)";

			public string Mask
			{
				get
				{
					return this.m_strMask;
				}
				set
				{
					this.m_strMask=value;
				}
			}
			public string Name
			{
				get
				{
					return this.m_strName;
				}
				set
				{
					this.m_strName=value;
				}
			}
			/// <summary>
			/// To string
			/// </summary>
			public override string ToString()
			{
				// The ComboBox displays an item through ToString, so the list shows names such as
				// "Audio Files (*.wav;*.mp3)".
				return this.m_strName;
			}			
		}
		/// <summary>
		/// Class <see cref="SearchPatterns"/>
		/// </summary>
		public class SearchPatterns : System.Collections.Generic.List<ViewSearchMain.SearchPattern>
		{
			/// <summary>
			/// Add pattern
			/// </summary>
			/// <param name="strName">Name of pattern</param>
			/// <param name="strMask">Mask for pattern</param>
			/// <param name="bAddMaskToName">If true also add mask to name</param>
			public void Add(string strName, string strMask, bool bAddMaskToName)
			{
				ViewSearchMain.SearchPattern p = new ViewSearchMain.SearchPattern();
				p.Mask=strMask;
				p.Name=strName;
				// The mask is appended only when it is non-empty, so ("All Files", "*.*", true)
				// gives the name "All Files (*.*)".
				if (bAddMaskToName)
					if (strMask.Length>0)
				p.Name+=" ("+strMask+")";
				base.Add(p);
			}
			/// <summary>
			/// Create default
			/// </summary>
			public void CreateDefault()
			{
				this.Add("Development Files", "*.cs;*.h;*.cpp;*.vb;*.csproj;*.sln;*.resx;*.rgs;*.idl;*.tlb;*.tlh", true);
				this.Add("Document Files", "*.txt;*.doc;*.odt;*.rtf;*.pdf;*.chm", true);
				this.Add("Executable Files", "*.exe;*.dll;*.ocx", true);
				this.Add("Image Files", "*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.psd;*.pdn;*.tiff;*.tif;*.ico;*.cur;*.pcx;*.pix;*.tga", true);
				this.Add("Audio Files", "*.wav;*.mp3", true);
				this.Add("Video Files", "*.avi;*.mpeg;*.mpg;*.ifo;*.dv;*.vob;*.qt;*.rm;*.rmvb;*.wmv;*.asf;*.mov", true);
				this.Add("All Files", "*.*", true);
			}
		}
		#endregion STARTUP
		#region EVENTS
		/// <summary>
		/// Root browse
		/// </summary>
		private void buttonRootBrowse_Click(object sender, System.EventArgs e)
		{
			// Opens the dialog at the current root, and a cancelled dialog leaves the text
			// unchanged.
			this.folderBrowserDialog1.SelectedPath=this.textBoxRoot.Text;
			if (this.folderBrowserDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.textBoxRoot.Text=this.folderBrowserDialog1.SelectedPath;
		}
		/// <summary>
		/// Selected file mask
		/// </summary>
		private void comboBoxFileMask_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// BeginUpdate is called only when the timer is idle, so repeated commits before a tick
			// still pair with the single EndUpdate in the tick handler.
			if (!this.timerReplaceText.Enabled)
				this.comboBoxText.BeginUpdate();
			this.timerReplaceText.Enabled=true;
		}
		/// <summary>
		/// Timer to replace text
		/// </summary>
		private void timerReplaceText_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so that each commit causes only one replacement.
			this.timerReplaceText.Enabled=false;
			try
			{
				if (this.comboBoxFileMask.SelectedIndex >= 0 && this.comboBoxFileMask.SelectedIndex < this.comboBoxFileMask.Items.Count)
				{
					string strSearchExpression = (this.comboBoxFileMask.SelectedItem as SearchPattern).Mask;
					// Replaces the displayed name with the bare mask, for example "*.wav;*.mp3".
					this.comboBoxFileMask.Text=strSearchExpression;
					this.comboBoxFileMask.SelectionStart=0;
					// Clears the highlight that setting Text would otherwise leave on the new
					// value.
					this.comboBoxFileMask.SelectionLength=0;
				}
			}
			catch
			{
			}
			// Runs after the try block whether or not it succeeded, which balances the earlier
			// BeginUpdate.
			this.comboBoxText.EndUpdate();
		}
		#endregion EVENTS
		#region VIEW
		/// <summary>
		/// Set focus
		/// </summary>
		public void ExecuteSetFocus()
		{
			// Focus goes to the mask box, not to the root folder box that comes first in tab
			// order.
			this.comboBoxFileMask.Focus();
		}
		/// <summary>
		/// Load view
		/// </summary>
		public void ExecuteOptionsLoad(SE.Classes.Options oOptions)
		{
			ViewSearchMain.SearchPatterns oSearchPatterns = new ViewSearchMain.SearchPatterns();
			oSearchPatterns.CreateDefault();
			// Clearing first keeps repeated calls from duplicating the seven default patterns.
			this.comboBoxFileMask.Items.Clear();
			for (int k=0;k<oSearchPatterns.Count;k++)
			{
				this.comboBoxFileMask.Items.Add(oSearchPatterns[k]);
			}
		}
		/// <summary>
		/// Save view
		/// </summary>
		public void ExecuteOptionsSave(SE.Classes.Options oOptions)
		{
		}
		#endregion VIEW
	}
}
