/*
 * Shows a playlist of file paths in a details list, each row tagged with an ItemInfo that holds
 * the path, formatted size, media type and tags. SetItems passes paths to AddItems, which creates
 * rows with only their name text. A repeating timer later fills the visible rows one per tick
 * through UpdateItemExtendedInfo, which reads tags via ItemInfo.LoadExtendedInfo and appends one
 * subitem per column. m_nUpdateItem and m_nLastTopItem carry that progress between ticks. The
 * control raises SelectedIndexChanged when the current row changes and RequestAddFiles when the
 * empty-list label is double-clicked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SE.Controls.MediaPlayer.Playlist
{
	public class ViewPlaylist : System.Windows.Forms.UserControl
	{
		private ListView listViewItems;
		private Label labelBorder;
		private ImageList imageList1;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelNoItems;
		private Hashtable m_oGroups = new Hashtable();
		/// <summary>
		/// Set by OptionsLoad; when true, row text is prefixed with its one-based position, as in
		/// "3. song.mp3".
		/// </summary>
		private bool m_bPlaylistShowNumbers = true;
		/// <summary>
		/// Drives tag loading; it starts at 5000 ms and drops to 50 ms on the first tick that finds
		/// a visible row to fill.
		/// </summary>
		private Timer m_oTimerUpdateInfo = new Timer();
		/// <summary>
		/// Index of the row the next tick will try to fill; any value below the top visible row is
		/// raised to it, so -1 means start from the top.
		/// </summary>
		private int m_nUpdateItem = -1;
		/// <summary>
		/// Top visible row seen on the previous tick; when the list scrolls and this changes,
		/// filling restarts from the new top.
		/// </summary>
		private int m_nLastTopItem = -1;

		public ViewPlaylist()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			listViewItems.ShowGroups = false;
			listViewItems.ItemOrderChanged += new EventHandler(listViewItems_ItemOrderChanged);
			listViewItems.SizeChanged += new EventHandler(listViewItems_SizeChanged);
			
			// Header texts double as keys: UpdateItemExtendedInfo picks each subitem's value by
			// matching the header text, so a renamed header adds no subitem and later values shift
			// into the wrong columns.
			this.AddColumn("Name", 200);
			this.AddColumn("Size", 60);
			this.AddColumn("Duration", 55);
			this.AddColumn("Artist", 60);
			this.AddColumn("Album", 60);
			this.AddColumn("Track", 25);
			this.AddColumn("Title", 60);
			this.AddColumn("Genre", 60);
			this.AddColumn("Year", 40);

			// First tick comes 5 seconds after construction.
			m_oTimerUpdateInfo.Interval = 5000;
			m_oTimerUpdateInfo.Enabled = true;
			m_oTimerUpdateInfo.Tick += new EventHandler(timerUpdateInfo_Tick);
		}

		/// <summary>
		/// Fills at most one row per tick, walking down from the top visible row; on reaching a row
		/// below the list's bottom edge it rewinds to the top, so rows revealed by scrolling or
		/// resizing are picked up.
		/// </summary>
		private void timerUpdateInfo_Tick(object sender, EventArgs e)
		{
			// A hidden or empty list skips the work, but the timer keeps running.
			if (!this.Visible || null == this.listViewItems.TopItem) return;
			if (m_nLastTopItem != this.listViewItems.TopItem.Index)
			{
				m_nLastTopItem = this.listViewItems.TopItem.Index;
				m_nUpdateItem = m_nLastTopItem;
			}
			// Catches the -1 left by AddItems and the top-minus-one left by a resize: with the top
			// row at 10, a resize sets 9, which is raised back to 10 here and rescanned.
			if (m_nUpdateItem < m_nLastTopItem) m_nUpdateItem = m_nLastTopItem;

			// nothing to update?
			if (m_nUpdateItem < 0 || m_nUpdateItem >= this.listViewItems.Items.Count) return;

			// make timer quick
			m_oTimerUpdateInfo.Interval = 50;

			// try to update extended info
			while (m_nUpdateItem < this.listViewItems.Items.Count)
			{
				// end of visible items reached?
				if (this.listViewItems.Items[m_nUpdateItem].Bounds.Top >= this.listViewItems.Bounds.Bottom)
				{
					// Rewinding is cheap, because rows that are already filled return true at once
					// and are stepped over.
					m_nUpdateItem = m_nLastTopItem;
					return;
				}

				// A failed load leaves the index where it is, so the same row is retried on the
				// next tick; the loop body always returns, so it never handles more than one row.
				if (this.UpdateItemExtendedInfo(m_nUpdateItem)) m_nUpdateItem++;
				return;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				m_oTimerUpdateInfo.Enabled = false;
				m_oTimerUpdateInfo.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPlaylist));
			this.listViewItems = new ListView();
			this.imageList1 = new ImageList(this.components);
			this.labelBorder = new System.Windows.Forms.Label();
			this.labelNoItems = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listViewItems
			// 
			this.listViewItems.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.listViewItems.BorderStyle = BorderStyle.None;
			this.listViewItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.listViewItems.HideSelection = false;
			this.listViewItems.Location = new System.Drawing.Point(1, 1);
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.SelectedIndex = -1;
			this.listViewItems.Size = new System.Drawing.Size(502, 456);
			this.listViewItems.SmallImageList = this.imageList1;
			this.listViewItems.TabIndex = 0;
			this.listViewItems.UseCompatibleStateImageBehavior = false;
			this.listViewItems.View = View.Details;
			this.listViewItems.MouseDoubleClick += new MouseEventHandler(listViewItems_MouseDoubleClick);
			this.listViewItems.KeyDown += new KeyEventHandler(listViewItems_KeyDown);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "AudioFile16.png");
			this.imageList1.Images.SetKeyName(1, "ListAudioFile16.png");
			this.imageList1.Images.SetKeyName(2, "ListVideoFile16.png");
			// 
			// labelBorder
			// 
			this.labelBorder.BorderStyle = BorderStyle.Fixed3D;
			this.labelBorder.Dock = DockStyle.Fill;
			this.labelBorder.Location = new System.Drawing.Point(0, 0);
			this.labelBorder.Name = "labelBorder";
			this.labelBorder.Size = new System.Drawing.Size(504, 458);
			this.labelBorder.TabIndex = 1;
			// 
			// labelNoItems
			// 
			this.labelNoItems.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.labelNoItems.BackColor = SystemColors.Window;
			this.labelNoItems.Location = new System.Drawing.Point(1, 1);
			this.labelNoItems.Name = "labelNoItems";
			this.labelNoItems.Size = new System.Drawing.Size(502, 458);
			this.labelNoItems.TabIndex = 2;
			this.labelNoItems.Text = "There are no files in the playlist.\r\nYou can double-click here to add files...";
			this.labelNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNoItems.MouseDoubleClick += new MouseEventHandler(labelNoItems_MouseDoubleClick);
			// 
			// ViewPlaylist
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelNoItems);
			this.Controls.Add(this.listViewItems);
			this.Controls.Add(this.labelBorder);
			this.Name = "ViewPlaylist";
			this.Size = new System.Drawing.Size(504, 458);
			this.ResumeLayout(false);
		}
		#endregion

		private void listViewItems_ItemOrderChanged(object sender, EventArgs e)
		{
			this.UpdateList();
		}

		private void listViewItems_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click behaves like Return on the current selection.
			listViewItems_KeyDown(sender, new KeyEventArgs(Keys.Return));
		}

		private void listViewItems_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Return acts only when exactly one row is highlighted; it makes that row current
				// and raises SelectedIndexChanged with null arguments.
				if (listViewItems.SelectedIndices.Count != 1) return;
				listViewItems.SelectedIndex = listViewItems.SelectedIndices[0];
				if (null != SelectedIndexChanged) this.SelectedIndexChanged(this, null);
			}
			else if (e.KeyCode == Keys.Delete)
			{
				this.RemoveSelectedItems();
			}
			else if (e.KeyCode == Keys.A && e.Control && !e.Alt && !e.Shift)
			{
				// Ctrl+A highlights every row, with updates suspended so the list redraws only
				// once.
				this.listViewItems.BeginUpdate();
				for (int i = 0; i < this.listViewItems.Items.Count; i++)
					this.listViewItems.SelectedIndices.Add(i);
				this.listViewItems.EndUpdate();
			}
		}

		private void listViewItems_SizeChanged(object sender, EventArgs e)
		{
			// Sets the fill position one above the top row, so the next tick raises it to the top
			// and rescans the visible rows, of which there may now be more.
			if (null != listViewItems.TopItem) m_nUpdateItem = listViewItems.TopItem.Index - 1;
		}

		private void labelNoItems_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only the empty-list label raises this; the list itself never asks for files.
			if (null != RequestAddFiles) this.RequestAddFiles(this, null);
		}

		/// <summary>
		/// Row data kept in each ListViewItem's Tag; the tag strings stay empty until
		/// LoadExtendedInfo has read the file.
		/// </summary>
		private class ItemInfo
		{
			public ItemTypes Type { get { return m_eType; } }
			public string Name { get { return m_strName; } }
			public string FullPath { get { return m_strFullPath; } }
			public string FileSize { get { return m_strFileSize; } }
			public string Artist { get { return m_sArtist; } }
			public string Title { get { return m_sTitle; } }
			public string Album { get { return m_sAlbum; } }
			public string Duration { get { return m_sDuration; } }
			public string Track { get { return m_sTrack; } }
			public string Genre { get { return m_sGenre; } }
			public string Year { get { return m_sYear; } }

			private IO.Info.Extended.ExtenderInfoReader.AsyncInfo m_oAsyncInfo = new SE.IO.Info.Extended.ExtenderInfoReader.AsyncInfo();
			private ItemTypes m_eType = ItemTypes.Audio;
			private string m_strName = "";
			private string m_strFullPath = "";
			private string m_strFileSize = "";
			private string m_sArtist = "";
			private string m_sTitle = "";
			private string m_sAlbum = "";
			private string m_sDuration = "";
			private string m_sTrack = "";
			private string m_sGenre = "";
			private string m_sYear = "";
			/// <summary>
			/// Set once reading gets past Open, even if reading then throws, so a file that opened
			/// is read at most once.
			/// </summary>
			private bool m_bInfoLoaded = false;

			public ItemInfo(string strFullPath, string strFileSize)
			{
				m_strName = Path.GetFileName(strFullPath);
				m_strFullPath = strFullPath;
				m_strFileSize = strFileSize;

				//get media type by file extension (more faster)
				string strExt = Path.GetExtension(strFullPath).ToLower();
				// The extension is lowercased first, so .MP3 and .mp3 both count as audio;
				// anything not listed as audio or Flash is treated as video.
				if (("*.cda;*.wav;*.mp3;*.mid;*.midi;*.rmi;*.mpa;*.wma;*.wax;*.aif;*.aiff;*.aifc;*.aic;".IndexOf("*" + strExt + ";") >= 0))
					m_eType = ItemTypes.Audio;
				else if (("*.swf;*.flv;".IndexOf("*" + strExt + ";") >= 0))
					m_eType = ItemTypes.Flash;
				else
					m_eType = ItemTypes.Video;
			}

			/// <summary>
			/// Returns false only when Open fails, which makes the timer retry the row; an
			/// exception while reading is swallowed and counts as loaded, keeping whatever tags
			/// were set before it.
			/// </summary>
			public bool LoadExtendedInfo()
			{
				if (m_bInfoLoaded) return true;

				try
				{
					if (!m_oAsyncInfo.Open(m_strFullPath)) return false;
					SE.IO.Info.FileInformation info = m_oAsyncInfo.GetInfo();
					// When there is no info, the caller treats the row as done, but the loaded
					// flag stays unset, so a later call reads the file again.
					if (null == info) return true;
					// Each value name is tested by case-insensitive containment in the order
					// below, and the first match wins: "Album Artist" contains "Artist", so it
					// lands in the artist field, and later matches overwrite earlier ones.
					for (int i = 0; i < info.Count; i++)
						for (int j = 0; j < info[i].Count; j++)
						{
							string sValueName = info[i][j].Name;
							if (sValueName.IndexOf("Artist", StringComparison.InvariantCultureIgnoreCase) >= 0) m_sArtist = info[i][j].Value;
							else if (sValueName.IndexOf("Album", StringComparison.InvariantCultureIgnoreCase) >= 0) m_sAlbum = info[i][j].Value;
							else if (sValueName.IndexOf("Title", StringComparison.InvariantCultureIgnoreCase) >= 0) m_sTitle = info[i][j].Value;
							else if (sValueName.IndexOf("Duration", StringComparison.InvariantCultureIgnoreCase) >= 0) m_sDuration = info[i][j].Value;
							else if (sValueName.IndexOf("Track", StringComparison.InvariantCultureIgnoreCase) >= 0) m_sTrack = info[i][j].Value;
							else if (sValueName.IndexOf("Genre", StringComparison.InvariantCultureIgnoreCase) >= 0 || sValueName.IndexOf("Category", StringComparison.InvariantCultureIgnoreCase) >= 0)
							{
								// Genre keeps the first non-empty value found under a name
								// containing either Genre or Category.
								if (m_sGenre.Length < 1 && info[i][j].Value.Length > 0) m_sGenre = info[i][j].Value;
							}
							else if (sValueName.IndexOf("Year", StringComparison.InvariantCultureIgnoreCase) >= 0) m_sYear = info[i][j].Value;
						}
				}
				catch {}

				m_bInfoLoaded = true;
				return true;
			}
		}

		/// <summary>
		/// Audio rows get list icon 1; Video and Flash rows share icon 2.
		/// </summary>
		private enum ItemTypes { Audio = 1, Video, Flash }

		public int SelectedIndex
		{
			// Passes straight to the list; setting it raises no SelectedIndexChanged, whereas
			// SelectByIndex does.
			get { return listViewItems.SelectedIndex; }
			set { listViewItems.SelectedIndex = value; }
		}

		public void OptionsLoad(Classes.Options oOptions)
		{
			// Defaults to showing numbers when the option is absent.
			m_bPlaylistShowNumbers = oOptions.GetValueBool("Playlist-ShowNumbers", true);
			this.UpdateList();
		}

		public int GetItemCount()
		{
			return listViewItems.Items.Count;
		}

		public string GetItemAt(int nIndex)
		{
			// Indexes out of range and rows without an ItemInfo tag give an empty string instead
			// of throwing.
			if (nIndex < 0 || nIndex >= listViewItems.Items.Count) return "";
			if (listViewItems.Items[nIndex].Tag == null || listViewItems.Items[nIndex].Tag.GetType() != typeof(ItemInfo)) return "";
			return ((ItemInfo)listViewItems.Items[nIndex].Tag).FullPath;
		}

		public string GetFocusedItem()
		{
			// With nothing highlighted, this falls back to the list's current index; otherwise it
			// prefers the focused highlighted row, then the first highlighted one.
			if (listViewItems.SelectedIndices.Count < 1) return this.GetItemAt(listViewItems.SelectedIndex);

			// try to get first focused item
			for (int i = 0; i < listViewItems.SelectedItems.Count; i++)
			{
				if (listViewItems.SelectedItems[i].Focused)
				{
					if (listViewItems.SelectedItems[i].Tag != null && listViewItems.SelectedItems[i].Tag.GetType() == typeof(ItemInfo))
						return ((ItemInfo)listViewItems.SelectedItems[i].Tag).FullPath;
				}
			}

			if (listViewItems.SelectedItems[0].Tag != null && listViewItems.SelectedItems[0].Tag.GetType() == typeof(ItemInfo))
				return ((ItemInfo)listViewItems.SelectedItems[0].Tag).FullPath;
			return "";
		}

		public List<string> GetAllItems()
		{
			List<string> arrPlaylist = new List<string>();
			for (int i = 0; i < listViewItems.Items.Count; i++)
			{
				// Rows without an ItemInfo tag are skipped, so positions in the result can differ
				// from row indexes.
				if (listViewItems.Items[i].Tag == null || listViewItems.Items[i].Tag.GetType() != typeof(ItemInfo)) continue;
				arrPlaylist.Add(((ItemInfo)listViewItems.Items[i].Tag).FullPath);
			}
			return arrPlaylist;
		}

		public ListView GetListView()
		{
			// Callers get the live control, so changes they make bypass this class's numbering and
			// the empty-list label.
			return this.listViewItems;
		}

		public void RemoveSelectedItems()
		{
			// remove all selected items
			List<int> arrRemoved = new List<int>();
			int nFocusedItem = listViewItems.SelectedIndex;
			bool bRemovedFocused = false;
			this.listViewItems.BeginUpdate();
			int[] items = new int[this.listViewItems.SelectedIndices.Count];
			// The indexes are copied first because removing rows changes SelectedIndices while the
			// loop runs.
			this.listViewItems.SelectedIndices.CopyTo(items, 0);
			arrRemoved.AddRange(items);
			for (int i = 0; i < items.Length; i++)
			{
				if (items[i] == nFocusedItem) bRemovedFocused = true;
			}
			// Removing from the highest index down keeps the lower indexes valid: with {2, 5}, row
			// 5 goes first, whereas removing 2 first would make the old row 6 the new row 5.
			arrRemoved.Sort(); // IMPORTANT!
			for (int i = arrRemoved.Count - 1; i >= 0; i--)
				this.listViewItems.Items.RemoveAt(arrRemoved[i]);
			this.listViewItems.EndUpdate();

			// When the current row was among those removed, the index the list then reports is
			// clamped to the last row, so with 3 rows left an index of 4 becomes 2 and an empty
			// list gives -1. Listeners are then notified.
			if (bRemovedFocused)
			{
				int nSelectIndex = this.listViewItems.SelectedIndex;
				if (nSelectIndex >= this.listViewItems.Items.Count) nSelectIndex = this.listViewItems.Items.Count - 1;
				this.listViewItems.SelectedIndex = nSelectIndex;
				if (null != SelectedIndexChanged) this.SelectedIndexChanged(this, null);
			}

			UpdateList();
			ShowNoItemsMessage();
		}

		public void RemoveAllItems()
		{
			this.listViewItems.BeginUpdate();
			listViewItems.Items.Clear();
			listViewItems.Groups.Clear();
			listViewItems.SelectedIndex = -1;
			this.listViewItems.EndUpdate();
			m_oGroups.Clear();
			// Raised even when no row was current.
			if (null != SelectedIndexChanged) this.SelectedIndexChanged(this, null);
			ShowNoItemsMessage();
		}

		public int FindItem(string strPath)
		{
			for (int i = 0; i < listViewItems.Items.Count; i++)
			{
				if (listViewItems.Items[i].Tag == null || listViewItems.Items[i].Tag.GetType() != typeof(ItemInfo)) continue;
				// Compares paths ignoring case and returns the first match.
				if (String.Compare(((ItemInfo)listViewItems.Items[i].Tag).FullPath, strPath, true) == 0) return i;
			}
			return -1;
		}

		public void SetItems(List<string> arrFilePaths, bool bClearPlaylist)
		{
			this.listViewItems.BeginUpdate();
			// When not cleared, new rows are appended and their numbering continues from the
			// existing count.
			if (bClearPlaylist)
			{
				listViewItems.Items.Clear();
				listViewItems.Groups.Clear();
				m_oGroups.Clear();
			}
			AddItems(arrFilePaths);
			ShowNoItemsMessage();
			this.listViewItems.EndUpdate();
		}

		public void SelectFirst()
		{
			// Makes row 0 current when a non-empty list has no current row or the current index
			// lies past the end.
			if ((this.listViewItems.Items.Count > 0 && this.listViewItems.SelectedIndex < 0) || listViewItems.SelectedIndex >= listViewItems.Items.Count)
			{
				listViewItems.SelectedIndex = 0;
				if (null != SelectedIndexChanged) this.SelectedIndexChanged(this, null);
			}
		}

		public void SelectByIndex(int nIndex)
		{
			if (this.listViewItems.Items.Count > 0 && nIndex >= 0 && nIndex < this.listViewItems.Items.Count)
			{
				listViewItems.SelectedIndex = nIndex;
				if (null != SelectedIndexChanged) this.SelectedIndexChanged(this, null);
			}
		}

		/// <summary>
		/// Both events are raised with null EventArgs.
		/// </summary>
		public event EventHandler SelectedIndexChanged = null;
		public event EventHandler RequestAddFiles = null;

		public void EnsureVisible(int nIndex)
		{
			// A negative index means scroll to the current row, and nothing happens if there is
			// none.
			if (nIndex < 0) nIndex = listViewItems.SelectedIndex;
			if (nIndex < 0) return;
			listViewItems.EnsureVisible(nIndex);
		}

		private void AddItems(List<string> arrFilePaths)
		{
			// Null or empty input returns before the timer and fill position are touched.
			if (arrFilePaths == null || arrFilePaths.Count < 1) return;

			// The timer is paused for the batch and restarted afterward, with the fill position
			// reset so the next tick begins at the top visible row.
			m_oTimerUpdateInfo.Enabled = false;

			for (int i = 0; i < arrFilePaths.Count; i++)
			{
				try
				{
					FileInfo oFile = new FileInfo(arrFilePaths[i]);
					// Missing files are skipped, and paths that FileInfo rejects are dropped
					// silently by the catch below.
					if (oFile == null || !oFile.Exists) continue;
					ItemInfo oItemInfo = new ItemInfo(arrFilePaths[i], GetFileSize(oFile.Length));
					ListViewItem oItem = new ListViewItem();
					oItem.Tag = oItemInfo;
					if (oItemInfo.Type == ItemTypes.Audio)
						oItem.ImageIndex = 1;
					else oItem.ImageIndex = 2;
					// Numbers come from the current row count, so with 3 rows already present the
					// next one is "4. name".
					if (m_bPlaylistShowNumbers) oItem.Text = (listViewItems.Items.Count + 1).ToString() + ". " + oItemInfo.Name;
					else oItem.Text = oItemInfo.Name;
					listViewItems.Items.Add(oItem);
				}
				catch {}
			}
			m_nUpdateItem = -1;

			m_oTimerUpdateInfo.Enabled = true;
		}

		private void AddColumn(string sName, int nSize)
		{
			ColumnHeader oHeader = new System.Windows.Forms.ColumnHeader();
			oHeader.Text = sName;
			oHeader.Width = nSize;
			listViewItems.Columns.Add(oHeader);
		}

		private void UpdateList()
		{
			this.listViewItems.BeginUpdate();
			for (int i = 0; i < this.listViewItems.Items.Count; i++)
			{
				ListViewItem oItem = this.listViewItems.Items[i];
				if (oItem.Tag == null || oItem.Tag.GetType() != typeof(ItemInfo)) continue;
				ItemInfo oItemInfo = oItem.Tag as ItemInfo;
				if (m_bPlaylistShowNumbers) oItem.Text = (i + 1).ToString() + ". " + oItemInfo.Name;
				else oItem.Text = oItemInfo.Name;
				if (oItem.SubItems.Count > 1) oItem.SubItems[1].Text = oItemInfo.FileSize;
			}
			this.listViewItems.EndUpdate();
		}

		private bool UpdateItemExtendedInfo(int nIndex)
		{
			try
			{
				ListViewItem oItem = this.listViewItems.Items[nIndex];
				// A row is complete once it has one subitem per column; foreign tags also count as
				// done, so the timer never stalls on them.
				if (oItem.Tag == null || oItem.Tag.GetType() != typeof(ItemInfo) || oItem.SubItems.Count == this.listViewItems.Columns.Count) return true;
				ItemInfo m_oItem = (ItemInfo)oItem.Tag;
				if (!m_oItem.LoadExtendedInfo()) return false;
				// Starts at column 1 because column 0 is the row text; one subitem is added per
				// matched header in column order, so the 9 columns yield 9 subitems and the
				// completion check above then succeeds.
				for (int j = 1; j < this.listViewItems.Columns.Count; j++)
				{
					string sColumn = this.listViewItems.Columns[j].Text;
					if (String.Compare(sColumn, "Size", true) == 0) oItem.SubItems.Add(m_oItem.FileSize);
					else if (String.Compare(sColumn, "Artist", true) == 0) oItem.SubItems.Add(m_oItem.Artist);
					else if (String.Compare(sColumn, "Title", true) == 0) oItem.SubItems.Add(m_oItem.Title);
					else if (String.Compare(sColumn, "Album", true) == 0) oItem.SubItems.Add(m_oItem.Album);
					else if (String.Compare(sColumn, "Duration", true) == 0) oItem.SubItems.Add(m_oItem.Duration);
					else if (String.Compare(sColumn, "Track", true) == 0) oItem.SubItems.Add(m_oItem.Track);
					else if (String.Compare(sColumn, "Genre", true) == 0) oItem.SubItems.Add(m_oItem.Genre);
					else if (String.Compare(sColumn, "Year", true) == 0) oItem.SubItems.Add(m_oItem.Year);
				}
				return true;
			}
			catch {}
			// Any exception here reports failure, so the timer retries the same row.
			return false;
		}

		private string GetFileSize(long nFileSize)
		{
			// Uses 1024-based thresholds and invariant formatting, so the decimal point is always
			// a dot: 1536 gives "1.50 Kb" and 3145728 gives "3.00 Mb".
			if (nFileSize < 1024)
				return nFileSize.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " Bytes";
			else if (nFileSize < (1024 * 1024))
				return ((double)nFileSize / 1024).ToString("0.00", System.Globalization.NumberFormatInfo.InvariantInfo) + " Kb";
			else
				return ((double)nFileSize / 1048576).ToString("0.00", System.Globalization.NumberFormatInfo.InvariantInfo) + " Mb";
		}

		private void ShowNoItemsMessage()
		{
			// The label covers the list only while there are no rows.
			this.labelNoItems.Visible = this.listViewItems.Items.Count < 1;
		}

	}
}
