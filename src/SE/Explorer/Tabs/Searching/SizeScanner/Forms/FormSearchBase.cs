/*
 * Modal progress dialog for a folder scan. Callers pass the root folder and the hidden and system
 * flags through SetSearchParams before showing it. When shown, it resets its counters, starts a
 * refresh timer, runs the virtual Process, stops the timer and closes itself. Derived classes
 * override Process to do the work and to update m_nPathsProcessed and m_sLastPath. The timer
 * copies those fields into the labels, and the Stop button only raises the flag exposed as
 * Cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SE.Explorer.Forms;

using SE.Classes.Strings;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Forms
{
    //--------------------------------------------------------------------

    public class FormSearchBase : FormBase
    {

        //--------------------------------------------------------------------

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
            // The refresh timer is created as a field initializer, not through the components
            // container, so it has to be disposed separately here.
            if (disposing)
            {
                this.m_oTimerRefresh.Dispose();
            }
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------

        #region Generated Code

        private void InitializeComponent()
        {
            this.labelSearchIn = new System.Windows.Forms.Label();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelStatus1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelSearchIn
            // 
            this.labelSearchIn.AutoSize = true;
            this.labelSearchIn.Location = new System.Drawing.Point(6, 11);
            this.labelSearchIn.Name = "labelSearchIn";
            this.labelSearchIn.Size = new System.Drawing.Size(72, 13);
            this.labelSearchIn.TabIndex = 0;
            this.labelSearchIn.Text = "Scanning in...";
            // 
            // textBoxPath
            // 
            this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPath.Location = new System.Drawing.Point(7, 27);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.ReadOnly = true;
            this.textBoxPath.Size = new System.Drawing.Size(280, 20);
            this.textBoxPath.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(212, 59);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Stop";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelStatus1
            // 
            this.labelStatus1.AutoSize = true;
            this.labelStatus1.Location = new System.Drawing.Point(6, 50);
            this.labelStatus1.Name = "labelStatus1";
            this.labelStatus1.Size = new System.Drawing.Size(61, 13);
            this.labelStatus1.TabIndex = 2;
            this.labelStatus1.Text = "                  ";
            // 
            // FormSearchBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 88);
            this.ControlBox = false;
            this.Controls.Add(this.labelStatus1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxPath);
            this.Controls.Add(this.labelSearchIn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearchBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scanning";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label labelSearchIn;
        private TextBox textBoxPath;
        private Button buttonCancel;
        private Label labelStatus1;

        private IContainer components = null;


        public string FolderRoot
        {
            get { return this.m_sFolderRoot; }
        }

        public bool ScanHidden
        {
            get { return this.m_bScanHidden; }
        }

        public bool ScanSystem
        {
            get { return this.m_bScanSystem; }
        }

        public bool Cancelled
        {
            get { return this.m_bCancel; }
        }






        protected string m_sFolderRoot = "";
        protected bool m_bScanHidden = false;
        protected bool m_bScanSystem = false;
        protected bool m_bCancel = false;
        protected int m_nPathsProcessed = 0;
        protected string m_sLastPath = "";
        /// <summary>
        /// Derived Process code writes these fields. timerRefresh_Tick reads m_nPathsProcessed and
        /// m_sLastPath to show the folder count and the last path.
        /// </summary>
        protected Timer m_oTimerRefresh = new Timer();

        public FormSearchBase()
        {
            this.InitializeComponent();

            // A 50 ms interval refreshes the labels at most 20 times per second, however fast
            // Process updates the counters.
            this.m_oTimerRefresh.Interval = 50;
            this.m_oTimerRefresh.Tick += new EventHandler(timerRefresh_Tick);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            /// Start processing.
            this.m_nPathsProcessed = 0;
            this.labelStatus1.Text = "";
            this.m_bCancel = false;
            this.buttonCancel.Focus();
            this.m_oTimerRefresh.Enabled = true;
            // Process runs on the UI thread inside OnShown, so timer ticks and Stop clicks are
            // handled only while it lets queued messages run. When it returns, the timer is
            // stopped and the dialog closes, whether or not the scan was cancelled.
            this.Process();
            this.m_oTimerRefresh.Enabled = false;

            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The click only sets the flag. Ending the scan is left to Process, which can read it
            // through Cancelled.
            this.m_bCancel = true;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            this.labelStatus1.Text = "Folders found: " + this.m_nPathsProcessed.ToString();
            // An empty last path clears the box. Otherwise the path is shortened by
            // Utils.PathToShortPath before it is shown.
            if (this.m_sLastPath.Length > 0) this.textBoxPath.Text = Utils.PathToShortPath(this.m_sLastPath, 40, 2);
            else this.textBoxPath.Text = "";
        }

        /// <summary>
        /// Set search parameters.
        /// </summary>
        /// <param name="sFolderRoot"></param>
        /// <param name="bScanHidden"></param>
        /// <param name="bScanSystem"></param>
        public void SetSearchParams(string sFolderRoot, bool bScanHidden, bool bScanSystem)
        {
            this.m_sFolderRoot = sFolderRoot;
            this.m_bScanHidden = bScanHidden;
            this.m_bScanSystem = bScanSystem;
        }

        protected virtual void Process()
        {
        }
    }

    //--------------------------------------------------------------------
}
