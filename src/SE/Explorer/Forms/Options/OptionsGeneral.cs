/*
 * Shows the general program settings as check boxes and a group of three radio buttons, and writes
 * every change straight back to Classes.Options.Main with no separate apply step. OnLoad copies
 * the stored values into the controls while m_bBusy is set, and only then attaches the event
 * handlers, so loading never writes anything back. Each check box handler copies its Checked state
 * into one boolean option. Each radio button Click handler stores a number (0 for taskbar only, 1
 * for tray only, 2 for both) and clears the other two buttons.
 */
using System;
using System.Windows.Forms;

namespace SE.Explorer.Forms.Options
{
    /// <summary>
    /// Class for Options / General user control
    /// </summary>
    public class OptionsGeneral : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each check box maps to one boolean in Classes.Options.Main; that mapping is made in
        /// OnLoad and in the CheckedChanged handlers below.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAutoUpdates;
        private System.Windows.Forms.CheckBox checkBoxShowTipsAtStartup;
        private System.Windows.Forms.CheckBox checkBoxFormAlwaysOnTop;
        private System.Windows.Forms.CheckBox checkBoxFormDock;
        private System.Windows.Forms.CheckBox checkBoxSingleInstance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonShowInTaskbar;
        private System.Windows.Forms.RadioButton radioButtonShowInTray;
        private System.Windows.Forms.RadioButton radioButtonShowInBoth;
        private System.Windows.Forms.Label labelSeparator1;

