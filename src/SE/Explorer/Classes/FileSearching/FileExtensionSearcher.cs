/*
 * Builds a FileList from a folder's files, optionally keeping only files whose extension appears
 * in a pipe-separated filter. Search checks whether the path is an existing directory. If it is
 * not, Search lists the path's parent folder and marks the given file as selected. Each public
 * entry point catches all exceptions and returns an empty list instead, so callers cannot tell a
 * missing folder from a failure.
 */
using System;


namespace SE.Explorer.Classes.FileSearching
{
    public class FileExtensionSearcher
    {
        public static FileList Search(string strPath, string strFilter)
        {
            if (System.IO.Directory.Exists(strPath))
                return SearchInFolder(strPath, strFilter);

            // Any path that is not a directory lands here, even a file that does not exist; its
            // folder is still listed, and SelectedIndex stays -1 when the file is absent.
            return SearchFilesNear(strPath, strFilter);
        }

        public static FileList SearchFilesNear(string strFilePath, string strFilter)
        {
            try
            {
                System.IO.FileInfo oFileInfo = new System.IO.FileInfo(strFilePath);
                System.IO.DirectoryInfo oDirectoryInfo = oFileInfo.Directory;

                // Directory is null when the path has no parent, such as a drive root.
                if (oDirectoryInfo == null)
                    return new FileList();

                FileList oFileList = SearchInFolder(oDirectoryInfo.FullName, strFilter);

                oFileList.SelectedIndex = oFileList.FindByFilePath(strFilePath);

                return oFileList;
            }
            catch { }

            return new FileList();
        }

        public static FileList SearchInFolder(string strFolderPath, string strFilter)
        {
            try
            {
                return SearchInFolder(new System.IO.DirectoryInfo(strFolderPath), strFilter);
            }
            catch { }

            return new FileList();
        }

        public static FileList SearchInFolder(System.IO.DirectoryInfo oDirectoryInfo, string strFilter)
        {
            try
            {
                if (oDirectoryInfo == null || !oDirectoryInfo.Exists)
                    return new FileList();

                string[] strFilters = null;
                // Filters are compared with FileInfo.Extension, which includes the leading dot:
                // ".MP3|.wav" becomes [".mp3", ".wav"] and matches "a.Mp3", while "*.mp3" or "mp3"
                // match nothing.
                if (strFilter != null && strFilter.Length > 0)
                {
                    string strFilterLower = strFilter.ToLower();
                    strFilters = strFilterLower.Split('|');
                }

                System.IO.FileInfo[] oFileInfos = oDirectoryInfo.GetFiles();
                if (oFileInfos == null || oFileInfos.Length < 1)
                    return new FileList();


                FileList oFileList = new FileList();

                string strFileExtension;
                bool bExtensionFoundInFilter;

                for (int i = 0; i < oFileInfos.Length; i++)
                {
                    strFileExtension = oFileInfos[i].Extension.ToLower();

                    bExtensionFoundInFilter = false;
                    // With no filter every file is kept, but FromFile must still succeed before a
                    // file is added.
                    if (strFilters == null || strFilters.Length < 1)
                        bExtensionFoundInFilter = true;
                    else
                    {
                        for (int j = 0; j < strFilters.Length; j++)
                        {
                            if (strFilters[j] == strFileExtension)
                            {
                                bExtensionFoundInFilter = true;
                                break;
                            }
                        }
                    }

                    if (bExtensionFoundInFilter)
                    {
                        FileInfo oFileInfo = new FileInfo();

                        if (oFileInfo.FromFile(oFileInfos[i].FullName))
                            oFileList.Add(oFileInfo);
                    }
                }

                return oFileList;
            }
            catch { }

            return new FileList();
        }

    }
}
