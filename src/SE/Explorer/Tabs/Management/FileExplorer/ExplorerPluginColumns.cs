/*
 * The File Explorer's column plug-in for the browser's file list. The stand-in browser (README
 * "Stand-ins") shows names only, so this plug-in adds no columns.
 */
namespace SE.Explorer.Tabs.Management.FileExplorer
{
    public class ExplorerPluginColumns
    {
    }
}
