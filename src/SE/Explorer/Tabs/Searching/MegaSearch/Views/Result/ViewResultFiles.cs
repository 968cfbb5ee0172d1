/*
 * Shows a list of file paths in a file list control and lets the user act on the selected one.
 * Paths come in through AddItems or AddItem, each becoming a row built from an ItemBase. The
 * context menu actions, the Enter/F3/F4 keys and the selection event all read the selected row's
 * Tag as an ItemBase and use its full name. These actions pass along the window ID stored by
 * SetSearchParams, so it should be called before the list is used. A toolbar dropdown switches the
 * list's view mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using SE.Explorer.Classes;
using SE.Explorer.Handlers;
using SE.Explorer.Plugins;
using SE.IO;
using SE.IO.Items;
using SE.Controls;
using SE.Controls.Strips;
using SE.Explorer.Tabs.Management.FileManager.Panels.List;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Result
{
  public class ViewResultFiles : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Wires the context menu handlers here, while the toolbar view items get their click handlers
    /// inside InitializeComponent.
    /// </summary>
    public ViewResultFiles()
    {
      InitializeComponent();

      // Overrides the Standard type that InitializeComponent sets, so the list opens in full
      // details mode.
      listViewItems.Type = ViewTypes.DetailsFull;
      listViewItems.OptionsLoad(Options.Main);
      listViewItems.SelectedIndexChanged += new EventHandler(listViewItems_SelectedIndexChanged);

      contextMenuAction.Opening += new CancelEventHandler(contextMenuAction_Opening);
      contextMenuActionOpen.Click += new EventHandler(contextMenuActionOpen_Click);
      contextMenuFileCopy.Click += new EventHandler(contextMenuFileCopy_Click);
      contextMenuFileMove.Click += new EventHandler(contextMenuFileMove_Click);
      contextMenuFileDelete.Click += new EventHandler(contextMenuFileDelete_Click);
    }

    #region Application Code

    /// <summary>
    /// Stays empty until SetSearchParams runs, and is passed as-is to PluginsMenu, SelectItem and
    /// ShowView.
    /// </summary>
    private string m_sWindowID = "";

    #endregion

    /// <summary>
    /// Rebuilds the View submenu for the current selection each time the menu opens; the path may
    /// be empty when nothing is selected.
    /// </summary>
    private void contextMenuAction_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        string sItemPath = GetCurrentItem();

        PluginsMenu.CreatePluginsMenu(m_sWindowID, contextMenuActionView.DropDownItems, sItemPath);
        // Hides the View entry when no plugin items were added, so an empty submenu is never
        // shown.
        contextMenuActionView.Visible = (contextMenuActionView.DropDownItems.Count > 0);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Turns the selected path into an ItemBase and asks EventsManager to select it in this window;
    /// does nothing when no row is selected.
    /// </summary>
    private void contextMenuActionOpen_Click(object sender, EventArgs e)
    {
      string sItemPath = GetCurrentItem();
      if (sItemPath.Length<1) return;

      ItemBase oItem = SE.IO.Common.AppendPath(sItemPath);
      EventsManager.Main.SelectItem(m_sWindowID, oItem, true);
    }
    /// <summary>
    /// Copy, Move and Delete each wrap the single selected path in a one-element list, since the
    /// list allows only one selected row.
    /// </summary>
    private void contextMenuFileCopy_Click(object sender, EventArgs e)
    {
      string sItemPath = GetCurrentItem();
      if (sItemPath.Length<1) return;

      List<string> arItems = new List<string>();
      arItems.Add(sItemPath);

      EventsManager.Main.FilesCopy(arItems, "");
    }
    private void contextMenuFileMove_Click(object sender, EventArgs e)
    {
      string sItemPath = GetCurrentItem();
      if (sItemPath.Length<1) return;

      List<string> arItems = new List<string>();
      arItems.Add(sItemPath);

      EventsManager.Main.FilesMove(arItems, "");
    }
    private void contextMenuFileDelete_Click(object sender, EventArgs e)
    {
      string sItemPath = GetCurrentItem();
      if (sItemPath.Length<1) return;

      List<string> arItems = new List<string>();
      arItems.Add(sItemPath);

      EventsManager.Main.FilesDelete(arItems, true);
    }

    private void toolButtonViewFileListNoIcons_Click(object sender, EventArgs e)
    {
      listViewItems.Type = ViewTypes.ListNoIcons;
    }
    private void toolButtonViewFileListWithIcons_Click(object sender, EventArgs e)
    {
      listViewItems.Type = ViewTypes.ListWithIcons;
    }
    private void toolButtonViewDetailsLong_Click(object sender, EventArgs e)
    {
      listViewItems.Type = ViewTypes.DetailsFull;
    }
    private void toolButtonViewDetailsSize_Click(object sender, EventArgs e)
    {
      listViewItems.Type = ViewTypes.DetailsSize;
    }
    private void toolButtonViewDetailsSizeAttributes_Click(object sender, EventArgs e)
    {
      listViewItems.Type = ViewTypes.DetailsSizeAndAttributes;
    }
    private void toolButtonViewThumbnailsSmall_Click(object sender, EventArgs e)
    {
      listViewItems.Type = ViewTypes.ThumbnailsSmall;
    }
    private void toolButtonViewThumbnailsLarge_Click(object sender, EventArgs e)
    {
      listViewItems.Type = ViewTypes.ThumbnailsLarge;
    }

    /// <summary>
    /// Packs "total|position|path", with a 1-based position: 40 rows with the third selected gives
    /// "40|3|" followed by the path. Clearing the selection raises nothing, and neither does any
    /// change while there are no subscribers.
    /// </summary>
    private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
    {
      if ( null == eqSelectionChanged ) return;
      if ( listViewItems.SelectedItems.Count < 1 ) return;

      string sItems   = listViewItems.Items.Count.ToString();
      string sCurrent = ( 1 + listViewItems.SelectedItems[0].Index ).ToString();
      string sPath    = GetCurrentItem();

      eqSelectionChanged(sItems + "|" + sCurrent + "|" + sPath, null);
    }

    /// <summary>
    /// Adds and removes handlers on the backing delegate inside synchronized accessors.
    /// </summary>
    public event EventHandler SelectionChanged
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        eqSelectionChanged += value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        eqSelectionChanged -= value;
      }
    }
    private EventHandler eqSelectionChanged = null;

    /// <summary>
    /// The setter ignores the assigned value, so assigning even false moves focus to the list.
    /// </summary>
    public bool IsFocused
    {
      get
      {
        return ( this.Focused || listViewItems.Focused );
      }
      set
      {
        listViewItems.Select();
        listViewItems.Focus();
      }
    }

    /// <summary>
    /// The toolbar starts hidden, so the host decides whether and where it appears.
    /// </summary>
    public ToolStripCustom GetToolStrip()
    {
      return toolStripCustom1;
    }

    public ViewTypes ViewType
    {
      get
      {
        return listViewItems.Type;
      }
      set
      {
        listViewItems.Type = value;
      }
    }

    public void SetSearchParams(string sWindowID)
    {
      m_sWindowID = sWindowID;
    }

    /// <summary>
    /// Wraps the clear in BeginUpdate/EndUpdate to avoid redrawing while rows are removed.
    /// </summary>
    public void Clear()
    {
      listViewItems.BeginUpdate();
      listViewItems.ItemsClear();
      listViewItems.EndUpdate();
    }

    /// <summary>
    /// Returns true even when some AddItem calls fail; an empty list returns at once without
    /// touching the view.
    /// </summary>
    public bool AddItems(List<string> arItems)
    {
      if ( arItems.Count<1 ) return true;

      listViewItems.BeginUpdate();
      for(int i=0;i<arItems.Count;i++) AddItem(arItems[i]);
      // Ends the batch with a ReloadPartial update rather than the plain EndUpdate used by Clear.
      listViewItems.EndUpdate(SE.Explorer.Tabs.Management.FileManager.Panels.List.Views.ViewBase.UpdateTypes.ReloadPartial);

      return true;
    }
    /// <summary>
    /// Returns false for a null or empty path, a null item or row, or any exception; it returns
    /// true only after the row is added.
    /// </summary>
    public bool AddItem(string sItemPath)
    {
      if ( null == sItemPath || sItemPath.Length<1 ) return false;

      try
      {
        ItemBase oItem = SE.IO.Common.AppendPath(sItemPath);
        if ( null == oItem ) return false;

        ListViewItem oListViewItem = listViewItems.CreateItem(oItem);
        if ( null == oListViewItem ) return false;

        listViewItems.Items.Add(oListViewItem);

        return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Returns "" rather than null, so callers can test Length; only the first selected row is
    /// read.
    /// </summary>
    public string GetCurrentItem()
    {
      if ( null == listViewItems.SelectedItems || listViewItems.SelectedItems.Count<1 ) return "";
      if ( null == listViewItems.SelectedItems[0].Tag )                                return "";
      if ( !(listViewItems.SelectedItems[0].Tag is ItemBase) )                         return "";

      return ( (ItemBase)listViewItems.SelectedItems[0].Tag ).Names.FullName;
    }

    /// <summary>
    /// Collects ItemBase tags in row order, skipping a tag that is the same object as the last one
    /// added. Only adjacent repeats drop out: tags A,A,B,A give A,B,A.
    /// </summary>
    public Items GetAllItems()
    {
      Items oItems = new Items();

      ItemBase oItemLast    = null;
      ItemBase oItemCurrent = null;
      for(int i=0; i<listViewItems.Items.Count; i++)
      {
        if ( null == listViewItems.Items[i].Tag )                    continue;
        if ( !(listViewItems.Items[i].Tag is ItemBase) )             continue;

        oItemCurrent = (ItemBase)listViewItems.Items[i].Tag;
        if ( (object)oItemCurrent == (object)oItemLast ) continue;

        oItems.Add(oItemCurrent);
        oItemLast = oItemCurrent;
      }

      return oItems;
    }

    /// <summary>
    /// Enter with no modifier acts like the Open menu item. Both branches mark the key handled and
    /// return true even when nothing is selected, and any other key returns false so the caller can
    /// handle it.
    /// </summary>
    public bool ProcessKeyDown(KeyEventArgs oEventArgs)
    {
      if ( !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.Return )
      {
        oEventArgs.Handled = true;
        contextMenuActionOpen_Click(this, null);

        return true;
      }

      if ( ( !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F3 ) ||
           ( !oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F4 ) )
      {
        oEventArgs.Handled = true;

        string sItemPath = GetCurrentItem();
        // F3 and F4 both open a view of the selected path through ShowView.
        if ( sItemPath.Length > 0 ) EventsManager.Main.ShowView(m_sWindowID, sItemPath, "");

        return true;
      }

      return false;
    }

    /// <summary>
    /// Disposes the designer container that owns the context menu.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    private System.ComponentModel.IContainer components = null;

    private SE.Controls.Strips.ContextMenuStripCustom contextMenuAction;
    private System.Windows.Forms.ToolStripMenuItem contextMenuActionOpen;
    private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator1;
    private System.Windows.Forms.ToolStripMenuItem contextMenuActionView;
    private System.Windows.Forms.ToolStripSeparator contextMenuActionSeparator2;
    private System.Windows.Forms.ToolStripMenuItem contextMenuFileCopy;
    private System.Windows.Forms.ToolStripMenuItem contextMenuFileMove;
    private System.Windows.Forms.ToolStripMenuItem contextMenuFileDelete;
    private SE.Explorer.Tabs.Management.FileManager.Panels.List.ListViewFiles listViewItems;
    private SE.Controls.Strips.ToolStripCustom toolStripCustom1;
    private System.Windows.Forms.ToolStripDropDownButton toolButtonView;
    private System.Windows.Forms.ToolStripMenuItem toolButtonViewFileListNoIcons;
    private System.Windows.Forms.ToolStripMenuItem toolButtonViewFileListWithIcons;
    private System.Windows.Forms.ToolStripSeparator toolButtonViewSeparator0;
    private System.Windows.Forms.ToolStripMenuItem toolButtonViewDetailsSize;
    private System.Windows.Forms.ToolStripMenuItem toolButtonViewDetailsSizeAttributes;
    private System.Windows.Forms.ToolStripMenuItem toolButtonViewDetailsLong;
    private System.Windows.Forms.ToolStripSeparator toolButtonViewSeparator1;
    private System.Windows.Forms.ToolStripMenuItem toolButtonViewThumbnailsSmall;
    private System.Windows.Forms.ToolStripMenuItem toolButtonViewThumbnailsLarge;

    /// <summary>
    /// Builds the context menu (Open, View, Copy, Move, Delete), attaches it to the list and puts a
    /// single hidden View dropdown on the toolbar.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.contextMenuAction = new SE.Controls.Strips.ContextMenuStripCustom(this.components);
      this.contextMenuActionOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuActionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.contextMenuActionView = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuActionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.contextMenuFileCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuFileMove = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.listViewItems = new SE.Explorer.Tabs.Management.FileManager.Panels.List.ListViewFiles();
      this.toolStripCustom1 = new SE.Controls.Strips.ToolStripCustom();
      this.toolButtonView = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolButtonViewFileListNoIcons = new System.Windows.Forms.ToolStripMenuItem();
      this.toolButtonViewFileListWithIcons = new System.Windows.Forms.ToolStripMenuItem();
      this.toolButtonViewSeparator0 = new System.Windows.Forms.ToolStripSeparator();
      this.toolButtonViewDetailsSize = new System.Windows.Forms.ToolStripMenuItem();
      this.toolButtonViewDetailsSizeAttributes = new System.Windows.Forms.ToolStripMenuItem();
      this.toolButtonViewDetailsLong = new System.Windows.Forms.ToolStripMenuItem();
      this.toolButtonViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolButtonViewThumbnailsSmall = new System.Windows.Forms.ToolStripMenuItem();
      this.toolButtonViewThumbnailsLarge = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuAction.SuspendLayout();
      this.toolStripCustom1.SuspendLayout();
      this.SuspendLayout();
      // 
      // contextMenuAction
      // 
      this.contextMenuAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuActionOpen,
            this.contextMenuActionSeparator1,
            this.contextMenuActionView,
            this.contextMenuActionSeparator2,
            this.contextMenuFileCopy,
            this.contextMenuFileMove,
            this.contextMenuFileDelete});
      this.contextMenuAction.Name = "contextMenuAction";
      this.contextMenuAction.Size = new System.Drawing.Size(187, 148);
      // 
      // contextMenuActionOpen
      // 
      this.contextMenuActionOpen.Name = "contextMenuActionOpen";
      this.contextMenuActionOpen.Size = new System.Drawing.Size(186, 22);
      this.contextMenuActionOpen.Text = "Open in File Manager";
      // 
      // contextMenuActionSeparator1
      // 
      this.contextMenuActionSeparator1.Name = "contextMenuActionSeparator1";
      this.contextMenuActionSeparator1.Size = new System.Drawing.Size(183, 6);
      // 
      // contextMenuActionView
      // 
      this.contextMenuActionView.Name = "contextMenuActionView";
      this.contextMenuActionView.Size = new System.Drawing.Size(186, 22);
      this.contextMenuActionView.Text = "View";
      // 
      // contextMenuActionSeparator2
      // 
      this.contextMenuActionSeparator2.Name = "contextMenuActionSeparator2";
      this.contextMenuActionSeparator2.Size = new System.Drawing.Size(183, 6);
      // 
      // contextMenuFileCopy
      // 
      this.contextMenuFileCopy.Name = "contextMenuFileCopy";
      this.contextMenuFileCopy.Size = new System.Drawing.Size(186, 22);
      this.contextMenuFileCopy.Text = "Copy";
      // 
      // contextMenuFileMove
      // 
      this.contextMenuFileMove.Name = "contextMenuFileMove";
      this.contextMenuFileMove.Size = new System.Drawing.Size(186, 22);
      this.contextMenuFileMove.Text = "Move";
      // 
      // contextMenuFileDelete
      // 
      this.contextMenuFileDelete.Name = "contextMenuFileDelete";
      this.contextMenuFileDelete.Size = new System.Drawing.Size(186, 22);
      this.contextMenuFileDelete.Text = "Delete";
      // 
      // listViewItems
      // 
      this.listViewItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listViewItems.ContextMenuStrip = this.contextMenuAction;
      this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listViewItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.listViewItems.FullRowSelect = true;
      this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewItems.HideSelection = false;
      this.listViewItems.Location = new System.Drawing.Point(0, 0);
      this.listViewItems.MultiSelect = false;
      this.listViewItems.Name = "listViewItems";
      this.listViewItems.SelectedIndex = -1;
      this.listViewItems.Size = new System.Drawing.Size(765, 383);
      this.listViewItems.TabIndex = 9;
      this.listViewItems.TabStop = false;
      this.listViewItems.Type = SE.Explorer.Tabs.Management.FileManager.Panels.List.ViewTypes.Standard;
      this.listViewItems.UseCompatibleStateImageBehavior = false;
      this.listViewItems.View = System.Windows.Forms.View.Details;
      // 
      // toolStripCustom1
      // 
      this.toolStripCustom1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonView});
      this.toolStripCustom1.Location = new System.Drawing.Point(0, 0);
      this.toolStripCustom1.Name = "toolStripCustom1";
      this.toolStripCustom1.Size = new System.Drawing.Size(765, 25);
      this.toolStripCustom1.TabIndex = 10;
      this.toolStripCustom1.Text = "toolStripCustom1";
      this.toolStripCustom1.Visible = false;
      // 
      // toolButtonView
      // 
      this.toolButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolButtonView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonViewFileListNoIcons,
            this.toolButtonViewFileListWithIcons,
            this.toolButtonViewSeparator0,
            this.toolButtonViewDetailsSize,
            this.toolButtonViewDetailsSizeAttributes,
            this.toolButtonViewDetailsLong,
            this.toolButtonViewSeparator1,
            this.toolButtonViewThumbnailsSmall,
            this.toolButtonViewThumbnailsLarge});
      this.toolButtonView.Image = global::SE.Controls.Properties.Resources.ViewType;
      this.toolButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolButtonView.Name = "toolButtonView";
      this.toolButtonView.Size = new System.Drawing.Size(29, 22);
      this.toolButtonView.Text = "Views";
      // 
      // toolButtonViewFileListNoIcons
      // 
      this.toolButtonViewFileListNoIcons.Name = "toolButtonViewFileListNoIcons";
      this.toolButtonViewFileListNoIcons.Size = new System.Drawing.Size(207, 22);
      this.toolButtonViewFileListNoIcons.Text = "List : No Icons";
      this.toolButtonViewFileListNoIcons.Click += new System.EventHandler(this.toolButtonViewFileListNoIcons_Click);
      // 
      // toolButtonViewFileListWithIcons
      // 
      this.toolButtonViewFileListWithIcons.Name = "toolButtonViewFileListWithIcons";
      this.toolButtonViewFileListWithIcons.Size = new System.Drawing.Size(207, 22);
      this.toolButtonViewFileListWithIcons.Text = "List : With Icons";
      this.toolButtonViewFileListWithIcons.Click += new System.EventHandler(this.toolButtonViewFileListWithIcons_Click);
      // 
      // toolButtonViewSeparator0
      // 
      this.toolButtonViewSeparator0.Name = "toolButtonViewSeparator0";
      this.toolButtonViewSeparator0.Size = new System.Drawing.Size(204, 6);
      // 
      // toolButtonViewDetailsSize
      // 
      this.toolButtonViewDetailsSize.Name = "toolButtonViewDetailsSize";
      this.toolButtonViewDetailsSize.Size = new System.Drawing.Size(207, 22);
      this.toolButtonViewDetailsSize.Text = "Details : Size Only";
      this.toolButtonViewDetailsSize.Click += new System.EventHandler(this.toolButtonViewDetailsSize_Click);
      // 
      // toolButtonViewDetailsSizeAttributes
      // 
      this.toolButtonViewDetailsSizeAttributes.Name = "toolButtonViewDetailsSizeAttributes";
      this.toolButtonViewDetailsSizeAttributes.Size = new System.Drawing.Size(207, 22);
      this.toolButtonViewDetailsSizeAttributes.Text = "Details : Size && Attributes";
      this.toolButtonViewDetailsSizeAttributes.Click += new System.EventHandler(this.toolButtonViewDetailsSizeAttributes_Click);
      // 
      // toolButtonViewDetailsLong
      // 
      this.toolButtonViewDetailsLong.Name = "toolButtonViewDetailsLong";
      this.toolButtonViewDetailsLong.Size = new System.Drawing.Size(207, 22);
      this.toolButtonViewDetailsLong.Text = "Details : Full";
      this.toolButtonViewDetailsLong.Click += new System.EventHandler(this.toolButtonViewDetailsLong_Click);
      // 
      // toolButtonViewSeparator1
      // 
      this.toolButtonViewSeparator1.Name = "toolButtonViewSeparator1";
      this.toolButtonViewSeparator1.Size = new System.Drawing.Size(204, 6);
      // 
      // toolButtonViewThumbnailsSmall
      // 
      this.toolButtonViewThumbnailsSmall.Name = "toolButtonViewThumbnailsSmall";
      this.toolButtonViewThumbnailsSmall.Size = new System.Drawing.Size(207, 22);
      this.toolButtonViewThumbnailsSmall.Text = "Thumbnails : Small";
      this.toolButtonViewThumbnailsSmall.Click += new System.EventHandler(this.toolButtonViewThumbnailsSmall_Click);
      // 
      // toolButtonViewThumbnailsLarge
      // 
      this.toolButtonViewThumbnailsLarge.Name = "toolButtonViewThumbnailsLarge";
      this.toolButtonViewThumbnailsLarge.Size = new System.Drawing.Size(207, 22);
      this.toolButtonViewThumbnailsLarge.Text = "Thumbnails : Large";
      this.toolButtonViewThumbnailsLarge.Click += new System.EventHandler(this.toolButtonViewThumbnailsLarge_Click);
      // 
      // ViewResultFiles
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.toolStripCustom1);
      this.Controls.Add(this.listViewItems);
      this.Name = "ViewResultFiles";
      this.Size = new System.Drawing.Size(765, 383);
      this.contextMenuAction.ResumeLayout(false);
      this.toolStripCustom1.ResumeLayout(false);
      this.toolStripCustom1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
