namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms
{
  partial class FormSearchRecentFiles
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelHelp1 = new System.Windows.Forms.Label();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.textBoxPath = new System.Windows.Forms.TextBox();
      this.labelStatus1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelHelp1
      // 
      this.labelHelp1.AutoSize = true;
      this.labelHelp1.Location = new System.Drawing.Point(6, 11);
      this.labelHelp1.Name = "labelHelp1";
      this.labelHelp1.Size = new System.Drawing.Size(75, 13);
      this.labelHelp1.TabIndex = 0;
      this.labelHelp1.Text = "Searching in...";
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.Location = new System.Drawing.Point(212, 59);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Stop";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // textBoxPath
      // 
      this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxPath.Location = new System.Drawing.Point(7, 27);
      this.textBoxPath.Name = "textBoxPath";
      this.textBoxPath.ReadOnly = true;
      this.textBoxPath.Size = new System.Drawing.Size(280, 20);
      this.textBoxPath.TabIndex = 1;
      // 
      // labelStatus1
      // 
      this.labelStatus1.Location = new System.Drawing.Point(6, 50);
      this.labelStatus1.Name = "labelStatus1";
      this.labelStatus1.Size = new System.Drawing.Size(188, 13);
      this.labelStatus1.TabIndex = 2;
      this.labelStatus1.Text = "  ";
      // 
      // FormSearchRecentFiles
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(294, 88);
      this.ControlBox = false;
      this.Controls.Add(this.labelStatus1);
      this.Controls.Add(this.textBoxPath);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.labelHelp1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSearchRecentFiles";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Search Files";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label labelHelp1;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TextBox textBoxPath;
    private System.Windows.Forms.Label labelStatus1;
  }
}
