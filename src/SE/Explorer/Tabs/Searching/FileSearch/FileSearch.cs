using System;
using System.Drawing;
using System.Windows.Forms;

using SE.Classes;
using SE.Controls.Strips;
using SE.Explorer.Controls;
using SE.Explorer.Tabs.Searching.SizeScanner;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.Config;
using SE.Explorer.Tabs.Searching.MegaSearch.Views.Result;

namespace SE.Explorer.Tabs.Searching.FileSearch
{
    /// <summary>
    /// Search window: the search root on top, then a start page listing the kinds of search; the
    /// chosen kind shows its config view on the left and its result view on the right.
    /// </summary>
    public class FileSearch : ExplorerWindow
    {
        private ViewScanMain viewScanMain1;
        private CheckBox checkBoxRecursive;
        private Panel panelRoot;
        private SE.Controls.SplitContainer splitContainer1;
        private ListBox listBoxKinds;
        private ViewConfigAllFiles viewConfigAllFiles1;
        private ViewConfigTextInFiles viewConfigTextInFiles1;
        private ViewConfigFilesByTags viewConfigFilesByTags1;
        private ViewConfigResources viewConfigResources1;
        private ViewConfigFolders viewConfigFolders1;
        private ViewConfigRecentFiles viewConfigRecentFiles1;
        private ViewResultFiles viewResultFiles1;
        private ViewResultTextInFiles viewResultTextInFiles1;
        private ViewResultResources viewResultResources1;
        private ViewResultFolders viewResultFolders1;
        private StatusStripCustom statusStrip1;
        private ToolStripStatusLabel statusLabel1;

        /// <summary>
        /// Config view of each kind, in the order of the start page; -1 is the start page.
        /// </summary>
        private Control[] m_arConfigs;
        private Control[] m_arResults;
        private int m_nKind = -1;

        public override bool CanClose
        {
            get { return true; }
        }
        public override string WindowName
        {
            get { return "FileSearch"; }
        }
        public override string TitleText
        {
            get { return "File Search"; }
        }
        public override string TitleTooltip
        {
            get { return "File Search. Search necessary file and folders on your computer"; }
        }
        public override System.Drawing.Image TitleImage
        {
            get { return SE.Controls.Properties.Resources.Search; }
        }

        public FileSearch()
        {
            InitializeComponent();

            m_arConfigs = new Control[] { viewConfigAllFiles1, viewConfigTextInFiles1, viewConfigFilesByTags1, viewConfigResources1, viewConfigFolders1, viewConfigRecentFiles1 };
            m_arResults = new Control[] { viewResultFiles1, viewResultTextInFiles1, viewResultFiles1, viewResultResources1, viewResultFolders1, viewResultFiles1 };

            viewConfigAllFiles1.RequestSearch += new EventHandler(viewConfig_RequestSearch);
            viewConfigTextInFiles1.RequestSearch += new EventHandler(viewConfig_RequestSearch);
            viewConfigFilesByTags1.RequestSearch += new EventHandler(viewConfig_RequestSearch);
            viewConfigResources1.RequestSearch += new EventHandler(viewConfig_RequestSearch);
            viewConfigFolders1.RequestSearch += new EventHandler(viewConfig_RequestSearch);
            viewConfigRecentFiles1.RequestSearch += new EventHandler(viewConfig_RequestSearch);
            viewScanMain1.RequestSearch += new EventHandler(viewScanMain_RequestSearch);
            viewConfigAllFiles1.RequestBack += new EventHandler(viewConfig_RequestBack);
            viewConfigTextInFiles1.RequestBack += new EventHandler(viewConfig_RequestBack);
            viewConfigFilesByTags1.RequestBack += new EventHandler(viewConfig_RequestBack);
            viewConfigResources1.RequestBack += new EventHandler(viewConfig_RequestBack);
            viewConfigFolders1.RequestBack += new EventHandler(viewConfig_RequestBack);
            viewConfigRecentFiles1.RequestBack += new EventHandler(viewConfig_RequestBack);

            viewResultFiles1.SelectionChanged += new EventHandler(viewResult_SelectionChanged);
            viewResultTextInFiles1.SelectionChanged += new EventHandler(viewResult_SelectionChanged);
            viewResultResources1.SelectionChanged += new EventHandler(viewResult_SelectionChanged);
            viewResultFolders1.SelectionChanged += new EventHandler(viewResult_SelectionChanged);

            viewResultFiles1.SetSearchParams(ID);
            viewResultTextInFiles1.SetSearchParams(ID);
            viewResultResources1.SetSearchParams(ID);
            viewResultFolders1.SetSearchParams(ID);

            SetKind(-1);
        }

