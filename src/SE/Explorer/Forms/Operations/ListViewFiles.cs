/*
 * Fills a details-mode list with one checked row per path, keeping the path string in each row's
 * Tag and showing either its last segment or the whole path. Create sets up the control and rows,
 * then calls UpdateListItems, which derives each row's text from its Tag and widens the single
 * column. Setting ShowLongPaths reruns UpdateListItems on the existing rows. The three select
 * methods change only check marks, not the ListView selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Explorer.Forms.Operations
{
    public class ListViewFiles : ListView
    {
        /// <summary>
        /// Show listview items with long paths
        /// </summary>
        public bool ShowLongPaths
        {
            get { return m_bShowLongPaths; }
            set
            {
                // An unchanged value skips the refresh; a new one relabels every row from its Tag
                // between BeginUpdate and EndUpdate so the list redraws once.
                if (value == m_bShowLongPaths)
                    return;

                BeginUpdate();
                m_bShowLongPaths = value;
                UpdateListItems();
                EndUpdate();
            }
        }
        /// <summary>
        /// Cretemain list items from specified string path
        /// </summary>
        /// <param name="arrSources">A list of paths</param>
        public void Create(List<string> arrSources)
        {
            // Columns and items are cleared below, so calling Create again replaces the earlier
            // rows instead of adding to them.
            BeginUpdate();

            // Crate columns
            Columns.Clear();
            Columns.Add("Items");

            // Set default values of the listview control
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            CheckBoxes = true;
            // The single column has no header, and check boxes are on so every row carries a check
            // mark that the select methods toggle.
            HeaderStyle = ColumnHeaderStyle.None;

            // Clear all items
            Items.Clear();

            // Get image list
            SmallImageList = SE.IO.Icons.List.Main.List16;

            // Create listview items from the list
            for (int i = 0; i < arrSources.Count; i++)
            {
                ListViewItem oItem = new ListViewItem();
                // Text is left empty here; UpdateListItems fills it from this Tag once all rows
                // exist.
                oItem.Tag = arrSources[i];
                oItem.Checked = true;
                oItem.ImageIndex = SE.IO.Icons.List.Main.FindByPath(arrSources[i]);
                // A path for which no icon is found falls back to image index 1 of the shared
                // list.
                if (oItem.ImageIndex < 0)
                    oItem.ImageIndex = 1;

                Items.Add(oItem);
            }

            // Update items according to m_bShowLongPaths flag
            UpdateListItems();

            EndUpdate();
        }

        /// <summary>
        /// Select all items
        /// </summary>
        public void ItemsSelectAll()
        {
            BeginUpdate();
            for (int i = 0; i < Items.Count; i++)
                Items[i].Checked = true;
            EndUpdate();
        }

        /// <summary>
        /// Select no items
        /// </summary>
        public void ItemsSelectNone()
        {
            BeginUpdate();
            for (int i = 0; i < Items.Count; i++)
                Items[i].Checked = false;
            EndUpdate();
        }

        /// <summary>
        /// Invert selection
        /// </summary>
        public void ItemsSelectInvert()
        {
            BeginUpdate();
            for (int i = 0; i < Items.Count; i++)
                Items[i].Checked = !Items[i].Checked;
            EndUpdate();
        }

        /// <summary>
        /// Cleanup path and update items according to m_bShowLongPaths flag
        /// </summary>
        private void UpdateListItems()
        {
            // Update files source list
            for (int i = 0; i < Items.Count; i++)
            {
                // Rows whose Tag is not a string keep their current text.
                if (null == Items[i].Tag || Items[i].Tag.GetType() != typeof(string))
                    continue;

                // Cleanup path
                string strPath = (Items[i].Tag as string).Replace(System.IO.Path.AltDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
                // Separators become the system's and one trailing separator is dropped, so /data/
                // becomes /data and its short label is data rather than an empty string.
                if (strPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    strPath = strPath.Substring(0, strPath.Length - 1);

                if (false == m_bShowLongPaths)
                {
                    Items[i].Text = System.IO.Path.GetFileName(strPath);
                }
                else
                {
                    Items[i].Text = strPath;
                }
            }

            if (Columns.Count > 0)
            {
                AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

                // The column gets its content width plus 32 pixels, but never less than the client
                // width minus the scroll bar and 2. Example: content 150, client 400, scroll bar
                // 17: 182 is below 381, so the column becomes 381. Content 500 keeps 532, and the
                // list scrolls sideways.
                int nColWidth = Columns[0].Width + 32;
                if (nColWidth < this.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 2)
                    nColWidth = Math.Max(16, this.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 2);

                Columns[0].Width = nColWidth;
            }
        }

        /// <summary>
        /// Show listview items with long paths
        /// </summary>
        private bool m_bShowLongPaths = false;
    }
}
