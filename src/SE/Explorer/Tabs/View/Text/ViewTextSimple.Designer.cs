using SE.Explorer.Classes;
using SE.Explorer.Controls;
using SE.Controls.Utilities;

namespace SE.Explorer.Tabs.View.Text
{
	partial class ViewTextSimple
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTextSimple));
			this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
			this.toolStatusValue1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripView = new SE.Controls.Strips.ToolStripCustom();
			this.toolComboFont = new System.Windows.Forms.ToolStripComboBox();
			this.toolComboSize = new System.Windows.Forms.ToolStripComboBox();
			this.toolButtonBold = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonWordWrap = new System.Windows.Forms.ToolStripButton();
			this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripViewEncoding = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButtonSearch = new SE.Controls.Strips.ToolStripDropDownButton();
			this.textSearch = new TextSearchDropDown();
			this.textBoxContent = new System.Windows.Forms.TextBox();
			this.labelBorder = new System.Windows.Forms.Label();
			this.statusStrip1.SuspendLayout();
			this.toolStripView.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStatusValue1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 476);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(634, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 5;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStatusValue1
			// 
			this.toolStatusValue1.Name = "toolStatusValue1";
			this.toolStatusValue1.Size = new System.Drawing.Size(619, 17);
			this.toolStatusValue1.Spring = true;
			this.toolStatusValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripView
			// 
			this.toolStripView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolComboFont,
			this.toolComboSize,
			this.toolButtonBold,
			this.toolSeparator1,
			this.toolButtonWordWrap,
			this.toolSeparator2,
			this.toolStripViewEncoding,
			this.toolButtonSearch});
			this.toolStripView.Location = new System.Drawing.Point(0, 0);
			this.toolStripView.Name = "toolStripView";
			this.toolStripView.Size = new System.Drawing.Size(634, 25);
			this.toolStripView.TabIndex = 7;
			this.toolStripView.Text = "toolStrip1";
			// 
			// toolComboFont
			// 
			this.toolComboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolComboFont.Items.AddRange(new object[] {
			"Arial",
			"Courier New",
			"Lucida Console",
			"Microsoft Sans Serif",
			"Tahoma",
			"Times New Roman",
			"Verdana"});
			this.toolComboFont.Name = "toolComboFont";
			this.toolComboFont.Size = new System.Drawing.Size(121, 25);
			this.toolComboFont.SelectedIndexChanged += new System.EventHandler(this.toolComboFont_SelectedIndexChanged);
			// 
			// toolComboSize
			// 
			this.toolComboSize.AutoSize = false;
			this.toolComboSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolComboSize.DropDownWidth = 50;
			this.toolComboSize.Items.AddRange(new object[] {
			"7",
			"8",
			"9",
			"10",
			"11",
			"12",
			"14",
			"16",
			"18",
			"20",
			"22",
			"24",
			"26",
			"28",
			"36",
			"48",
			"72",
			"96"});
			this.toolComboSize.Name = "toolComboSize";
			this.toolComboSize.Size = new System.Drawing.Size(50, 21);
			this.toolComboSize.SelectedIndexChanged += new System.EventHandler(this.toolComboSize_SelectedIndexChanged);
			// 
			// toolButtonBold
			// 
			this.toolButtonBold.CheckOnClick = true;
			this.toolButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonBold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolButtonBold.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonBold.Image")));
			this.toolButtonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonBold.Name = "toolButtonBold";
			this.toolButtonBold.Size = new System.Drawing.Size(23, 22);
			this.toolButtonBold.Text = "B";
			this.toolButtonBold.Click += new System.EventHandler(this.toolButtonBold_Click);
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Name = "toolSeparator1";
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolButtonWordWrap
			// 
			this.toolButtonWordWrap.CheckOnClick = true;
			this.toolButtonWordWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonWordWrap.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonWordWrap.Image")));
			this.toolButtonWordWrap.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonWordWrap.Name = "toolButtonWordWrap";
			this.toolButtonWordWrap.Size = new System.Drawing.Size(66, 22);
			this.toolButtonWordWrap.Text = "Word Wrap";
			this.toolButtonWordWrap.Click += new System.EventHandler(this.toolButtonWordWrap_Click);
			// 
			// toolSeparator2
			// 
			this.toolSeparator2.Name = "toolSeparator2";
			this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripViewEncoding
			// 
			this.toolStripViewEncoding.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripViewEncoding.Image = ((System.Drawing.Image)(resources.GetObject("toolStripViewEncoding.Image")));
			this.toolStripViewEncoding.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripViewEncoding.Name = "toolStripViewEncoding";
			this.toolStripViewEncoding.Size = new System.Drawing.Size(63, 22);
			this.toolStripViewEncoding.Text = "Encoding";
			// 
			// toolButtonSearch
			// 
			this.toolButtonSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolButtonSearch.Control = this.textSearch;
			this.toolButtonSearch.Image = SE.Controls.Properties.Resources.Search;
			this.toolButtonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonSearch.Name = "toolButtonSearch";
			this.toolButtonSearch.Size = new System.Drawing.Size(69, 22);
			this.toolButtonSearch.Text = "Search";
			this.toolButtonSearch.ToolTipText = "Search for specified string in the text";
			this.toolButtonSearch.DropDownOpened += new System.EventHandler(this.toolButtonSearch_Opening);
			// 
			// textSearch
			// 
			this.textSearch.BackColor = System.Drawing.SystemColors.Menu;
			this.textSearch.Location = new System.Drawing.Point(1, 3);
			this.textSearch.MinimumSize = new System.Drawing.Size(240, 133);
			this.textSearch.Name = "textSearch";
			this.textSearch.SearchText = "";
			this.textSearch.Size = new System.Drawing.Size(240, 133);
			this.textSearch.TabIndex = 14;
			// 
			// textBoxContent
			// 
			this.textBoxContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxContent.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxContent.Font = new System.Drawing.Font("Lucida Console", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.textBoxContent.HideSelection = false;
			this.textBoxContent.Location = new System.Drawing.Point(1, 26);
			this.textBoxContent.Multiline = true;
			this.textBoxContent.Name = "textBoxContent";
			this.textBoxContent.ReadOnly = true;
			this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxContent.Size = new System.Drawing.Size(632, 449);
			this.textBoxContent.TabIndex = 8;
			this.textBoxContent.WordWrap = false;
			// 
			// labelBorder
			// 
			this.labelBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelBorder.Location = new System.Drawing.Point(0, 25);
			this.labelBorder.Name = "labelBorder";
			this.labelBorder.Size = new System.Drawing.Size(634, 451);
			this.labelBorder.TabIndex = 18;
			// 
			// ViewTextSimple
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBoxContent);
			this.Controls.Add(this.labelBorder);
			this.Controls.Add(this.toolStripView);
			this.Controls.Add(this.statusStrip1);
			this.Name = "ViewTextSimple";
			this.Size = new System.Drawing.Size(634, 498);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStripView.ResumeLayout(false);
			this.toolStripView.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private SE.Controls.Strips.StatusStripCustom statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue1;
		private SE.Controls.Strips.ToolStripCustom toolStripView;
		private System.Windows.Forms.TextBox textBoxContent;
		private System.Windows.Forms.ToolStripDropDownButton toolStripViewEncoding;
		private System.Windows.Forms.ToolStripComboBox toolComboFont;
		private System.Windows.Forms.ToolStripComboBox toolComboSize;
		private System.Windows.Forms.ToolStripButton toolButtonBold;
		private System.Windows.Forms.ToolStripSeparator toolSeparator1;
		private System.Windows.Forms.ToolStripButton toolButtonWordWrap;
		private System.Windows.Forms.ToolStripSeparator toolSeparator2;
		private SE.Controls.Strips.ToolStripDropDownButton toolButtonSearch;
		private TextSearchDropDown textSearch;
		private System.Windows.Forms.Label labelBorder;
	}
}