        /// <summary>
        /// Shows the start page (-1) or the config and result views of a kind.
        /// </summary>
        public void SetKind(int nKind)
        {
            m_nKind = nKind;
            SuspendLayout();
            listBoxKinds.Visible = (nKind < 0);
            for (int i = 0; i < m_arConfigs.Length; i++)
                m_arConfigs[i].Visible = (i == nKind);
            for (int i = 0; i < m_arResults.Length; i++)
                m_arResults[i].Visible = (nKind >= 0 && m_arResults[i] == m_arResults[nKind]);
            viewResultFiles1.GetToolStrip().Visible = viewResultFiles1.Visible;
            viewResultResources1.GetToolStrip().Visible = viewResultResources1.Visible;
            statusLabel1.Text = "";
            ResumeLayout();

            if (nKind < 0)
            {
                listBoxKinds.Focus();
                return;
            }
            SetSearchParams();
            if (0 == nKind) viewConfigAllFiles1.SetActive();
            else if (1 == nKind) viewConfigTextInFiles1.SetActive();
            else if (2 == nKind) viewConfigFilesByTags1.SetActive();
            else if (3 == nKind) viewConfigResources1.SetActive();
            else if (4 == nKind) viewConfigFolders1.SetActive();
            else viewConfigRecentFiles1.SetActive();
            m_arConfigs[nKind].SelectNextControl(m_arConfigs[nKind], true, true, true, false);
        }

        public int Kind
        {
            get { return m_nKind; }
        }

        public bool ExecuteSetSearchRoot(string strFullName)
        {
            viewScanMain1.SearchWhere = strFullName;
            return true;
        }

        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (viewResultFiles1.Visible && viewResultFiles1.ContainsFocus) return viewResultFiles1.ProcessKeyDown(oEventArgs);
            if (viewResultTextInFiles1.Visible && viewResultTextInFiles1.ContainsFocus) return viewResultTextInFiles1.ProcessKeyDown(oEventArgs);
            if (viewResultResources1.Visible && viewResultResources1.ContainsFocus) return viewResultResources1.ProcessKeyDown(oEventArgs);
            if (viewResultFolders1.Visible && viewResultFolders1.ContainsFocus) return viewResultFolders1.ProcessKeyDown(oEventArgs);
            return base.ProcessKeyDown(oEventArgs);
        }

        public override bool OptionsLoad(Options oOptionsRoot)
        {
            base.OptionsLoad(oOptionsRoot);

            Options oOptions = oOptionsRoot.GetOptions("FileSearch");
            viewScanMain1.ExecuteOptionsLoad(oOptions);
            checkBoxRecursive.Checked = oOptions.GetValueBool("SearchRecursive", true);
            return true;
        }

        public override bool OptionsSave(Options oOptionsRoot)
        {
            base.OptionsSave(oOptionsRoot);

            Options oOptions = oOptionsRoot.GetOptions("FileSearch");
            viewScanMain1.ExecuteOptionsSave(oOptions);
            oOptions.SetValueBool("SearchRecursive", checkBoxRecursive.Checked);
            return true;
        }

