/*
 * Adds an "Open in File Manager" entry to the context menu and, when it is chosen, shows the first
 * selected path in the file manager window whose ID was given at construction. The plugin's name,
 * texts and single wildcard extension are fixed, and it has no icon. On selection, the first shell
 * item's path is turned into an item and handed to the events manager, which selects it in that
 * window.
 */
#region Using directives

using SE.Controls.Explorer.FileBrowser;
using SE.Controls.Explorer.ShellDll;
using System.Drawing;

#endregion

namespace SE.Explorer.Tabs.Management.FileExplorer
{
    public class ExplorerPluginContext : IContextPlugin, IBrowserPlugin
    {
        #region Construstors 

        public ExplorerPluginContext(string strWindowID)
        {
            m_strWindowID = strWindowID;
        }

        #endregion 

        #region Private Properties

        /// <summary>
        /// The target window ID is set once by the constructor and passed on every selection, so
        /// the request reaches the right window.
        /// </summary>
        private string m_strWindowID = "";

        #endregion

        #region IContextPlugin Members

        public string Name
        {
            get { return "OpenInFileManager"; }
        }

        public string Info
        {
            get { return "Open selected path in File Manager"; }
        }

        public string MenuText
        {
            get { return "Open in File Manager"; }
        }

        public Icon MenuIcon
        {
            get { return null; }
        }

        public string MenuInfo
        {
            get { return "Open selected path in File Manager"; }
        }

        public string[] Extensions
        {
            get { return new string[] { "*" }; }
        }

        #endregion

        #region IBrowserPlugin Members

        public void MenuSelected(IFileInfoProvider2 streamProvider, IDirectoryInfoProvider2 storageProvider, ShellItem[] items)
        {
            // A null or empty selection does nothing, and only the first item is used when several
            // are selected.
            if (null != items && items.Length > 0)
            {
                IO.Items.ItemBase item = (SE.IO.Common.AppendPath(items[0].Path));
                // If no item can be built from the path, nothing is selected.
                if (null != item) SE.Explorer.Handlers.EventsManager.Main.SelectItem(m_strWindowID, item, true);
            }
        }

        #endregion
    }
}
