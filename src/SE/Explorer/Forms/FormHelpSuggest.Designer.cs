namespace SE.Explorer.Forms
{
	partial class FormHelpSuggest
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelPanel1HelpTop = new System.Windows.Forms.Label();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.labelHeaderSeparator1 = new System.Windows.Forms.Label();
			this.labelHeaderInfo = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelPanel1TextInfo = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelPanel2Result = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.labelPanel2Status = new System.Windows.Forms.Label();
			this.panelFooter = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonSend = new System.Windows.Forms.Button();
			this.labelFooterSeparator1 = new System.Windows.Forms.Label();
			this.panelContent = new System.Windows.Forms.Panel();
			this.panelHeader.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelPanel1HelpTop
			// 
			this.labelPanel1HelpTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelPanel1HelpTop.AutoSize = true;
			this.labelPanel1HelpTop.Location = new System.Drawing.Point(6, 10);
			this.labelPanel1HelpTop.Name = "labelPanel1HelpTop";
			this.labelPanel1HelpTop.Size = new System.Drawing.Size(391, 26);
			this.labelPanel1HelpTop.TabIndex = 0;
			this.labelPanel1HelpTop.Text = "Here you can report about problems and give us your comments and suggestions.\r\nWe value your feedback because it helps us to create our products better.";
			// 
			// textBoxText
			// 
			this.textBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxText.HideSelection = false;
			this.textBoxText.Location = new System.Drawing.Point(8, 39);
			this.textBoxText.Multiline = true;
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxText.Size = new System.Drawing.Size(401, 131);
			this.textBoxText.TabIndex = 1;
			this.textBoxText.TextChanged += new System.EventHandler(this.textBoxText_TextChanged);
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.White;
			this.panelHeader.Controls.Add(this.labelHeaderSeparator1);
			this.panelHeader.Controls.Add(this.labelHeaderInfo);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(416, 34);
			this.panelHeader.TabIndex = 0;
			// 
			// labelHeaderSeparator1
			// 
			this.labelHeaderSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelHeaderSeparator1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelHeaderSeparator1.Location = new System.Drawing.Point(0, 32);
			this.labelHeaderSeparator1.Name = "labelHeaderSeparator1";
			this.labelHeaderSeparator1.Size = new System.Drawing.Size(416, 2);
			this.labelHeaderSeparator1.TabIndex = 5;
			// 
			// labelHeaderInfo
			// 
			this.labelHeaderInfo.AutoSize = true;
			this.labelHeaderInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelHeaderInfo.Location = new System.Drawing.Point(6, 9);
			this.labelHeaderInfo.Name = "labelHeaderInfo";
			this.labelHeaderInfo.Size = new System.Drawing.Size(298, 13);
			this.labelHeaderInfo.TabIndex = 0;
			this.labelHeaderInfo.Text = "Suggest feature or send comments to vendor.example";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelPanel1TextInfo);
			this.panel1.Controls.Add(this.labelPanel1HelpTop);
			this.panel1.Controls.Add(this.textBoxText);
			this.panel1.Location = new System.Drawing.Point(248, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(416, 196);
			this.panel1.TabIndex = 0;
			// 
			// labelPanel1TextInfo
			// 
			this.labelPanel1TextInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelPanel1TextInfo.AutoSize = true;
			this.labelPanel1TextInfo.Location = new System.Drawing.Point(6, 173);
			this.labelPanel1TextInfo.Name = "labelPanel1TextInfo";
			this.labelPanel1TextInfo.Size = new System.Drawing.Size(136, 13);
			this.labelPanel1TextInfo.TabIndex = 2;
			this.labelPanel1TextInfo.Text = "Message length:  0 of 2000";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.labelPanel2Result);
			this.panel2.Controls.Add(this.progressBar1);
			this.panel2.Controls.Add(this.labelPanel2Status);
			this.panel2.Location = new System.Drawing.Point(15, 39);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(215, 143);
			this.panel2.TabIndex = 0;
			// 
			// labelPanel2Result
			// 
			this.labelPanel2Result.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelPanel2Result.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelPanel2Result.Location = new System.Drawing.Point(6, 78);
			this.labelPanel2Result.Name = "labelPanel2Result";
			this.labelPanel2Result.Size = new System.Drawing.Size(201, 48);
			this.labelPanel2Result.TabIndex = 2;
			this.labelPanel2Result.Text = "Message successfully sent. Thank you for your help";
			this.labelPanel2Result.Visible = false;
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(9, 77);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(198, 18);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.TabIndex = 1;
			// 
			// labelPanel2Status
			// 
			this.labelPanel2Status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelPanel2Status.AutoSize = true;
			this.labelPanel2Status.Location = new System.Drawing.Point(6, 61);
			this.labelPanel2Status.Name = "labelPanel2Status";
			this.labelPanel2Status.Size = new System.Drawing.Size(189, 13);
			this.labelPanel2Status.TabIndex = 0;
			this.labelPanel2Status.Text = "Connecting to vendor.example server...";
			// 
			// panelFooter
			// 
			this.panelFooter.Controls.Add(this.buttonClose);
			this.panelFooter.Controls.Add(this.buttonSend);
			this.panelFooter.Controls.Add(this.labelFooterSeparator1);
			this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFooter.Location = new System.Drawing.Point(0, 227);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new System.Drawing.Size(416, 40);
			this.panelFooter.TabIndex = 2;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(334, 10);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSend
			// 
			this.buttonSend.Location = new System.Drawing.Point(253, 10);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(75, 23);
			this.buttonSend.TabIndex = 1;
			this.buttonSend.Text = "Send >";
			this.buttonSend.UseVisualStyleBackColor = true;
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// labelFooterSeparator1
			// 
			this.labelFooterSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFooterSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFooterSeparator1.Location = new System.Drawing.Point(0, 0);
			this.labelFooterSeparator1.Name = "labelFooterSeparator1";
			this.labelFooterSeparator1.Size = new System.Drawing.Size(416, 2);
			this.labelFooterSeparator1.TabIndex = 0;
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.panel2);
			this.panelContent.Controls.Add(this.panel1);
			this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(0, 34);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(416, 193);
			this.panelContent.TabIndex = 1;
			// 
			// FormHelpSuggest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(416, 267);
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.panelHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormHelpSuggest";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Request Feature";
			this.Load += new System.EventHandler(this.FormHelpSuggest_Load);
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panelFooter.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label labelPanel1HelpTop;
		private System.Windows.Forms.TextBox textBoxText;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.Label labelHeaderInfo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelPanel1TextInfo;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelPanel2Status;
		private System.Windows.Forms.Label labelPanel2Result;
		private System.Windows.Forms.Label labelHeaderSeparator1;
		private System.Windows.Forms.Panel panelFooter;
		private System.Windows.Forms.Label labelFooterSeparator1;
		private System.Windows.Forms.Panel panelContent;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonSend;
	}
}
