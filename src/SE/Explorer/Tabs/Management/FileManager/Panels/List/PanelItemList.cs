/*
 * Shows the children of the current folder item as a list, with a header above it and a status
 * view below it. Mouse, keyboard and drag input become navigation, launching and marking of
 * entries. Each row carries its ItemBase in Tag, and a ".." row stands for the parent folder.
 * Marking sets the items' Attributes.Selected flags, not the list's own single selection, and acts
 * only on rows whose indent equals m_nItemIndent. m_strPreviousSelection carries a row name across
 * a refresh so UpdateItems can select that row again. PanelItemListTree replaces the ".." row with
 * the chain of ancestors drawn as indented rows above the children.
 */
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.FileManager.Panels.Header;
using SE.Explorer.Tabs.Management.FileManager.Panels.List.Views;
using SE.Explorer.Tabs.Management.FileManager.Panels.Status;
using SE.Classes;
using SE.IO;
using SE.IO.Enumeration;
using SE.IO.Items;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List
{
  //##########################################################################################
  public class PanelItemList : PanelItemBase
  {
    //###########################################################################
    #region Constructor
    //###########################################################################

    public PanelItemList()
    {
      InitializeComponent();
      // A pick in the header makes that item current here and sends keyboard focus back to the
      // list.
      headerView1.ItemSelected += new SelectedItemChangedHandler(headerView_ItemSelected);
      // The list reads the shared Main options, not an options object passed in.
      listViewItems.OptionsLoad(Explorer.Classes.Options.Main);
    }

    #endregion

    //###########################################################################
    #region Event Handlers
    //###########################################################################

    private void listViewItems_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      // A double-click passes no keys, so neither the Shift nor the Alt variant of ItemExecute
      // applies: containers are opened and files are launched.
      ItemExecute(null);
    }

    private void listViewItems_MouseDown(object sender, MouseEventArgs e)
    {
      // A click anywhere in the list raises the panel's own GotFocus, with null arguments.
      this.OnGotFocus(null);
    }

    private void listViewItems_BeforeLabelEdit(object sender, LabelEditEventArgs e)
    {
      // disables label editing
      e.CancelEdit = true;
    }

    private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
    {
      // With no selected row there is no item to make current.
      if (listViewItems.SelectedIndices.Count < 1)
        return;

      ItemBase oItem = listViewItems.SelectedItems[0].Tag as ItemBase;
      if (null == oItem)
        return;

      // For the ".." row the panel's own folder stays current instead of the parent stored in its
      // Tag. False is passed as the opened flag, whereas ItemExecute passes true when it enters a
      // folder.
      if (listViewItems.SelectedItems[0].Text != "..")
        ItemSetCurrent(oItem, false);
      else
        ItemSetCurrent(Item, false);

      UpdateStatus();
    }

    private void listViewItems_ItemDrag(object sender, ItemDragEventArgs e)
    {
      List<string> arrSelectedItems = new List<string>();
      // The paths come from ItemGetSelected, so with no marks the single selected row is dragged,
      // and never "..".
      ItemGetSelected(arrSelectedItems);

      if (arrSelectedItems.Count < 1)
        return;

      string[] arrFullNames = arrSelectedItems.ToArray();

      // The paths are offered as a file drop, so the target may either copy or move them.
      DoDragDrop(new DataObject(DataFormats.FileDrop, arrFullNames),
        DragDropEffects.Copy | DragDropEffects.Move);
    }

    private void headerView_ItemSelected(string strWindowID, ItemBase oNewShellItem, bool bOpened)
    {
      if (null == oNewShellItem)
        return;

      ItemSetCurrent(oNewShellItem, bOpened);
      SetFocus();
    }

    #endregion

    //###########################################################################
    #region Item Handling
    //###########################################################################

    public override bool SetFocus()
    {
      // Selecting and focusing the control alone can leave no row with keyboard focus.
      // Re-asserting Selected and Focused on the current row fixes that.
      listViewItems.Select();
      listViewItems.Focus();

      // SelectedIndex is -1 when nothing is selected, and it can lag the item count. The range
      // check keeps the indexer valid.
      if (listViewItems.SelectedIndex >= 0
        && listViewItems.SelectedIndex < listViewItems.Items.Count)
      {
        listViewItems.Items[listViewItems.SelectedIndex].Selected = true;
        listViewItems.Items[listViewItems.SelectedIndex].Focused = true;
      }

      return true;
    }

    public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
    {
      // The keys tested here take the key away from the list: Handled is set and ProcessKeyDown on
      // the list is skipped.
      if (oEventArgs.KeyCode == Keys.Return)
      {
        oEventArgs.Handled = true;
        ItemExecute(oEventArgs);
      }
      else if ((oEventArgs.KeyCode == Keys.Insert || oEventArgs.KeyCode == Keys.Space)
        && !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift)
      {
        // Insert or Space with no modifier toggles the mark on the current row and moves down one
        // row.
        oEventArgs.Handled = true;
        ExecuteItemSelect();
      }
      else if (oEventArgs.KeyCode == Keys.A
        && oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift)
      {
        // marks all: clear, then invert
        oEventArgs.Handled = true;
        // Minus unmarks every eligible row, and Multiply then toggles each of them on. The result
        // is therefore all rows marked, whatever was marked before.
        OnKeyDown_Minus(oEventArgs);
        OnKeyDown_Multiply(oEventArgs);
      }
      else if (oEventArgs.KeyCode == Keys.Subtract
        && !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift)
      {
        oEventArgs.Handled = true;
        OnKeyDown_Minus(oEventArgs);
      }
      else if (oEventArgs.KeyCode == Keys.Add
        && !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift)
      {
        oEventArgs.Handled = true;
        // Plus marks every file whose extension matches that of the focused file.
        OnKeyDown_Plus(oEventArgs);
      }
      else if (oEventArgs.KeyCode == Keys.Multiply
        && !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift)
      {
        oEventArgs.Handled = true;
        OnKeyDown_Multiply(oEventArgs);
      }
      else
        listViewItems.ProcessKeyDown(oEventArgs);
      // Handled tells the caller whether the key was used. For keys passed on, the list's own
      // ProcessKeyDown decides.
      return oEventArgs.Handled;
    }

    public override void ItemGetSelected(List<string> arrSelectedItems)
    {
      // The base fills the list first. Only when it adds nothing and exactly one row is selected
      // does that row's full name stand in.
      base.ItemGetSelected(arrSelectedItems);

      if (arrSelectedItems.Count < 1 && listViewItems.SelectedIndices.Count == 1)
      {
        // The ".." row is never returned, so drags and operations cannot act on the parent through
        // it.
        if (listViewItems.SelectedItems[0].Text != "..")
          arrSelectedItems.Add((listViewItems.SelectedItems[0].Tag as ItemBase).Names.FullName);
      }
    }

    public override bool ItemSetFocused(string strItemName)
    {
      // Null or empty input returns false and leaves the stored name untouched.
      if (null == strItemName || strItemName.Length < 1)
        return false;

      // The name is stored even when no row matches yet, so a later UpdateItems can select the row
      // once it is listed.
      m_strPreviousSelection = strItemName;

      // Rows are matched by exact, case-sensitive text. The first match wins.
      for (int nIndex = 0; nIndex < listViewItems.Items.Count; nIndex++)
      {
        if (listViewItems.Items[nIndex].Text == strItemName)
        {
          listViewItems.SelectedIndex = nIndex;
          return true;
        }
      }

      return false;
    }

    public override void ItemGetFocused(ref string strFullName)
    {
      // The result stays empty when no single row is selected.
      strFullName = "";

      ItemBase oItem = null;
      ItemGetFocused(ref oItem);

      if (null != oItem)
        strFullName = oItem.Names.FullName;
    }

    public override void ItemGetFocused(ref ItemBase oItem)
    {
      oItem = null;

      if (listViewItems.SelectedIndices.Count == 1)
      {
        // The ".." row stands for the current folder here, as it does in SelectedIndexChanged.
        if (listViewItems.SelectedItems[0].Text == "..")
          oItem = Item;
        else
          oItem = listViewItems.SelectedItems[0].Tag as ItemBase;
      }
    }

    public override void ItemRename()
    {
      // Renaming needs exactly one row, and that row must not be "..".
      if (listViewItems.SelectedIndices.Count != 1)
        return;

      if (listViewItems.SelectedItems[0].Text == "..")
        return;

      if (null == listViewItems.SelectedItems[0].Tag)
        return;

      ItemBase oItem = listViewItems.SelectedItems[0].Tag as ItemBase;

      // Only files and folders can be renamed. Items of other types are left alone.
      if (oItem.ItemType == ItemTypes.File)
        EventsManager.Main.FileRename(oItem.Names.FullName);
      else if (oItem.ItemType == ItemTypes.Folder)
        EventsManager.Main.FolderRename(oItem.Names.FullName);
    }

    public override void ItemExecute(KeyEventArgs oKeys)
    {
      if (listViewItems.SelectedIndices.Count != 1)
        return;

      ItemBase oItem = listViewItems.SelectedItems[0].Tag as ItemBase;

      // Null keys, as from a double-click, mean a plain open. For a container, Shift wins over
      // Alt. Files ignore Shift.
      bool bIsExplorerRequested = (null == oKeys) ? false : oKeys.Shift;
      bool bIsPropertiesRequested = (null == oKeys) ? false : oKeys.Alt;

      if (oItem.IsContainer)
      {
        if (bIsExplorerRequested)
        {
          // The container's full path is handed to explorer.exe as its argument.
          SE.IO.File.ProcessLauncher.Launch("explorer.exe",
            oItem.Names.FullName);
        }
        else if (bIsPropertiesRequested)
        {
          SE.IO.File.ShellOperations.ShowPropertiesDiaog(oItem.Names.FullName);
        }
        else
        {
          // This picks the row to select after navigating. Going up through ".." keeps the label
          // of the folder being left. For example, in folder B the next listing selects row B.
          // Going down selects the ".." row of the entered folder.
          if (listViewItems.SelectedItems[0].Text == "..")
            m_strPreviousSelection = Item.Names.Label;
          else
            m_strPreviousSelection = "..";

          // True marks this as an opened navigation, unlike a plain row selection.
          ItemSetCurrent(oItem, true);
        }
      }
      else
      {
        if (bIsPropertiesRequested)
        {
          SE.IO.File.ShellOperations.ShowPropertiesDiaog(oItem.Names.FullName);
        }
        else
        {
          // Files are launched by their full path.
          SE.IO.File.ProcessLauncher.Launch(oItem.Names.FullName);
        }
      }
    }

    #endregion

    //###########################################################################
    #region Updating and Showing
    //###########################################################################

    public override void ViewMoveUp()
    {
      // As in ItemExecute, the folder being left is selected after moving up.
      m_strPreviousSelection = Item.Names.Label;
      base.ViewMoveUp();
    }

    public override void ViewRefresh()
    {
      // When no name is waiting, the current row is kept (or ".." when none), so a refresh does
      // not lose the position.
      if (m_strPreviousSelection.Length < 1)
      {
        if (listViewItems.SelectedIndices.Count == 1)
          m_strPreviousSelection = listViewItems.SelectedItems[0].Text;
        else
          m_strPreviousSelection = "..";
      }

      // UpdateItems reads m_strPreviousSelection to choose which row to select.
      UpdateItems();
      // The name waits while the folder is still being listed, for it may not be listed yet.
      if (Item.Updates.UpdateType != UpdateTypes.Started && Item.Updates.UpdateType != UpdateTypes.Updating)
        m_strPreviousSelection = "";
      // The header is refreshed after the rows so that it shows the same Item.
      UpdateHeader();
      base.ViewRefresh();
    }

    public void ViewShowStatus(bool bShow)
    {
      // Repeating the current visibility changes nothing.
      if (bShow == statusView1.Visible)
        return;

      statusView1.Visible = bShow;

      if (bShow)
      {
        // The list ends one pixel above the status view, and the border label reaches its top.
        listViewItems.Height = statusView1.Top - listViewItems.Top - 1;
        labelBorder.Height = statusView1.Top;
      }
      else
      {
        // Without the status view, the list and the border fill nearly the whole client height.
        listViewItems.Height = ClientSize.Height - 4;
        labelBorder.Height = ClientSize.Height - 1;
      }
    }

    #endregion

    //###########################################################################
    #region Options Handling
    //###########################################################################

    public override bool OptionsLoad(Options oOptions)
    {
      // The list always reads the shared Main options. Only the status view and the base use
      // oOptions.
      listViewItems.OptionsLoad(Explorer.Classes.Options.Main);
      statusView1.ExecuteOptionsLoad(oOptions);

      return base.OptionsLoad(oOptions);
    }

    public override bool OptionsLoadDefaults()
    {
      listViewItems.OptionsLoad(Explorer.Classes.Options.Main);
      statusView1.ExecuteOptionsLoadDefaults();

      return base.OptionsLoadDefaults();
    }

    public override bool OptionsSave(Options oOptions)
    {
      // Only the status view and the base save here. The list's settings are not written back.
      statusView1.ExecuteOptionsSave(oOptions);
      return base.OptionsSave(oOptions);
    }

    #endregion

    //###########################################################################
    #region Private Methods
    //###########################################################################

    protected void ExecuteItemSelect()
    {
      // Only one plain row at the item indent can be toggled. In the tree view this excludes the
      // ancestor rows.
      if (listViewItems.SelectedIndices.Count != 1)
        return;

      if (listViewItems.SelectedItems[0].Text == "..")
        return;

      if (listViewItems.SelectedItems[0].IndentCount != m_nItemIndent)
        return;

      ItemBase oItem = listViewItems.SelectedItems[0].Tag as ItemBase;
      oItem.Attributes.Selected ^= true;

      // The status is refreshed here only when the cursor could not move, for example on the last
      // row.
      if (!SelectListItemOffset(1))
        UpdateStatus();

      // The list is owner-drawn, so the changed mark shows only after a repaint.
      listViewItems.Invalidate();
    }

    protected void OnKeyDown_Plus(KeyEventArgs e)
    {
      if (listViewItems.SelectedItems.Count < 1)
        return;

      ItemBase oCurrentItem = listViewItems.SelectedItems[0].Tag as ItemBase;

      // Extension marking needs a file under the cursor. Folders and ".." do nothing.
      if (oCurrentItem == null || oCurrentItem.ItemType != ItemTypes.File)
        return;

      bool bUpdated = false;
      // Comparing ToLower forms makes the match case-insensitive. For example, "a.TXT" focused
      // also marks "b.txt".
      string strFileExtension = (oCurrentItem as ItemFile).Extension.ToLower();
      for (int nIndex = 0; nIndex < listViewItems.Items.Count; nIndex++)
      {
        // These three checks skip ".." rows, rows off the item indent (such as tree ancestors) and
        // rows without an item. The same checks appear in the Minus and Multiply loops.
        if (listViewItems.Items[nIndex].Text == "..")
          continue;
        if (listViewItems.Items[nIndex].IndentCount != m_nItemIndent)
          continue;
        if (null == listViewItems.Items[nIndex].Tag)
          continue;

        ItemBase oItem = listViewItems.Items[nIndex].Tag as ItemBase;
        if (oItem.ItemType != ItemTypes.File)
          continue;

        // Matching files are only added to the marks. Existing marks on other files stay.
        if (oItem is ItemFile && (oItem as ItemFile).Extension.ToLower() == strFileExtension)
        {
          oItem.Attributes.Selected = true;
          bUpdated = true;
        }
      }

      // The repaint and status update happen only when at least one file was marked.
      if (bUpdated)
      {
        listViewItems.Invalidate();
        UpdateStatus();
      }
    }

    /// <summary>
    /// Minus unmarks every eligible row. bUpdated turns true as soon as any row qualifies, even if
    /// none was marked.
    /// </summary>
    protected void OnKeyDown_Minus(KeyEventArgs e)
    {
      bool bUpdated = false;

      for (int nIndex = 0; nIndex < listViewItems.Items.Count; nIndex++)
      {
        if (listViewItems.Items[nIndex].Text == "..")
          continue;
        if (listViewItems.Items[nIndex].IndentCount != m_nItemIndent)
          continue;
        if (null == listViewItems.Items[nIndex].Tag)
          continue;

        ItemBase oItem = listViewItems.Items[nIndex].Tag as ItemBase;
        oItem.Attributes.Selected = false;
        bUpdated = true;
      }

      if (bUpdated)
      {
        listViewItems.Invalidate();
        UpdateStatus();
      }
    }

    /// <summary>
    /// Multiply inverts the mark on every eligible row.
    /// </summary>
    protected void OnKeyDown_Multiply(KeyEventArgs e)
    {
      bool bUpdated = false;

      for (int nIndex = 0; nIndex < listViewItems.Items.Count; nIndex++)
      {
        if (listViewItems.Items[nIndex].Text == "..")
          continue;
        if (listViewItems.Items[nIndex].IndentCount != m_nItemIndent)
          continue;
        if (null == listViewItems.Items[nIndex].Tag)
          continue;

        ItemBase oItem = listViewItems.Items[nIndex].Tag as ItemBase;
        oItem.Attributes.Selected ^= true;
        bUpdated = true;
      }

      if (bUpdated)
      {
        listViewItems.Invalidate();
        UpdateStatus();
      }
    }

    /// <summary>
    /// The children are copied and the copy is sorted, so Item.Items keeps its own order.
    /// </summary>
    protected virtual void UpdateItems()
    {
      if (Item == null)
        return;

      Items oItems = new Items();
      oItems.AddRange(Item.Items);
      SortItems(oItems);

      // The wait cursor and the BeginUpdate/EndUpdate pair cover the whole rebuild, so the list is
      // repainted once.
      Cursor.Current = Cursors.WaitCursor;
      listViewItems.BeginUpdate();
      listViewItems.ItemsClear();

      ItemBase oParentFolder = Item.Parent;

      ListViewItem oListItem;

      // A root folder has no parent, so it gets no ".." row.
      if (oParentFolder != null)
      {
        oListItem = listViewItems.CreateItem(oParentFolder);
        oListItem.IndentCount = 0;
        oListItem.Text = "..";
        // The ".." row's item is unmarked so marks never stick to the parent.
        oParentFolder.Attributes.Selected = false;
        listViewItems.Items.Add(oListItem);
      }

      // Children sit at indent 1, the value the marking methods compare against.
      m_nItemIndent = 1;

      int nIndexToSelect = -1;

      for (int nIndex = 0; nIndex < oItems.Count; nIndex++)
      {
        // Every listed item starts unmarked, so marks do not survive a refresh.
        oItems[nIndex].Attributes.Selected = false;

        oListItem = listViewItems.CreateItem(oItems[nIndex]);
        oListItem.IndentCount = m_nItemIndent;

        // Count before Add is the index the row is about to get. For example, with ".." at 0 the
        // first child gets 1. If several rows match, the last one wins.
        if (oListItem.Text == m_strPreviousSelection)
          nIndexToSelect = listViewItems.Items.Count;

        listViewItems.Items.Add(oListItem);
      }

      listViewItems.EndUpdate(ViewBase.UpdateTypes.All);
      Cursor.Current = Cursors.Default;

      // With no match, -1 becomes 0, which selects the first row (".." when present).
      if (listViewItems.Items.Count > 0)
        listViewItems.SelectedIndex = Math.Max(0, nIndexToSelect);
    }

    protected void UpdateStatus()
    {
      // Any failure while refreshing the status is swallowed so navigation goes on.
      try
      {
        // The ".." row shows no item details in the status view.
        if (listViewItems.SelectedItems.Count == 1 && listViewItems.SelectedItems[0].Text != "..")
          statusView1.ExecuteRefresh(Item.Items,
            listViewItems.SelectedItems[0].Tag as ItemBase);
        else
          statusView1.ExecuteRefresh(Item.Items, null);
      }
      catch
      { }
    }

    protected void UpdateHeader()
    {
      headerView1.ExecuteSetItem(Item);
    }

    protected bool SelectListItemAbsolute(int nSelectionIndex)
    {
      // SelectedIndices[0] requires a selection, which SelectListItemOffset checks before calling
      // this.
      int nCurrentIndex = listViewItems.SelectedIndices[0];
      // The target is clamped to the valid rows. For example, with 5 rows, a request for 7 becomes
      // 4.
      int nNewIndex = Math.Max(0, Math.Min(listViewItems.Items.Count - 1, nSelectionIndex));

      // False means the cursor stayed put. ExecuteItemSelect then refreshes the status itself.
      if (nNewIndex == nCurrentIndex)
        return false;

      listViewItems.SelectedIndex = nNewIndex;
      return true;
    }

    protected bool SelectListItemOffset(int nOffsetFromCurrent)
    {
      if (listViewItems.SelectedIndices.Count < 1)
        return false;

      int nCurrentIndex = listViewItems.SelectedIndices[0];
      // For example, on row 4 of 5 an offset of +1 gives 5, clamped to 4, which equals the current
      // row, so the result is false.
      int nNewIndex = Math.Max(0,
        Math.Min(listViewItems.Items.Count - 1, nCurrentIndex + nOffsetFromCurrent));

      if (nNewIndex == nCurrentIndex)
        return false;

      return SelectListItemAbsolute(nNewIndex);
    }

    #endregion

    //###########################################################################
    #region Properties
    //###########################################################################

    public ViewTypes Type
    {
      // The view type is kept by the list itself.
      get { return listViewItems.Type; }
      set { listViewItems.Type = value; }
    }

    #endregion

    //###########################################################################
    #region Variables
    //###########################################################################

    protected string m_strPreviousSelection = "";
    /// <summary>
    /// m_nItemIndent is the indent of the rows that marking acts on: 1 in the flat list, the number
    /// of ancestor rows in the tree.
    /// </summary>
    protected int m_nItemIndent = 1;

    #endregion

    //###########################################################################
    #region Preexisting Implementations
    //###########################################################################

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The fill panel is added before the header and the status view. WinForms docks the last-added
    /// controls first, so top and bottom take their edges and the panel fills the rest.
    /// </summary>
    private void InitializeComponent()
    {
      this.listViewItems = new SE.Explorer.Tabs.Management.FileManager.Panels.List.ListViewFiles();
      this.statusView1 = new SE.Explorer.Tabs.Management.FileManager.Panels.Status.StatusView();
      this.headerView1 = new SE.Explorer.Tabs.Management.FileManager.Panels.Header.HeaderView();
      this.panelList = new System.Windows.Forms.Panel();
      this.labelBorder = new System.Windows.Forms.Label();
      this.panelList.SuspendLayout();
      this.SuspendLayout();

      this.listViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)
        (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right));
      this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listViewItems.Font = new System.Drawing.Font("Tahoma", 8F,
        System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.listViewItems.FullRowSelect = true;
      this.listViewItems.HideSelection = false;
      this.listViewItems.Location = new System.Drawing.Point(2, 2);
      this.listViewItems.MultiSelect = false;
      this.listViewItems.Name = "listViewItems";
      this.listViewItems.OwnerDraw = true;
      this.listViewItems.SelectedIndex = -1;
      this.listViewItems.Size = new System.Drawing.Size(633, 442);
      this.listViewItems.TabIndex = 0;
      this.listViewItems.TabStop = false;
      this.listViewItems.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.Standard;
      this.listViewItems.UseCompatibleStateImageBehavior = false;
      this.listViewItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDoubleClick);
      this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
      this.listViewItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewItems_MouseDown);
      this.listViewItems.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewItems_BeforeLabelEdit);
      this.listViewItems.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewItems_ItemDrag);

      this.statusView1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.statusView1.Location = new System.Drawing.Point(0, 464);
      this.statusView1.Margin = new System.Windows.Forms.Padding(0);
      this.statusView1.Name = "statusView1";
      this.statusView1.Size = new System.Drawing.Size(636, 32);
      this.statusView1.TabIndex = 1;
      this.statusView1.TabStop = false;

      this.headerView1.Dock = System.Windows.Forms.DockStyle.Top;
      this.headerView1.Location = new System.Drawing.Point(0, 0);
      this.headerView1.Margin = new System.Windows.Forms.Padding(0);
      this.headerView1.Name = "headerView1";
      this.headerView1.Size = new System.Drawing.Size(636, 18);
      this.headerView1.TabIndex = 0;
      this.headerView1.TabStop = false;

      this.panelList.Controls.Add(this.listViewItems);
      this.panelList.Controls.Add(this.labelBorder);
      this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelList.Location = new System.Drawing.Point(0, 18);
      this.panelList.Margin = new System.Windows.Forms.Padding(0);
      this.panelList.Name = "panelList";
      this.panelList.Size = new System.Drawing.Size(636, 446);
      this.panelList.TabIndex = 8;

      this.labelBorder.BackColor = System.Drawing.SystemColors.Window;
      this.labelBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.labelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelBorder.Location = new System.Drawing.Point(0, 0);
      this.labelBorder.Name = "labelBorder";
      this.labelBorder.Size = new System.Drawing.Size(636, 446);
      this.labelBorder.TabIndex = 5;

      this.Controls.Add(this.panelList);
      this.Controls.Add(this.headerView1);
      this.Controls.Add(this.statusView1);
      this.Name = "PanelItemList";
      this.Size = new System.Drawing.Size(636, 496);
      this.panelList.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// This field is protected because PanelItemListTree rebuilds the rows itself.
    /// </summary>
    protected ListViewFiles listViewItems;
    private StatusView statusView1;
    private HeaderView headerView1;
    private System.Windows.Forms.Label labelBorder;
    private System.Windows.Forms.Panel panelList;

    #endregion
  }

  //##########################################################################################
  public class PanelItemListTree : PanelItemList
  {
    //###########################################################################
    #region Private Methods
    //###########################################################################

    protected override void UpdateItems()
    {
      // The rows are the current folder and its ancestors (root first, indents 0 to n-1), then the
      // sorted children at indent n.
      if (Item == null)
        return;

      Cursor.Current = Cursors.WaitCursor;
      listViewItems.BeginUpdate();
      listViewItems.ItemsClear();

      // add parent items ...

      ItemBase oParentFolder = Item;
      ListViewItem oListItem;

      // Each ancestor is inserted at index 0, so the root ends up first. For example, for C inside
      // B inside A, inserting C, B, A gives A, B, C.
      while (null != oParentFolder)
      {
        oListItem = listViewItems.CreateItem(oParentFolder);
        oParentFolder.Attributes.Selected = false;
        listViewItems.Items.Insert(0, oListItem);

        oParentFolder = oParentFolder.Parent;
      }

      // Each ancestor's indent equals its row index: 0, 1, 2 in the example.
      for (int nIndex = 0; nIndex < listViewItems.Items.Count; nIndex++)
        listViewItems.Items[nIndex].IndentCount = nIndex;

      // m_nItemIndent becomes the ancestor count, 3 in the example, so marking never touches
      // ancestor rows.
      m_nItemIndent = listViewItems.Items.Count;

      // add child items ...

      int nIndexToSelect = listViewItems.Items.Count - 1;
      SE.IO.Items.Items oItems = new SE.IO.Items.Items();
      oItems.AddRange(Item.Items);
      SortItems(oItems);

      // Without a name match, the default index points at the current folder's own row, the last
      // ancestor row.
      for (int nIndex = 0; nIndex < oItems.Count; nIndex++)
      {
        oItems[nIndex].Attributes.Selected = false;

        oListItem = listViewItems.CreateItem(oItems[nIndex]);
        oListItem.IndentCount = m_nItemIndent;

        if (oListItem.Text == m_strPreviousSelection)
          nIndexToSelect = listViewItems.Items.Count;

        listViewItems.Items.Add(oListItem);
      }

      listViewItems.EndUpdate(ViewBase.UpdateTypes.All);
      Cursor.Current = Cursors.Default;

      // Unlike the flat list, the current folder's row is the fallback selection rather than the
      // first row.
      if (listViewItems.Items.Count > 0)
        listViewItems.SelectedIndex = Math.Max(0, nIndexToSelect);
    }

    #endregion
  }
}
