namespace SE.Explorer.Tabs.Tasks.FileTasks
{
	partial class FileTasks
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTasks));
			this.toolStripTasks = new SE.Controls.Strips.ToolStripCustom();
			this.toolButtonTaskFilter = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolButtonTaskFilterAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolButtonTaskFilterFinished = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonHideFinished = new System.Windows.Forms.ToolStripButton();
			this.panelWindows = new System.Windows.Forms.FlowLayoutPanel();
			this.labelBorder = new System.Windows.Forms.Label();
			this.toolStripTasks.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripTasks
			// 
			this.toolStripTasks.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripTasks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonTaskFilter,
            this.toolSeparator1,
            this.toolButtonHideFinished});
			this.toolStripTasks.Location = new System.Drawing.Point(0, 0);
			this.toolStripTasks.Name = "toolStripTasks";
			this.toolStripTasks.Padding = new System.Windows.Forms.Padding( 0 );
			this.toolStripTasks.Size = new System.Drawing.Size(553, 25);
			this.toolStripTasks.TabIndex = 11;
			this.toolStripTasks.Text = "Search";
			// 
			// toolButtonTaskFilter
			// 
			this.toolButtonTaskFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonTaskFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonTaskFilterAll,
            this.toolButtonTaskFilterFinished});
			this.toolButtonTaskFilter.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonTaskFilter.Image")));
			this.toolButtonTaskFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonTaskFilter.Name = "toolButtonTaskFilter";
			this.toolButtonTaskFilter.Size = new System.Drawing.Size(76, 22);
			this.toolButtonTaskFilter.Text = "Show Tasks";
			this.toolButtonTaskFilter.Visible = false;
			// 
			// toolButtonTaskFilterAll
			// 
			this.toolButtonTaskFilterAll.Name = "toolButtonTaskFilterAll";
			this.toolButtonTaskFilterAll.Size = new System.Drawing.Size(174, 22);
			this.toolButtonTaskFilterAll.Text = "Show all tasks";
			this.toolButtonTaskFilterAll.Click += new System.EventHandler(this.toolButtonTaskFilterAll_Click);
			// 
			// toolButtonTaskFilterFinished
			// 
			this.toolButtonTaskFilterFinished.Name = "toolButtonTaskFilterFinished";
			this.toolButtonTaskFilterFinished.Size = new System.Drawing.Size(174, 22);
			this.toolButtonTaskFilterFinished.Text = "Hide finished tasks";
			this.toolButtonTaskFilterFinished.Click += new System.EventHandler(this.toolButtonTaskFilterFinished_Click);
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Name = "toolSeparator1";
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			this.toolSeparator1.Visible = false;
			// 
			// toolButtonHideFinished
			// 
			this.toolButtonHideFinished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonHideFinished.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonHideFinished.Image")));
			this.toolButtonHideFinished.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonHideFinished.Name = "toolButtonHideFinished";
			this.toolButtonHideFinished.Size = new System.Drawing.Size(104, 22);
			this.toolButtonHideFinished.Text = "Hide Finished Tasks";
			this.toolButtonHideFinished.Click += new System.EventHandler(this.toolButtonHideFinished_Click);
			// 
			// panelWindows
			// 
			this.panelWindows.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
			            | System.Windows.Forms.AnchorStyles.Left ) 
			            | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelWindows.AutoScroll = true;
			this.panelWindows.BackColor = System.Drawing.SystemColors.Window;
			this.panelWindows.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.panelWindows.Location = new System.Drawing.Point(1, 27);
			this.panelWindows.Name = "panelWindows";
			this.panelWindows.Size = new System.Drawing.Size(551, 371);
			this.panelWindows.TabIndex = 12;
			this.panelWindows.WrapContents = false;
			// 
			// labelBorder
			// 
			this.labelBorder.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
			            | System.Windows.Forms.AnchorStyles.Left ) 
			            | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.labelBorder.BackColor = System.Drawing.SystemColors.Window;
			this.labelBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBorder.Location = new System.Drawing.Point(0, 25);
			this.labelBorder.Name = "labelBorder";
			this.labelBorder.Size = new System.Drawing.Size(553, 376);
			this.labelBorder.TabIndex = 15;
			this.labelBorder.Text = "The are currently no tasks in the list.\r\nAs soon as you start file copying or dele" +
			    "ting \r\nthe information about process will shown here.";
			this.labelBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FileTasks
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelBorder);
			this.Controls.Add(this.toolStripTasks);
			this.Controls.Add(this.panelWindows);
			this.Name = "FileTasks";
			this.Size = new System.Drawing.Size(553, 399);
			this.toolStripTasks.ResumeLayout(false);
			this.toolStripTasks.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();


		}


		#endregion

		private SE.Controls.Strips.ToolStripCustom		toolStripTasks;
		private System.Windows.Forms.ToolStripSeparator	toolSeparator1;
		private System.Windows.Forms.FlowLayoutPanel	panelWindows;
		private System.Windows.Forms.ToolStripDropDownButton	toolButtonTaskFilter;
		private System.Windows.Forms.ToolStripMenuItem	toolButtonTaskFilterFinished;
		private System.Windows.Forms.ToolStripMenuItem	toolButtonTaskFilterAll;
		private System.Windows.Forms.ToolStripButton	toolButtonHideFinished;
		private System.Windows.Forms.Label				labelBorder;
	}
}
