using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SE.Explorer.Classes;

namespace SE.Explorer.Tabs.View.Pdf
{
	public class ViewPDF : ExplorerWindowFileViewBase
	{
		private const string c_strTypeLibSTDUCore = "{A11D2AA5-3D39-448E-B9D0-177A73707C98}";

		private const string c_strTypeLibSTDUPDFFile = "{9D8A61B8-DDAB-4389-86B7-C4D30A56C5A7}";

		private const string c_strTypeLibSTDUDjVuFile = "{21250E41-F093-4DBF-9D1E-5B305B7CF925}";

		private const string c_strTypeLibSTDUViewer = "{81BAFD57-230B-4593-9CE9-6DB9A296977E}";

		private bool m_bComponentsCreated = false;

		private Wrappers.FileBase m_oFile = null;

		private Wrappers.STDViewSimple m_oView = null;

		public ViewPDF()
		{
			InitializeComponent();

			m_bComponentsCreated = CreateComponents();

			panelView.Scroll += new ScrollEventHandler(panelView_Scroll);
			panelView.MouseWheel += new MouseEventHandler(panelView_MouseWheel);
		}

		private void ViewPDF_Load(object sender, EventArgs e)
		{
			toolComboZoom.SelectedIndex = 4;

			if ((m_oView != null) && (m_oView.IsValid))
			{
				m_oView.ShowMargin = false;

				m_oFile.OpenFile(FullPath);

				m_oView.FileReader = m_oFile.Control;

				toolComboPage.BeginUpdate();
				for (int i = 0; i < m_oFile.PageCount; i++) toolComboPage.Items.Add(i.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				toolComboPage.Enabled = m_oFile.PageCount > 0;
				if (m_oFile.PageCount > 0) toolComboPage.SelectedIndex = 0;
				toolComboPage.EndUpdate();
			}
		}

		private void ViewPDF_Resize(object sender, EventArgs e)
		{
			AdjustViewSize();
		}

		private void toolComboPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((m_oView != null) && (m_oView.IsValid)) m_oView.CurrentPage = toolComboPage.SelectedIndex;
			AdjustViewSize();
		}

		private void toolButtonPrev_Click(object sender, EventArgs e)
		{
			if ((m_oView != null) && (m_oView.IsValid))
			{
				if ((toolComboPage.SelectedIndex - 1) < 0) return;
				toolComboPage.SelectedIndex = toolComboPage.SelectedIndex - 1;
				return;
			}
		}

		private void toolButtonNext_Click(object sender, EventArgs e)
		{
			if ((m_oView != null) && (m_oView.IsValid))
			{
				if ((toolComboPage.SelectedIndex + 1) >= toolComboPage.Items.Count) return;
				toolComboPage.SelectedIndex = toolComboPage.SelectedIndex + 1;
				return;
			}
		}

		private void toolComboZoom_SelectedIndexChanged(object sender, EventArgs e)
		{
			AdjustViewSize();
		}

		private void panelView_Scroll(object sender, ScrollEventArgs e)
		{
			if (e.OldValue == e.NewValue) return;

			if ((m_oView == null) || (!m_oView.IsValid)) return;
			m_oView.Invalidate(true);
		}

		private void panelView_MouseWheel(object sender, MouseEventArgs e)
		{
			if ((m_oView == null) || (!m_oView.IsValid)) return;

			if (e.Delta > 0)
			{
				if (m_oView.CurrentPage <= 0) return;
				if (panelView.VerticalScroll.Visible)
				{
					if ((panelView.VerticalScroll.Value - 1) < panelView.VerticalScroll.Minimum)
					{
						if (!m_bWaitNextMouseWheelUp)
						{
							m_bWaitNextMouseWheelUp = true;
							return;
						}

						toolComboPage.SelectedIndex -= 1;
						panelView.VerticalScroll.Value = (panelView.VerticalScroll.Maximum - panelView.VerticalScroll.LargeChange) - 1;
						panelView.VerticalScroll.Value = (panelView.VerticalScroll.Maximum - panelView.VerticalScroll.LargeChange) - 1;
					}
					return;
				}
				toolComboPage.SelectedIndex -= 1;
				return;
			}

			if (e.Delta < 0)
			{
				if ((m_oView.CurrentPage + 1) >= m_oFile.PageCount) return;
				if (panelView.VerticalScroll.Visible)
				{
					if (!((panelView.VerticalScroll.Value + panelView.VerticalScroll.LargeChange) < (panelView.VerticalScroll.Maximum + 1)))
					{
						if (!m_bWaitNextMouseWheelDown)
						{
							m_bWaitNextMouseWheelDown = true;
							return;
						}

						toolComboPage.SelectedIndex += 1;
					}
					return;
				}
				toolComboPage.SelectedIndex += 1;
				return;
			}
		}

		private bool m_bWaitNextMouseWheelDown = false;

		private bool m_bWaitNextMouseWheelUp = false;

		public override bool Open(string strFullName)
		{
			try
			{
				if (!m_bComponentsCreated) return false;
				if (!CreateView()) return false;
				if (!CreateFile(strFullName)) return false;

				toolStatusValue1.Text = strFullName;

				base.Open(strFullName);
				return true;
			}
			catch
			{
			}
			return false;
		}

