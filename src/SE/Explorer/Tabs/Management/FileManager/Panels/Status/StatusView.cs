/*
 * Status strip for a file panel: the top row shows the current item's label and size, and the
 * bottom row shows the count and total size of all items and of the selected ones. Callers push
 * data through ExecuteRefresh(items, selected), which stores both and redraws both rows. The
 * context menu on the size and info labels changes the shared size unit and redraws from the
 * stored data. Colors come from the global options, and the size unit can be saved and restored
 * through ExecuteOptionsSave and ExecuteOptionsLoad.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SE.Classes;
using SE.Explorer.Classes;
using SE.IO;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.Status
{
	public class StatusView : UserControl
	{
		private Label labelStatusFileSize;
		private Label labelStatusFileName;
		private Label labelStatusSelectionInfo;
		private Label labelStatusTotalInfo;
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuSizeTypes;
		private ToolStripMenuItem contextMenuSizeTypesBytes;
		private ToolStripMenuItem contextMenuSizeTypesKb;
		private ToolStripMenuItem contextMenuSizeTypesMb;

		/// <summary>
		/// Last data passed to ExecuteRefresh; the parameterless refresh redraws from these.
		/// </summary>
		private Items m_oItems = null;
		private ItemBase m_oItemSelected = null;
		/// <summary>
		/// Unit for every size shown; changed by the context menu and persisted as an integer.
		/// </summary>
		private SizeTypes m_eSizeType = SizeTypes.Kb;
		private Color m_oColorFile = Color.Gray;
		private Color m_oColorFileSelected = Color.Violet;
		private Color m_oColorFolder = Color.Black;
		private Color m_oColorFolderSelected = Color.Violet;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Loads the global colors only; with null options the size unit stays at its Kb default.
		/// </summary>
		public StatusView() { InitializeComponent(); ExecuteOptionsLoad(null); }

		/// <summary>
		/// Keeps the size label at its fixed width on the right of the top row and splits the
		/// bottom row in half. With Width 363 and a 116-wide size label, the name label gets 247
		/// and the size label starts at 247. The bottom labels get 181 and 182, the second starting
		/// at 181.
		/// </summary>
		private void StatusView_ClientSizeChanged(object sender, EventArgs e)
		{
			SuspendLayout();
			try {
				Int32 iTotal = labelStatusFileName.Width + labelStatusFileSize.Width;
				Int32 iSelection = labelStatusTotalInfo.Width + labelStatusSelectionInfo.Width;
				// Skips layout while labels or the control are collapsed. ResumeLayout is called
				// here because returning skips the call below.
				if(iTotal<2 || iSelection<2 || Width<2) { ResumeLayout(); return; }

				labelStatusFileName.Width=Width - labelStatusFileSize.Width;
				labelStatusFileSize.Left=labelStatusFileName.Right;
				labelStatusTotalInfo.Width=Width/2;
				labelStatusSelectionInfo.Width=Width - labelStatusTotalInfo.Width;
				labelStatusSelectionInfo.Left=labelStatusTotalInfo.Right;
			}
			catch {}
			ResumeLayout();
		}

		private void contextMenuSizeTypesBytes_Click(object sender, EventArgs e)
			{ m_eSizeType=SizeTypes.Bytes; ExecuteRefresh(); }

		private void contextMenuSizeTypesKb_Click(object sender, EventArgs e)
			{ m_eSizeType=SizeTypes.Kb; ExecuteRefresh(); }

		private void contextMenuSizeTypesMb_Click(object sender, EventArgs e)
			{ m_eSizeType=SizeTypes.Mb; ExecuteRefresh(); }

		/// <summary>
		/// Replaces the stored data before drawing, so the context-menu refresh later shows the
		/// same items.
		/// </summary>
		public void ExecuteRefresh(Items oItems, ItemBase oItemSelected)
		{
			m_oItems=oItems; m_oItemSelected=oItemSelected;
			UpdateItems(); UpdateSelected();
		}

		public void ExecuteRefresh() { UpdateItems(); UpdateSelected(); }

		/// <summary>
		/// Colors are always reset to the global defaults first; only the size unit comes from the
		/// given options, defaulting to "1".
		/// </summary>
		public void ExecuteOptionsLoad(SE.Classes.Options oOptions)
		{
			ExecuteOptionsLoadDefaults();
			if(null != oOptions) m_eSizeType=(SizeTypes)Int32.Parse(oOptions.GetValue("SizeType", "1"), System.Globalization.NumberFormatInfo.InvariantInfo);
		}

		public void ExecuteOptionsLoadDefaults()
		{
			m_oColorFile=SE.Explorer.Classes.Options.Main.ColorFilesNormal; m_oColorFileSelected=SE.Explorer.Classes.Options.Main.ColorFilesSelected;
			m_oColorFolder=SE.Explorer.Classes.Options.Main.ColorFoldersNormal; m_oColorFolderSelected=SE.Explorer.Classes.Options.Main.ColorFoldersSelected;
		}

		public void ExecuteOptionsSave(SE.Classes.Options oOptions)
		{
			// Written with the invariant culture so ExecuteOptionsLoad can parse it back.
			oOptions.SetValue("SizeType", ((int)m_eSizeType).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
		}

		/// <summary>
		/// Counts and sums sizes over all non-null items and separately over the selected ones. If
		/// the loop throws, the catch keeps whatever was summed so far.
		/// </summary>
		private void UpdateItems()
		{
			Int64 iSizeTotal=0, iFileCount=0, iSizeSelection=0, iSelectedCount=0;
			String sPrefix=""; 

			try {
if(null!=m_oItems) {
	for(Int32 i=0; i<m_oItems.Count; ++i) {
		ItemBase oItem=m_oItems[i]; if(null==oItem) continue;
		// A size of -1 leaves the item out of both counts. Any other negative size is counted as
		// its absolute value and adds "~" to both labels. With sizes 100, -1 and -50, the count is
		// 2 and the total is ~150.
		Int64 iSize=oItem.Attributes.Size; if(iSize<0) { if(iSize==-1) continue; iSize=-iSize; sPrefix="~"; }
		++iFileCount; iSizeTotal+=iSize;
		if(!oItem.Attributes.Selected) continue;
		++iSelectedCount; iSizeSelection+=iSize;
	}
} }
			catch {}

			// Each label shows "count : size", for example "2 : ~150" followed by the size text
			// for the current unit.
			labelStatusTotalInfo.Text=iFileCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " : " + sPrefix + SE.Classes.Common.FileSizeToString(iSizeTotal, m_eSizeType, true);
			labelStatusSelectionInfo.Text=iSelectedCount.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " : " + sPrefix + SE.Classes.Common.FileSizeToString(iSizeSelection, m_eSizeType, true);
			labelStatusTotalInfo.ForeColor=m_oColorFile; labelStatusSelectionInfo.ForeColor=m_oColorFileSelected;
		}

		/// <summary>
		/// Shows the selected item's label and size, or empty text when nothing is selected.
		/// </summary>
		private void UpdateSelected()
		{
			String sFileName="", sFileSize="";
			try {
if(null!=m_oItemSelected) {
	sFileName=m_oItemSelected.Names.Label;

	// When there is no size text, a tag for the item type is shown instead. Other item types keep
	// the empty string.
	sFileSize=m_oItemSelected.Attributes.GetSizeString(m_eSizeType, true); if(sFileSize.Length < 1) {
		if(m_oItemSelected.ItemType==ItemTypes.File) sFileSize="<FILE>";
		else if(m_oItemSelected.ItemType==ItemTypes.Folder) sFileSize="<DIR>";
		else if(m_oItemSelected.ItemType==ItemTypes.Drive) sFileSize="<DISK>";
		else if(m_oItemSelected.ItemType==ItemTypes.Network) sFileSize="<NET-PC>"; } }
			}
			catch {}

			labelStatusFileName.Text=sFileName; labelStatusFileSize.Text=sFileSize;
			// Both top-row labels use the normal file color, whatever the item type.
			labelStatusFileName.ForeColor=m_oColorFile; labelStatusFileSize.ForeColor=m_oColorFile;
		}

		protected override void Dispose( bool disposing )
		{
			// The components container owns the context menu, so disposing it also releases the
			// menu.
			if( disposing && components != null ) { components.Dispose(); }
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the four labels and the three-item size-unit menu, wires the click and resize
		/// handlers, and sets the 363×32 starting size that the resize handler then reflows.
		/// </summary>
		private void InitializeComponent() {
this.components = new System.ComponentModel.Container();
this.labelStatusFileSize = new System.Windows.Forms.Label();
this.contextMenuSizeTypes = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
this.contextMenuSizeTypesBytes = new System.Windows.Forms.ToolStripMenuItem();
this.contextMenuSizeTypesKb = new System.Windows.Forms.ToolStripMenuItem();
this.contextMenuSizeTypesMb = new System.Windows.Forms.ToolStripMenuItem();
this.labelStatusFileName = new System.Windows.Forms.Label();
this.labelStatusSelectionInfo = new System.Windows.Forms.Label();
this.labelStatusTotalInfo = new System.Windows.Forms.Label();
this.contextMenuSizeTypes.SuspendLayout();
this.SuspendLayout();
// 
// labelStatusFileSize
// 
this.labelStatusFileSize.AutoEllipsis = true;
this.labelStatusFileSize.BackColor = System.Drawing.SystemColors.Window;
this.labelStatusFileSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this.labelStatusFileSize.ContextMenuStrip = this.contextMenuSizeTypes;
this.labelStatusFileSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
this.labelStatusFileSize.Location = new System.Drawing.Point(247, 0);
this.labelStatusFileSize.Name = "labelStatusFileSize";
this.labelStatusFileSize.Size = new System.Drawing.Size(116, 16);
this.labelStatusFileSize.TabIndex = 15;
this.labelStatusFileSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
// 
// contextMenuSizeTypes
// 
this.contextMenuSizeTypes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.contextMenuSizeTypesBytes,
this.contextMenuSizeTypesKb,
this.contextMenuSizeTypesMb});
this.contextMenuSizeTypes.Name = "contextMenuSizeTypes";
this.contextMenuSizeTypes.Size = new System.Drawing.Size(113, 70);
// 
// contextMenuSizeTypesBytes
// 
this.contextMenuSizeTypesBytes.Name = "contextMenuSizeTypesBytes";
this.contextMenuSizeTypesBytes.Size = new System.Drawing.Size(112, 22);
this.contextMenuSizeTypesBytes.Text = "Bytes";
this.contextMenuSizeTypesBytes.Click += new System.EventHandler(this.contextMenuSizeTypesBytes_Click);
// 
// contextMenuSizeTypesKb
// 
this.contextMenuSizeTypesKb.Name = "contextMenuSizeTypesKb";
this.contextMenuSizeTypesKb.Size = new System.Drawing.Size(112, 22);
this.contextMenuSizeTypesKb.Text = "Kb";
this.contextMenuSizeTypesKb.Click += new System.EventHandler(this.contextMenuSizeTypesKb_Click);
// 
// contextMenuSizeTypesMb
// 
this.contextMenuSizeTypesMb.Name = "contextMenuSizeTypesMb";
this.contextMenuSizeTypesMb.Size = new System.Drawing.Size(112, 22);
this.contextMenuSizeTypesMb.Text = "Mb";
this.contextMenuSizeTypesMb.Click += new System.EventHandler(this.contextMenuSizeTypesMb_Click);
// 
// labelStatusFileName
// 
this.labelStatusFileName.AutoEllipsis = true;
this.labelStatusFileName.BackColor = System.Drawing.SystemColors.Window;
this.labelStatusFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this.labelStatusFileName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
this.labelStatusFileName.Location = new System.Drawing.Point(0, 0);
this.labelStatusFileName.Name = "labelStatusFileName";
this.labelStatusFileName.Size = new System.Drawing.Size(247, 16);
this.labelStatusFileName.TabIndex = 14;
// 
// labelStatusSelectionInfo
// 
this.labelStatusSelectionInfo.AutoEllipsis = true;
this.labelStatusSelectionInfo.BackColor = System.Drawing.SystemColors.Window;
this.labelStatusSelectionInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this.labelStatusSelectionInfo.ContextMenuStrip = this.contextMenuSizeTypes;
this.labelStatusSelectionInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
this.labelStatusSelectionInfo.Location = new System.Drawing.Point(144, 16);
this.labelStatusSelectionInfo.Name = "labelStatusSelectionInfo";
this.labelStatusSelectionInfo.Size = new System.Drawing.Size(145, 16);
this.labelStatusSelectionInfo.TabIndex = 12;
this.labelStatusSelectionInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
// 
// labelStatusTotalInfo
// 
this.labelStatusTotalInfo.AutoEllipsis = true;
this.labelStatusTotalInfo.BackColor = System.Drawing.SystemColors.Window;
this.labelStatusTotalInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
this.labelStatusTotalInfo.ContextMenuStrip = this.contextMenuSizeTypes;
this.labelStatusTotalInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
this.labelStatusTotalInfo.Location = new System.Drawing.Point(0, 16);
this.labelStatusTotalInfo.Name = "labelStatusTotalInfo";
this.labelStatusTotalInfo.Size = new System.Drawing.Size(144, 16);
this.labelStatusTotalInfo.TabIndex = 11;
this.labelStatusTotalInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
// 
// StatusView
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add(this.labelStatusFileSize);
this.Controls.Add(this.labelStatusFileName);
this.Controls.Add(this.labelStatusSelectionInfo);
this.Controls.Add(this.labelStatusTotalInfo);
this.Name = "StatusView";
this.Size = new System.Drawing.Size(363, 32);
this.ClientSizeChanged += new System.EventHandler(this.StatusView_ClientSizeChanged);
this.contextMenuSizeTypes.ResumeLayout(false);
this.ResumeLayout(false);
		}
	}
}
