namespace SE.Explorer.Tabs.View.Documents
{
  partial class FormSearchText
  {
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.labelText = new System.Windows.Forms.Label();
      this.comboBoxText = new System.Windows.Forms.ComboBox();
      this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
      this.checkBoxMatchWhole = new System.Windows.Forms.CheckBox();
      this.buttonFindNext = new System.Windows.Forms.Button();
      this.labelSeparator = new System.Windows.Forms.Label();
      this.buttonFindPrev = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // labelText
      // 
      this.labelText.AutoSize = true;
      this.labelText.Location = new System.Drawing.Point(8, 13);
      this.labelText.Name = "labelText";
      this.labelText.Size = new System.Drawing.Size(28, 13);
      this.labelText.TabIndex = 0;
      this.labelText.Text = "Text";
      // 
      // comboBoxText
      // 
      this.comboBoxText.FormattingEnabled = true;
      this.comboBoxText.Location = new System.Drawing.Point(42, 10);
      this.comboBoxText.Name = "comboBoxText";
      this.comboBoxText.Size = new System.Drawing.Size(184, 21);
      this.comboBoxText.TabIndex = 1;
      // 
      // checkBoxMatchCase
      // 
      this.checkBoxMatchCase.AutoSize = true;
      this.checkBoxMatchCase.Location = new System.Drawing.Point(42, 41);
      this.checkBoxMatchCase.Name = "checkBoxMatchCase";
      this.checkBoxMatchCase.Size = new System.Drawing.Size(82, 17);
      this.checkBoxMatchCase.TabIndex = 2;
      this.checkBoxMatchCase.Text = "Match case";
      this.checkBoxMatchCase.UseVisualStyleBackColor = true;
      // 
      // checkBoxMatchWhole
      // 
      this.checkBoxMatchWhole.AutoSize = true;
      this.checkBoxMatchWhole.Location = new System.Drawing.Point(42, 60);
      this.checkBoxMatchWhole.Name = "checkBoxMatchWhole";
      this.checkBoxMatchWhole.Size = new System.Drawing.Size(113, 17);
      this.checkBoxMatchWhole.TabIndex = 3;
      this.checkBoxMatchWhole.Text = "Match whole word";
      this.checkBoxMatchWhole.UseVisualStyleBackColor = true;
      // 
      // buttonFindNext
      // 
      this.buttonFindNext.Location = new System.Drawing.Point(151, 96);
      this.buttonFindNext.Name = "buttonFindNext";
      this.buttonFindNext.Size = new System.Drawing.Size(75, 23);
      this.buttonFindNext.TabIndex = 6;
      this.buttonFindNext.Text = "Find Next";
      this.buttonFindNext.UseVisualStyleBackColor = true;
      this.buttonFindNext.Click += new System.EventHandler(this.buttonFindNext_Click);
      // 
      // labelSeparator
      // 
      this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelSeparator.Location = new System.Drawing.Point(11, 85);
      this.labelSeparator.Name = "labelSeparator";
      this.labelSeparator.Size = new System.Drawing.Size(215, 2);
      this.labelSeparator.TabIndex = 4;
      // 
      // buttonFindPrev
      // 
      this.buttonFindPrev.Location = new System.Drawing.Point(70, 96);
      this.buttonFindPrev.Name = "buttonFindPrev";
      this.buttonFindPrev.Size = new System.Drawing.Size(75, 23);
      this.buttonFindPrev.TabIndex = 5;
      this.buttonFindPrev.Text = "Find Prev";
      this.buttonFindPrev.UseVisualStyleBackColor = true;
      this.buttonFindPrev.Click += new System.EventHandler(this.buttonFindPrev_Click);
      // 
      // FormSearchText
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(236, 131);
      this.Controls.Add(this.buttonFindPrev);
      this.Controls.Add(this.labelSeparator);
      this.Controls.Add(this.buttonFindNext);
      this.Controls.Add(this.checkBoxMatchWhole);
      this.Controls.Add(this.checkBoxMatchCase);
      this.Controls.Add(this.comboBoxText);
      this.Controls.Add(this.labelText);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSearchText";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Search Text";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.Windows.Forms.Label labelText;
    private System.Windows.Forms.ComboBox comboBoxText;
    private System.Windows.Forms.CheckBox checkBoxMatchCase;
    private System.Windows.Forms.CheckBox checkBoxMatchWhole;
    private System.Windows.Forms.Button buttonFindNext;
    private System.Windows.Forms.Label labelSeparator;
    private System.Windows.Forms.Button buttonFindPrev;
  }
}
