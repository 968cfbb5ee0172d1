/*
 * Sorts a panel's item list by giving a lazily created comparer the requested sort type and
 * letting the list's Sort call it for each pair of entries. The comparer first applies the by-name
 * type comparison, so entries are grouped by item type before the chosen key is used. A descending
 * sort flips the sign of every key comparison but not of the type grouping. Any exception inside a
 * comparison yields 0, so that pair counts as equal.
 */
using System;

using SE.IO;
using SE.IO.Items;
using SE.IO.Items.Compare;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.Sorting
{
    /// <summary>
    /// Represents the implementation of item sorting in panels.
    /// </summary>
    public class ItemsSorter
    {
        #region Methods
        /// <summary>
        /// Sorts the specified items.
        /// </summary>
        /// <param name="oItems">The items to sort.</param>
        /// <param name="eType">The sort type.</param>
        public void Sort(Items oItems, SortTypes eType)
        {
            // The comparer is created on first use and reused afterwards, with its sort type
            // overwritten on every call.
            if (null == m_oComparer) m_oComparer = new ItemComparer();
            m_oComparer.SortType = eType;
            // With None the list keeps its current order and Sort is never called.
            if (m_oComparer.SortType == SortTypes.None) return;

            oItems.Sort(m_oComparer);
        }
        #endregion

        #region Members
        private ItemComparer m_oComparer = null;
        #endregion

        #region ItemComparer class
        private class ItemComparer : ItemBaseComparer
        {
            #region Properties
            public SortTypes SortType
            {
                get
                {
                    return m_eSortType;
                }
                set
                {
                    m_eSortType = value;
                }
            }
            #endregion

            #region Members
            SortTypes m_eSortType = SortTypes.None;
            ByName m_oCompareByName = new ByName();
            #endregion

            #region ItemBaseComparer Members
            protected override int OnCompare(ItemBase oItem1, ItemBase oItem2)
            {
                int iCompResult;
                string sExt1, sExt2;
                long lSize;

                try
                {
                    if (m_eSortType == SortTypes.None) return 0;

                    // The type result is returned without iOrder, so groups keep the same position
                    // in ascending and descending sorts.
                    iCompResult = m_oCompareByName.CompareByType(oItem1, oItem2);
                    if (iCompResult != 0) return iCompResult;

                    // iOrder is -1 for the four descending types and 1 for all others, and
                    // multiplies each key comparison below.
                    int iOrder = (m_eSortType == SortTypes.NameDesc ||
                        m_eSortType == SortTypes.ExtensionDesc 
                        || m_eSortType == SortTypes.SizeDesc ||
                        m_eSortType == SortTypes.DateModifiedDesc) ? -1 : 1;

                    // Entries other than files and folders are always ordered by name, whatever
                    // key was requested.
                    if (oItem1.ItemType != ItemTypes.File && oItem1.ItemType != ItemTypes.Folder)
                        return iOrder * String.Compare(oItem1.Names.Name, oItem2.Names.Name, true);

                    if (m_eSortType == SortTypes.NameAsc || m_eSortType == SortTypes.NameDesc)
                        return iOrder * String.Compare(oItem1.Names.Name, oItem2.Names.Name, true);
                    else if (m_eSortType == SortTypes.ExtensionAsc || m_eSortType == SortTypes.ExtensionDesc)
                    {
                        sExt1 = System.IO.Path.GetExtension(oItem1.Names.FullName);
                        sExt2 = System.IO.Path.GetExtension(oItem2.Names.FullName);
                        // Entries without an extension come first in both directions, since these
                        // -1 and 1 are not multiplied by iOrder. Two such entries fall back to
                        // name order.
                        if (sExt1.Length < 1 && sExt2.Length < 1)
                            return iOrder * String.Compare(oItem1.Names.Name, oItem2.Names.Name, true);
                        else if (sExt1.Length < 1)
                            return -1;
                        else if (sExt2.Length < 1)
                            return 1;
                        else
                            return iOrder * String.Compare(sExt1, sExt2, true);
                    }
                    else if (m_eSortType == SortTypes.SizeAsc || m_eSortType == SortTypes.SizeDesc)
                    {
                        // Only the sign of the difference is used. For SizeDesc with sizes 10 and
                        // 20, the difference is -10, so the result is -iOrder = 1 and the larger
                        // entry sorts first.
                        lSize = oItem1.Attributes.Size - oItem2.Attributes.Size;
                        return (lSize > 0 ? iOrder : (lSize < 0 ? -iOrder : 0));
                    }
                    else if (m_eSortType == SortTypes.DateModifiedAsc || m_eSortType == SortTypes.DateModifiedDesc)
                    {
                        // Last-write times use the same sign test as sizes.
                        lSize = oItem1.Attributes.LastWriteTime - oItem2.Attributes.LastWriteTime;
                        return (lSize > 0 ? iOrder : (lSize < 0 ? -iOrder : 0));
                    }

                    // Reached only for a sort type matched by none of the branches above, and
                    // ignores iOrder.
                    return String.Compare(oItem1.Names.Name, oItem2.Names.Name, true);
                }
                catch
                {
                }

                // Reached only when the try block throws.
                return 0;
            }
            #endregion
        }
        #endregion
    }
}
