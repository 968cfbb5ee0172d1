namespace SE.Explorer.Tabs.View.Html
{
	partial class ViewHtml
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
			this.webControl1 = new SE.Controls.Web.WebControl();
			this.SuspendLayout();
			// 
			// webControl1
			// 
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webControl1.Location = new System.Drawing.Point( 0, 0 );
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size( 264, 279 );
			this.webControl1.TabIndex = 0;
			this.webControl1.ToolPanelVisible = true;
			// 
			// ViewHtml
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.webControl1 );
			this.Name = "ViewHtml";
			this.Size = new System.Drawing.Size( 264, 279 );
			this.ResumeLayout( false );

		}

		#endregion

		private SE.Controls.Web.WebControl webControl1;

	}
}
