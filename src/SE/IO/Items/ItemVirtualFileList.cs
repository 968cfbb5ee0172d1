/*
 * Provides two virtual container items: one stands for a temporary panel window and takes its
 * child items from it, and the other holds such entries and drops those whose window has gone.
 * ItemVirtualFileList is bound to a window and its manager through Create. After that, IsValid
 * asks the manager whether a window with the stored ID still exists. ItemVirtualFileLists.Update
 * walks its children, removes each one that is no longer valid and reports through Updates whether
 * anything changed.
 */
using IO = System.IO;

using SE.IO.Items;
using SE.IO;

using System.Windows.Forms;
using System.Security.Permissions;

namespace SE.IO.Items
{
#region ItemVirtualFileList
    public class ItemVirtualFileList : ItemVirtual
    {
        /// <summary>
        /// False until Create has stored a window manager; afterwards true only while the manager
        /// can still find the stored window by its ID. The button and window the lookup finds are
        /// discarded.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (null == m_oWindowsManager)
                    return false;

                SE.Explorer.Controls.ExplorerWindow oWindow = null;
                SE.Controls.Strips.Tabs.TabStripButton oButton = null;

                return m_oWindowsManager.FindWindowByID(m_oWindow.ID,
                                                        out oButton,
                                                        out oWindow);
            }
        }

        public override bool IsContainer
        {
            get { return true; }
        }


        /// <summary>
        /// Set only by Create; both stay null when Create receives a null argument.
        /// </summary>
        private SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel m_oWindow = null;
        private SE.Explorer.Controls.ExplorerWindows m_oWindowsManager = null;

        /// <summary>
        /// The size is -1 here and in the other constructors, and the item starts with no children.
        /// </summary>
        public ItemVirtualFileList()
        {
            Names.Name = "Temporary Panel";
            Names.FullName = "";
            Names.Label = "";
            Attributes.Selected = false;
            Attributes.Size = -1;

            Images.Image16 = SE.Controls.Properties.Resources.Folder16;
            Images.Image32 = SE.Controls.Properties.Resources.Folder32;

            this.Items.Clear();
        }

        public ItemVirtualFileList(SE.Explorer.Controls.ExplorerWindows oWindowsManager,
                                   SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel oWindow)
        {
            Names.Name = "Temporary Panel";
            Names.FullName = "";
            Names.Label = "";
            Attributes.Selected = false;
            Attributes.Size = -1;

            Images.Image16 = SE.Controls.Properties.Resources.Folder16;
            Images.Image32 = SE.Controls.Properties.Resources.Folder32;

            this.Items.Clear();
            Create(oWindowsManager, oWindow);
        }

        /// <summary>
        /// Does nothing if either argument is null. Otherwise it stores both, names the item after
        /// the window's tooltip title and lets the window fill the inherited item list.
        /// </summary>
        public void Create(SE.Explorer.Controls.ExplorerWindows oWindowsManager,
                           SE.Explorer.Tabs.Management.TemporaryPanel.TemporaryPanel oWindow)
        {
            if (oWindowsManager == null ||
                null == oWindow)
                return;

            m_oWindowsManager = oWindowsManager;
            m_oWindow = oWindow;
            
            Names.Name = oWindow.TitleTooltip;
            m_oWindow.ExecureGetItems(ref m_oItems);
        }
    }
#endregion

#region ItemVirtualFileLists
    public class ItemVirtualFileLists : ItemVirtual
    {
        public override bool IsContainer
        {
            get { return true; }
        }

        /// <summary>
        /// Top-level container for temporary panel entries; it starts empty.
        /// </summary>
        public ItemVirtualFileLists()
        {
            Names.Name = "My Temporary Panels";
            Names.FullName = "";
            Names.Label = "";
            Attributes.Selected = false;
            Attributes.Size = -1;

            Images.Image16 = SE.Controls.Properties.Resources.Folder16;
            Images.Image32 = SE.Controls.Properties.Resources.Folder32;

            this.Items.Clear();
        }

        /// <summary>
        /// Returns at once if Updates.Begin refuses to start. Children are visited from the end so
        /// that RemoveAt never shifts one not yet checked. The update ends with Completed when at
        /// least one child was removed and with None otherwise, and any exception is swallowed.
        /// </summary>
        public override void Update()
        {
            try
            {
                if (!Updates.Begin(UpdateTypes.Started))
                    return;

                bool bStop = false;
                
                for (int i = this.Items.Count - 1; i >= 0; i--)
                {
                    if (!(this.Items[i] as ItemVirtualFileList).IsValid)
                    {
                        this.Items.RemoveAt(i);
                        bStop = true;
                    }
                }

                if (!bStop)
                    Updates.End(UpdateTypes.None);
                else
                    Updates.End(UpdateTypes.Completed);
            }
            catch { }
        }
    }
    #endregion
}