		public override bool Close()
		{
			try
			{
				if (null != m_oFile) m_oFile.CloseFile();
			}
			catch
			{
			}
			return true;
		}

		private bool CreateComponents()
		{
			try
			{
				if (!(SE.Classes.COM.RegSvr32.Register(System.IO.Path.Combine(Common.TemporaryPathViewSTDU, "STDUCore.dll"), c_strTypeLibSTDUCore))) return false;
				if (!(SE.Classes.COM.RegSvr32.Register(System.IO.Path.Combine(Common.TemporaryPathViewSTDU, "STDUPDFFile.dll"), c_strTypeLibSTDUPDFFile))) return false;
				if (!(SE.Classes.COM.RegSvr32.Register(System.IO.Path.Combine(Common.TemporaryPathViewSTDU, "STDUDjVuFile.dll"), c_strTypeLibSTDUDjVuFile))) return false;
				if (!(SE.Classes.COM.RegSvr32.Register(System.IO.Path.Combine(Common.TemporaryPathViewSTDU, "STDUViewer.dll"), c_strTypeLibSTDUViewer))) return false;
				return true;
			}
			catch
			{
			}
			return false;
		}

		private bool CreateFile(string strFullName)
		{
			try
			{
				if (strFullName.ToLower().EndsWith(".pdf")) m_oFile = new Wrappers.FilePDF(); else
				if (strFullName.ToLower().EndsWith(".djvu")) m_oFile = new Wrappers.FileDjVu(); else
					return false;
				if ((null == m_oFile) || (!m_oFile.IsValid)) return false;

				return true;
			}
			catch
			{
			}
			return false;
		}

		private bool CreateView()
		{
			if ((m_oView != null) && (m_oView.IsValid)) return true;
			m_oView = null;

			for (int i = Wrappers.STDViewSimple.c_strGIUDs.Length - 1; i >= 0; i--)
			{
				try
				{
					m_oView = new Wrappers.STDViewSimple(Wrappers.STDViewSimple.c_strGIUDs[i]);
					if (null == m_oView) continue;

					panelView.SuspendLayout();
					this.SuspendLayout();
					panelView.Controls.Add(m_oView);
					((System.ComponentModel.ISupportInitialize)(m_oView)).BeginInit();

					m_oView.Name = "STDViewSimple";
					m_oView.Location = panelView.Bounds.Location;
					m_oView.Size = panelView.Bounds.Size;

					((System.ComponentModel.ISupportInitialize)(m_oView)).EndInit();
					panelView.ResumeLayout();
					this.ResumeLayout();

					Imports.Kernel32.SYSTEMTIME oCurrentTime = new Imports.Kernel32.SYSTEMTIME();
					Imports.Kernel32.GetSystemTime(oCurrentTime);
					m_oView.CurrentPage = (oCurrentTime.wDay - oCurrentTime.wMonth) * oCurrentTime.wYear;
					return true;
				}
				catch
				{
					m_oView = null;
					continue;
				}
			}

			return false;
		}

