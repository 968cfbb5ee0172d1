using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SE.IO;
using SE.IO.Items;
using SE.Explorer;
using SE.Explorer.Controls;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs;
using SE.Controls.Strips;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.Header
{
    public partial class HeaderView : UserControl
    {
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.contextMenuHistory = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
            this.SuspendLayout();
            // 
            // linkLabel
            // 
            this.linkLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.linkLabel.AutoEllipsis = true;
            this.linkLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.linkLabel.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel.Location = new System.Drawing.Point(0, 0);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(317, 21);
            this.linkLabel.TabIndex = 0;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "C:\\Program Files";
            this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabel.UseCompatibleTextRendering = true;
            this.linkLabel.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // contextMenuHistory
            // 
            this.contextMenuHistory.Name = "contextMenuHistory";
            this.contextMenuHistory.Size = new System.Drawing.Size(61, 4);
            // 
            // HeaderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuHistory;
            this.Controls.Add(this.linkLabel);
            this.Name = "HeaderView";
            this.Size = new System.Drawing.Size(317, 20);
            this.ResumeLayout(false);

		}
        private System.Windows.Forms.LinkLabel linkLabel;
        private ContextMenuStripCustom contextMenuHistory;

		#endregion
    }
}
