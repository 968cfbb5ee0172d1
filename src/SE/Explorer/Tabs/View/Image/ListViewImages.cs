/*
 * File list used by the image view. AddItem builds a shell item from a path with
 * SE.IO.Common.AppendPath and adds the row made by the inherited CreateItem. SelectItem moves the
 * selection to one index. Both methods swallow every exception, so a bad path or index leaves the
 * list as it was.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SE.Controls.Explorer.ShellDll;
using SE.Explorer.Tabs.Management.FileManager.Panels.List;
using SE.IO.Items;

namespace SE.Explorer.Tabs.View.Image
{
    public class ListViewImages : ListViewFiles
    {
        #region Add Item
        /// <summary>
        /// A row is added only when CreateItem returns one.
        /// </summary>
        public void AddItem(string strText, string strPath, System.Drawing.Image oImage)
        {
            try
            {
                ItemBase oItem = SE.IO.Common.AppendPath(strPath);
                ListViewItem oListItem = CreateItem(oItem);
                if (null != oListItem)
                    Items.Add(oListItem);
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Does nothing if the index is already selected or out of range. Otherwise it clears
        /// SelectedIndices before setting SelectedIndex.
        /// </summary>
        public void SelectItem(int nIndex)
        {
            try
            {
                if (this.SelectedIndex == nIndex)
                    return;

                if (nIndex < 0 || nIndex >= this.Items.Count)
                    return;

                this.SelectedIndices.Clear();
                this.SelectedIndex = nIndex;
            }
            catch
            {
            }
        }
    }
}
