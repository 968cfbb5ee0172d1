/*
 * Shows two text items side by side, runs a line diff on them and displays the aligned result in
 * two content viewers, with a difference strip and one shared vertical scrollbar. ItemSetCurrent
 * loads both sources and calls UpdateLists, which calls CompareItems when both items have names
 * and otherwise shows each side alone. CompareItems fills both viewers row for row, so row i on
 * the left always lines up with row i on the right, and it records each block in
 * viewFileDifference1. Scrolling, selection changes, resizing and layout switches all go through
 * vScrollBar1.Value and UpdateViewRange, which keeps the viewers and the strip on the same rows.
 * The layout, the splitter position and both file names are saved and restored through OptionsSave
 * and OptionsLoad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using SE.IO.Items;
using SE.Explorer.Controls;

namespace SE.Explorer.Tabs.Advanced.FileCompare
{
	/// <summary>
	/// Compares two files and highlights their differences.
	/// </summary>
	public class FileCompare : ExplorerWindow
	{
		#region Class-Helper-Methods

		public override bool CanClose
		{
			get { return true; }
		}

		public override string WindowName
		{
			get { return "FileCompare"; }
		}

		public override string TitleText
		{
			get { return "File Compare"; }
		}

		public override string TitleTooltip
		{
			get { return "File Compare. Compare two text files."; }
		}

		public override Image TitleImage
		{
			get { return m_oTitleBitmap; }
		}

		public override bool Close()
		{
			return true;
		}

		public override bool OptionsLoadDefaults()
		{
			// Both viewers get the shared text view font, so the aligned rows keep the same height
			// on each side.
			Font oFont = SE.Explorer.Classes.Options.Main.TextViewFont;
			this.viewFileContent1.SetFont(oFont);
			this.viewFileContent2.SetFont(oFont);
			return true;
		}

		public override bool OptionsLoad(SE.Classes.Options oOptionsRoot)
		{
			// Returns false only when there is no FileCompare node. Any exception while applying
			// values is swallowed and true is still returned, so settings applied before the
			// failure stay in place.
			base.OptionsLoad(oOptionsRoot);

            SE.Classes.Options oOptions = oOptionsRoot.GetOptions("FileCompare");
			if (null == oOptions || null == oOptions.XmlNode)
				return false;
			try
			{
				bool bShow;
				// Layout-Vertical
				bShow = oOptions.GetValueBool("Layout-Vertical", true);
				// Layout is applied before the splitter value, so the stored splitter value is set
				// for the restored orientation. Each click handler returns early if its item is
				// already checked, so restoring the current layout does nothing.
				if (bShow)
					toolStripButtonLayoutVertical_Click(this, null);
				else
					toolStripButtonLayoutHorizontal_Click(this, null);
				// Layout-SplitterDistance
				this.splitContainer1.SetSplitter(oOptions.GetValueDouble("Layout-SplitterDistance", 50));
				// File1
				string sFilename;
				SE.IO.Items.ItemBase oItem1 = null;
				sFilename = oOptions.GetValue("File1", "");
				// An empty stored name leaves the item null, and it is passed to ItemSetCurrent as
				// is.
				if (null != sFilename && sFilename.Length > 0)
					oItem1 = SE.IO.Common.AppendPath(sFilename);
				// File2
				SE.IO.Items.ItemBase oItem2 = null;
				sFilename = oOptions.GetValue("File2", "");
				if (null != sFilename && sFilename.Length > 0)
					oItem2 = SE.IO.Common.AppendPath(sFilename);
				// Now update the items
				ItemSetCurrent(oItem1, oItem2);
			}
			catch
			{
			}
			return true;
		}

		public override bool OptionsSave(SE.Classes.Options oOptionsRoot)
		{
			base.OptionsSave(oOptionsRoot);

            SE.Classes.Options oOptions = oOptionsRoot.GetOptions("FileCompare");
			if (null == oOptions || null == oOptions.XmlNode)
				return false;
			try
			{
				// Layout-Vertical
				oOptions.SetValueBool("Layout-Vertical", this.toolStripButtonLayoutVertical.Checked);
				// Layout-SplitterDistance
				oOptions.SetValueDouble("Layout-SplitterDistance", this.splitContainer1.GetSplitter());
				// File1 and File2
				oOptions.SetValue("File1", this.viewFileContent1.Item.FullName);
				oOptions.SetValue("File2", this.viewFileContent2.Item.FullName);
			}
			catch
			{
			}
			return true;
		}

		public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			// A plain Tab with no modifiers moves focus between the two viewers and is marked
			// handled, so the base does not move focus elsewhere. If neither viewer has focus, the
			// left one gets it. Any other key goes to the base.
			if (!oEventArgs.Control && !oEventArgs.Alt &&
				!oEventArgs.Shift && oEventArgs.KeyCode == System.Windows.Forms.Keys.Tab)
			{
				oEventArgs.Handled = true;
				if (this.viewFileContent1.IsFocused)
					this.viewFileContent2.IsFocused = true;
				else
					this.viewFileContent1.IsFocused = true;
				return true;
			}
			return base.ProcessKeyDown(oEventArgs);
		}

		public override bool SetFocus()
		{
			// Focus always starts in the left viewer.
			this.viewFileContent1.IsFocused = true;
			return base.SetFocus();
		}
		#endregion //Class-Helper-Methods

		#region Class-Interface

		#region Class-Members
		/// <summary>
		/// Bitmap for tab button.
		/// </summary>
		private System.Drawing.Bitmap m_oTitleBitmap = SE.Controls.Properties.Resources.FileCompare;
		#endregion

		#region Class-Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public FileCompare()
		{
			// The controls must exist before the handlers are attached. UpdateScroll(true) then
			// forces the scrollbar reset and the right-edge layout even when the values already
			// match.
			InitializeComponent();

			// Hook display events
			this.viewFileContent1.CompareItemOpened += new EventHandler(this.viewFileContent1_CompareItemOpened);
			this.viewFileContent1.SelectedIndexChanged += new EventHandler(this.viewFileContent1_SelectedIndexChanged);
			this.viewFileContent2.CompareItemOpened += new EventHandler(this.viewFileContent2_CompareItemOpened);
			this.viewFileContent2.SelectedIndexChanged += new EventHandler(this.viewFileContent2_SelectedIndexChanged);
			this.viewFileDifference1.ValueChanged += new EventHandler(this.viewFileDifference1_ValueChanged);
			UpdateScroll(true);
		}
		#endregion

		/// <summary>
		/// Toggles between vertical and horizontal layout.
		/// </summary>
		private void toolStripButtonLayout_ButtonClick(object sender, EventArgs e)
		{
			// Clicking the split button itself flips the current orientation.
			if (this.toolStripButtonLayoutVertical.Checked)
				toolStripButtonLayoutHorizontal_Click(sender, e);
			else
				toolStripButtonLayoutVertical_Click(sender, e);
		}

		/// <summary>
		/// Sets the compare layout orientation to vertical.
		/// </summary>
		private void toolStripButtonLayoutVertical_Click(object sender, EventArgs e)
		{
			// Returns when the layout is already vertical, which avoids a needless re-layout.
			// OptionsLoad relies on this as well.
			if (this.toolStripButtonLayoutVertical.Checked)
				return;
			this.toolStripButtonLayoutVertical.Checked = true;
			this.toolStripButtonLayoutHorizontal.Checked = false;
			this.SuspendLayout();
			this.splitContainer1.BeginUpdate();
			this.viewFileContent1.BeginUpdate();
			this.viewFileContent2.BeginUpdate();
			// The splitter value is read before the orientation changes and set again afterwards,
			// so the same value applies along the new axis.
			double dSplitter = this.splitContainer1.GetSplitter();
			this.splitContainer1.Orientation = Orientation.Vertical;
			this.splitContainer1.SetSplitter(dSplitter);
			this.viewFileContent1.EndUpdate();
			this.viewFileContent2.EndUpdate();
			this.splitContainer1.EndUpdate();
			this.ResumeLayout();
			// The new layout can change how many rows the left viewer shows, so the scroll maximum
			// and the strip range are worked out again.
			UpdateScroll(false);
			UpdateViewRange();
		}

		/// <summary>
		/// Sets the compare layout orientation to horizontal.
		/// </summary>
		private void toolStripButtonLayoutHorizontal_Click(object sender, EventArgs e)
		{
			// Mirrors the vertical handler, using horizontal orientation.
			if (this.toolStripButtonLayoutHorizontal.Checked)
				return;
			this.toolStripButtonLayoutHorizontal.Checked = true;
			this.toolStripButtonLayoutVertical.Checked = false;
			this.SuspendLayout();
			this.splitContainer1.BeginUpdate();
			this.viewFileContent1.BeginUpdate();
			this.viewFileContent2.BeginUpdate();
			double dSplitter = this.splitContainer1.GetSplitter();
			this.splitContainer1.Orientation = Orientation.Horizontal;
			this.splitContainer1.SetSplitter(dSplitter);
			this.viewFileContent1.EndUpdate();
			this.viewFileContent2.EndUpdate();
			this.splitContainer1.EndUpdate();
			this.ResumeLayout();
			UpdateScroll(false);
			UpdateViewRange();
		}

		/// <summary>
		/// Go to the previous difference.
		/// </summary>
		private void toolStripButtonPrev_Click(object sender, EventArgs e)
		{
			// ItemFind maps the selected left row to a block index in the difference list. Nothing
			// happens when there is no block, or when already at the first one.
			int iIndex = this.viewFileDifference1.ItemFind(this.viewFileContent1.SelectedIndex);
			if (iIndex <= 0 || iIndex >= this.viewFileDifference1.ItemCount)
				return;
			int iStart = -1;
			int iEnd = -1;
			int iMode = -1;
			while (true)
			{
				// Walks backwards and stops at the first block with mode 0 (deleted) or 1 (added),
				// skipping identical (3) and filler blocks. If ItemGetAt fails, the method returns
				// without moving.
				iIndex--;
				if (!this.viewFileDifference1.ItemGetAt(iIndex, ref iStart, ref iEnd, ref iMode))
					return;
				// We don't have any interest to show neither the identical nor filler region
				if (0 != iMode && 1 != iMode)
					continue;
				break;
			}
			// The block's start row is passed as a boxed int, which reuses the centring in
			// viewFileDifference1_ValueChanged. The row is then selected in the left viewer.
			viewFileDifference1_ValueChanged(iStart, null);
			viewFileContent1.SelectedIndex = iStart;
		}

		/// <summary>
		/// Go to the next difference.
		/// </summary>
		private void toolStripButtonNext_Click(object sender, EventArgs e)
		{
			int iIndex = this.viewFileDifference1.ItemFind(this.viewFileContent1.SelectedIndex);
			// The upper bound is ItemCount - 1 because the index is incremented before it is read,
			// so the last block has no successor.
			if (iIndex < 0 || iIndex >= this.viewFileDifference1.ItemCount - 1)
				return;
			int iStart = -1;
			int iEnd = -1;
			int iMode = -1;
			while (true)
			{
				iIndex++;
				if (!this.viewFileDifference1.ItemGetAt(iIndex, ref iStart, ref iEnd, ref iMode))
					return;
				if (0 != iMode && 1 != iMode)
					continue;
				break;
			}
			viewFileDifference1_ValueChanged(iStart, null);
			viewFileContent1.SelectedIndex = iStart;
		}
		
		private void toolStripButtonRefresh_Click(object sender, EventArgs e)
		{
			// Reloads both sources from their items before comparing again.
			UpdateLists(true);
		}

		private void viewFileContent1_CompareItemOpened(object sender, System.EventArgs e)
		{
			if (null == sender || !(sender is ItemBase))
				return;
			// The opened item arrives as sender, and the right viewer is reloaded with null.
			ItemSetCurrent((ItemBase)sender, null);
		}

		private void viewFileContent1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A selection made in the left viewer drives the right one.
			AlignContent(true);
		}

		private void viewFileContent2_CompareItemOpened(object sender, System.EventArgs e)
		{
			if (null == sender || !(sender is ItemBase))
				return;
			ItemSetCurrent(null, (ItemBase)sender);
		}

		private void viewFileContent2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A selection made in the right viewer drives the left one.
			AlignContent(false);
		}

		/// <summary>
		/// Re-orientates the scrollbar depending on the differences viewer value.
		/// </summary>
		private void viewFileDifference1_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The row index arrives as a boxed int in sender, and any other sender is ignored.
				if (null == sender || sender.GetType() != typeof(int))
					return;
				int iValue = (int)sender;
				int iVisible = viewFileContent1.GetItemsVisible();
				// Centres the row: top = row - visible/2, clamped to 0..Maximum. With 20 visible
				// rows and Maximum 100, row 40 gives top 30 and row 5 gives -5, which becomes 0.
				int iNew = iValue - iVisible / 2;
				if (iNew < 0)
					iNew = 0;
				else if (iNew > this.vScrollBar1.Maximum)
					iNew = this.vScrollBar1.Maximum;
				this.vScrollBar1.Value = iNew;
				// Setting Value in code does not raise the Scroll event, so the handler is called
				// directly to move the viewers.
				this.vScrollBar1_Scroll(sender, new ScrollEventArgs(ScrollEventType.ThumbPosition, iNew));
			}
			catch
			{
			}
		}

		private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			try
			{
				// Both viewers take the same top row because their rows are aligned one to one.
				viewFileContent1.TopIndex = vScrollBar1.Value;
				viewFileContent2.TopIndex = vScrollBar1.Value;
				UpdateViewRange();
			}
			catch
			{
			}
		}

		protected override void OnSystemColorsChanged(System.EventArgs e)
		{
			base.OnSystemColorsChanged(e);
			// The system scrollbar width can change with system settings, and UpdateScroll resizes
			// the right edge to match.
			UpdateScroll(false);
		}
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged (e);
			// A new size changes the number of visible rows, which changes the scroll maximum and
			// the strip range.
			UpdateScroll(false);
			UpdateViewRange();
		}
		#endregion //Class-Interface

		/// <summary>
		/// Updates the loaded items.
		/// </summary>
		/// <param name="oItem1">The item to compare with</param>
		/// <param name="oItem2">The item to compare with</param>
		public void ItemSetCurrent(ItemBase oItem1, ItemBase oItem2)
		{
			// Both sides are read with Encoding.Default. UpdateLists is then called without
			// reloading, because the sources were just read.
			viewFileContent1.FromItemBase(oItem1, System.Text.Encoding.Default);
			viewFileContent2.FromItemBase(oItem2, System.Text.Encoding.Default);
			UpdateLists(false);
		}

		/// <summary>
		/// Updates the lists and can reload the source items.
		/// </summary>
		private void UpdateLists(bool bReloadSources)
		{
			// Both names must be non-empty to diff. Otherwise each side is shown on its own and
			// the strip is cleared.
			if (viewFileContent1.Item.FullName.Length > 0 &&
				viewFileContent2.Item.FullName.Length > 0)
			{
				if (bReloadSources)
				{
					if (null != this.viewFileContent1.Item.Item)
						viewFileContent1.FromItemBase(viewFileContent1.Item.Item, System.Text.Encoding.Default);
					if (null != this.viewFileContent2.Item.Item)
						viewFileContent2.FromItemBase(viewFileContent2.Item.Item, System.Text.Encoding.Default);
				}
				CompareItems();
			}
			else
			{
				if (viewFileContent1.Item.FullName.Length < 1)
				{
					// There is nothing to show, so clear everything
					viewFileContent1.ItemsClear();
					viewFileDifference1.ItemsClear();
				}
				else
				{
					// Only source 1, so show only that
					viewFileContent1.ItemAdd(viewFileContent1.Item.SourceText.Split(new char[] {'\n'}));
					viewFileDifference1.ItemsClear();
					// Even with no blocks, the strip's maximum follows the left line count.
					viewFileDifference1.Maximum = viewFileContent1.ItemCount;
				}
				if (viewFileContent2.Item.FullName.Length < 1)
				{
					// There is nothing to show, so clear everything
					viewFileContent2.ItemsClear();
					viewFileDifference1.ItemsClear();
				}
				else
				{
					// Only source 2, so show only that
					viewFileContent2.ItemAdd(viewFileContent2.Item.SourceText.Split(new char[] {'\n'}));
				}
			}
			UpdateScroll(false);
		}

		/// <summary>
		/// Update the scroll bar properties and size.
		/// </summary>
		/// <param name="bInitialize"></param>
		private void UpdateScroll(bool bInitialize)
		{
			// Maximum = larger line count minus the rows visible in the left viewer, never below
			// 0. For example, 120 and 100 lines with 30 visible rows give 90. LargeChange is 1, so
			// Value can reach Maximum.
			int iMaximum = Math.Max(viewFileContent1.ItemCount, viewFileContent2.ItemCount) - viewFileContent1.GetItemsVisible();
			iMaximum = Math.Max(0, iMaximum);
			if ((vScrollBar1.Maximum != iMaximum && iMaximum >= 0) || bInitialize)
			{
				// Any change of the maximum, such as after a resize, resets the position to the
				// top.
				vScrollBar1.Value = 0;
				vScrollBar1.Maximum = iMaximum;
				vScrollBar1.SmallChange = 1;
				vScrollBar1.LargeChange = 1;
			}
			// Lays out the right edge by hand. The scrollbar sits flush right, the strip is twice
			// the scrollbar width to its left, and the split container takes what is left.
			if (vScrollBar1.Width != System.Windows.Forms.SystemInformation.VerticalScrollBarWidth || bInitialize)
			{
				this.SuspendLayout();
				vScrollBar1.Width = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				vScrollBar1.Left = this.Width - vScrollBar1.Width;
				viewFileDifference1.Width = 2 * System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				viewFileDifference1.Left = vScrollBar1.Left - viewFileDifference1.Width;
				splitContainer1.Width = viewFileDifference1.Left;
				this.ResumeLayout();
			}
		}
		
		/// <summary>
		/// Reset the visible region of the difference display depending on the scrollbar state.
		/// </summary>
		private void UpdateViewRange()
		{
			int iVisible = viewFileContent1.GetItemsVisible();
			// The strip marks the rows from the scrollbar value through value plus the visible
			// count.
			viewFileDifference1.SetViewRange(vScrollBar1.Value, vScrollBar1.Value + iVisible);
		}

		/// <summary>
		/// Compares two items.
		/// </summary>
		private void CompareItems()
		{
			try
			{
				// The diff alone is timed and shown in the second status label in whole
				// milliseconds.
				DateTime oStart = DateTime.Now;
				SE.Classes.FileCompare.Diff.Item[] oResults = null;
				oResults = SE.Classes.FileCompare.Diff.DiffText(viewFileContent1.Item.SourceText,
					viewFileContent2.Item.SourceText, true, true, false);
				DateTime oFinish = DateTime.Now;
				toolStatusValue2.Text = string.Concat("Time: ",
					((int)new TimeSpan(oFinish.Ticks - oStart.Ticks).TotalMilliseconds).ToString(), "ms");

				viewFileContent1.BeginUpdate();
				viewFileContent2.BeginUpdate();

				// Clear all the items
				viewFileContent1.ItemsClear();
				viewFileContent2.ItemsClear();
				viewFileDifference1.ItemsClear();

				int iDeleted = 0;
				int iInserted = 0;
				string[] as1 = viewFileContent1.Item.SourceText.Split(new char[] {'\n'});
				string[] as2 = viewFileContent2.Item.SourceText.Split(new char[] {'\n'});
				// i1 walks the lines of the second text. Unchanged lines are taken from the second
				// text and shown in both viewers.
				int i1 = 0;
				int iStart;
				for (int o = 0; o < oResults.Length; o++)
				{
					SE.Classes.FileCompare.Diff.Item oRow = oResults[o];

					// Identical block
					iStart = viewFileContent1.ItemCount;
					// Copies unchanged lines up to the next change's StartB with mode 3 on both
					// sides.
					while (i1 < oRow.StartB && i1 < as2.Length)
					{
						viewFileContent1.ItemAdd(as2[i1], 3);
						viewFileContent2.ItemAdd(as2[i1], 3);
						i1++;
					}
					// The block is recorded even when it is empty, and then its end is start - 1.
					viewFileDifference1.ItemAdd(iStart, viewFileContent1.ItemCount - 1, 3);

					// Deleted block
					iStart = viewFileContent1.ItemCount;
					// Lines deleted from the first text go on the left with mode 0. The right gets
					// blank filler (mode 2), so both viewers keep equal row counts.
					for (int o2 = 0; o2 < oRow.deletedA; o2++)
					{
						viewFileContent1.ItemAdd(as1[oRow.StartA + o2], 0);
						viewFileContent2.ItemAdd("", 2);
						iDeleted++;
					}
					viewFileDifference1.ItemAdd(iStart, viewFileContent1.ItemCount - 1, 0);

					// Added block
					iStart = viewFileContent1.ItemCount;
					// Lines inserted from the second text go on the right with mode 1, with filler
					// on the left. For the texts x,y,z and x,q,z, an item with StartA 1, deletedA
					// 1, StartB 1 and insertedB 1 gives the rows x|x, y|blank, blank|q, z|z.
					while (i1 < oRow.StartB + oRow.insertedB)
					{
						viewFileContent1.ItemAdd("", 2);
						viewFileContent2.ItemAdd(as2[i1], 1);
						i1++;
						iInserted++;
					}
					viewFileDifference1.ItemAdd(iStart, viewFileContent1.ItemCount - 1, 1);
				}
				// Unchanged lines after the last change are copied the same way.
				iStart = viewFileContent1.ItemCount;
				while (i1 < as2.Length)
				{
					viewFileContent1.ItemAdd(as2[i1], 3);
					viewFileContent2.ItemAdd(as2[i1], 3);
					i1++;
				}
				viewFileDifference1.ItemAdd(iStart, viewFileContent1.ItemCount - 1, 3);

				// The strip spans every aligned row, filler included.
				viewFileDifference1.Maximum = viewFileContent1.ItemCount;

				// A changed line counts once as deleted and once as added.
				if ((iDeleted + iInserted) > 0)
				{
					string sCompare = "";
					sCompare = "Selected files are different.";
					if (iDeleted > 0)
						sCompare += " Lines deleted: " + iDeleted + ".";
					if (iInserted > 0)
						sCompare += " Lines added: " + iInserted + ".";
					toolStatusValue1.Text = sCompare;
				}
				else
					toolStatusValue1.Text = "Selected files are identical";
				viewFileContent1.AutoResizeColumns();
				viewFileContent2.AutoResizeColumns();
				// When there is content, the first row is selected and the view starts at the top.
				if (viewFileContent1.ItemCount > 0)
				{
					viewFileContent1.SelectedIndex = 0;
					viewFileContent2.SelectedIndex = 0;
					vScrollBar1.Value = 0;
				}
			}
			catch
			{
				// Error
				viewFileContent1.ItemsClear();
				viewFileContent2.ItemsClear();
				viewFileDifference1.ItemsClear();
			}
			finally
			{
				viewFileContent1.EndUpdate();
				viewFileContent2.EndUpdate();
			}
		}

		/// <summary>
		/// Aligns the one viewer to the other.
		/// </summary>
		/// <param name="bAlignLeft">True to align left to right</param>
		private void AlignContent(bool bAlignLeft)
		{
			try
			{
				// Copies the selection and top row from the source viewer to the other viewer,
				// then moves the scrollbar to that top row, clamped to Maximum. An out-of-range
				// selection, such as -1, is ignored.
				if (bAlignLeft)
				{
					if (viewFileContent1.SelectedIndex < 0 || viewFileContent1.SelectedIndex >= viewFileContent1.ItemCount)
						return;
					viewFileContent2.SelectedIndex = viewFileContent1.SelectedIndex;
					viewFileContent2.TopIndex = viewFileContent1.TopIndex;
					if (viewFileContent1.TopIndex >= 0)
						vScrollBar1.Value = Math.Min(viewFileContent1.TopIndex, vScrollBar1.Maximum);
				}
				else
				{
					if (viewFileContent2.SelectedIndex < 0 || viewFileContent2.SelectedIndex >= viewFileContent2.ItemCount)
						return;
					viewFileContent1.SelectedIndex = viewFileContent2.SelectedIndex;
					viewFileContent1.TopIndex = viewFileContent2.TopIndex;
					if (viewFileContent2.TopIndex >= 0)
						vScrollBar1.Value = Math.Min(viewFileContent2.TopIndex, vScrollBar1.Maximum);
				}
				// The strip range follows the new scroll position.
				UpdateViewRange();
			}
			catch
			{
			}
		}

		#region //Class-Comonents-Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The title bitmap is owned by this window and is disposed with it.
				m_oTitleBitmap.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion #region Class-Comonents-Methods

		#region //Class-Comonents
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private SE.Controls.Strips.ToolStripCustom toolStrip1;
		private SE.Controls.Strips.StatusStripCustom statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue2;
		private SE.Controls.SplitContainer splitContainer1;
		private ToolStripSplitButton toolStripButtonLayout;
		private ToolStripMenuItem toolStripButtonLayoutVertical;
		private ToolStripMenuItem toolStripButtonLayoutHorizontal;
		private ToolStripSeparator toolStripSeparator1;
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// The single scrollbar that drives both viewers. It is sized and placed by UpdateScroll
		/// rather than by docking.
		/// </summary>
		private VScrollBar vScrollBar1;
		private ViewFileContent viewFileContent1;
		private ViewFileContent viewFileContent2;
		private ViewFileDifference viewFileDifference1;
		private ToolStripButton toolStripButtonRefresh;
		private ToolStripButton toolStripButtonPrev;
		private ToolStripButton toolStripButtonNext;
		private ToolStripSeparator toolStripSeparator2;
		#endregion #region Class-Comonents

		#region //Class-Designer-Generated-Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.viewFileContent1 = new ViewFileContent();
			this.viewFileContent2 = new ViewFileContent();
			this.toolStrip1 = new SE.Controls.Strips.ToolStripCustom();
			this.toolStripButtonLayout = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripButtonLayoutVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonLayoutHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPrev = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
			this.toolStatusValue1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStatusValue2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new SE.Controls.SplitContainer();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.viewFileDifference1 = new ViewFileDifference();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// viewFileContent1
			// 
			this.viewFileContent1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewFileContent1.IsFocused = false;
			this.viewFileContent1.Item = new SE.Explorer.Tabs.Advanced.FileCompare.ViewFileContent.CompareItem();
			this.viewFileContent1.Location = new System.Drawing.Point(0, 0);
			this.viewFileContent1.Name = "viewFileContent1";
			this.viewFileContent1.SelectedIndex = -1;
			this.viewFileContent1.Size = new System.Drawing.Size(306, 393);
			this.viewFileContent1.TabIndex = 0;
			this.viewFileContent1.TabStop = false;
			this.viewFileContent1.TopIndex = 0;
			// 
			// viewFileContent2
			// 
			this.viewFileContent2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewFileContent2.IsFocused = false;
			this.viewFileContent2.Item = new SE.Explorer.Tabs.Advanced.FileCompare.ViewFileContent.CompareItem();
			this.viewFileContent2.Location = new System.Drawing.Point(0, 0);
			this.viewFileContent2.Name = "viewFileContent2";
			this.viewFileContent2.SelectedIndex = -1;
			this.viewFileContent2.Size = new System.Drawing.Size(311, 393);
			this.viewFileContent2.TabIndex = 1;
			this.viewFileContent2.TabStop = false;
			this.viewFileContent2.TopIndex = 0;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						this.toolStripButtonLayout,
																						this.toolStripSeparator1,
																						this.toolStripButtonPrev,
																						this.toolStripButtonNext,
																						this.toolStripSeparator2,
																						this.toolStripButtonRefresh});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(648, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolStripButtonLayout
			// 
			this.toolStripButtonLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																											this.toolStripButtonLayoutVertical,
																											this.toolStripButtonLayoutHorizontal});
			this.toolStripButtonLayout.Image = ((System.Drawing.Image)(SE.Controls.Properties.Resources.SplitterOrientation));
			this.toolStripButtonLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLayout.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
			this.toolStripButtonLayout.Name = "toolStripButtonLayout";
			this.toolStripButtonLayout.Size = new System.Drawing.Size(72, 22);
			this.toolStripButtonLayout.Text = "Layout";
			this.toolStripButtonLayout.ToolTipText = "Sets the layout style: vertical or horizontal";
			this.toolStripButtonLayout.ButtonClick += new System.EventHandler(this.toolStripButtonLayout_ButtonClick);
			// 
			// toolStripButtonLayoutVertical
			// 
			this.toolStripButtonLayoutVertical.Checked = true;
			this.toolStripButtonLayoutVertical.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonLayoutVertical.Name = "toolStripButtonLayoutVertical";
			this.toolStripButtonLayoutVertical.Size = new System.Drawing.Size(133, 22);
			this.toolStripButtonLayoutVertical.Text = "Vertical";
			this.toolStripButtonLayoutVertical.Click += new System.EventHandler(this.toolStripButtonLayoutVertical_Click);
			// 
			// toolStripButtonLayoutHorizontal
			// 
			this.toolStripButtonLayoutHorizontal.Name = "toolStripButtonLayoutHorizontal";
			this.toolStripButtonLayoutHorizontal.Size = new System.Drawing.Size(133, 22);
			this.toolStripButtonLayoutHorizontal.Text = "Horizontal";
			this.toolStripButtonLayoutHorizontal.Click += new System.EventHandler(this.toolStripButtonLayoutHorizontal_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonPrev
			// 
			this.toolStripButtonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPrev.Image = ((System.Drawing.Image)(SE.Controls.Properties.Resources.ItemPrevious));
			this.toolStripButtonPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPrev.Name = "toolStripButtonPrev";
			this.toolStripButtonPrev.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPrev.Text = "Previous Block";
			this.toolStripButtonPrev.Click += new System.EventHandler(this.toolStripButtonPrev_Click);
			// 
			// toolStripButtonNext
			// 
			this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNext.Image = ((System.Drawing.Image)(SE.Controls.Properties.Resources.ItemNext));
			this.toolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNext.Name = "toolStripButtonNext";
			this.toolStripButtonNext.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNext.Text = "Next Block";
			this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonRefresh
			// 
			this.toolStripButtonRefresh.Image = ((System.Drawing.Image)(SE.Controls.Properties.Resources.Refresh1));
			this.toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
			this.toolStripButtonRefresh.Size = new System.Drawing.Size(81, 22);
			this.toolStripButtonRefresh.Text = "Recompare";
			this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						  this.toolStatusValue1,
																						  this.toolStatusValue2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 418);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(648, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 1;
			// 
			// toolStatusValue1
			// 
			this.toolStatusValue1.Name = "toolStatusValue1";
			this.toolStatusValue1.Size = new System.Drawing.Size(629, 17);
			this.toolStatusValue1.Spring = true;
			this.toolStatusValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStatusValue2
			// 
			this.toolStatusValue2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStatusValue2.Name = "toolStatusValue2";
			this.toolStatusValue2.Size = new System.Drawing.Size(4, 17);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.viewFileContent1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.viewFileContent2);
			this.splitContainer1.Size = new System.Drawing.Size(621, 393);
			this.splitContainer1.SplitterDistance = 306;
			this.splitContainer1.TabIndex = 5;
			this.splitContainer1.TabStop = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "All Files|*.*";
			this.openFileDialog1.Title = "Open File";
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollBar1.Location = new System.Drawing.Point(634, 24);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(13, 394);
			this.vScrollBar1.TabIndex = 7;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// viewFileDifference1
			// 
			this.viewFileDifference1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.viewFileDifference1.Location = new System.Drawing.Point(621, 25);
			this.viewFileDifference1.Maximum = 0;
			this.viewFileDifference1.Name = "viewFileDifference1";
			this.viewFileDifference1.Size = new System.Drawing.Size(13, 394);
			this.viewFileDifference1.TabIndex = 9;
			this.viewFileDifference1.TabStop = false;
			// 
			// FileCompare
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.viewFileDifference1);
			this.Name = "FileCompare";
			this.Size = new System.Drawing.Size(648, 440);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion #region Class-Designer-Generated-Code
	}
}
