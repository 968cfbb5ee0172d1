/*
 * Routes requests and notifications between parts of the explorer through one shared instance
 * reached by Main, so a sender needs no reference to the code that acts on its request. Each
 * request type pairs a private delegate field, an event whose add and remove accessors combine
 * handlers into that field, and a public method that invokes the field with its arguments
 * unchanged. A call runs synchronously on the caller's thread and runs each subscribed handler in
 * subscription order. It does nothing when no handler is subscribed, so subscribers must be
 * attached before a request is raised or that request is silently dropped.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SE.Explorer.Plugins;
using SE.IO.Items;

namespace SE.Explorer.Handlers
{
	public class EventsManager
	{
		#region Static

		// Global EventsManager

		[Browsable(false)]
		private static EventsManager m_oGlobalEventsManager = new EventsManager();

		/// <summary>
		/// The instance is created once, when the type is initialised, and every caller shares it,
		/// so handlers attached anywhere receive requests raised anywhere.
		/// </summary>
		public static EventsManager Main
		{
			get {	return m_oGlobalEventsManager; }
		}

		#endregion


		// Events


		// Specifies that explorer selects some item
		private SelectedItemChangedHandler		RaiseSelectedItemChanged;
		/// <summary>
		/// Handlers are stored in RaiseSelectedItemChanged, and removing a handler that was never
		/// added leaves the field unchanged.
		/// </summary>
		public event SelectedItemChangedHandler SelectedItemChanged
		{
			add		{ RaiseSelectedItemChanged	+=	value; }
			remove	{ RaiseSelectedItemChanged	-=	value; }
		}

		/// <summary>
		/// If a handler throws, the exception propagates to the caller of SelectItem and the
		/// handlers after it are not run.
		/// </summary>
		public void SelectItem(string strWindowID, ItemBase oNewItem, bool bOpen)
		{
			if (RaiseSelectedItemChanged != null) RaiseSelectedItemChanged(strWindowID, oNewItem, bOpen);
		}


		// Specifies that some object wants to obtain another plugins
		private RequestPluginsHandler		RaiseRequestPlugins;
		public event RequestPluginsHandler	RequestPlugins
		{
			add		{ RaiseRequestPlugins	+=	value; }
			remove	{ RaiseRequestPlugins	-=	value; }
		}

		/// <summary>
		/// Each handler receives the same ref slot, so a handler may replace the Plugins object,
		/// the next handler sees that replacement, and the caller's variable holds whatever the
		/// last handler left.
		/// </summary>
		public void GetPlugins(ref SE.Explorer.Plugins.Plugins oPlugins)
		{
			if(RaiseRequestPlugins != null) RaiseRequestPlugins(ref oPlugins);
		}


		private RequestShowFilesHandler		RaiseRequestShowFiles;
		public event RequestShowFilesHandler RequestShowFiles
		{
			add		{ RaiseRequestShowFiles	+=	value; }
			remove	{ RaiseRequestShowFiles	-=	value; }
		}

		public void ShowFiles(string strWindowID, string strFullPath)
		{
			if (RaiseRequestShowFiles != null) RaiseRequestShowFiles(strWindowID, strFullPath);
		}


		private RequestShowViewHandler		RaiseRequestShowView;
		public event RequestShowViewHandler RequestShowView
		{
			add		{ RaiseRequestShowView	+=	value; }
			remove	{ RaiseRequestShowView	-=	value; }
		}

		public void ShowView(string strWindowID, string strFullPath, string strType)
		{
			if (RaiseRequestShowView != null) RaiseRequestShowView(strWindowID, strFullPath, strType);
		}


		private RequestShowSearchHandler		RaiseRequestShowSearch;
		public event RequestShowSearchHandler	RequestShowSearch
		{
			add		{ RaiseRequestShowSearch	+=	value; }
			remove	{ RaiseRequestShowSearch	-=	value; }
		}
		
		public void ShowSearch(string strWindowID, string strFullName)
		{
			if (RaiseRequestShowSearch != null) RaiseRequestShowSearch(strWindowID, strFullName);
		}


		private RequestShowTasksHandler		RaiseRequestShowTasks;
		public event RequestShowTasksHandler RequestShowTasks
		{
			add		{ RaiseRequestShowTasks	+=	value; }
			remove	{ RaiseRequestShowTasks	-=	value; }
		}
		
		public void ShowTasks(string strWindowID)
		{
			if (RaiseRequestShowTasks != null) RaiseRequestShowTasks(strWindowID);
		}


		private RequestShowTemporaryPanelHandler	RaiseRequestShowTemporaryPanel;
		public event RequestShowTemporaryPanelHandler RequestShowTemporaryPanel
		{
			add		{ RaiseRequestShowTemporaryPanel	+=	value; }
			remove	{ RaiseRequestShowTemporaryPanel	-=	value; }
		}
		
		/// <summary>
		/// oItems and nViewType are passed through untyped and unchecked, so their meaning depends
		/// entirely on the subscribing handler.
		/// </summary>
		public void ShowTemporaryPanel(string strWindowID, object oItems, string strDescription, int nViewType)
		{
			if (RaiseRequestShowTemporaryPanel != null) RaiseRequestShowTemporaryPanel(strWindowID, oItems, strDescription, nViewType);
		}


		private RequestFilesCopyHandler	RaiseRequestFilesCopy;
		public event RequestFilesCopyHandler RequestFilesCopy
		{
			add		{ RaiseRequestFilesCopy	+=	value; }
			remove	{ RaiseRequestFilesCopy	-=	value; }
		}
		
		/// <summary>
		/// The argument types choose the event: string paths raise RequestFilesCopy, while the
		/// ItemBase overload below raises RequestFilesCopy2, and a subscriber to one never sees
		/// calls to the other.
		/// </summary>
		public void FilesCopy(List<string> arrSources, string strDestination)
		{
			if (RaiseRequestFilesCopy != null) RaiseRequestFilesCopy(arrSources, strDestination);
		}

		private RequestFilesCopyHandler2	RaiseRequestFilesCopy2;
		public event RequestFilesCopyHandler2 RequestFilesCopy2
		{
			add		{ RaiseRequestFilesCopy2	+=	value; }
			remove	{ RaiseRequestFilesCopy2	-=	value; }
		}
		
		public void FilesCopy(List<ItemBase> arrSources, ItemBase oDestination)
		{
			if (RaiseRequestFilesCopy2 != null) RaiseRequestFilesCopy2(arrSources, oDestination);
		}


		private RequestFilesMoveHandler	RaiseRequestFilesMove;
		public event RequestFilesMoveHandler RequestFilesMove
		{
			add		{ RaiseRequestFilesMove	+=	value; }
			remove	{ RaiseRequestFilesMove	-=	value; }
		}
		
		public void FilesMove(List<string> arrSources, string strDestination)
		{
			if (RaiseRequestFilesMove != null) RaiseRequestFilesMove(arrSources, strDestination);
		}


		private RequestFilesDeleteHandler	RaiseRequestFilesDelete;
		public event RequestFilesDeleteHandler RequestFilesDelete
		{
			add		{ RaiseRequestFilesDelete	+=	value; }
			remove	{ RaiseRequestFilesDelete	-=	value; }
		}
		
		/// <summary>
		/// bDeleteToRecycleBin is passed to the handlers as it is, and any choice between recycling
		/// and permanent deletion is left to them.
		/// </summary>
		public void FilesDelete(List<string> arrSources, bool bDeleteToRecycleBin)
		{
			if (RaiseRequestFilesDelete != null) RaiseRequestFilesDelete(arrSources, bDeleteToRecycleBin);
		}


		private RequestFolderCreateHandler	RaiseRequestFolderCreate;
		public event RequestFolderCreateHandler RequestFolderCreate
		{
			add		{ RaiseRequestFolderCreate	+=	value; }
			remove	{ RaiseRequestFolderCreate	-=	value; }
		}
		public void FolderCreate(string strParentFolder,string strNewName)
		{
			if (RaiseRequestFolderCreate != null) RaiseRequestFolderCreate(strParentFolder,strNewName);
		}

		private RequestFolderRenameHandler	RaiseRequestFolderRename;
		public event RequestFolderRenameHandler RequestFolderRename
		{
			add		{ RaiseRequestFolderRename	+=	value; }
			remove	{ RaiseRequestFolderRename	-=	value; }
		}
		public void FolderRename(string strFolderPath)
		{
			if (RaiseRequestFolderRename != null) RaiseRequestFolderRename(strFolderPath);
		}


		private RequestFileRenameHandler	RaiseRequestFileRename;
		public event RequestFileRenameHandler RequestFileRename
		{
			add		{ RaiseRequestFileRename	+=	value; }
			remove	{ RaiseRequestFileRename	-=	value; }
		}
		
		public void FileRename(string strFilePath)
		{
			if (RaiseRequestFileRename != null) RaiseRequestFileRename(strFilePath);
		}


		private RequestFtpDeleteHandler	RaiseRequestFtpDelete;
		public event RequestFtpDeleteHandler RequestFtpDelete
		{
			add		{ RaiseRequestFtpDelete	+=	value; }
			remove	{ RaiseRequestFtpDelete	-=	value; }
		}
		
		/// <summary>
		/// Unlike FilesDelete, this passes an FTP client so the handler can act on remote paths
		/// through an existing connection.
		/// </summary>
		public void FtpDelete(List<string> arrSources, IO.Ftp.FtpClient oFtpClient)
		{
			if (RaiseRequestFtpDelete != null) RaiseRequestFtpDelete(arrSources, oFtpClient);
		}


		private RequestOpenMediaPlayerHandler	RaiseRequestOpenMediaPlayer;
		public event RequestOpenMediaPlayerHandler RequestOpenMediaPlayer
		{
			add		{ RaiseRequestOpenMediaPlayer	+=	value; }
			remove	{ RaiseRequestOpenMediaPlayer	-=	value; }
		}
		
		public void OpenMediaPlayer(List<string> arrSources)
		{
			if (RaiseRequestOpenMediaPlayer != null) RaiseRequestOpenMediaPlayer(arrSources);
		}

		private RequestCompareHandler	RaiseRequestCompare;
		public event RequestCompareHandler RequestCompare
		{
			add		{ RaiseRequestCompare	+=	value; }
			remove	{ RaiseRequestCompare	-=	value; }
		}
		
		/// <summary>
		/// Both paths go to the handlers with the window ID, and no check is made that they exist
		/// or differ.
		/// </summary>
		public void Compare(string sWindowID, string sPath1, string sPath2)
		{
			if (RaiseRequestCompare != null) RaiseRequestCompare(sWindowID, sPath1, sPath2);
		}


	}
}
