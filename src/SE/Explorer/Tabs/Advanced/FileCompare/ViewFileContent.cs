/*
 * One side of the file compare: a link with the compared file's path (click it to choose another
 * file) above a coloured line list. The list's palette matches ViewFileDifference: 0 deleted,
 * 1 inserted, 2 filler, 3 identical. Choosing a file raises CompareItemOpened with the file's
 * item as the sender; the window then loads it through FromItemBase and compares again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SE.Controls.Lists;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Advanced.FileCompare
{
    public class ViewFileContent : UserControl
    {
        /// <summary>
        /// The compared file: its path, its item and the text read from it.
        /// </summary>
        public class CompareItem
        {
            public string   FullName    = "";
            public ItemBase Item        = null;
            public string   SourceText  = "";
        }

        public event EventHandler CompareItemOpened;
        public event EventHandler SelectedIndexChanged;

        private string m_sMessageNoFile = "No file is selected. Click here to select file for comparison...";
        private CompareItem m_oItem = new CompareItem();
        private LinkLabel linkLabel1;
        private ListBoxColored listBoxColored1;
        private OpenFileDialog openFileDialog1;

        public ViewFileContent()
        {
            linkLabel1 = new LinkLabel();
            listBoxColored1 = new ListBoxColored();
            openFileDialog1 = new OpenFileDialog();
            SuspendLayout();
            linkLabel1.Name = "linkLabel1";
            linkLabel1.AutoEllipsis = true;
            linkLabel1.Dock = DockStyle.Top;
            linkLabel1.Height = 18;
            linkLabel1.TextAlign = ContentAlignment.MiddleLeft;
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
            listBoxColored1.Name = "listBoxColored1";
            listBoxColored1.BorderStyle = BorderStyle.None;
            listBoxColored1.Dock = DockStyle.Fill;
            listBoxColored1.IntegralHeight = false;
            listBoxColored1.HorizontalScrollbar = true;
            listBoxColored1.Palette.Add(Color.FromArgb(255, 192, 192));
            listBoxColored1.Palette.Add(Color.FromArgb(152, 255, 152));
            listBoxColored1.Palette.Add(Color.FromArgb(192, 192, 192));
            listBoxColored1.Palette.Add(Color.FromArgb(255, 255, 255));
            listBoxColored1.SelectedIndexChanged += new EventHandler(listBoxColored1_SelectedIndexChanged);
            listBoxColored1.MouseWheelEx = new MouseEventHandler(listBoxColored1_MouseWheelEx);
            openFileDialog1.Filter = "All Files|*.*";
            openFileDialog1.Title = "Open File";
            Controls.Add(listBoxColored1);
            Controls.Add(linkLabel1);
            ResumeLayout(false);
            SetLinkText();
        }

        public CompareItem Item
        {
            get { return m_oItem; }
            set { m_oItem = value; SetLinkText(); }
        }

        public bool IsFocused
        {
            get { return Focused || listBoxColored1.Focused || linkLabel1.Focused; }
            set
            {
                if (value)
                    listBoxColored1.Focus();
            }
        }

        public int SelectedIndex
        {
            get { return listBoxColored1.SelectedIndex; }
            set
            {
                if (value < listBoxColored1.Items.Count && listBoxColored1.SelectedIndex != value)
                    listBoxColored1.SelectedIndex = value;
            }
        }

        public int TopIndex
        {
            get { return listBoxColored1.TopIndex; }
            set
            {
                if (listBoxColored1.TopIndex != value)
                    listBoxColored1.TopIndex = value;
            }
        }

        public int ItemCount
        {
            get { return listBoxColored1.Items.Count; }
        }

        public void SetFont(Font oFont)
        {
            listBoxColored1.Font = oFont;
            listBoxColored1.ItemHeight = oFont.Height;
        }

        public void BeginUpdate()
        {
            listBoxColored1.BeginUpdate();
        }

        public void EndUpdate()
        {
            listBoxColored1.EndUpdate();
        }

        public int GetItemsVisible()
        {
            return Math.Max(1, listBoxColored1.ClientSize.Height / Math.Max(1, listBoxColored1.ItemHeight));
        }

        /// <summary>
        /// Reads the item's file as text; a null item leaves this side as it is.
        /// </summary>
        public bool FromItemBase(ItemBase oItem, Encoding oEncoding)
        {
            if (null == oItem)
                return false;
            try
            {
                string sText = File.ReadAllText(oItem.Names.FullName, oEncoding);
                m_oItem.Item = oItem;
                m_oItem.FullName = oItem.Names.FullName;
                m_oItem.SourceText = sText;
                SetLinkText();
                return true;
            }
            catch
            {
            }
            return false;
        }

        public void ItemsClear()
        {
            listBoxColored1.Items.Clear();
        }

        /// <summary>
        /// Shows the given lines alone, without compare colours.
        /// </summary>
        public void ItemAdd(string[] arLines)
        {
            listBoxColored1.BeginUpdate();
            listBoxColored1.Items.Clear();
            foreach (string sLine in arLines)
                ItemAdd(sLine, -1);
            listBoxColored1.AutoResizeColumns();
            listBoxColored1.EndUpdate();
        }

        public void ItemAdd(string sLine, int nMode)
        {
            listBoxColored1.Items.Add(new ListBoxColored.Item(sLine.TrimEnd('\r'), nMode));
        }

        public void AutoResizeColumns()
        {
            listBoxColored1.AutoResizeColumns();
        }

        private void SetLinkText()
        {
            linkLabel1.Text = m_oItem.FullName.Length > 0 ? m_oItem.FullName : m_sMessageNoFile;
            linkLabel1.LinkArea = new LinkArea(0, linkLabel1.Text.Length);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_oItem.FullName.Length > 0)
                openFileDialog1.FileName = m_oItem.FullName;
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            ItemBase oItem = SE.IO.Common.AppendPath(openFileDialog1.FileName);
            if (null != oItem && null != CompareItemOpened)
                CompareItemOpened(oItem, null);
        }

        private void listBoxColored1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null != SelectedIndexChanged)
                SelectedIndexChanged(this, null);
        }

        private void listBoxColored1_MouseWheelEx(object sender, MouseEventArgs e)
        {
            TopIndex = Math.Max(0, TopIndex - e.Delta / 40);
            listBoxColored1_SelectedIndexChanged(sender, null);
        }
    }
}