        /// <summary>
        /// Holds designer components for disposal; InitializeComponent here never assigns it, so it
        /// stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Flag to skip saving options while controls are being initialized
        /// </summary>
        private bool m_bBusy = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        public OptionsGeneral()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// UserControl overrides dispose to clean up the component list.
        /// </summary>
        /// <param name="disposing">True, if disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer pass; the
            // base class always gets its call afterwards.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxAutoUpdates = new System.Windows.Forms.CheckBox();
            this.checkBoxShowTipsAtStartup = new System.Windows.Forms.CheckBox();
            this.checkBoxFormAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.checkBoxFormDock = new System.Windows.Forms.CheckBox();
            this.checkBoxSingleInstance = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonShowInTaskbar = new System.Windows.Forms.RadioButton();
            this.radioButtonShowInTray = new System.Windows.Forms.RadioButton();
            this.radioButtonShowInBoth = new System.Windows.Forms.RadioButton();
            this.labelSeparator1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxAutoUpdates
            // 
            this.checkBoxAutoUpdates.AutoSize = true;
            this.checkBoxAutoUpdates.Location = new System.Drawing.Point(0, 0);
            this.checkBoxAutoUpdates.Name = "checkBoxAutoUpdates";
            this.checkBoxAutoUpdates.Size = new System.Drawing.Size(266, 17);
            this.checkBoxAutoUpdates.TabIndex = 0;
            this.checkBoxAutoUpdates.Text = "Automatically check for new version of MELSALIO-Explorer";
            this.checkBoxAutoUpdates.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowTipsAtStartup
            // 
            this.checkBoxShowTipsAtStartup.AutoSize = true;
            this.checkBoxShowTipsAtStartup.Location = new System.Drawing.Point(0, 36);
            this.checkBoxShowTipsAtStartup.Name = "checkBoxShowTipsAtStartup";
            this.checkBoxShowTipsAtStartup.Size = new System.Drawing.Size(207, 17);
            this.checkBoxShowTipsAtStartup.TabIndex = 2;
            this.checkBoxShowTipsAtStartup.Text = "Show tips and tricks window at startup";
            this.checkBoxShowTipsAtStartup.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormAlwaysOnTop
            // 
            this.checkBoxFormAlwaysOnTop.AutoSize = true;
            this.checkBoxFormAlwaysOnTop.Location = new System.Drawing.Point(0, 54);
            this.checkBoxFormAlwaysOnTop.Name = "checkBoxFormAlwaysOnTop";
            this.checkBoxFormAlwaysOnTop.Size = new System.Drawing.Size(214, 17);
            this.checkBoxFormAlwaysOnTop.TabIndex = 3;
            this.checkBoxFormAlwaysOnTop.Text = "Show application window always on top";
            this.checkBoxFormAlwaysOnTop.UseVisualStyleBackColor = true;
            // 
            // checkBoxFormDock
            // 
            this.checkBoxFormDock.AutoSize = true;
            this.checkBoxFormDock.Location = new System.Drawing.Point(0, 72);
            this.checkBoxFormDock.Name = "checkBoxFormDock";
            this.checkBoxFormDock.Size = new System.Drawing.Size(223, 17);
            this.checkBoxFormDock.TabIndex = 4;
            this.checkBoxFormDock.Text = "Snap application window to screen edges";
            this.checkBoxFormDock.UseVisualStyleBackColor = true;
            // 
            // checkBoxSingleInstance
            // 
            this.checkBoxSingleInstance.AutoSize = true;
            this.checkBoxSingleInstance.Location = new System.Drawing.Point(0, 18);
            this.checkBoxSingleInstance.Name = "checkBoxSingleInstance";
            this.checkBoxSingleInstance.Size = new System.Drawing.Size(203, 17);
            this.checkBoxSingleInstance.TabIndex = 1;
            this.checkBoxSingleInstance.Text = "Allow only one instance of application";
            this.checkBoxSingleInstance.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Show application window in:";
            // 
            // radioButtonShowInTaskbar
            // 
            this.radioButtonShowInTaskbar.AutoSize = true;
            this.radioButtonShowInTaskbar.Checked = true;
            this.radioButtonShowInTaskbar.Location = new System.Drawing.Point(20, 130);
            this.radioButtonShowInTaskbar.Name = "radioButtonShowInTaskbar";
            this.radioButtonShowInTaskbar.Size = new System.Drawing.Size(86, 17);
            this.radioButtonShowInTaskbar.TabIndex = 7;
            this.radioButtonShowInTaskbar.TabStop = true;
            this.radioButtonShowInTaskbar.Text = "Taskbar only";
            this.radioButtonShowInTaskbar.UseVisualStyleBackColor = true;
            // 
            // radioButtonShowInTray
            // 
            this.radioButtonShowInTray.AutoSize = true;
            this.radioButtonShowInTray.Location = new System.Drawing.Point(20, 147);
            this.radioButtonShowInTray.Name = "radioButtonShowInTray";
            this.radioButtonShowInTray.Size = new System.Drawing.Size(101, 17);
            this.radioButtonShowInTray.TabIndex = 8;
            this.radioButtonShowInTray.Text = "System tray only";
            this.radioButtonShowInTray.UseVisualStyleBackColor = true;
            // 
            // radioButtonShowInBoth
            // 
            this.radioButtonShowInBoth.AutoSize = true;
            this.radioButtonShowInBoth.Location = new System.Drawing.Point(20, 164);
            this.radioButtonShowInBoth.Name = "radioButtonShowInBoth";
            this.radioButtonShowInBoth.Size = new System.Drawing.Size(140, 17);
            this.radioButtonShowInBoth.TabIndex = 9;
            this.radioButtonShowInBoth.Text = "Taskbar and system tray";
            this.radioButtonShowInBoth.UseVisualStyleBackColor = true;
            // 
            // labelSeparator1
            // 
            this.labelSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSeparator1.Location = new System.Drawing.Point(0, 97);
            this.labelSeparator1.Name = "labelSeparator1";
            this.labelSeparator1.Size = new System.Drawing.Size(272, 2);
            this.labelSeparator1.TabIndex = 5;
            // 
            // OptionsGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSeparator1);
            this.Controls.Add(this.radioButtonShowInBoth);
            this.Controls.Add(this.radioButtonShowInTray);
            this.Controls.Add(this.radioButtonShowInTaskbar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxSingleInstance);
            this.Controls.Add(this.checkBoxFormDock);
            this.Controls.Add(this.checkBoxFormAlwaysOnTop);
            this.Controls.Add(this.checkBoxShowTipsAtStartup);
            this.Controls.Add(this.checkBoxAutoUpdates);
            this.Name = "OptionsGeneral";
            this.Size = new System.Drawing.Size(272, 253);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Init user control
        /// </summary>
        /// <param name="e">Passed arguments</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Raised before any control is touched so that a handler already attached could not
            // write the values being loaded back into the options.
            m_bBusy = true;
            checkBoxAutoUpdates.Checked        = Classes.Options.Main.UpdatesAutoCheck;
            checkBoxShowTipsAtStartup.Checked  = Classes.Options.Main.TipsShowAtStartup;
            checkBoxFormAlwaysOnTop.Checked    = Classes.Options.Main.FormMainAlwaysOnTop;
            checkBoxFormDock.Checked           = Classes.Options.Main.FormMainEnableDock;
            checkBoxSingleInstance.Checked     = Classes.Options.Main.ApplicationOnlyOneInstance;

