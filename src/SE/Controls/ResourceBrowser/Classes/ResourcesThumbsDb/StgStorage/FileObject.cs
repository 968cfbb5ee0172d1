/*
 * One element of a compound storage file found by IBaseStorageWrapper: its type, path and name,
 * and the open storage or stream that holds it.
 */
using System.Collections.Generic;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.StgStorage
{
	public class FileObject
	{
		public int					FileType;
		public string				FilePath;
		public string				FileName;
		public Interop.IStorage		FileStorage;
		public ComTypes.IStream		FileStream;
	}

	public class FileObjectCollection : List<FileObject>
	{
	}
}
