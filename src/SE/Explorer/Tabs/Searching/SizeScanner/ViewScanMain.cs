/*
 * Holds the folder path to scan, which a user types or picks with a folder browser. Pressing Enter
 * in the box raises RequestSearch, and the path is kept in options under "SearchWhere".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Searching.SizeScanner
{
	public class ViewScanMain: UserControl
	{
		private IContainer components = null;
		private Button buttonRootBrowse;
		private TextBox textBoxRoot;
		private Label labelRoot;
		private FolderBrowserDialog folderBrowserDialog1;

		/// <summary>
		/// Raised with null EventArgs, so handlers must not read e.
		/// </summary>
		public event EventHandler RequestSearch;

		public string SearchWhere
		{
			get { return textBoxRoot.Text; }
			set { textBoxRoot.Text = value; }
		}

		public ViewScanMain()
		{
			InitializeComponent();

			// Replaced by ExecuteOptionsLoad when options are loaded.
			textBoxRoot.Text = System.IO.Path.GetPathRoot(Environment.CurrentDirectory);
		}

		private void textBoxRoot_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Only Enter triggers it, and the key is not marked handled.
				if (RequestSearch != null) RequestSearch(this, null);
			}
		}

		private void buttonRootBrowse_Click(object sender, EventArgs e)
		{
			// The dialog opens at the typed path; cancelling leaves the text unchanged.
			folderBrowserDialog1.SelectedPath = textBoxRoot.Text;

			if (folderBrowserDialog1.ShowDialog() != DialogResult.OK) return;

			textBoxRoot.Text = folderBrowserDialog1.SelectedPath;
		}

		
		public void ExecuteOptionsLoad(SE.Classes.Options oOptionsRoot)
		{
			textBoxRoot.Text = oOptionsRoot.GetValue("SearchWhere", System.IO.Path.GetPathRoot(Environment.CurrentDirectory));
		}
		public void ExecuteOptionsSave(SE.Classes.Options oOptionsRoot)
		{
			oOptionsRoot.SetValue("SearchWhere", textBoxRoot.Text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonRootBrowse = new Button();
			this.textBoxRoot = new TextBox();
			this.labelRoot = new Label();
			this.folderBrowserDialog1 = new FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// buttonRootBrowse
			// 
			this.buttonRootBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonRootBrowse.Location = new Point(393, 8);
			this.buttonRootBrowse.Name = "buttonRootBrowse";
			this.buttonRootBrowse.Size = new Size(34, 20);
			this.buttonRootBrowse.TabIndex = 5;
			this.buttonRootBrowse.Text = "...";
			this.buttonRootBrowse.UseVisualStyleBackColor = true;
			this.buttonRootBrowse.Click += new EventHandler(this.buttonRootBrowse_Click);
			// 
			// textBoxRoot
			// 
			this.textBoxRoot.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxRoot.Location = new Point(72, 8);
			this.textBoxRoot.Name = "textBoxRoot";
			this.textBoxRoot.Size = new Size(315, 20);
			this.textBoxRoot.TabIndex = 4;
			this.textBoxRoot.KeyDown += new KeyEventHandler(this.textBoxRoot_KeyDown);
			// 
			// labelRoot
			// 
			this.labelRoot.Location = new Point(8, 7);
			this.labelRoot.Name = "labelRoot";
			this.labelRoot.Size = new Size(59, 21);
			this.labelRoot.TabIndex = 3;
			this.labelRoot.Text = "Search in";
			this.labelRoot.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Choose directory to search";
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// ViewScanMain
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonRootBrowse);
			this.Controls.Add(this.textBoxRoot);
			this.Controls.Add(this.labelRoot);
			this.Name = "ViewScanMain";
			this.Size = new Size(438, 37);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