        private void SetSearchParams()
        {
            string sRoot = viewScanMain1.SearchWhere;
            bool bRecursive = checkBoxRecursive.Checked;
            viewConfigAllFiles1.SetSearchParams(sRoot, bRecursive, viewResultFiles1);
            viewConfigTextInFiles1.SetSearchParams(sRoot, bRecursive, viewResultTextInFiles1);
            viewConfigFilesByTags1.SetSearchParams(sRoot, bRecursive, viewResultFiles1);
            viewConfigResources1.SetSearchParams(sRoot, bRecursive, viewResultResources1);
            viewConfigFolders1.SetSearchParams(sRoot, bRecursive, viewResultFolders1);
            viewConfigRecentFiles1.SetSearchParams(sRoot, bRecursive, viewResultFiles1);
        }

        /// <summary>
        /// The config views raise this with true before a search and false after it.
        /// </summary>
        private void viewConfig_RequestSearch(object sender, EventArgs e)
        {
            bool bStarted = (bool)sender;
            if (bStarted) SetSearchParams();
            panelRoot.Enabled = !bStarted;
            Cursor = bStarted ? Cursors.WaitCursor : Cursors.Default;
            if (!bStarted) m_arResults[m_nKind].Focus();
        }

        /// <summary>
        /// Enter in the search root runs the shown kind's search, as its Search button does.
        /// </summary>
        private void viewScanMain_RequestSearch(object sender, EventArgs e)
        {
            if (0 == m_nKind) viewConfigAllFiles1.Search();
            else if (1 == m_nKind) viewConfigTextInFiles1.Search();
            else if (2 == m_nKind) viewConfigFilesByTags1.Search();
            else if (3 == m_nKind) viewConfigResources1.Search();
            else if (4 == m_nKind) viewConfigFolders1.Search();
            else if (5 == m_nKind) viewConfigRecentFiles1.Search();
        }

        private void viewConfig_RequestBack(object sender, EventArgs e)
        {
            SetKind(-1);
        }

        /// <summary>
        /// The result views send "count|index|path" as the sender.
        /// </summary>
        private void viewResult_SelectionChanged(object sender, EventArgs e)
        {
            string[] arValues = ((string)sender).Split('|');
            statusLabel1.Text = "Item " + arValues[1] + " of " + arValues[0] + ": " + arValues[2];
        }

        private void listBoxKinds_Choose(object sender, EventArgs e)
        {
            if (listBoxKinds.SelectedIndex >= 0) SetKind(listBoxKinds.SelectedIndex);
        }