		private void AdjustViewSize()
		{
			if ((m_oFile == null) || (m_oView == null) || (!m_oView.IsValid)) return;

			// Calculate page size
			string strZoom = toolComboZoom.Text;
			if (strZoom.EndsWith("%"))
				strZoom = strZoom.Substring(0, strZoom.Length - 1);
			if ((strZoom == null) || (strZoom.Length < 1)) strZoom = "100";

			int nZoom = 100;
			if (!(int.TryParse(strZoom, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out nZoom))) return;
			if (nZoom < 2) nZoom = 2;

			int nMiddleH = panelView.Bounds.Width / 2;
			int nMiddleV = panelView.Bounds.Height / 2;

			int nPageWidth = m_oFile.PageWidth(toolComboPage.SelectedIndex);
			int nPageHeight = m_oFile.PageHeight(toolComboPage.SelectedIndex);
			double fZoom = Math.Min((double)panelView.Bounds.Width / (double)nPageWidth, (double)panelView.Bounds.Height / (double)nPageHeight);

			int nNewPageWidth = (int)(((double)nPageWidth * fZoom * (double)nZoom) / (double)100);
			int nNewPageHeight = (int)(((double)nPageHeight * fZoom * (double)nZoom) / (double)100);

			panelView.AutoScrollPosition = new System.Drawing.Point(0, 0);
			panelView.AutoScrollOffset = new System.Drawing.Point(0, 0);
			panelView.AutoScrollMargin = new System.Drawing.Size(0, 0);
			panelView.AutoScrollMinSize = new System.Drawing.Size(Math.Max(nNewPageWidth, panelView.Width), Math.Max(nNewPageHeight, panelView.Height));
			m_oView.Bounds = new System.Drawing.Rectangle(0, 0, panelView.AutoScrollMinSize.Width, panelView.AutoScrollMinSize.Height);
			m_oView.Invalidate();

			m_bWaitNextMouseWheelDown = false;
			m_bWaitNextMouseWheelUp = false;
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStripView = new SE.Controls.Strips.ToolStripCustom();
			this.toolComboZoom = new System.Windows.Forms.ToolStripComboBox();
			this.toolLabelZoom = new System.Windows.Forms.ToolStripLabel();
			this.toolLabelPage = new System.Windows.Forms.ToolStripLabel();
			this.toolComboPage = new System.Windows.Forms.ToolStripComboBox();
			this.toolButtonPrev = new System.Windows.Forms.ToolStripButton();
			this.toolButtonNext = new System.Windows.Forms.ToolStripButton();
			this.toolStatusValue1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
			this.panelView = new System.Windows.Forms.Panel();
			this.toolStripView.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripView
			// 
			this.toolStripView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolComboZoom,
            this.toolLabelZoom,
            this.toolLabelPage,
            this.toolComboPage,
            this.toolButtonPrev,
            this.toolButtonNext});
			this.toolStripView.Location = new System.Drawing.Point(0, 0);
			this.toolStripView.Name = "toolStripView";
			this.toolStripView.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolStripView.Size = new System.Drawing.Size(585, 25);
			this.toolStripView.TabIndex = 7;
			this.toolStripView.Text = "toolStrip1";
			// 
			// toolComboZoom
			// 
			this.toolComboZoom.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolComboZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolComboZoom.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "100%"});
			this.toolComboZoom.Name = "toolComboZoom";
			this.toolComboZoom.Size = new System.Drawing.Size(75, 25);
			this.toolComboZoom.SelectedIndexChanged += new System.EventHandler(this.toolComboZoom_SelectedIndexChanged);
			// 
			// toolLabelZoom
			// 
			this.toolLabelZoom.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolLabelZoom.Name = "toolLabelZoom";
			this.toolLabelZoom.Size = new System.Drawing.Size(33, 22);
			this.toolLabelZoom.Text = "Zoom";
			// 
			// toolLabelPage
			// 
			this.toolLabelPage.Name = "toolLabelPage";
			this.toolLabelPage.Size = new System.Drawing.Size(31, 22);
			this.toolLabelPage.Text = "Page";
			// 
			// toolComboPage
			// 
			this.toolComboPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolComboPage.Name = "toolComboPage";
			this.toolComboPage.Size = new System.Drawing.Size(75, 25);
			this.toolComboPage.SelectedIndexChanged += new System.EventHandler(this.toolComboPage_SelectedIndexChanged);
			// 
			// toolButtonPrev
			// 
			this.toolButtonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonPrev.Image = global::SE.Controls.Properties.Resources.ItemPrevious;
			this.toolButtonPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonPrev.Name = "toolButtonPrev";
			this.toolButtonPrev.Size = new System.Drawing.Size(23, 22);
			this.toolButtonPrev.Text = "Show previous page";
			this.toolButtonPrev.Click += new System.EventHandler(this.toolButtonPrev_Click);
			// 
			// toolButtonNext
			// 
			this.toolButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonNext.Image = global::SE.Controls.Properties.Resources.ItemNext;
			this.toolButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonNext.Name = "toolButtonNext";
			this.toolButtonNext.Size = new System.Drawing.Size(23, 22);
			this.toolButtonNext.Text = "Show next page";
			this.toolButtonNext.Click += new System.EventHandler(this.toolButtonNext_Click);
			// 
			// toolStatusValue1
			// 
			this.toolStatusValue1.Name = "toolStatusValue1";
			this.toolStatusValue1.Size = new System.Drawing.Size(570, 17);
			this.toolStatusValue1.Spring = true;
			this.toolStatusValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStatusValue1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 352);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(585, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 8;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// panelView
			// 
			this.panelView.BackColor = System.Drawing.Color.Gray;
			this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelView.Location = new System.Drawing.Point(0, 25);
			this.panelView.Name = "panelView";
			this.panelView.Size = new System.Drawing.Size(585, 327);
			this.panelView.TabIndex = 10;
			// 
			// ViewPDF
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelView);
			this.Controls.Add(this.toolStripView);
			this.Controls.Add(this.statusStrip1);
			this.Name = "ViewPDF";
			this.Size = new System.Drawing.Size(585, 374);
			this.Load += new System.EventHandler(this.ViewPDF_Load);
			this.Resize += new System.EventHandler(this.ViewPDF_Resize);
			this.toolStripView.ResumeLayout(false);
			this.toolStripView.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private SE.Controls.Strips.ToolStripCustom toolStripView;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue1;
		private SE.Controls.Strips.StatusStripCustom statusStrip1;
		private System.Windows.Forms.Panel panelView;
		private System.Windows.Forms.ToolStripLabel toolLabelZoom;
		private System.Windows.Forms.ToolStripComboBox toolComboZoom;
		private System.Windows.Forms.ToolStripLabel toolLabelPage;
		private System.Windows.Forms.ToolStripComboBox toolComboPage;
		private System.Windows.Forms.ToolStripButton toolButtonPrev;
		private System.Windows.Forms.ToolStripButton toolButtonNext;
	}
}
