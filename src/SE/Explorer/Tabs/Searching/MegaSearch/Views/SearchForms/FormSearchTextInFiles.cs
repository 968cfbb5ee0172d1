/*
 * Shows a progress dialog that searches a folder tree for files, and optionally for lines of text
 * inside them, once it is shown, and then closes itself. SetSearchParams supplies the root, masks
 * and text, and OnShown clears old results and runs ProcessFolder. ProcessFolder selects files per
 * mask with FormSearchBase.GetFiles and passes them to ProcessFile, which records matching lines.
 * DoEvents calls keep the Stop button responsive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SE.Classes.Strings;
using SE.Explorer.Forms;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms
{
    public class FormSearchTextInFiles : FormBase
    {
        public class FoundTextInFile
        {
            public string FilePath = "";
            public string Line = "";
            /// <summary>
            /// -1 marks an entry added without a text search, where Line is empty; otherwise this
            /// is the zero-based line number.
            /// </summary>
            public int LineIndex = -1;

            public FoundTextInFile(string sFilePath, string sLine, int nLineIndex)
            {
                FilePath = sFilePath;
                Line = sLine;
                LineIndex = nLineIndex;
            }
        }

        private string m_sFolderRoot = "";
        private bool m_bRecursive = true;
        private string[] m_arSearchMask = new string[] { "*.*" };
        private string m_sTextPart = "";
        private bool m_bIgnoreCase = true;
        private bool m_bWholeWord = false;
        /// <summary>
        /// OnShown clears this on every showing, so after a stopped run it holds the partial
        /// results.
        /// </summary>
        private List<FoundTextInFile> m_arResult = new List<FoundTextInFile>();
        private int m_nItemsFound = 0;
        private bool m_bFindAllInstances = true;
        private bool m_bCancel = false;

        private Label labelHelp1;
        private Button buttonCancel;
        private TextBox textBoxPath;
        private Label labelStatus1;
        private System.ComponentModel.IContainer components = null;

        public List<FoundTextInFile> SearchResult
        {
            get
            {
                return m_arResult;
            }
        }

        public bool Cancelled
        {
            get
            {
                return m_bCancel;
            }
        }

        public FormSearchTextInFiles()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_arResult.Clear();
            m_nItemsFound = 0;
            labelStatus1.Text = "";
            m_bCancel = false;
            buttonCancel.Focus();

            ProcessFolder(m_sFolderRoot);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_bCancel = true;
        }

        public void SetSearchParams(string sFolderRoot, bool bRecursive, string sSearchMask, string sTextPart, bool bIgnoreCase, bool bWholeWord, bool bFindAllInstances)
        {
            m_sFolderRoot = sFolderRoot;
            m_bRecursive = bRecursive;
            m_sTextPart = sTextPart;
            m_bIgnoreCase = bIgnoreCase;
            m_bWholeWord = bWholeWord;
            m_bFindAllInstances = bFindAllInstances;

            // A null or empty mask falls back to *.*. Otherwise the masks are split on ; or , so
            // "*.txt;*.log" gives two masks, and a trailing separator gives an empty mask that
            // ProcessFolder skips.
            if (null == sSearchMask || sSearchMask.Length < 1)
                m_arSearchMask = new string[] { "*.*" };
            else
            {
                char[] arSeparators = { ';', ',' };
                m_arSearchMask = sSearchMask.Split(arSeparators);
            }

            // Empty text makes ProcessFolder list every matching file without reading it.
            if (null == m_sTextPart)
                m_sTextPart = "";
        }

        private void ProcessFolder(string sFolderRoot)
        {
            textBoxPath.Text = Utils.PathToShortPath(sFolderRoot, 40, 2);
            Application.DoEvents();

            // This check runs on entry to every folder, after DoEvents can deliver a Stop click,
            // so cancelling unwinds the recursion without listing more.
            if (m_bCancel)
                return;

            // An exception here, such as a refused folder listing, drops the rest of this folder;
            // a failing subfolder is caught in its own call and does not stop the parent.
            try
            {
                // Subfolders are handled first, so a folder's files are reported after those of
                // all its subfolders.
                if (m_bRecursive)
                {
                    string[] arDirs = System.IO.Directory.GetDirectories(sFolderRoot);
                    if (null != arDirs && arDirs.Length > 0)
                    {
                        for (int i = 0; i < arDirs.Length; i++)
                            ProcessFolder(arDirs[i]);
                    }
                }

                // Each mask is searched on its own, so a file matching two masks, as with
                // "*.txt;*.*", is processed and can be reported twice.
                for (int i = 0; i < m_arSearchMask.Length; i++)
                {
                    if (null == m_arSearchMask[i] || m_arSearchMask[i].Length < 1)
                        continue;

                    string[] arFiles = FormSearchBase.GetFiles(sFolderRoot, m_arSearchMask[i]);
                    if (null == arFiles || arFiles.Length < 1)
                        continue;

                    for (int h = 0; h < arFiles.Length; h++)
                    {
                        if (m_sTextPart.Length < 1)
                        {
                            // if no text part specified - add all files found.
                            m_arResult.Add(new FoundTextInFile(arFiles[h], "", -1));
                            UpdateStatus(1);
                        }
                        else
                            ProcessFile(arFiles[h]);
                    }
                }
            }
            catch
            {
                // skip this folder.
            }
        }

        /// <summary>
        /// Adds one result per line that StringSearcher.Search accepts. A read error ends the file
        /// quietly but keeps the lines already added.
        /// </summary>
        private void ProcessFile(string sFilePath)
        {
            Application.DoEvents();
            if (m_bCancel)
                return;

            System.IO.StreamReader file = null;
            try
            {
                file = System.IO.File.OpenText(sFilePath);
                if (null == file)
                    return;

                bool bIgnoreCase = m_bIgnoreCase;
                string sText = "";
                int nLineIndex = -1;

                while (file.Peek() >= 0)
                {
                    // The index is incremented before blank lines are skipped, so blank lines
                    // still count: a match on the third line gets index 2.
                    nLineIndex++;
                    sText = file.ReadLine();
                    if (null == sText || sText.Length < 1)
                        continue;

                    int nPos = -1;
                    if (StringSearcher.Search(sText, m_sTextPart, m_bIgnoreCase, m_bWholeWord, true, ref nPos))
                    {
                        m_arResult.Add(new FoundTextInFile(sFilePath, sText, nLineIndex));
                        UpdateStatus(1);
                        if (!m_bFindAllInstances)
                            break;  // stop processing this file.
                    }
                }

                file.Close();
            }
            catch
            {
            }
            // This second Close covers an exception that skipped the first one.
            try
            {
                if (null != file)
                    file.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike FormSearchBase.UpdateStatus, this repaints the count on every match.
        /// </summary>
        private void UpdateStatus(int nCount)
        {
            m_nItemsFound += nCount;
            labelStatus1.Text = "Matches found: " + m_nItemsFound.ToString();
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.labelHelp1.Location = new System.Drawing.Point(4, 11);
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
            // FormSearchTextInFiles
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
            this.Name = "FormSearchTextInFiles";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search Text";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
