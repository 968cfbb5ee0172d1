using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SE.Explorer.Controls;
using SE.Explorer.Tabs.Searching.SizeScanner.Config;
using SE.Explorer.Tabs.Searching.SizeScanner.Views;

namespace SE.Explorer.Tabs.Searching.SizeScanner
{
    /// <summary>
    /// Kinds of scan the Size Scanner offers.
    /// </summary>
    public enum ScanTypes
    {
        Unknown,
        DrivesInfo,
        Folder,
        TopFiles,
        Types,
        TopTypes,
        FilesSizes
    }

    /// <summary>
    /// Size Scanner window: the scan settings beside the view of the chosen scan type.
    /// </summary>
    public class SizeScanner : ExplorerWindow
    {
        private SE.Controls.SplitContainer splitContainer1;
        private ViewConfigMain viewConfigMain1;
        private SE.Controls.Strips.StatusStripCustom statusStrip1;
        private ToolStripStatusLabel toolStatusValue1;
        private ToolStripStatusLabel toolStatusValue2;

        // The view of each scan type, created when first chosen
        private ViewBase[] m_arrViews = new ViewBase[Enum.GetValues(typeof(ScanTypes)).Length];
        private ViewBase m_oViewCurrent = null;

        public override bool CanClose
        {
            get { return true; }
        }

        public override string WindowName
        {
            get { return "SizeScanner"; }
        }

        public override string TitleText
        {
            get { return "Size Scanner"; }
        }

        public override string TitleTooltip
        {
            get { return "Size Scanner. Find what takes the space on your disks."; }
        }

        public override Image TitleImage
        {
            get { return SE.Controls.Properties.Resources.Search; }
        }

        public SizeScanner()
        {
            InitializeComponent();

            viewConfigMain1.PathFolderRoot = Path.GetPathRoot(Environment.CurrentDirectory);
            viewConfigMain1.ScanTypeSelected += new EventHandler(viewConfigMain1_ScanTypeSelected);
            viewConfigMain1.ScanStarted += new EventHandler(viewConfigMain1_ScanStarted);

            viewConfigMain1_ScanTypeSelected(viewConfigMain1.GetCurrentType(), null);
        }

        private void viewConfigMain1_ScanTypeSelected(object sender, EventArgs e)
        {
            if (!(sender is ScanTypes))
                return;
            ScanTypes eType = (ScanTypes)sender;

            ViewBase oView = m_arrViews[(int)eType];
            if (null == oView)
            {
                switch (eType)
                {
                    case ScanTypes.DrivesInfo: oView = new ViewDrivesInfo(); break;
                    case ScanTypes.Folder: oView = new ViewFolders(); break;
                    case ScanTypes.TopFiles: oView = new ViewTopFiles(); break;
                    case ScanTypes.Types: oView = new ViewTypes(); break;
                    case ScanTypes.TopTypes: oView = new ViewTopTypes(); break;
                    case ScanTypes.FilesSizes: oView = new ViewFilesSizes(); break;
                    default: return;
                }
                oView.WindowID = ID;
                oView.Dock = DockStyle.Fill;
                oView.StatusChanged += new EventHandler(view_StatusChanged);
                m_arrViews[(int)eType] = oView;
            }
            if (oView == m_oViewCurrent)
                return;

            splitContainer1.Panel2.SuspendLayout();
            if (null != m_oViewCurrent)
            {
                splitContainer1.Panel2.Controls.Remove(m_oViewCurrent);
                if (null != m_oViewCurrent.GetToolStrip())
                    splitContainer1.Panel2.Controls.Remove(m_oViewCurrent.GetToolStrip());
            }
            m_oViewCurrent = oView;
            splitContainer1.Panel2.Controls.Add(oView);
            oView.BringToFront();
            ToolStrip oToolStrip = oView.GetToolStrip();
            if (null != oToolStrip)
            {
                oToolStrip.Dock = DockStyle.Top;
                oToolStrip.Visible = true;
                splitContainer1.Panel2.Controls.Add(oToolStrip);
            }
            splitContainer1.Panel2.ResumeLayout();

            oView.ViewClear();
        }

