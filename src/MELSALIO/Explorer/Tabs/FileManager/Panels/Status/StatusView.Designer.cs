namespace MELSALIO.Explorer.Tabs.FileManager.Panels.Status
{
    partial class StatusView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.labelStatusFileSize = new System.Windows.Forms.Label();
            this.contextMenuSizeTypes = new System.Windows.Forms.ContextMenuStrip(this.components);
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

        #endregion

        private System.Windows.Forms.Label labelStatusFileSize;
        private System.Windows.Forms.Label labelStatusFileName;
        private System.Windows.Forms.Label labelStatusSelectionInfo;
        private System.Windows.Forms.Label labelStatusTotalInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuSizeTypes;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSizeTypesBytes;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSizeTypesKb;
        private System.Windows.Forms.ToolStripMenuItem contextMenuSizeTypesMb;
    }
}
