namespace SE.Explorer.Tabs.View.Mime.Views
{
    partial class ViewHeader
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
            this.toolStripButtons = new SE.Controls.Strips.ToolStripCustom();
            this.toolButtonSaveAttachment = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButtons
            // 
            this.toolStripButtons.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonSaveAttachment});
            this.toolStripButtons.Location = new System.Drawing.Point(12, 11);
            this.toolStripButtons.Name = "toolStripButtons";
            this.toolStripButtons.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripButtons.Size = new System.Drawing.Size(136, 25);
            this.toolStripButtons.TabIndex = 4;
            this.toolStripButtons.Text = "Navigation";
            // 
            // toolButtonSaveAttachment
            // 
            this.toolButtonSaveAttachment.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolButtonSaveAttachment.Image = global::SE.Controls.Properties.Resources.Save;
            this.toolButtonSaveAttachment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSaveAttachment.Name = "toolButtonSaveAttachment";
            this.toolButtonSaveAttachment.Size = new System.Drawing.Size(134, 22);
            this.toolButtonSaveAttachment.Text = "Save Attached Files...";
            this.toolButtonSaveAttachment.Click += new System.EventHandler(this.toolButtonSaveAttachment_Click);
            // 
            // ViewHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripButtons);
            this.Name = "ViewHeader";
            this.Size = new System.Drawing.Size(323, 150);
            this.toolStripButtons.ResumeLayout(false);
            this.toolStripButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public event System.EventHandler RequestSaveAttachments;

        private SE.Controls.Strips.ToolStripCustom toolStripButtons;
        private System.Windows.Forms.ToolStripButton toolButtonSaveAttachment;

    }
}
