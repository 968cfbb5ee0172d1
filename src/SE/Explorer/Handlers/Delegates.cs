using System.Collections.Generic;
using SE.IO.Items;

namespace SE.Explorer.Handlers
{
	// The handlers of the EventsManager requests
	public delegate void SelectedItemChangedHandler(string strWindowID, ItemBase oNewItem, bool bOpen);
	public delegate void RequestPluginsHandler(ref SE.Explorer.Plugins.Plugins oPlugins);
	public delegate void RequestShowFilesHandler(string strWindowID, string strFullPath);
	public delegate void RequestShowViewHandler(string strWindowID, string strFullPath, string strType);
	public delegate void RequestShowSearchHandler(string strWindowID, string strFullName);
	public delegate void RequestShowTasksHandler(string strWindowID);
	public delegate void RequestShowTemporaryPanelHandler(string strWindowID, object oItems, string strDescription, int nViewType);
	public delegate void RequestFilesCopyHandler(List<string> arrSources, string strDestination);
	public delegate void RequestFilesCopyHandler2(List<ItemBase> arrSources, ItemBase oDestination);
	public delegate void RequestFilesMoveHandler(List<string> arrSources, string strDestination);
	public delegate void RequestFilesDeleteHandler(List<string> arrSources, bool bDeleteToRecycleBin);
	public delegate void RequestFolderCreateHandler(string strParentFolder, string strNewName);
	public delegate void RequestFolderRenameHandler(string strFolderPath);
	public delegate void RequestFileRenameHandler(string strFilePath);
	public delegate void RequestFtpDeleteHandler(List<string> arrSources, SE.IO.Ftp.FtpClient oFtpClient);
	public delegate void RequestOpenMediaPlayerHandler(List<string> arrSources);
	public delegate void RequestCompareHandler(string sWindowID, string sPath1, string sPath2);
}
