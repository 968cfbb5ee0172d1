/*
 * Shows a small fixed-size progress dialog that starts its work as soon as it appears and closes
 * itself when that work returns. OnShown resets the counters and the cancel flag, then calls
 * Process synchronously on the UI thread. Process is empty here, so the dialog does work only in a
 * subclass that overrides it. GetFiles is a static wildcard filter that FormSearchTextInFiles also
 * uses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SE.Explorer.Forms;
using SE.Classes.Strings;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms
{
    public class FormSearchBase : FormBase
    {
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
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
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
            this.textBoxPath.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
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
            // FormSearchBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 88);
            this.ControlBox = false;
            this.Controls.Add(this.labelStatus1);
            this.Controls.Add(this.textBoxPath);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelHelp1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearchBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search Files";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label labelHelp1;
        private Button buttonCancel;
        private TextBox textBoxPath;
        private Label labelStatus1;
        private System.ComponentModel.IContainer components = null;

        protected string m_sFolderRoot = "";
        protected bool m_bScanHidden = true;
        protected bool m_bScanSystem = true;
        protected bool m_bRecursive = true;
        /// <summary>
        /// Only the Stop button sets this, and OnShown clears it. Process runs on the UI thread, so
        /// a click is handled, and the flag turns true, only while Process lets window messages be
        /// pumped.
        /// </summary>
        protected bool m_bCancel = false;
        protected int m_nPathsProcessed = 0;
        protected string m_sLastPath = "";
        /// <summary>
        /// Starts at zero, so the first UpdateStatus call always refreshes the screen.
        /// </summary>
        long m_nLastUpdateTime = 0;

        #region Properties
        public string FolderRoot
        {
            get
            {
                return m_sFolderRoot;
            }
        }

        public bool ScanHidden
        {
            get
            {
                return m_bScanHidden;
            }
            set
            {
                m_bScanHidden = value;
            }
        }

        public bool ScanSystem
        {
            get
            {
                return m_bScanSystem;
            }
            set
            {
                m_bScanSystem = value;
            }
        }

        public bool Cancelled
        {
            get
            {
                return m_bCancel;
            }
        }
        #endregion

        public FormSearchBase()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_nPathsProcessed = 0;
            labelStatus1.Text = "";
            m_bCancel = false;
            buttonCancel.Focus();

            Process();
            // The form closes whether Process finished or was stopped; Cancelled tells the two
            // apart.
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_bCancel = true;
        }

        protected virtual void Process()
        {
        }

        /// <summary>
        /// Files of a folder whose names match the mask as on Windows: ignoring case, and "*.*"
        /// also matching names without an extension.
        /// </summary>
        public static string[] GetFiles(string sFolder, string sMask)
        {
            // Escaping first keeps dots literal, then the escaped * and ? become .* and a single
            // dot, so "*.txt" gives .*\.txt.
            string sPattern = System.Text.RegularExpressions.Regex.Escape(sMask).Replace(@"\*", ".*").Replace(@"\?", ".");
            // A trailing ".*" extension becomes optional: "log.*" escapes to log\..*, the last
            // four characters are cut and (\..*)? is added, so "log" and "log.txt" both match.
            if (sPattern.EndsWith(@"\..*"))
                sPattern = sPattern.Substring(0, sPattern.Length - 4) + @"(\..*)?";
            System.Text.RegularExpressions.Regex oMask = new System.Text.RegularExpressions.Regex("^" + sPattern + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Only the file name is tested against the mask, not the full path, and subfolders are
            // not listed.
            return Array.FindAll(System.IO.Directory.GetFiles(sFolder), s => oMask.IsMatch(System.IO.Path.GetFileName(s)));
        }

        /// <summary>
        /// Every call adds nCount to the total, but the screen repaints at most once per 500,000
        /// ticks (50 ms). Counts from skipped calls still appear at the next refresh. A null path
        /// keeps the one shown before.
        /// </summary>
        protected void UpdateStatus(string sLastPath, int nCount)
        {
            if (null != sLastPath)
                m_sLastPath = sLastPath;
            
            m_nPathsProcessed += nCount;

            if (DateTime.Now.Ticks - m_nLastUpdateTime < 500000)
                return;

            labelStatus1.Text = "Files found: " + m_nPathsProcessed.ToString();
            if(m_sLastPath.Length > 0)
                textBoxPath.Text = SE.Classes.Strings.Utils.PathToShortPath(m_sLastPath, 40, 2);
            else
                textBoxPath.Text = "";

            m_nLastUpdateTime = DateTime.Now.Ticks;
        }
    }
}
