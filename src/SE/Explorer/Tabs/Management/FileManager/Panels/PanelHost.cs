/*
 * Hosts exactly one child panel, either a PanelItemList or a PanelItemListTree, docked to fill this
 * control, and presents it to callers as a single PanelItemBase. Setting Type chooses the child. The
 * first non-Unknown value creates it. A value of the same kind, list or tree, only updates the
 * child's view type. A value of the other kind replaces the child and carries the focused item
 * across. The child's selection and focus events are raised again from the host, every other
 * request is forwarded to it, and OptionsLoad and OptionsSave keep the numeric Type under the
 * ViewType key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using SE.Classes;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.FileManager.Panels.List;
using SE.Explorer.Tabs.Management.FileManager.Panels.Sorting;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels
{
   /// <summary>
   /// Contains actual panel control and handles its type
   /// </summary>
   public class PanelHost : PanelItemBase
   {
      /// <summary>
      /// Last type accepted by the Type setter; while it is Unknown the next valid assignment
      /// builds the child from scratch.
      /// </summary>
      private ViewTypes m_eType;
      /// <summary>
      /// The hosted child, created by LayoutCreateList or LayoutCreateListTree and replaced only in
      /// TypeSetChangePanel; it stays null until Type is first set.
      /// </summary>
      private PanelItemBase m_oActivePanel;

      /// <summary>
      /// Gets or sets panel type; switches the contained panel when needed
      /// </summary>
      public ViewTypes Type
      {
         get
         {
            return m_eType;
         }
         set
         {
            // Repeated or Unknown assignments return before any layout or focus work, so the
            // current child and its view stay untouched.
            if (m_eType == value)
            {
               return;
            }
            if (ViewTypes.Unknown == value)
            {
               return;
            }
            // Layout is suspended because switching kinds removes one child and adds another, and
            // the resize work should happen once at ResumeLayout.
            this.SuspendLayout();
            if (ViewTypes.Unknown == m_eType)
            {
               TypeSetFirstTime(value);
            }
            else if (null != m_oActivePanel)
            {
               // True when old and new types fall on the same side of IsPanelTypeList. For
               // example, ListWithIcons to DetailsSize reuses the PanelItemList, while ListWithIcons
               // to TreeSimple rebuilds the child as a PanelItemListTree.
               bool bNewIsListType = IsPanelTypeList(m_eType) == IsPanelTypeList(value);
               if (bNewIsListType)
               {
                  TypeSetSamePanel(value);
               }
               else
               {
                  TypeSetChangePanel(value);
               }
            }
            // Focus goes to the child after every accepted change, so a newly created child
            // receives the keyboard.
            SetFocus();
            this.ResumeLayout();
         }
      }

      /// <summary>
      /// Builds the first child and gives it the type.
      /// </summary>
      private void TypeSetFirstTime(ViewTypes eNewValue)
      {
         m_eType = eNewValue;
         if (IsPanelTypeList(Type))
         {
            PanelItemList oPL = LayoutCreateList();
            oPL.Type = Type;
            m_oActivePanel = oPL;
         }
         else
         {
            PanelItemListTree oPLT = LayoutCreateListTree();
            oPLT.Type = Type;
            m_oActivePanel = oPLT;
         }
      }

      /// <summary>
      /// Updates the stored type and then the child's view type, only when the integers differ.
      /// </summary>
      private void TypeSetSamePanel(ViewTypes eNewValue)
      {
         m_eType = eNewValue;
         if (IsPanelTypeList(Type))
         {
            int nOldType = (int)(m_oActivePanel as PanelItemList).Type;
            int nNewType = (int)Type;
            if (nOldType != nNewType)
            {
               (m_oActivePanel as PanelItemList).Type = (ViewTypes)nNewType;
            }
         }
         else if (ViewTypes.TreeSimple == Type)
         {
            int nOldType = (int)(m_oActivePanel as PanelItemListTree).Type;
            int nNewType = (int)Type;
            if (nOldType != nNewType)
            {
               (m_oActivePanel as PanelItemListTree).Type = (ViewTypes)nNewType;
            }
         }
      }

      /// <summary>
      /// The focused item is read before LayoutClear, because afterwards the old child is gone. It
      /// is then given to the new child with bOpened set to true, before TypeSetSamePanel sets that
      /// child's view type from Unknown.
      /// </summary>
      private void TypeSetChangePanel(ViewTypes eNewValue)
      {
         ItemBase oFocusedItem = null;
         SortTypes eSortType = SortType;
         if (null != ActivePanel)
         {
            oFocusedItem = ActivePanel.Item;
         }
         LayoutClear();
         if (IsPanelTypeList(eNewValue))
         {
            m_oActivePanel = LayoutCreateList();
         }
         else
         {
            m_oActivePanel = LayoutCreateListTree();
         }
         if (null == m_oActivePanel)
         {
            return;
         }
         m_oActivePanel.SortType = eSortType;
         if (null != oFocusedItem)
         {
            m_oActivePanel.ItemSetCurrent(oFocusedItem, true);
         }
         TypeSetSamePanel(eNewValue);
      }

      /// <summary>
      /// Gets active panel
      /// </summary>
      public PanelItemBase ActivePanel
      {
         get
         {
            return m_oActivePanel;
         }
      }

      /// <summary>
      /// Selection changes from whichever child is current are raised again from the host, so
      /// listeners subscribe once and keep working across child swaps.
      /// </summary>
      private void Panel_SelectedItemChanged(string strWindowID, ItemBase oItem, bool bOpened)
      {
         RaiseSelectedItemChanged(oItem, bOpened);
      }

      /// <summary>
      /// Raises the host's own GotFocus when the child gains focus.
      /// </summary>
      private void Panel_GotFocus(object sender, EventArgs e)
      {
         this.OnGotFocus(e);
      }

      /// <summary>
      /// Every view type except TreeSimple shows the list panel.
      /// </summary>
      private bool IsPanelTypeList(ViewTypes eType)
      {
         return ViewTypes.TreeSimple != eType;
      }

      /// <summary>
      /// The handlers are detached before the controls are removed, so the discarded child can no
      /// longer raise events through the host.
      /// </summary>
      private void LayoutClear()
      {
         if (null == ActivePanel)
         {
            return;
         }
         ActivePanel.SelectedItemChanged -= Panel_SelectedItemChanged;
         ActivePanel.GotFocus -= Panel_GotFocus;
         this.Controls.Clear();
         ActivePanel.Dispose();
      }

      /// <summary>
      /// The child starts with view type Unknown; callers set the real type afterwards. Dock Fill
      /// makes it cover the host whatever the initial 300 by 300 size.
      /// </summary>
      private PanelItemList LayoutCreateList()
      {
         PanelItemList oPL = new PanelItemList();
         this.Controls.Add(oPL);
         oPL.Name = "List";
         oPL.Location = new Point(0, 0);
         oPL.Size = new System.Drawing.Size(300, 300);
         oPL.Dock = DockStyle.Fill;
         oPL.Type = ViewTypes.Unknown;
         oPL.SelectedItemChanged += new SelectedItemChangedHandler(Panel_SelectedItemChanged);
         oPL.GotFocus += new EventHandler(Panel_GotFocus);
         return oPL;
      }

      /// <summary>
      /// Builds the tree child the same way as LayoutCreateList, with the same Unknown start,
      /// docking and event wiring.
      /// </summary>
      private PanelItemListTree LayoutCreateListTree()
      {
         PanelItemListTree oPLT = new PanelItemListTree();
         this.Controls.Add(oPLT);
         oPLT.Name = "TreeList";
         oPLT.Location = new Point(0, 0);
         oPLT.Size = new System.Drawing.Size(300, 300);
         oPLT.Dock = DockStyle.Fill;
         oPLT.Type = ViewTypes.Unknown;
         oPLT.SelectedItemChanged += new SelectedItemChangedHandler(Panel_SelectedItemChanged);
         oPLT.GotFocus += new EventHandler(Panel_GotFocus);
         return oPLT;
      }

      /// <summary>
      /// ProcessKeyDown handler
      /// </summary>
      /// <param name="oEventArgs">event arguments</param>
      /// <returns>true if the key was processed and should be suppressed, otherwise false</returns>
      public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
      {
         // This and the forwarding members below use ActivePanel directly, so Type must already be
         // set to a non-Unknown value, which happens in OptionsLoad.
         return ActivePanel.ProcessKeyDown(oEventArgs);
      }

      /// <summary>
      /// Sets focus to a panel
      /// </summary>
      /// <returns>true if the operation was successfull</returns>
      public override bool SetFocus()
      {
         return ActivePanel.SetFocus();
      }

      /// <summary>
      /// Gets filesystem currently selected item
      /// </summary>
      public ItemBase Item
      {
         get
         {
            return ActivePanel.Item;
         }
      }

      /// <summary>
      /// Sets current item
      /// </summary>
      /// <param name="oItem">item</param>
      /// <param name="bOpened">item is opened</param>
      public override void ItemSetCurrent(ItemBase oItem, bool bOpened)
      {
         ActivePanel.ItemSetCurrent(oItem, bOpened);
      }

      /// <summary>
      /// Sets current item
      /// </summary>
      /// <param name="strFullName">full object name</param>
      public override void ItemSetCurrent(string strFullName)
      {
         ActivePanel.ItemSetCurrent(strFullName);
      }

      /// <summary>
      /// Gets selected items
      /// </summary>
      /// <param name="arrSelectedItems">array to fill</param>
      public override void ItemGetSelected(List<string> arrSelectedItems)
      {
         ActivePanel.ItemGetSelected(arrSelectedItems);
      }

      /// <summary>
      /// Sets item focused
      /// </summary>
      /// <param name="strItemName">item name</param>
      public override bool ItemSetFocused(string strItemName)
      {
         return ActivePanel.ItemSetFocused(strItemName);
      }

      /// <summary>
      /// Gets item focused
      /// </summary>
      /// <param name="strFullName">full filesystem name of focused item</param>
      public override void ItemGetFocused(ref string strFullName)
      {
         ActivePanel.ItemGetFocused(ref strFullName);
      }

      /// <summary>
      /// Gets item focused
      /// </summary>
      /// <param name="oItem">focused item</param>
      public override void ItemGetFocused(ref ItemBase oItem)
      {
         ActivePanel.ItemGetFocused(ref oItem);
      }

      /// <summary>
      /// Gets or sets the order of the child's items
      /// </summary>
      public override SortTypes SortType
      {
         get
         {
            return ActivePanel.SortType;
         }
         set
         {
            ActivePanel.SortType = value;
         }
      }

      /// <summary>
      /// Shows or hides the child's status bar
      /// </summary>
      public void ViewShowStatus(bool bShow)
      {
         (ActivePanel as PanelItemList).ViewShowStatus(bShow);
      }

      /// <summary>
      /// Renames currently selected item, if any
      /// </summary>
      public override void ItemRename()
      {
         ActivePanel.ItemRename();
      }

      /// <summary>
      /// Navigates to the upper folder, if possible
      /// </summary>
      public override void ViewMoveUp()
      {
         ActivePanel.ViewMoveUp();
      }

      /// <summary>
      /// Refreshes the panel
      /// </summary>
      public override void ViewRefresh()
      {
         ActivePanel.ViewRefresh();
      }

      /// <summary>
      /// Loads options from tab and restores state of this
      /// </summary>
      /// <param name="oOptions">options object</param>
      public override bool OptionsLoad(Options oOptions)
      {
         int nViewType = 0;
         // The stored value is parsed with invariant culture. A missing key yields the default
         // text "2", and unparsable text such as "abc" falls back to 2 as well.
         if (!int.TryParse(oOptions.GetValue("ViewType", "2"), NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nViewType))
         {
            nViewType = (int)ViewTypes.ListWithIcons;
         }
         // Any integer is cast to ViewTypes without range checks. Setting Type here creates or
         // switches the child, which must exist before the child's own options are loaded on the
         // next line.
         Type = (ViewTypes)nViewType;
         return ActivePanel.OptionsLoad(oOptions);
      }

      public override bool OptionsLoadDefaults()
      {
         return ActivePanel.OptionsLoadDefaults();
      }

      /// <summary>
      /// Saves options state to options object
      /// </summary>
      /// <param name="oOptions">options object</param>
      public override bool OptionsSave(Options oOptions)
      {
         // Written as an invariant-culture integer so OptionsLoad parses the same number back
         // regardless of the user's locale.
         int nViewType = (int)Type;
         oOptions.SetValue("ViewType", nViewType.ToString(NumberFormatInfo.InvariantInfo));
         return ActivePanel.OptionsSave(oOptions);
      }
   }
}