            // Handlers are attached only after the boxes hold the stored values; attaching them
            // first would fire CheckedChanged for every value that differs from the designer
            // default and save it again.
            checkBoxAutoUpdates.CheckedChanged       += new System.EventHandler(checkBoxAutoUpdates_CheckedChanged);
            checkBoxShowTipsAtStartup.CheckedChanged += new System.EventHandler(checkBoxShowTipsAtStartup_CheckedChanged);
            checkBoxFormAlwaysOnTop.CheckedChanged   += new System.EventHandler(checkBoxFormAlwaysOnTop_CheckedChanged);
            checkBoxFormDock.CheckedChanged          += new System.EventHandler(checkBoxFormDock_CheckedChanged);
            checkBoxSingleInstance.CheckedChanged    += new System.EventHandler(checkBoxSingleInstance_CheckedChanged);

            // The stored number picks one button: 0 checks taskbar, 1 tray, 2 both. Any other
            // number leaves all three unchecked, which also overrides the designer default that
            // checks taskbar.
            int nValue = Classes.Options.Main.FormMainShowInTaskbar;

            radioButtonShowInTaskbar.Checked = (0 == nValue);
            radioButtonShowInTray.Checked    = (1 == nValue);
            radioButtonShowInBoth.Checked    = (2 == nValue);

            // Click is used instead of CheckedChanged, so the Checked assignments above and in the
            // handlers raise no save; only a user click stores a value.
            radioButtonShowInTaskbar.Click += new System.EventHandler(radioButtonShowInTaskbar_Click);
            radioButtonShowInTray.Click    += new System.EventHandler(radioButtonShowInTray_Click);
            radioButtonShowInBoth.Click    += new System.EventHandler(radioButtonShowInBoth_Click);
            // Cleared last; from here on every user change is saved at once.
            m_bBusy = false;
        }

        /// <summary>
        /// AutoUpdates property changed
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void checkBoxAutoUpdates_CheckedChanged(object sender, System.EventArgs e)
        {
            // Returns early while OnLoad runs; otherwise the new state goes straight to the option
            // with no validation or undo.
            if (m_bBusy) return;

            Classes.Options.Main.UpdatesAutoCheck = checkBoxAutoUpdates.Checked;
        }

        /// <summary>
        /// TipsShowAtStartup property changed
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void checkBoxShowTipsAtStartup_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bBusy) return;

            Classes.Options.Main.TipsShowAtStartup = checkBoxShowTipsAtStartup.Checked;
        }

        /// <summary>
        /// FormAlwaysOnTop property changed
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void checkBoxFormAlwaysOnTop_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bBusy) return;

            Classes.Options.Main.FormMainAlwaysOnTop = checkBoxFormAlwaysOnTop.Checked;
        }

        /// <summary>
        /// FormDock property changed
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void checkBoxFormDock_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bBusy) return;

            Classes.Options.Main.FormMainEnableDock = checkBoxFormDock.Checked;
        }

        /// <summary>
        /// SingleInstance property changed
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void checkBoxSingleInstance_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bBusy) return;

            Classes.Options.Main.ApplicationOnlyOneInstance = checkBoxSingleInstance.Checked;
        }

        /// <summary>
        /// Show setting in taskbar
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void radioButtonShowInTaskbar_Click(object sender, System.EventArgs e)
        {
            if (m_bBusy) return;

            // 0 stands for taskbar only; the other two buttons are cleared here so that exactly
            // one stays checked.
            Classes.Options.Main.FormMainShowInTaskbar = 0;
            radioButtonShowInTray.Checked = false;
            radioButtonShowInBoth.Checked = false;
        }

        /// <summary>
        /// Show setting in system tray
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void radioButtonShowInTray_Click(object sender, System.EventArgs e)
        {
            if (m_bBusy) return;

            // 1 stands for system tray only.
            Classes.Options.Main.FormMainShowInTaskbar = 1;
            radioButtonShowInTaskbar.Checked = false;
            radioButtonShowInBoth.Checked = false;
        }

        /// <summary>
        /// Show setting in both taskbar and system tray
        /// </summary>
        /// <param name="sender">Object, how calls this event</param>
        /// <param name="e">Passed arguments</param>
        private void radioButtonShowInBoth_Click(object sender, System.EventArgs e)
        {
            if (m_bBusy) return;

            // 2 stands for both taskbar and system tray.
            Classes.Options.Main.FormMainShowInTaskbar = 2;
            radioButtonShowInTray.Checked = false;
            radioButtonShowInTaskbar.Checked = false;
        }
    }
}
