using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Advanced.FolderCompare
{
  partial class FolderCompare
  {
    private System.ComponentModel.IContainer components = null;
    private SE.Controls.Strips.ToolStripCustom toolStrip1;
    private SE.Controls.Strips.StatusStripCustom statusStrip1;

    private ToolStripStatusLabel toolStatusValue1;
    private ToolStripStatusLabel toolStatusValue2;


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
        m_oTitleBitmap.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.toolStrip1 = new SE.Controls.Strips.ToolStripCustom();
      this.toolStripButtonLayout = new System.Windows.Forms.ToolStripSplitButton();
      this.toolStripButtonLayoutVertical = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripButtonLayoutHorizontal = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonPrev = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonCheckFileContent = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
      this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
      this.toolStatusValue1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStatusValue2 = new System.Windows.Forms.ToolStripStatusLabel();
      this.compareResult1 = new SE.Explorer.Tabs.Advanced.FolderCompare.Views.CompareResult();
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      this.labelEqualContent = new System.Windows.Forms.Label();
      this.toolStrip1.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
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
            this.toolStripButtonCheckFileContent,
            this.toolStripSeparator3,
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
      this.toolStripButtonLayout.Image = global::SE.Controls.Properties.Resources.SplitterOrientation;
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
      this.toolStripButtonLayoutVertical.Size = new System.Drawing.Size(122, 22);
      this.toolStripButtonLayoutVertical.Text = "Vertical";
      this.toolStripButtonLayoutVertical.Click += new System.EventHandler(this.toolStripButtonLayoutVertical_Click);
      // 
      // toolStripButtonLayoutHorizontal
      // 
      this.toolStripButtonLayoutHorizontal.Name = "toolStripButtonLayoutHorizontal";
      this.toolStripButtonLayoutHorizontal.Size = new System.Drawing.Size(122, 22);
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
      this.toolStripButtonPrev.Image = global::SE.Controls.Properties.Resources.ItemPrevious;
      this.toolStripButtonPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonPrev.Name = "toolStripButtonPrev";
      this.toolStripButtonPrev.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonPrev.Text = "Previous Block";
      this.toolStripButtonPrev.Click += new System.EventHandler(this.toolStripButtonPrev_Click);
      // 
      // toolStripButtonNext
      // 
      this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonNext.Image = global::SE.Controls.Properties.Resources.ItemNext;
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
      // toolStripButtonCheckFileContent
      // 
      this.toolStripButtonCheckFileContent.CheckOnClick = true;
      this.toolStripButtonCheckFileContent.Image = global::SE.Controls.Properties.Resources.CheckBox16;
      this.toolStripButtonCheckFileContent.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonCheckFileContent.Name = "toolStripButtonCheckFileContent";
      this.toolStripButtonCheckFileContent.Size = new System.Drawing.Size(147, 22);
      this.toolStripButtonCheckFileContent.Text = "Compare files by content";
      this.toolStripButtonCheckFileContent.Click += new System.EventHandler(this.toolStripButtonCheckFileContent_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonRefresh
      // 
      this.toolStripButtonRefresh.Image = global::SE.Controls.Properties.Resources.Refresh1;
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
      // compareResult1
      // 
      this.compareResult1.Comparer = null;
      this.compareResult1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.compareResult1.Location = new System.Drawing.Point(0, 25);
      this.compareResult1.Name = "compareResult1";
      this.compareResult1.Size = new System.Drawing.Size(648, 393);
      this.compareResult1.TabIndex = 2;
      this.compareResult1.WindowID = "";
      // 
      // folderBrowserDialog1
      // 
      this.folderBrowserDialog1.Description = "Select folder";
      // 
      // labelEqualContent
      // 
      this.labelEqualContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelEqualContent.BackColor = System.Drawing.SystemColors.Window;
      this.labelEqualContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelEqualContent.Location = new System.Drawing.Point(135, 278);
      this.labelEqualContent.Name = "labelEqualContent";
      this.labelEqualContent.Size = new System.Drawing.Size(330, 75);
      this.labelEqualContent.TabIndex = 3;
      this.labelEqualContent.Text = "Selected folders are identical";
      this.labelEqualContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelEqualContent.Visible = false;
      // 
      // FolderCompare
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelEqualContent);
      this.Controls.Add(this.compareResult1);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.toolStrip1);
      this.Name = "FolderCompare";
      this.Size = new System.Drawing.Size(648, 440);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private ToolStripSplitButton toolStripButtonLayout;
    private ToolStripMenuItem toolStripButtonLayoutVertical;
    private ToolStripMenuItem toolStripButtonLayoutHorizontal;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton toolStripButtonRefresh;
    private ToolStripSeparator toolStripSeparator2;
    private Views.CompareResult compareResult1;
    private FolderBrowserDialog folderBrowserDialog1;
    private ToolStripButton toolStripButtonPrev;
    private ToolStripButton toolStripButtonNext;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton toolStripButtonCheckFileContent;
    private Label labelEqualContent;
  }
}
