/*
 * The result of a folder compare: two ViewFolderList panes side by side (or one above the other),
 * one row per difference found by the comparer. Row i of both panes is Comparer.Items[i]; a side
 * that lacks the file or folder shows an empty grey filler, a side that has it is tinted red.
 * Selecting a row in one pane selects it in the other; "Compare Files" on a row that exists on
 * both sides asks the main window to compare the two files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Advanced.FolderCompare.Classes;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Views
{
    public class CompareResult : UserControl
    {
        public delegate void RequestPathHandler(bool bFirst, string sDefPath);

        public event RequestPathHandler RequestPath;

        private CompareFolders m_oComparer = null;
        private string m_sWindowID = "";
        private SE.Controls.SplitContainer splitContainer1;
        private ViewFolderList viewFolderList1;
        private ViewFolderList viewFolderList2;

        public CompareResult()
        {
            splitContainer1 = new SE.Controls.SplitContainer();
            viewFolderList1 = new ViewFolderList();
            viewFolderList2 = new ViewFolderList();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            viewFolderList1.Name = "viewFolderList1";
            viewFolderList2.Name = "viewFolderList2";
            splitContainer1.Name = "splitContainer1";
            viewFolderList1.Dock = DockStyle.Fill;
            viewFolderList2.Dock = DockStyle.Fill;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Size = new Size(648, 390);
            splitContainer1.SplitterDistance = 322;
            splitContainer1.TabStop = false;
            splitContainer1.Panel1.Controls.Add(viewFolderList1);
            splitContainer1.Panel2.Controls.Add(viewFolderList2);
            Controls.Add(splitContainer1);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);

            viewFolderList1.SetPalette(Color.FromArgb(96, 255, 128, 128), Color.FromArgb(128, 192, 192, 192));
            viewFolderList2.SetPalette(Color.FromArgb(96, 255, 128, 128), Color.FromArgb(128, 192, 192, 192));
            viewFolderList1.RequestPath += delegate(string sDefPath) { OnRequestPath(true, sDefPath); };
            viewFolderList2.RequestPath += delegate(string sDefPath) { OnRequestPath(false, sDefPath); };
            viewFolderList1.CanCompare += delegate() { return null != GetFilesToCompare(viewFolderList1); };
            viewFolderList2.CanCompare += delegate() { return null != GetFilesToCompare(viewFolderList2); };
            viewFolderList1.CompareFiles += viewFolderList_CompareFiles;
            viewFolderList2.CompareFiles += viewFolderList_CompareFiles;
            viewFolderList1.SelectedIndexChanged += delegate(object sender, EventArgs e) { AlignLists(viewFolderList1, viewFolderList2); };
            viewFolderList2.SelectedIndexChanged += delegate(object sender, EventArgs e) { AlignLists(viewFolderList2, viewFolderList1); };
        }

        public CompareFolders Comparer
        {
            get { return m_oComparer; }
            set { m_oComparer = value; }
        }

        public string WindowID
        {
            get { return m_sWindowID; }
            set
            {
                m_sWindowID = value;
                viewFolderList1.WindowID = value;
                viewFolderList2.WindowID = value;
            }
        }

        public void SetOrientation(bool bVertical)
        {
            double dSplitter = splitContainer1.GetSplitter();
            splitContainer1.Orientation = bVertical ? Orientation.Vertical : Orientation.Horizontal;
            splitContainer1.SetSplitter(dSplitter);
        }

        public void SetSplitter(double dPercent)
        {
            splitContainer1.SetSplitter(dPercent);
        }

        public double GetSplitter()
        {
            return splitContainer1.GetSplitter();
        }

        /// <summary>
        /// Moves the selection of both panes to the previous (-1) or next (+1) difference.
        /// </summary>
        public void Seek(int nDirection)
        {
            int nIndex = viewFolderList1.GetFocusedIndex() + nDirection;
            if (nIndex < 0 || nIndex >= viewFolderList1.GetItemsCount())
                return;
            viewFolderList1.SetFocusedIndex(nIndex);
            viewFolderList2.SetFocusedIndex(nIndex);
        }

        public bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Tab)
            {
                oEventArgs.Handled = true;
                if (viewFolderList1.IsFocused)
                    viewFolderList2.IsFocused = true;
                else
                    viewFolderList1.IsFocused = true;
                return true;
            }
            if (viewFolderList2.IsFocused)
                return viewFolderList2.ProcessKeyDown(oEventArgs);
            return viewFolderList1.ProcessKeyDown(oEventArgs);
        }

        public new bool Focus()
        {
            viewFolderList1.IsFocused = true;
            return true;
        }

        /// <summary>
        /// Fills both panes from the comparer's items.
        /// </summary>
        public void UpdateComparer()
        {
            viewFolderList1.BeginUpdate();
            viewFolderList2.BeginUpdate();
            viewFolderList1.ItemsClear();
            viewFolderList2.ItemsClear();
            if (null != m_oComparer)
            {
                foreach (CompareItem oItem in m_oComparer.Items)
                {
                    viewFolderList1.ItemAdd(oItem.Path1, oItem.IsFolder, oItem.Path1.Length > 0 ? 0 : 1);
                    viewFolderList2.ItemAdd(oItem.Path2, oItem.IsFolder, oItem.Path2.Length > 0 ? 0 : 1);
                }
            }
            viewFolderList1.EndUpdate(null != m_oComparer ? m_oComparer.Path1 : "");
            viewFolderList2.EndUpdate(null != m_oComparer ? m_oComparer.Path2 : "");
        }

        private void OnRequestPath(bool bFirst, string sDefPath)
        {
            if (null != RequestPath)
                RequestPath(bFirst, sDefPath);
        }

        /// <summary>
        /// Returns the focused row's item when it is a file present on both sides, else null.
        /// </summary>
        private CompareItem GetFilesToCompare(ViewFolderList oList)
        {
            int nIndex = oList.GetFocusedIndex();
            if (null == m_oComparer || nIndex < 0 || nIndex >= m_oComparer.Items.Count)
                return null;
            CompareItem oItem = m_oComparer.Items[nIndex];
            if (oItem.IsFolder || oItem.Path1.Length < 1 || oItem.Path2.Length < 1)
                return null;
            return oItem;
        }

        private void viewFolderList_CompareFiles(object sender, EventArgs e)
        {
            CompareItem oItem = GetFilesToCompare((ViewFolderList)sender);
            if (null != oItem)
                EventsManager.Main.Compare(m_sWindowID, oItem.Path1, oItem.Path2);
        }

        private void AlignLists(ViewFolderList oSource, ViewFolderList oTarget)
        {
            oTarget.SetFocusedIndex(oSource.GetFocusedIndex());
            oTarget.SetTopIndex(oSource.GetTopIndex());
        }
    }
}
