/*
 * Shows the largest files found under a folder as a list of name, folder, size and share of the
 * disk, and lets the user act on them. ViewUpdate replaces the search form with a fresh one, runs
 * it modally, then normalizes its result and fills the list. UpdateStatus then sums that same
 * result for the status line. The context menu and keys act on the single selected row, whose Tag
 * holds the full path. The save commands gather every row's path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using SE.IO;
using SE.IO.Icons;

using SE.Controls.Strips;

using SE.Explorer.Plugins;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Searching.SizeScanner.Forms;
using System.ComponentModel;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
	public class ViewTopFiles : ViewBase
	{
		public ViewTopFiles()
		{
			InitializeComponent();

			// These menu handlers are attached in code; the save items and the action button's
			// drop-down opening are wired in InitializeComponent.
			contextMenuAction.Opening += new CancelEventHandler(contextMenuAction_Opening);
			contextMenuActionOpen.Click += new EventHandler(contextMenuActionOpen_Click);
			contextMenuFileCopy.Click += new EventHandler(contextMenuFileCopy_Click);
			contextMenuFileMove.Click += new EventHandler(contextMenuFileMove_Click);
			contextMenuFileDelete.Click += new EventHandler(contextMenuFileDelete_Click);

			listViewItems.SmallImageList = SE.IO.Icons.List.Main.List16;
		}

		/// <summary>
		/// Rebuilds the plugin viewer entries for the current path on every opening and hides View
		/// when none are added; any failure leaves the menu as it was.
		/// </summary>
		private void contextMenuAction_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				// Get selected or active file to view
				string sViewFile = GetCurrentItem();

				// Add plugins to the view context menu
				SE.Explorer.Plugins.PluginsMenu.CreatePluginsMenu(m_sWindowID, this.contextMenuActionView.DropDownItems, sViewFile);

				// Only show the view menu if there is a viewer
				this.contextMenuActionView.Visible = (this.contextMenuActionView.DropDownItems.Count > 0);
			}
			catch
			{
			}
		}
		/// <summary>
		/// An empty path means no usable selection; otherwise the path becomes an item that is
		/// selected in the file manager for the window in m_sWindowID.
		/// </summary>
		private void contextMenuActionOpen_Click(object sender, EventArgs e)
		{
			string sFilePath = GetCurrentItem();
			if (sFilePath.Length < 1) return;

			// Get item to display
			SE.IO.Items.ItemBase oItem = SE.IO.Common.AppendPath(sFilePath);

			// Open in file manager
			EventsManager.Main.SelectItem(m_sWindowID, oItem, true);
		}
		/// <summary>
		/// Copy, move and delete each send a one-item list holding only the selected path.
		/// </summary>
		private void contextMenuFileCopy_Click(object sender, EventArgs e)
		{
			string sFilePath = GetCurrentItem();
			if (sFilePath.Length < 1) return;

			List<string> arrItems = new List<string>();
			arrItems.Add(sFilePath);

			EventsManager.Main.FilesCopy(arrItems, "");
		}
		private void contextMenuFileMove_Click(object sender, EventArgs e)
		{
			string sFilePath = GetCurrentItem();
			if (sFilePath.Length < 1) return;

			List<string> arrItems = new List<string>();
			arrItems.Add(sFilePath);

			EventsManager.Main.FilesMove(arrItems, "");
		}
		private void contextMenuFileDelete_Click(object sender, EventArgs e)
		{
			string sFilePath = GetCurrentItem();
			if (sFilePath.Length < 1) return;

			List<string> arrItems = new List<string>();
			arrItems.Add(sFilePath);

			EventsManager.Main.FilesDelete(arrItems, true);
		}

		/// <summary>
		/// The same strip is the list's right-click menu and toolButtonAction's drop-down; entering
		/// the list detaches it from the button, and the button's DropDownOpening reattaches it.
		/// </summary>
		private void listViewItems_Enter(object sender, EventArgs e)
		{
			this.contextMenuAction.OwnerItem = null;
		}

		private void toolButtonSaveListToTempPanel_Click(object sender, EventArgs e)
		{
			List<string> arrItems = GetAllItems();
			if (arrItems == null || arrItems.Count < 1) return;

			EventsManager.Main.ShowTemporaryPanel(m_sWindowID, arrItems, "Top largest files in \"" + m_oFormSearch.FolderRoot + "\"", 29);
		}
		private void toolButtonSaveListToTextFile_Click(object sender, EventArgs e)
		{
			List<string> arrItems = GetAllItems();
			if (arrItems == null || arrItems.Count < 1) return;

			// Filter and extension are set on each use because the M3U command changes the same
			// shared dialog.
			this.saveFileDialog1.Filter = "Text Files|*.txt";
			this.saveFileDialog1.DefaultExt = "txt";

			if (this.saveFileDialog1.ShowDialog() != DialogResult.OK) return;

			// Try to save
			if (!SE.IO.File.Searching.FileList.ToFileText(arrItems, this.saveFileDialog1.FileName))
				MessageBox.Show("Failed to save list of found files to specified file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		private void toolButtonSaveListToM3U_Click(object sender, EventArgs e)
		{
			List<string> arrItems = GetAllItems();
			if (arrItems == null || arrItems.Count < 1) return;

			this.saveFileDialog1.Filter = "M3U Files|*.m3u";
			this.saveFileDialog1.DefaultExt = "m3u";

			if (this.saveFileDialog1.ShowDialog() != DialogResult.OK) return;

			// Try to save
			if (!SE.IO.File.Searching.FileList.ToFileM3U(arrItems, this.saveFileDialog1.FileName, true))
				MessageBox.Show("Failed to save list of found files to specified file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		private void toolButtonSaveListToClipboard_Click(object sender, EventArgs e)
		{
			List<string> arrItems = GetAllItems();
			if (arrItems == null || arrItems.Count < 1) return;

			// Each path is followed by CRLF in row order, so the text ends with a line break.
			string sList = "";
			for (int nItem = 0; nItem < arrItems.Count; nItem++)
				sList += arrItems[nItem] + "\r\n";

			Clipboard.SetText(sList, TextDataFormat.UnicodeText);
		}

		private void toolButtonAction_DropDownOpening(object sender, EventArgs e)
		{
			this.toolButtonAction.DropDown.OwnerItem = this.toolButtonAction;
		}

		public override ToolStripCustom GetToolStrip()
		{
			return toolStripCustom1;
		}

		/// <summary>
		/// The list is now empty, so UpdateStatus sends an empty status and the 1 passed as total
		/// is not used; returns false.
		/// </summary>
		public override bool ViewClear()
		{
			// Remove all items from list
			this.listViewItems.Items.Clear();

			// Update status
			UpdateStatus(1);

			return false; // non. cancel
		}
		/// <summary>
		/// The old form is disposed and replaced so each scan starts with empty results. ShowDialog
		/// blocks until the search closes, and only then is the list rebuilt.
		/// </summary>
		public override bool ViewUpdate(string sPathFolderRoot, bool bScanHidden, bool bScanSystem)
		{
			m_oFormSearch.Dispose();
			m_oFormSearch = new FormSearchTopFiles();
			m_oFormSearch.SetSearchParams(sPathFolderRoot, bScanHidden, bScanSystem);
			m_oFormSearch.ShowDialog();

			this.listViewItems.BeginUpdate();

			// Remove all items from list
			this.listViewItems.Items.Clear();

			// Normalize search result
			m_oFormSearch.SearchResult.Normalize();

			// Get size of entire disk
			double dDiskSizeTotal = this.GetTotalSize(sPathFolderRoot);

			for (int nItem = 0; nItem < m_oFormSearch.SearchResult.Count; nItem++)
				this.listViewItems.Items.Add(ListViewCreateItem(m_oFormSearch.SearchResult[nItem].Path, m_oFormSearch.SearchResult[nItem].Size, dDiskSizeTotal));

			if (this.listViewItems.Items.Count > 0)
			{
				this.listViewItems.Items[0].Selected = true;
				this.listViewItems.Items[0].Focused = true;
			}

			// Column 2 is the size column, fitted to its contents once all rows are in.
			this.listViewItems.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
			this.listViewItems.EndUpdate();

			UpdateStatus(dDiskSizeTotal);
			
			return false; // non. cancel
		}

		/// <summary>
		/// Plain Enter opens the selection in the file manager, and plain F3 or F4 shows it through
		/// ShowView. Both mark the key handled and return true even with nothing selected. A key
		/// pressed with any modifier returns false.
		/// </summary>
		public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Return)
			{
				oEventArgs.Handled = true;
				contextMenuActionOpen_Click(this, null);
				return true;
			}
			if ((!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F3) ||
				(!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F4))
			{
				oEventArgs.Handled = true;

				// Get selected or active file to view
				string sViewFile = GetCurrentItem();
				if (sViewFile.Length > 0)
					EventsManager.Main.ShowView(m_sWindowID, sViewFile, "");
				return true;
			}

			return false;
		}

		/// <summary>
		/// The percentage is file size over total size: 2,000,000 of 200,000,000 gives "1.00 %".
		/// Totals under 0.1 show "100 %". Any exception yields null.
		/// </summary>
		private ListViewItem ListViewCreateItem(string sFilePath, double dFileSize, double dTotalSize)
		{
			try
			{
				ListViewItem oLVItem = new ListViewItem();
				oLVItem.Tag = sFilePath;
				oLVItem.ImageIndex = SE.IO.Icons.List.Main.FindByPath(sFilePath);
				oLVItem.Text = System.IO.Path.GetFileName(sFilePath);
				oLVItem.SubItems.Add(System.IO.Path.GetDirectoryName(sFilePath));
				oLVItem.SubItems.Add(FileSizeToLongString((long)dFileSize, true, true));
				if (dTotalSize < 0.1)
					oLVItem.SubItems.Add("100 %");
				else
					oLVItem.SubItems.Add((100 * dFileSize / dTotalSize).ToString("0.00") + " %");
				return oLVItem;
			}
			catch { }
			return null;
		}

		/// <summary>
		/// Returns the single selected row's path, or "" when nothing is selected, the Tag is not a
		/// string, or reading fails; callers test Length to bail out.
		/// </summary>
		private string GetCurrentItem()
		{
			try
			{
				if (this.listViewItems.SelectedItems == null || this.listViewItems.SelectedItems.Count < 1) return "";
				if (this.listViewItems.SelectedItems[0].Tag == null || this.listViewItems.SelectedItems[0].Tag.GetType() != typeof(string))
					return "";
				return (string)this.listViewItems.SelectedItems[0].Tag;
			}
			catch { }

			return "";
		}
		/// <summary>
		/// Rows without a string Tag are skipped; after an exception, the paths gathered so far are
		/// returned.
		/// </summary>
		private List<string> GetAllItems()
		{
			List<string> arrItems = new List<string>();

			try
			{
				for (int nItem = 0; nItem < this.listViewItems.Items.Count; nItem++)
				{
					if (this.listViewItems.Items[nItem].Tag == null || this.listViewItems.Items[nItem].Tag.GetType() != typeof(string))
						continue;
					arrItems.Add((string)this.listViewItems.Items[nItem].Tag);
				}
			}
			catch { }

			return arrItems;
		}

		/// <summary>
		/// Sums the search result, not the list rows, and only when the list has rows. For example,
		/// 5 files of 50 bytes each against 1,000 total gives "5.00 %". The percent is left blank
		/// for totals under 0.1, and "|" joins the two status parts.
		/// </summary>
		private void UpdateStatus(double dTotalSize)
		{
			string sStatus = "";
			if (this.listViewItems.Items.Count > 0)
			{
				int nFiles = 0; double dTotalBytes = 0;
				for (int nItem = 0; nItem < m_oFormSearch.SearchResult.Count; nItem++)
				{
					nFiles++;
					dTotalBytes += m_oFormSearch.SearchResult[nItem].Size;
				}

				string sTotalPerc = "";
				if (dTotalSize < 0.1)
					sTotalPerc = "";
				else
					sTotalPerc = (100 * dTotalBytes / dTotalSize).ToString("0.00") + " %";

				sStatus = "Scanned folder: \"" + m_oFormSearch.FolderRoot + "\"|Files found: " + nFiles + " with total size " + FileSizeToLongString((long)dTotalBytes, false, true) + " with " + sTotalPerc + " of entire disk space";
			}

			OnStatusChange(sStatus);
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Also disposes the current search form, which ViewUpdate replaces on every run.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing && (m_oFormSearch != null))
			{
				m_oFormSearch.Dispose();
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
			this.listViewItems = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFolder = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSizePercent = new System.Windows.Forms.ColumnHeader();
			this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
			this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonAction = new System.Windows.Forms.ToolStripDropDownButton();
			this.labelBorder2 = new System.Windows.Forms.Label();
			this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
			this.toolButtonSaveListTo = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButtonSaveListToTempPanel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonSaveListToTextFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonSaveListToM3U = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonSaveListToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuAction.SuspendLayout();
            this.toolStripCustom1.SuspendLayout();
            this.SuspendLayout();
			// 
			// listViewItems
			// 
			this.listViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderFolder,
            this.columnHeaderSize,
            this.columnHeaderSizePercent});
			this.listViewItems.ContextMenuStrip = this.contextMenuAction;
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewItems.HideSelection = false;
			this.listViewItems.Location = new System.Drawing.Point(2, 2);
			this.listViewItems.MultiSelect = false;
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.Size = new System.Drawing.Size(722, 457);
			this.listViewItems.TabIndex = 8;
			this.listViewItems.UseCompatibleStateImageBehavior = false;
			this.listViewItems.View = System.Windows.Forms.View.Details;
			this.listViewItems.Enter += new System.EventHandler(this.listViewItems_Enter);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "File";
			this.columnHeaderName.Width = 200;
			// 
			// columnHeaderFolder
			// 
			this.columnHeaderFolder.Text = "Folder";
			this.columnHeaderFolder.Width = 200;
			// 
			// columnHeaderSize
			// 
			this.columnHeaderSize.Text = "Size";
			this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSize.Width = 100;
			// 
			// columnHeaderSizePercent
			// 
			this.columnHeaderSizePercent.Text = "% of Disk";
			this.columnHeaderSizePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderSizePercent.Width = 100;
			// 
			// contextMenuAction
			// 
			this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView,
            this.contextMenuActionSeparator2,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete});
			this.contextMenuAction.Name = "contextMenuAction";
			this.contextMenuAction.OwnerItem = this.toolButtonAction;
			this.contextMenuAction.Size = new System.Drawing.Size(187, 148);
			// 
			// contextMenuActionOpen
			// 
			this.contextMenuActionOpen.Name = "contextMenuActionOpen";
			this.contextMenuActionOpen.Size = new System.Drawing.Size(186, 22);
			this.contextMenuActionOpen.Text = "Open in File Manager";
			// 
			// contextMenuActionSeparator1
			// 
			this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
			this.contextMenuActionSeparator1.Size = new System.Drawing.Size(183, 6);
			// 
			// contextMenuActionView
			// 
			this.contextMenuActionView.Name = "contextMenuActionView";
			this.contextMenuActionView.Size = new System.Drawing.Size(186, 22);
			this.contextMenuActionView.Text = "View";
			// 
			// contextMenuActionSeparator2
			// 
			this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
			this.contextMenuActionSeparator2.Size = new System.Drawing.Size(183, 6);
			// 
			// contextMenuFileCopy
			// 
			this.contextMenuFileCopy.Name = "contextMenuFileCopy";
			this.contextMenuFileCopy.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileCopy.Text = "Copy";
			// 
			// contextMenuFileMove
			// 
			this.contextMenuFileMove.Name = "contextMenuFileMove";
			this.contextMenuFileMove.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileMove.Text = "Move";
			// 
			// contextMenuFileDelete
			// 
			this.contextMenuFileDelete.Name = "contextMenuFileDelete";
			this.contextMenuFileDelete.Size = new System.Drawing.Size(186, 22);
			this.contextMenuFileDelete.Text = "Delete";
			// 
			// toolButtonAction
			// 
			this.toolButtonAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonAction.DropDown = this.contextMenuAction;
			this.toolButtonAction.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonAction.Name = "toolButtonAction";
			this.toolButtonAction.Size = new System.Drawing.Size(69, 22);
			this.toolButtonAction.Text = "File Action";
			this.toolButtonAction.DropDownOpening += new System.EventHandler(this.toolButtonAction_DropDownOpening);
			// 
			// labelBorder2
			// 
			this.labelBorder2.BackColor = System.Drawing.SystemColors.Window;
			this.labelBorder2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder2.Location = new System.Drawing.Point(0, 0);
			this.labelBorder2.Name = "labelBorder2";
			this.labelBorder2.Size = new System.Drawing.Size(726, 461);
			this.labelBorder2.TabIndex = 9;
			// 
			// toolStripCustom1
			// 
			this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonSaveListTo,
            this.toolSeparator2,
            this.toolButtonAction});
			this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
			this.toolStripCustom1.Name = "toolStripCustom1";
			this.toolStripCustom1.Size = new System.Drawing.Size(726, 25);
			this.toolStripCustom1.TabIndex = 15;
			this.toolStripCustom1.Text = "toolStripCustom1";
			this.toolStripCustom1.Visible = false;
			// 
			// toolButtonSaveListTo
			// 
			this.toolButtonSaveListTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonSaveListToTempPanel,
            this.toolButtonSaveListToTextFile,
            this.toolButtonSaveListToM3U,
            this.toolButtonSaveListToClipboard});
			this.toolButtonSaveListTo.Image = SE.Controls.Properties.Resources.Save;
			this.toolButtonSaveListTo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonSaveListTo.Name = "toolButtonSaveListTo";
			this.toolButtonSaveListTo.Size = new System.Drawing.Size(131, 22);
			this.toolButtonSaveListTo.Text = "Save List of Files To";
			// 
			// toolButtonSaveListToTempPanel
			// 
			this.toolButtonSaveListToTempPanel.Name = "toolButtonSaveListToTempPanel";
			this.toolButtonSaveListToTempPanel.Size = new System.Drawing.Size(208, 22);
			this.toolButtonSaveListToTempPanel.Text = "Save To Temporary Panel";
			this.toolButtonSaveListToTempPanel.Click += new System.EventHandler(this.toolButtonSaveListToTempPanel_Click);
			// 
			// toolButtonSaveListToTextFile
			// 
			this.toolButtonSaveListToTextFile.Name = "toolButtonSaveListToTextFile";
			this.toolButtonSaveListToTextFile.Size = new System.Drawing.Size(208, 22);
			this.toolButtonSaveListToTextFile.Text = "Save to Text File";
			this.toolButtonSaveListToTextFile.Click += new System.EventHandler(this.toolButtonSaveListToTextFile_Click);
			// 
			// toolButtonSaveListToM3U
			// 
			this.toolButtonSaveListToM3U.Name = "toolButtonSaveListToM3U";
			this.toolButtonSaveListToM3U.Size = new System.Drawing.Size(208, 22);
			this.toolButtonSaveListToM3U.Text = "Save to M3U File";
			this.toolButtonSaveListToM3U.Click += new System.EventHandler(this.toolButtonSaveListToM3U_Click);
			// 
			// toolButtonSaveListToClipboard
			// 
			this.toolButtonSaveListToClipboard.Name = "toolButtonSaveListToClipboard";
			this.toolButtonSaveListToClipboard.Size = new System.Drawing.Size(208, 22);
			this.toolButtonSaveListToClipboard.Text = "Save to Clipboard";
			this.toolButtonSaveListToClipboard.Click += new System.EventHandler(this.toolButtonSaveListToClipboard_Click);
			// 
			// toolSeparator2
			// 
			this.toolSeparator2.Name = "toolSeparator2";
			this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "All Files|*.*";
			this.saveFileDialog1.Title = "Save File List";
			// 
			// ViewTopFiles
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStripCustom1);
			this.Controls.Add(this.listViewItems);
			this.Controls.Add(this.labelBorder2);
			this.Name = "ViewTopFiles";
			this.Size = new System.Drawing.Size(726, 461);
            this.contextMenuAction.ResumeLayout(false);
            this.toolStripCustom1.ResumeLayout(false);
            this.toolStripCustom1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private ColumnHeader columnHeaderName;
		private ColumnHeader columnHeaderSize;
		private ColumnHeader columnHeaderSizePercent;
		private Label labelBorder2;
		/// <summary>
		/// Created with the view and replaced in each ViewUpdate; UpdateStatus and the
		/// temporary-panel title read its SearchResult and FolderRoot.
		/// </summary>
		private FormSearchTopFiles m_oFormSearch = new FormSearchTopFiles();
		private ColumnHeader columnHeaderFolder;
		private ListView listViewItems;
		private System.Windows.Forms.ToolStripDropDownButton toolButtonSaveListTo;
		private ToolStripMenuItem toolButtonSaveListToTempPanel;
		private ToolStripMenuItem toolButtonSaveListToTextFile;
		private ToolStripMenuItem toolButtonSaveListToM3U;
		private ToolStripMenuItem toolButtonSaveListToClipboard;
		private ToolStripSeparator toolSeparator2;
		private System.Windows.Forms.ToolStripDropDownButton toolButtonAction;
		private ToolStripCustom toolStripCustom1;
		private ContextMenuStripCustom contextMenuAction;
		private ToolStripMenuItem contextMenuActionOpen;
		private ToolStripSeparator contextMenuActionSeparator1;
		private ToolStripMenuItem contextMenuActionView;
		private ToolStripSeparator contextMenuActionSeparator2;
		private ToolStripMenuItem contextMenuFileCopy;
		private ToolStripMenuItem contextMenuFileMove;
		private ToolStripMenuItem contextMenuFileDelete;
		private SaveFileDialog saveFileDialog1;
	}
}
