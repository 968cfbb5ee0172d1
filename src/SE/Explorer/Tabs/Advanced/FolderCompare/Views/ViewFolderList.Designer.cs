using System;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Views
{
	partial class ViewFolderList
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
			this.components = new System.ComponentModel.Container();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.listBoxCompare1 = new SE.Explorer.Tabs.Advanced.FolderCompare.Controls.ListBoxCompare();
			this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom( this.components );
			this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionCompare = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.labelNoFolder1 = new System.Windows.Forms.Label();
			this.contextMenuAction.SuspendLayout();
			this.SuspendLayout();
			// 
			// linkLabel1
			// 
			this.linkLabel1.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkLabel1.AutoEllipsis = true;
			this.linkLabel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.linkLabel1.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabel1.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkLabel1.Location = new System.Drawing.Point( 0, 0 );
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size( 384, 18 );
			this.linkLabel1.TabIndex = 3;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "C:\\Program Files";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel1.UseCompatibleTextRendering = true;
			this.linkLabel1.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			// 
			// listBoxCompare1
			// 
			this.listBoxCompare1.ContextMenuStrip = this.contextMenuAction;
			this.listBoxCompare1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxCompare1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxCompare1.FocusedIndex = -1;
			this.listBoxCompare1.FormattingEnabled = true;
			this.listBoxCompare1.IntegralHeight = false;
			this.listBoxCompare1.ItemHeight = 20;
			this.listBoxCompare1.Location = new System.Drawing.Point( 0, 18 );
			this.listBoxCompare1.Name = "listBoxCompare1";
			this.listBoxCompare1.ShowLineNumbers = true;
			this.listBoxCompare1.ShowScrollVertical = false;
			this.listBoxCompare1.Size = new System.Drawing.Size( 384, 293 );
			this.listBoxCompare1.TabIndex = 4;
			// 
			// contextMenuAction
			// 
			this.contextMenuAction.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionCompare,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView,
            this.contextMenuActionSeparator2,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete} );
			this.contextMenuAction.Name = "contextMenuAction";
			this.contextMenuAction.Size = new System.Drawing.Size( 176, 170 );
			this.contextMenuAction.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuAction_Opening );
			// 
			// contextMenuActionOpen
			// 
			this.contextMenuActionOpen.Name = "contextMenuActionOpen";
			this.contextMenuActionOpen.Size = new System.Drawing.Size( 175, 22 );
			this.contextMenuActionOpen.Text = "Open in File Manager";
			this.contextMenuActionOpen.Click += new System.EventHandler( this.contextMenuActionOpen_Click );
			// 
			// contextMenuActionCompare
			// 
			this.contextMenuActionCompare.Name = "contextMenuActionCompare";
			this.contextMenuActionCompare.Size = new System.Drawing.Size( 175, 22 );
			this.contextMenuActionCompare.Text = "Compare Files";
			this.contextMenuActionCompare.Click += new System.EventHandler( this.contextMenuActionCompare_Click );
			// 
			// contextMenuActionSeparator1
			// 
			this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
			this.contextMenuActionSeparator1.Size = new System.Drawing.Size( 172, 6 );
			// 
			// contextMenuActionView
			// 
			this.contextMenuActionView.Name = "contextMenuActionView";
			this.contextMenuActionView.Size = new System.Drawing.Size( 175, 22 );
			this.contextMenuActionView.Text = "View";
			// 
			// contextMenuActionSeparator2
			// 
			this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
			this.contextMenuActionSeparator2.Size = new System.Drawing.Size( 172, 6 );
			// 
			// contextMenuFileCopy
			// 
			this.contextMenuFileCopy.Name = "contextMenuFileCopy";
			this.contextMenuFileCopy.Size = new System.Drawing.Size( 175, 22 );
			this.contextMenuFileCopy.Text = "Copy";
			this.contextMenuFileCopy.Click += new System.EventHandler( this.contextMenuFileCopy_Click );
			// 
			// contextMenuFileMove
			// 
			this.contextMenuFileMove.Name = "contextMenuFileMove";
			this.contextMenuFileMove.Size = new System.Drawing.Size( 175, 22 );
			this.contextMenuFileMove.Text = "Move";
			this.contextMenuFileMove.Click += new System.EventHandler( this.contextMenuFileMove_Click );
			// 
			// contextMenuFileDelete
			// 
			this.contextMenuFileDelete.Name = "contextMenuFileDelete";
			this.contextMenuFileDelete.Size = new System.Drawing.Size( 175, 22 );
			this.contextMenuFileDelete.Text = "Delete";
			this.contextMenuFileDelete.Click += new System.EventHandler( this.contextMenuFileDelete_Click );
			// 
			// labelNoFolder1
			// 
			this.labelNoFolder1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.labelNoFolder1.BackColor = System.Drawing.SystemColors.Window;
			this.labelNoFolder1.Location = new System.Drawing.Point( 4, 22 );
			this.labelNoFolder1.Name = "labelNoFolder1";
			this.labelNoFolder1.Size = new System.Drawing.Size( 376, 285 );
			this.labelNoFolder1.TabIndex = 5;
			this.labelNoFolder1.Text = "No folder is selected. \r\nYou can double-click here to select folder...";
			this.labelNoFolder1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ViewFolderList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.labelNoFolder1 );
			this.Controls.Add( this.listBoxCompare1 );
			this.Controls.Add( this.linkLabel1 );
			this.Name = "ViewFolderList";
			this.Size = new System.Drawing.Size( 384, 311 );
			this.contextMenuAction.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.LinkLabel linkLabel1;
		private Controls.ListBoxCompare listBoxCompare1;
		private System.Windows.Forms.Label labelNoFolder1;
		private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
		private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
		private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
		private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
		private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator2;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileCopy;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileMove;
		private System.Windows.Forms.ToolStripMenuItem contextMenuFileDelete;
		private System.Windows.Forms.ToolStripMenuItem contextMenuActionCompare;
	}
}
