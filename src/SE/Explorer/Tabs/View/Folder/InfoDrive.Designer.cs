namespace SE.Explorer.Tabs.View.Folder
{
	public partial class InfoDrive : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Public Functions

		public new System.Drawing.Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;

				for (int i = 0; i < Controls.Count; i++)
					Controls[i].BackColor = value;
			}
		}

		#endregion

		#region Constructor

		public InfoDrive()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Funcitons

		public void ExecuteSetBackColor(System.Drawing.Color oBackColor)
		{
			for (int i = 0; i < Controls.Count; i++)
			{
				try
				{
					Controls[i].BackColor = oBackColor;
				}
				catch
				{
				}
			}
		}

		public bool ExecuteViewItem(string strFullName)
		{
			try
			{
				string strRoot = System.IO.Path.GetPathRoot(strFullName);
				if (string.IsNullOrEmpty(strRoot))
					return false;

				long nSize = 0, nUsed = 0, nAvail = 0;
				GetDiskSize(strRoot, ref nSize, ref nUsed, ref nAvail);

				textBoxSizeTotal.Text = SE.Classes.Common.FileSizeToLongString(nSize);
				textBoxSizeUsed.Text = SE.Classes.Common.FileSizeToLongString(nUsed);
				textBoxSizeFree.Text = SE.Classes.Common.FileSizeToLongString(nAvail);

				return true;
			}
			catch
			{
			}

			return false;
		}

		#endregion

		#region Private Functions

		private void GetDiskSize(string drive, ref long nSize, ref long nUsed, ref long nAvail)
		{
			System.IO.DriveInfo oDrive = new System.IO.DriveInfo(drive);
			nSize = oDrive.TotalSize;
			nAvail = oDrive.AvailableFreeSpace;
			nUsed = nSize - nAvail;
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.textBoxSizeTotal = new System.Windows.Forms.TextBox();
			this.labelSizeTotal = new System.Windows.Forms.Label();
			this.labelSizeUsed = new System.Windows.Forms.Label();
			this.labelSizeFree = new System.Windows.Forms.Label();
			this.textBoxSizeUsed = new System.Windows.Forms.TextBox();
			this.textBoxSizeFree = new System.Windows.Forms.TextBox();
			this.labelIcon = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textBoxSizeTotal
			// 
			this.textBoxSizeTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSizeTotal.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSizeTotal.Location = new System.Drawing.Point(131, 8);
			this.textBoxSizeTotal.Name = "textBoxSizeTotal";
			this.textBoxSizeTotal.ReadOnly = true;
			this.textBoxSizeTotal.Size = new System.Drawing.Size(211, 13);
			this.textBoxSizeTotal.TabIndex = 13;
			// 
			// labelSizeTotal
			// 
			this.labelSizeTotal.AutoSize = true;
			this.labelSizeTotal.Location = new System.Drawing.Point(50, 8);
			this.labelSizeTotal.Name = "labelSizeTotal";
			this.labelSizeTotal.Size = new System.Drawing.Size(75, 13);
			this.labelSizeTotal.TabIndex = 11;
			this.labelSizeTotal.Text = "Drive capacity";
			// 
			// labelSizeUsed
			// 
			this.labelSizeUsed.AutoSize = true;
			this.labelSizeUsed.Location = new System.Drawing.Point(50, 27);
			this.labelSizeUsed.Name = "labelSizeUsed";
			this.labelSizeUsed.Size = new System.Drawing.Size(64, 13);
			this.labelSizeUsed.TabIndex = 14;
			this.labelSizeUsed.Text = "Used space";
			// 
			// labelSizeFree
			// 
			this.labelSizeFree.AutoSize = true;
			this.labelSizeFree.Location = new System.Drawing.Point(50, 46);
			this.labelSizeFree.Name = "labelSizeFree";
			this.labelSizeFree.Size = new System.Drawing.Size(60, 13);
			this.labelSizeFree.TabIndex = 15;
			this.labelSizeFree.Text = "Free space";
			// 
			// textBoxSizeUsed
			// 
			this.textBoxSizeUsed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSizeUsed.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSizeUsed.Location = new System.Drawing.Point(131, 27);
			this.textBoxSizeUsed.Name = "textBoxSizeUsed";
			this.textBoxSizeUsed.ReadOnly = true;
			this.textBoxSizeUsed.Size = new System.Drawing.Size(211, 13);
			this.textBoxSizeUsed.TabIndex = 16;
			// 
			// textBoxSizeFree
			// 
			this.textBoxSizeFree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSizeFree.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSizeFree.Location = new System.Drawing.Point(131, 46);
			this.textBoxSizeFree.Name = "textBoxSizeFree";
			this.textBoxSizeFree.ReadOnly = true;
			this.textBoxSizeFree.Size = new System.Drawing.Size(211, 13);
			this.textBoxSizeFree.TabIndex = 17;
			// 
			// labelIcon
			// 
			this.labelIcon.Location = new System.Drawing.Point(8, 8);
			this.labelIcon.Name = "labelIcon";
			this.labelIcon.Size = new System.Drawing.Size(32, 32);
			this.labelIcon.TabIndex = 18;
			// 
			// InfoDrive
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelIcon);
			this.Controls.Add(this.textBoxSizeFree);
			this.Controls.Add(this.textBoxSizeUsed);
			this.Controls.Add(this.labelSizeFree);
			this.Controls.Add(this.labelSizeUsed);
			this.Controls.Add(this.textBoxSizeTotal);
			this.Controls.Add(this.labelSizeTotal);
			this.Name = "InfoDrive";
			this.Size = new System.Drawing.Size(345, 68);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox textBoxSizeTotal;
		private System.Windows.Forms.Label labelSizeTotal;
		private System.Windows.Forms.Label labelSizeUsed;
		private System.Windows.Forms.Label labelSizeFree;
		private System.Windows.Forms.TextBox textBoxSizeUsed;
		private System.Windows.Forms.TextBox textBoxSizeFree;
		private System.Windows.Forms.Label labelIcon;
	}
}