        private void listBoxKinds_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) listBoxKinds_Choose(sender, e);
        }

        private void InitializeComponent()
        {
            this.panelRoot = new System.Windows.Forms.Panel();
            this.viewScanMain1 = new SE.Explorer.Tabs.Searching.SizeScanner.ViewScanMain();
            this.checkBoxRecursive = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new SE.Controls.SplitContainer();
            this.listBoxKinds = new System.Windows.Forms.ListBox();
            this.viewConfigAllFiles1 = new ViewConfigAllFiles();
            this.viewConfigTextInFiles1 = new ViewConfigTextInFiles();
            this.viewConfigFilesByTags1 = new ViewConfigFilesByTags();
            this.viewConfigResources1 = new ViewConfigResources();
            this.viewConfigFolders1 = new ViewConfigFolders();
            this.viewConfigRecentFiles1 = new ViewConfigRecentFiles();
            this.viewResultFiles1 = new ViewResultFiles();
            this.viewResultTextInFiles1 = new ViewResultTextInFiles();
            this.viewResultResources1 = new ViewResultResources();
            this.viewResultFolders1 = new ViewResultFolders();
            this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelRoot.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRoot
            // 
            this.panelRoot.Controls.Add(this.viewScanMain1);
            this.panelRoot.Controls.Add(this.checkBoxRecursive);
            this.panelRoot.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRoot.Name = "panelRoot";
            this.panelRoot.Size = new System.Drawing.Size(760, 37);
            // 
            // viewScanMain1
            // 
            this.viewScanMain1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewScanMain1.Name = "viewScanMain1";
            this.viewScanMain1.TabIndex = 0;
            // 
            // checkBoxRecursive
            // 
            this.checkBoxRecursive.Checked = true;
            this.checkBoxRecursive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRecursive.Dock = System.Windows.Forms.DockStyle.Right;
            this.checkBoxRecursive.Name = "checkBoxRecursive";
            this.checkBoxRecursive.Size = new System.Drawing.Size(150, 37);
            this.checkBoxRecursive.TabIndex = 1;
            this.checkBoxRecursive.Text = "Search in subfolders";
            this.checkBoxRecursive.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(760, 440);
            this.splitContainer1.SplitterDistance = 345;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.TabStop = false;
            this.splitContainer1.Panel1.Controls.Add(this.listBoxKinds);
            this.splitContainer1.Panel1.Controls.Add(this.viewConfigAllFiles1);
            this.splitContainer1.Panel1.Controls.Add(this.viewConfigTextInFiles1);
            this.splitContainer1.Panel1.Controls.Add(this.viewConfigFilesByTags1);
            this.splitContainer1.Panel1.Controls.Add(this.viewConfigResources1);
            this.splitContainer1.Panel1.Controls.Add(this.viewConfigFolders1);
            this.splitContainer1.Panel1.Controls.Add(this.viewConfigRecentFiles1);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Panel2.Controls.Add(this.viewResultFiles1);
            this.splitContainer1.Panel2.Controls.Add(this.viewResultTextInFiles1);
            this.splitContainer1.Panel2.Controls.Add(this.viewResultResources1);
            this.splitContainer1.Panel2.Controls.Add(this.viewResultFolders1);
            this.splitContainer1.Panel2.Controls.Add(this.viewResultFiles1.GetToolStrip());
            this.splitContainer1.Panel2.Controls.Add(this.viewResultResources1.GetToolStrip());
            // 
            // listBoxKinds
            // 
            this.listBoxKinds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxKinds.IntegralHeight = false;
            this.listBoxKinds.ItemHeight = 20;
            this.listBoxKinds.Items.AddRange(new object[] {
            "All files",
            "Text in files",
            "Files by tags",
            "Resources",
            "Folders",
            "Recent files"});
            this.listBoxKinds.Name = "listBoxKinds";
            this.listBoxKinds.TabIndex = 0;
            this.listBoxKinds.Click += new System.EventHandler(this.listBoxKinds_Choose);
            this.listBoxKinds.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxKinds_KeyDown);
            // 
            // config views
            // 
            this.viewConfigAllFiles1.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewConfigAllFiles1.Name = "viewConfigAllFiles1";
            this.viewConfigTextInFiles1.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewConfigTextInFiles1.Name = "viewConfigTextInFiles1";
            this.viewConfigFilesByTags1.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewConfigFilesByTags1.Name = "viewConfigFilesByTags1";
            this.viewConfigResources1.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewConfigResources1.Name = "viewConfigResources1";
            this.viewConfigFolders1.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewConfigFolders1.Name = "viewConfigFolders1";
            this.viewConfigRecentFiles1.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewConfigRecentFiles1.Name = "viewConfigRecentFiles1";
            // 
            // result views
            // 
            this.viewResultFiles1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewResultFiles1.Name = "viewResultFiles1";
            this.viewResultTextInFiles1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewResultTextInFiles1.Name = "viewResultTextInFiles1";
            this.viewResultResources1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewResultResources1.Name = "viewResultResources1";
            this.viewResultFolders1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewResultFolders1.Name = "viewResultFolders1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // statusLabel1
            // 
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Spring = true;
            this.statusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FileSearch
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelRoot);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FileSearch";
            this.Size = new System.Drawing.Size(760, 500);
            this.panelRoot.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
