namespace SE.Explorer.Tabs.Tasks.FileTasks
{
	partial class TaskViewFileOperationCompleted
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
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
			this.labelResult = new System.Windows.Forms.Label();
			this.labelSource = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelResult
			// 
			this.labelResult.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) );
			this.labelResult.AutoEllipsis = true;
			this.labelResult.Location = new System.Drawing.Point( 3, 19 );
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size( 553, 14 );
			this.labelResult.TabIndex = 7;
			// 
			// labelSource
			// 
			this.labelSource.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) );
			this.labelSource.AutoEllipsis = true;
			this.labelSource.Location = new System.Drawing.Point( 3, 2 );
			this.labelSource.Name = "labelSource";
			this.labelSource.Size = new System.Drawing.Size( 553, 14 );
			this.labelSource.TabIndex = 6;
			// 
			// TaskViewFileOperationCompleted
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.labelResult );
			this.Controls.Add( this.labelSource );
			this.MinimumSize = new System.Drawing.Size( 100, 35 );
			this.Name = "TaskViewFileOperationCompleted";
			this.Size = new System.Drawing.Size( 559, 35 );
			this.Load += new System.EventHandler( this.TaskViewFileOperationCompleted_Load );
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.Label labelSource;

		#region Members
		private System.Drawing.Color c_oColorSuccess = System.Drawing.Color.FromArgb( 215, 255, 215 );
		private System.Drawing.Color c_oColorFail = System.Drawing.Color.FromArgb( 255, 215, 215 );
		#endregion
	}
}
