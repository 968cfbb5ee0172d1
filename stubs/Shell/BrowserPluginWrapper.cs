/*
 * Stand-in (README "Stand-ins"): the plug-in lists of the File Explorer's browser and the plug-in
 * types the File Explorer implements. The browser's file list offers each context plug-in on a
 * right-click; the column plug-ins add nothing to its names-only list.
 */
using System.Collections;
using System.Drawing;
using SE.Controls.Explorer.ShellDll;

namespace SE.Controls.Explorer.FileBrowser
{
    public class BrowserPluginWrapper
    {
        private ArrayList m_arColumnPlugins = new ArrayList();
        private ArrayList m_arContextPlugins = new ArrayList();

        public ArrayList ColumnPlugins
        {
            get { return m_arColumnPlugins; }
        }

        public ArrayList ContextPlugins
        {
            get { return m_arContextPlugins; }
        }
    }

    /// <summary>
    /// A context menu entry of the browser.
    /// </summary>
    public interface IContextPlugin
    {
        string Name { get; }
        string Info { get; }
        string MenuText { get; }
        Icon MenuIcon { get; }
        string MenuInfo { get; }
        string[] Extensions { get; }
    }

    public interface IBrowserPlugin
    {
        void MenuSelected(IFileInfoProvider2 streamProvider, IDirectoryInfoProvider2 storageProvider, ShellItem[] items);
    }

    public interface IFileInfoProvider2
    {
    }

    public interface IDirectoryInfoProvider2
    {
    }
}
