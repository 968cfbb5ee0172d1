using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SE.Explorer.Classes;

namespace SE.Explorer.Tabs.View.Mime
{
	public class ViewMime : ExplorerWindowFileViewBase
	{
		private string m_strTemporaryName = "";

		private string m_strTemporaryFolder = "";

		private string m_strTemporaryFile = "";

		public ViewMime()
		{
			InitializeComponent();
		}

		public override bool Open(string strFullName)
		{
			try
			{
				DeleteTemporaryFiles();

				base.Open(strFullName);

				m_strTemporaryName = System.IO.Path.GetFileName(strFullName);
				if (!CreateTemporaryFiles(strFullName)) return false;

				toolStatusValue1.Text = strFullName;

				viewContent1.Open(m_strTemporaryFile, m_strTemporaryFolder);

				return true;
			}
			catch
			{
			}
			return false;
		}

		public override bool Close()
		{
			DeleteTemporaryFiles();

			return (base.Close());
		}

		private bool CreateTemporaryFiles(string strFullName)
		{
			if ((null == m_strTemporaryName) || (m_strTemporaryName.Length < 1)) return false;

			try
			{
				if (!(System.IO.Directory.Exists(Common.TemporaryPathMime))) System.IO.Directory.CreateDirectory(Common.TemporaryPathMime);

				m_strTemporaryFolder = System.IO.Path.Combine(Common.TemporaryPathMime, m_strTemporaryName);
				System.IO.Directory.CreateDirectory(m_strTemporaryFolder);
				if (!(System.IO.Directory.Exists(m_strTemporaryFolder))) return false;

				if (!(System.IO.File.Exists(strFullName))) return false;
				m_strTemporaryFile = System.IO.Path.Combine(m_strTemporaryFolder, "message-" + System.DateTime.Now.Ticks.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + ".mht");
				System.IO.File.Copy(strFullName, m_strTemporaryFile);

				return true;
			}
			catch
			{
			}
			return false;
		}

		private void DeleteTemporaryFiles()
		{
			try
			{
				if ((null == m_strTemporaryFolder) || (m_strTemporaryFolder.Length < 1)) return;

				if (System.IO.Directory.Exists(m_strTemporaryFolder)) System.IO.Directory.Delete(m_strTemporaryFolder, true);
				if (!(System.IO.Directory.Exists(m_strTemporaryFolder)))
				{
					m_strTemporaryName = "";
					m_strTemporaryFile = "";
					m_strTemporaryFolder = "";
				}
			}
			catch
			{
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);

			DeleteTemporaryFiles();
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
			this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
			this.toolStatusValue1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.viewContent1 = new SE.Explorer.Tabs.View.Mime.Views.ViewContent();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStatusValue1
			// 
			this.toolStatusValue1.Name = "toolStatusValue1";
			this.toolStatusValue1.Size = new System.Drawing.Size(533, 17);
			this.toolStatusValue1.Spring = true;
			this.toolStatusValue1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStatusValue1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 491);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(579, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 8;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// viewContent1
			// 
			this.viewContent1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewContent1.Location = new System.Drawing.Point(0, 0);
			this.viewContent1.Name = "viewContent1";
			this.viewContent1.Size = new System.Drawing.Size(579, 491);
			this.viewContent1.TabIndex = 9;
			// 
			// ViewMime
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.viewContent1);
			this.Controls.Add(this.statusStrip1);
			this.Name = "ViewMime";
			this.Size = new System.Drawing.Size(579, 513);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private SE.Controls.Strips.StatusStripCustom statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStatusValue1;
		private Views.ViewContent viewContent1;
	}
}
