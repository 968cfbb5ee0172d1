/*
 * Sorts a ListView by the clicked column through the IComparer interface and shows the sort
 * direction as an arrow in the column header. Create hooks the view's column clicks, and each
 * click goes through SortBy, which sets the sort order, installs this object as the item sorter,
 * and then redraws the header arrows through native header messages. Derived classes supply the
 * actual item order by overriding OnCompare. The current and previous column fields are shared
 * between sorting and arrow drawing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SE.Controls.Lists
{
  public class ListViewSorterBase : IComparer
  {
    protected ListView m_oListView = null;
    protected int m_nCurrentColumn = -1;
    /// <summary>
    /// A value of -1 means no column has been sorted yet, so SetSortIcons has no earlier arrow to
    /// clear.
    /// </summary>
    protected int m_nPreviousColum = -1;

    public ListViewSorterBase(ListView oListView)
    { Create(oListView); }

    public void Create(ListView oListView)
    {
      // Unhooks any earlier view first, so calling Create again does not leave a second
      // column-click handler on the old view.
      Destroy();
      m_oListView = oListView;
      m_oListView.Sorting = SortOrder.None;
      m_oListView.ColumnClick += new ColumnClickEventHandler(Column_Click);
    }

    public void Destroy()
    {
      try
      {
        if (null != m_oListView)
          m_oListView.ColumnClick -= new ColumnClickEventHandler(Column_Click);
      }
      catch { }
    }

    public void SortBy(int index, bool asc)
    {
      if (null == m_oListView)
        return;

      m_nCurrentColumn = index;
      // Setting None before the real order means the Sorting value always changes, which makes the
      // view sort again even when the direction stays the same.
      m_oListView.Sorting = SortOrder.None;
      m_oListView.Sorting = asc ? SortOrder.Ascending : SortOrder.Descending;
      m_oListView.ListViewItemSorter = this;

      // The previous column is passed so its arrow can be removed before the new one is set.
      SetSortIcons(m_nPreviousColum, m_nCurrentColumn);
    }

    /// <summary>
    /// Derived classes override this to give the order; here every pair compares equal.
    /// </summary>
    protected virtual int OnCompare(object oX, object oY)
    { return 0; }

    private void Column_Click(object sender, ColumnClickEventArgs e)
    {
      try
      {
        ListView oView = sender as ListView;
        // Ignores clicks from any other ListView and negative column indexes.
        if ((m_oListView != oView) || (e.Column < 0))
          return;

        // A new column always starts ascending; clicking the same column again flips the order.
        // For example, column 2 gives ascending, then descending, then ascending again.
        SortBy(e.Column, (m_nCurrentColumn != e.Column) || !(m_oListView.Sorting == SortOrder.Ascending));
      }
      catch { }
    }

    private void SetSortIcons(int previouslySortedColumn, int newSortColumn)
    {
      // The arrow bits live on the header control, so its handle is fetched once and all later
      // item messages go to it.
      IntPtr oHeader = SE.Imports.User32.SendMessage(m_oListView.Handle, SE.Imports.User32.Constants.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
      IntPtr pColumnSort = new IntPtr(newSortColumn);
      IntPtr pColumnSortPrev = new IntPtr(previouslySortedColumn);

      // Clears both arrows on the old column only when there was one and it differs from the new
      // column.
      if (previouslySortedColumn != -1 && previouslySortedColumn != newSortColumn)
      {
        SE.Imports.User32.HDITEM oSortHeaderItem = new SE.Imports.User32.HDITEM();
        oSortHeaderItem.mask = 4;
        IntPtr nResult = SE.Imports.User32.SendMessageITEM(oHeader, SE.Imports.User32.Constants.HDM_GETITEM, pColumnSortPrev, ref oSortHeaderItem);
        // clear both bits first (in case we have two arrows)
        oSortHeaderItem.fmt &= ~SE.Imports.User32.Constants.HDF_SORTDOWN;
        oSortHeaderItem.fmt &= ~SE.Imports.User32.Constants.HDF_SORTUP;
        nResult = SE.Imports.User32.SendMessageITEM(oHeader, SE.Imports.User32.Constants.HDM_SETITEM, pColumnSortPrev, ref oSortHeaderItem);
      }

      SE.Imports.User32.HDITEM oDataHeaderItem = new SE.Imports.User32.HDITEM();
      oDataHeaderItem.mask = 4;
      IntPtr oResult = SE.Imports.User32.SendMessageITEM(oHeader, SE.Imports.User32.Constants.HDM_GETITEM, pColumnSort, ref oDataHeaderItem);
      // The direction comes from the Sorting value SortBy has just set, and the opposite bit is
      // cleared so only one arrow shows.
      if (m_oListView.Sorting == SortOrder.Ascending)
      {
        oDataHeaderItem.fmt &= ~SE.Imports.User32.Constants.HDF_SORTDOWN;
        oDataHeaderItem.fmt |= SE.Imports.User32.Constants.HDF_SORTUP;
      }
      else
      {
        oDataHeaderItem.fmt &= ~SE.Imports.User32.Constants.HDF_SORTUP;
        oDataHeaderItem.fmt |= SE.Imports.User32.Constants.HDF_SORTDOWN;
      }
      oResult = SE.Imports.User32.SendMessageITEM(oHeader, SE.Imports.User32.Constants.HDM_SETITEM, pColumnSort, ref oDataHeaderItem);
      // Remembered so the next call can clear this column's arrow.
      m_nPreviousColum = newSortColumn;
    }

    #region Interface member implementations
    /// <summary>
    /// Explicit implementation that only forwards to OnCompare, so subclasses change ordering
    /// without reimplementing the interface.
    /// </summary>
    int IComparer.Compare(object x, object y)
    { return OnCompare(x, y); }
    #endregion
  }
}
