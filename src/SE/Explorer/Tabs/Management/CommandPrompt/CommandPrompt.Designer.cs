using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Management.CommandPrompt
{
    partial class CommandPrompt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandPrompt));
            toolStrip1 = new SE.Controls.Strips.ToolStripCustom();
            toolComboFont = new System.Windows.Forms.ToolStripComboBox();
            toolComboSize = new System.Windows.Forms.ToolStripComboBox();
            toolButtonBold = new System.Windows.Forms.ToolStripButton();
            toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolButtonWordWrap = new System.Windows.Forms.ToolStripButton();
            toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolButtonColorScheme = new System.Windows.Forms.ToolStripDropDownButton();
            toolButtonColorSchemeWindows = new System.Windows.Forms.ToolStripMenuItem();
            toolButtonColorSchemeDOSWhite = new System.Windows.Forms.ToolStripMenuItem();
            toolButtonColorSchemeDOSGreen = new System.Windows.Forms.ToolStripMenuItem();
            viewCommandPrompt1 = new SE.Explorer.Tabs.Management.CommandPrompt.ViewCommandPrompt();
            toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolComboFont,
            toolComboSize,
            toolButtonBold,
            toolSeparator1,
            toolButtonWordWrap,
            toolSeparator2,
            toolButtonColorScheme});
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(441, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolComboFont
            // 
            toolComboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            toolComboFont.Items.AddRange(new object[] {
            "Arial",
            "Courier New",
            "Lucida Console",
            "Microsoft Sans Serif",
            "Tahoma",
            "Times New Roman",
            "Verdana"});
            toolComboFont.Name = "toolComboFont";
            toolComboFont.Size = new System.Drawing.Size(121, 25);
            toolComboFont.SelectedIndexChanged += new System.EventHandler(toolComboFont_SelectedIndexChanged);
            // 
            // toolComboSize
            // 
            toolComboSize.AutoSize = false;
            toolComboSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            toolComboSize.DropDownWidth = 50;
            toolComboSize.Items.AddRange(new object[] {
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72",
            "96"});
            toolComboSize.Name = "toolComboSize";
            toolComboSize.Size = new System.Drawing.Size(50, 21);
            toolComboSize.SelectedIndexChanged += new System.EventHandler(toolComboSize_SelectedIndexChanged);
            // 
            // toolButtonBold
            // 
            toolButtonBold.CheckOnClick = true;
            toolButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolButtonBold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            toolButtonBold.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonBold.Image")));
            toolButtonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonBold.Name = "toolButtonBold";
            toolButtonBold.Size = new System.Drawing.Size(23, 22);
            toolButtonBold.Text = "B";
            toolButtonBold.ToolTipText = "Toggle Bold style of the font or Command Prompt window";
            toolButtonBold.Click += new System.EventHandler(toolButtonBold_Click);
            // 
            // toolSeparator1
            // 
            toolSeparator1.Name = "toolSeparator1";
            toolSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonWordWrap
            // 
            toolButtonWordWrap.Checked = true;
            toolButtonWordWrap.CheckOnClick = true;
            toolButtonWordWrap.CheckState = System.Windows.Forms.CheckState.Checked;
            toolButtonWordWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolButtonWordWrap.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonWordWrap.Image")));
            toolButtonWordWrap.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonWordWrap.Name = "toolButtonWordWrap";
            toolButtonWordWrap.Size = new System.Drawing.Size(66, 22);
            toolButtonWordWrap.Text = "Word Wrap";
            toolButtonWordWrap.Click += new System.EventHandler(toolButtonWordWrap_Click);
            // 
            // toolSeparator2
            // 
            toolSeparator2.Name = "toolSeparator2";
            toolSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonColorScheme
            // 
            toolButtonColorScheme.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolButtonColorSchemeWindows,
            toolButtonColorSchemeDOSWhite,
            toolButtonColorSchemeDOSGreen});
            toolButtonColorScheme.Image = global::SE.Controls.Properties.Resources.ViewType;
            toolButtonColorScheme.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonColorScheme.Name = "toolButtonColorScheme";
            toolButtonColorScheme.Size = new System.Drawing.Size(101, 22);
            toolButtonColorScheme.Text = "Color Scheme";
            toolButtonColorScheme.ToolTipText = "Change current color scheme of Command Prompt window";
            // 
            // toolButtonColorSchemeWindows
            // 
            toolButtonColorSchemeWindows.Name = "toolButtonColorSchemeWindows";
            toolButtonColorSchemeWindows.Size = new System.Drawing.Size(174, 22);
            toolButtonColorSchemeWindows.Text = "Windows";
            toolButtonColorSchemeWindows.Click += new System.EventHandler(toolButtonColorSchemeWindows_Click);
            // 
            // toolButtonColorSchemeDOSWhite
            // 
            toolButtonColorSchemeDOSWhite.Name = "toolButtonColorSchemeDOSWhite";
            toolButtonColorSchemeDOSWhite.Size = new System.Drawing.Size(174, 22);
            toolButtonColorSchemeDOSWhite.Text = "DOS (Black-White)";
            toolButtonColorSchemeDOSWhite.Click += new System.EventHandler(toolButtonColorSchemeDOSWhite_Click);
            // 
            // toolButtonColorSchemeDOSGreen
            // 
            toolButtonColorSchemeDOSGreen.Name = "toolButtonColorSchemeDOSGreen";
            toolButtonColorSchemeDOSGreen.Size = new System.Drawing.Size(174, 22);
            toolButtonColorSchemeDOSGreen.Text = "DOS (Black-Green)";
            toolButtonColorSchemeDOSGreen.Click += new System.EventHandler(toolButtonColorSchemeDOSGreen_Click);
            // 
            // viewCommandPrompt1
            // 
            viewCommandPrompt1.AcceptsReturn = true;
            viewCommandPrompt1.AcceptsTab = true;
            viewCommandPrompt1.Dock = System.Windows.Forms.DockStyle.Fill;
            viewCommandPrompt1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            viewCommandPrompt1.Location = new System.Drawing.Point(0, 25);
            viewCommandPrompt1.MaxLength = 0;
            viewCommandPrompt1.Multiline = true;
            viewCommandPrompt1.Name = "viewCommandPrompt1";
            viewCommandPrompt1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            viewCommandPrompt1.Size = new System.Drawing.Size(441, 302);
            viewCommandPrompt1.TabIndex = 1;
            viewCommandPrompt1.Text = "c:\\Program Files\\Microsoft Visual Studio 9.0\\Common7\\IDE>";
            // 
            // CommandPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(viewCommandPrompt1);
            this.Controls.Add(toolStrip1);
            this.Name = "CommandPrompt";
            this.Size = new System.Drawing.Size(441, 327);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SE.Controls.Strips.ToolStripCustom toolStrip1;
        private ViewCommandPrompt viewCommandPrompt1;
        private ToolStripDropDownButton toolButtonColorScheme;
        private ToolStripMenuItem toolButtonColorSchemeWindows;
        private ToolStripMenuItem toolButtonColorSchemeDOSWhite;
        private ToolStripMenuItem toolButtonColorSchemeDOSGreen;
        private ToolStripSeparator toolSeparator2;
        private ToolStripButton toolButtonBold;
        private ToolStripComboBox toolComboFont;
        private ToolStripComboBox toolComboSize;
        private ToolStripSeparator toolSeparator1;
        private ToolStripButton toolButtonWordWrap;
    }
}
