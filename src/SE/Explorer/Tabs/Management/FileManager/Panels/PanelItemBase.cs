/*
 * Base for file-manager panels that holds the current folder item and keeps its view fresh.
 * Opening an item through ItemSetCurrent moves the Updated subscription to it, starts an update,
 * points the FileSystemWatcher at the folder and asks for a refresh. Every ItemSetCurrent call
 * raises SelectedItemChanged. Watcher events call m_oItem.Update(). A 50 ms UI timer turns an
 * ongoing update, or a completed one, into ViewRefresh calls that derived panels override. Sort
 * order and last path persist through Options.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SE.Explorer.Controls;
using SE.Explorer.Handlers;
using SE.IO;
using SE.IO.Items;
using System.Collections.Generic;
using SE.Classes;
using SE.Explorer.Tabs.Management.FileManager.Panels.Sorting;

namespace SE.Explorer.Tabs.Management.FileManager.Panels
{
    public class PanelItemBase : ExplorerWindow
    {
        public event SelectedItemChangedHandler SelectedItemChanged;
        //---------------------------------------------
        // Internal variables
        //---------------------------------------------
        private ItemBase m_oItem = SE.IO.Common.Desktop;
        private Timer m_oTimer = null;
        private FileSystemWatcher m_oWatcher = new FileSystemWatcher();
        /// <summary>
        /// Milliseconds between refreshes while the item is still updating; m_nTimerElapsed counts
        /// ticks, not milliseconds.
        /// </summary>
        private int m_nTimerTimeout = 500;
        private int m_nTimerElapsed = 0;
        /// <summary>
        /// Set from the item's Updated event and consumed by the next timer tick, so a burst of
        /// updates becomes one refresh per tick.
        /// </summary>
        private bool m_bTimerItemUpdated = false;
        private ItemsSorter m_oSorter = new ItemsSorter();
        private SortTypes m_eSortType = SortTypes.NameAsc;
        //=============================================================
        public PanelItemBase()
            : base()
        {
            // Create refresh timer and system watcher
            TimerCreate();
            // The timer runs from construction, while the watcher stays off until WatcherUpdate
            // finds a real folder.
            WatcherCreate();
        }

        #region Properties
        /// <summary>
        /// Get current items (directory)
        /// </summary>
        public ItemBase Item
        {
            get { return m_oItem; }
        }
        /// <summary>
        /// Get or set the order of the listed items
        /// </summary>
        public virtual SortTypes SortType
        {
            get { return m_eSortType; }
            // The setter refreshes at once, whereas OptionsLoad writes the field directly and
            // relies on the later ItemSetCurrent to refresh.
            set { m_eSortType = value; this.ViewRefresh(); }
        }
        #endregion
        #region Event methods
        //=============================================================
        /// <summary>
        /// Set current item
        /// </summary>
        /// <param name="oItem"></param>
        /// <param name="bOpened"></param>
        public virtual void ItemSetCurrent(ItemBase oItem, bool bOpened)
        {
            // A null item is ignored and raises no event.
            if (oItem == null)
                return;

            if (bOpened == true)
            {
                // Unsubscribing from the old item first stops its later updates from flagging a
                // refresh for the new view.
                m_oItem.Updates.Updated -= ItemUpdated;
                m_oItem = oItem;
                m_oItem.Updates.Updated += ItemUpdated;
                m_oItem.Update();

                WatcherUpdate();
                
                this.ViewRefresh();
            }

            // Raised whether or not the item was opened; with bOpened false the panel only reports
            // a selection.
            RaiseSelectedItemChanged(oItem, bOpened);
        }
        public virtual void ItemSetCurrent(string strFullName)
        {
            ItemBase oItem = SE.IO.Common.AppendPath(strFullName);
            if (oItem == null)
                return;
            // A file path opens its parent folder, then asks the panel to focus the file by name.
            this.ItemSetCurrent(oItem.ItemType == ItemTypes.File ? oItem.Parent : oItem, true);
            if (oItem.ItemType == ItemTypes.File)
            {
                this.ItemSetFocused(oItem.Names.Name);
            }
        }
        public virtual void ItemGetSelected(List<string> arrSelectedItems)
        {
            // The caller's list is cleared first, then filled with the full names of children
            // whose Selected attribute is set.
            arrSelectedItems.Clear();
            for (int i = 0; i < m_oItem.Items.Count; i++)
            {
                if (m_oItem.Items[i].Attributes.Selected == true)
                    arrSelectedItems.Add(m_oItem.Items[i].Names.FullName);
            }
        }
        /// <summary>
        /// Base versions do nothing, and ItemSetFocused returns false; derived panels override
        /// them.
        /// </summary>
        public virtual bool ItemSetFocused(string strItemName)
        {
            return false;
        }
        public virtual void ItemGetFocused(ref string strFullName)
        {
        }
        public virtual void ItemGetFocused(ref ItemBase oItem)
        {
        }
        public virtual void ItemExecute(KeyEventArgs oKeys)
        {
        }
        public virtual void ItemRename()
        {
        }
        private void ItemUpdated(object sender, EventArgs e)
        {
            m_bTimerItemUpdated = true;
        }
        public virtual void ViewMoveUp()
        {
            // At a root item without a parent, nothing happens.
            if ((m_oItem == null) || (m_oItem.Parent == null))
                return;
            ItemSetCurrent(m_oItem.Parent, true);
        }
        public virtual void ViewRefresh()
        {
            // Only arms the timer counter; the refresh itself happens when Timer_Tick calls the
            // overriding ViewRefresh.
            this.TimerRestart();
        }
        protected void SortItems(Items oItems)
        {
            m_oSorter.Sort(oItems, m_eSortType);
        }
        /// <summary>
        /// Raise event item changed
        /// </summary>
        /// <param name="oItem"></param>
        /// <param name="bOpened"></param>
        public void RaiseSelectedItemChanged(ItemBase oItem, bool bOpened)
        {
            if (SelectedItemChanged != null)
            {
                SelectedItemChanged(this.ID, oItem, bOpened);
            }
        }
        #endregion
        //=============================================================
        /// <summary>
        /// Create system watcher
        /// </summary>
        private void WatcherCreate()
        {
            m_oWatcher.EnableRaisingEvents = false;
            // Marshals watcher events onto this control's UI thread, so the handlers can touch
            // m_oItem and the view.
            m_oWatcher.SynchronizingObject = this;
            m_oWatcher.Renamed += Watcher_Renamed;
            m_oWatcher.Deleted += Watcher_Deleted;
            m_oWatcher.Created += Watcher_Created;
            m_oWatcher.Changed += Watcher_Changed;
        }
        /// <summary>
        /// Update watcher parameters (when item destination changes)
        /// </summary>
        private void WatcherUpdate()
        {
            try
            {
                if (m_oItem != null)
                {
                    // Only existing folders and drives are watched; any other item type, a missing
                    // directory or an exception turns watcher events off.
                    if ((m_oItem.ItemType == ItemTypes.Folder) ||
                        (m_oItem.ItemType == ItemTypes.Drive))
                    {
                        if (Directory.Exists(m_oItem.Names.FullName) == true)
                        {
                            m_oWatcher.Path = m_oItem.Names.FullName;
                            m_oWatcher.EnableRaisingEvents = true;
                            return;
                        }
                    }
                }
            }
            catch
            {
            }

            m_oWatcher.EnableRaisingEvents = false;
        }
        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Each change, creation, deletion or rename starts a new item update, and the timer
            // handles the resulting refresh.
            m_oItem.Update();
        }
        private void Watcher_Created(object sender, FileSystemEventArgs e)
        {
            m_oItem.Update();
        }
        private void Watcher_Deleted(object sender, FileSystemEventArgs e)
        {
            m_oItem.Update();
        }
        private void Watcher_Renamed(object sender, RenamedEventArgs e)
        {
            m_oItem.Update();
        }
        //=============================================================
        /// <summary>
        /// Create refreash timer
        /// </summary>
        private void TimerCreate()
        {
            m_oTimer = new Timer();
            // With a 50 ms interval and a 500 ms timeout, an ongoing update is redrawn about every
            // 11 ticks.
            m_oTimer.Interval = 50;
            m_oTimer.Tick += Timer_Tick;
            m_oTimer.Enabled = true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_oTimer.Dispose();
                m_oWatcher.Dispose();
                // Detaches from the current item so the disposed panel is no longer called by its
                // updates.
                m_oItem.Updates.Updated -= ItemUpdated;
            }
            base.Dispose(disposing);
        }
        private void TimerRestart()
        {
            // Setting the count to the timeout makes the next tick refresh at once while updating:
            // 501 × 50 > 500.
            m_nTimerElapsed = m_nTimerTimeout;
        }
        private void Timer_Tick(object sender, EventArgs e)
        {
            bool bRefresh = false;
            if (m_bTimerItemUpdated == true)
            {
                m_bTimerItemUpdated = false;
                bRefresh = true;
            }
            if (m_oItem.Updates.UpdateType == UpdateTypes.Updating)
            {
                // Count time interval
                m_nTimerElapsed++;
                // Example: from 0, the 11th tick gives 11 × 50 = 550 > 500, so it refreshes and
                // the count goes back to 0.
                if (m_nTimerElapsed * m_oTimer.Interval > m_nTimerTimeout)
                {
                    bRefresh = true;
                    m_nTimerElapsed = 0;
                }
            }
            else if (m_oItem.Updates.UpdateType == UpdateTypes.Completed)
            {
                // Mark update as ended and call view refresh
                m_oItem.Updates.End(UpdateTypes.None);
                bRefresh = true;
            }
            if (bRefresh == true)
                ViewRefresh();
        }
        //=============================================================
        public virtual bool OptionsLoad(Options oOptions)
        {
            // An empty saved path falls back to My Computer.
            m_eSortType = (SortTypes)oOptions.GetValueInt("SortType", (int)SortTypes.NameAsc);
            string strLastPath = oOptions.GetValue("LastPath", "");
            if (strLastPath.Length > 0)
                ItemSetCurrent(strLastPath);
            else
                this.ItemSetCurrent(SE.IO.Common.MyComputer, true);
            return true;
        }
        public virtual bool OptionsSave(Options oOptions)
        {
            // Saves the current item's full name, which is still the desktop if nothing was ever
            // opened.
            oOptions.SetValue("LastPath", m_oItem.Names.FullName);
            oOptions.SetValueInt("SortType", (int)m_eSortType);
            return true;
        }
    }
}