        private void viewConfigMain1_ScanStarted(object sender, EventArgs e)
        {
            if (null == m_oViewCurrent)
                return;
            m_oViewCurrent.ViewClear();
            m_oViewCurrent.ViewUpdate(viewConfigMain1.PathFolderRoot, viewConfigMain1.ScanHiddenFolders, viewConfigMain1.ScanSystemFolders);
            m_oViewCurrent.Focus();
        }

        private void view_StatusChanged(object sender, EventArgs e)
        {
            // The status is "left|right"
            string[] arrParts = ((sender as string) ?? "").Split(new char[] { '|' }, 2);
            toolStatusValue1.Text = arrParts[0];
            toolStatusValue2.Text = (arrParts.Length > 1) ? arrParts[1] : "";
        }


        public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (null != m_oViewCurrent && m_oViewCurrent.ProcessKeyDown(oEventArgs))
                return true;
            return base.ProcessKeyDown(oEventArgs);
        }

        public override bool OptionsLoad(SE.Classes.Options oOptionsRoot)
        {
            base.OptionsLoad(oOptionsRoot);

            SE.Classes.Options oOptions = oOptionsRoot.GetOptions("SizeScanner");
            if (null == oOptions || null == oOptions.XmlNode)
                return false;
            try
            {
                viewConfigMain1.PathFolderRoot = oOptions.GetValue("PathFolderRoot", viewConfigMain1.PathFolderRoot);
                viewConfigMain1.ScanHiddenFolders = oOptions.GetValueBool("ScanHidden", false);
                viewConfigMain1.ScanSystemFolders = oOptions.GetValueBool("ScanSystem", false);
                viewConfigMain1.SetCurrentType((ScanTypes)oOptions.GetValueInt("ScanType", (int)ScanTypes.DrivesInfo));
                viewConfigMain1_ScanTypeSelected(viewConfigMain1.GetCurrentType(), null);
                splitContainer1.SetSplitter(oOptions.GetValueDouble("Layout-SplitterDistance", splitContainer1.GetSplitter()));
            }
            catch
            {
            }
            return true;
        }

        public override bool OptionsSave(SE.Classes.Options oOptionsRoot)
        {
            base.OptionsSave(oOptionsRoot);

            SE.Classes.Options oOptions = oOptionsRoot.GetOptions("SizeScanner");
            if (null == oOptions || null == oOptions.XmlNode)
                return false;
            try
            {
                oOptions.SetValue("PathFolderRoot", viewConfigMain1.PathFolderRoot);
                oOptions.SetValueBool("ScanHidden", viewConfigMain1.ScanHiddenFolders);
                oOptions.SetValueBool("ScanSystem", viewConfigMain1.ScanSystemFolders);
                oOptions.SetValueInt("ScanType", (int)viewConfigMain1.GetCurrentType());
                oOptions.SetValueDouble("Layout-SplitterDistance", splitContainer1.GetSplitter());
            }
            catch
            {
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new SE.Controls.SplitContainer();
            this.viewConfigMain1 = new ViewConfigMain();
            this.statusStrip1 = new SE.Controls.Strips.StatusStripCustom();
            this.toolStatusValue1 = new ToolStripStatusLabel();
            this.toolStatusValue2 = new ToolStripStatusLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.viewConfigMain1);
            this.splitContainer1.Size = new Size(900, 500);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 0;
            // 
            // viewConfigMain1
            // 
            this.viewConfigMain1.Dock = DockStyle.Top;
            this.viewConfigMain1.Name = "viewConfigMain1";
            this.viewConfigMain1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStatusValue1,
                this.toolStatusValue2});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            // 
            // toolStatusValue1
            // 
            this.toolStatusValue1.Name = "toolStatusValue1";
            this.toolStatusValue1.Spring = true;
            this.toolStatusValue1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStatusValue2
            // 
            this.toolStatusValue2.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.toolStatusValue2.Name = "toolStatusValue2";
            // 
            // SizeScanner
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "SizeScanner";
            this.Size = new Size(900, 522);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
