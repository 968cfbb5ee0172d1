/*
 * Builds FileList collections from a folder's files. A file is kept when its lower-cased extension
 * equals one of the '|'-separated filter entries, or in every case when the filter is null or
 * empty. Search checks whether the path is an existing folder; if not, it treats the path as a
 * file, scans the file's containing folder and selects that file's index in the result.
 * SearchInFolderRecursive appends each subfolder's results depth-first after the folder's own
 * files. Every FileList method catches exceptions and returns an empty list instead of throwing.
 * SearchInFolders instead takes ';'-separated wildcard patterns and fills a caller-supplied list
 * of path strings.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SE.IO.File.Searching
{
    public class FileExtensionSearcher
    {
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public static FileList Search(string strPath, string strFilter)
        {
            // Any path that is not an existing directory goes to SearchFilesNear, including a path
            // that does not exist at all.
            if (Directory.Exists(strPath)) return SearchInFolder(strPath, strFilter); else return SearchFilesNear(strPath, strFilter);
        }
        public static FileList SearchFilesNear(string strFilePath, string strFilter)
        {
            try
            {
                System.IO.FileInfo oFileInfo = new System.IO.FileInfo(strFilePath);
                DirectoryInfo oDirectoryInfo = oFileInfo.Directory;
                // Directory is null when the path has no parent folder, and an empty list is
                // returned then.
                if (null == oDirectoryInfo) return new FileList();
                FileList oList = SearchInFolder(oDirectoryInfo.FullName, strFilter);
                // The index stays -1 when the file is filtered out or absent, e.g. "a.txt"
                // searched with filter ".jpg".
                oList.SelectedIndex = oList.FindByFilePath(strFilePath);
                return oList;
            }
            catch { }
            return new FileList();
        }
        public static FileList SearchInFolder(string strFolderPath, string strFilter)
        {
            try
            {
                return SearchInFolder(new DirectoryInfo(strFolderPath), strFilter);
            }
            catch{ }
            return new FileList();
        }
        public static FileList SearchInFolder(DirectoryInfo oDirectoryInfo, string strFilter)
        {
            try
            {
                if (oDirectoryInfo == null || !oDirectoryInfo.Exists) return new FileList();
                string[] arrExtensions = null;
                // Entries must carry the leading dot, as Extension does: ".jpg|.png" matches
                // "A.JPG" because both sides are lowered, but "jpg|png" matches nothing. An empty
                // entry, as in ".jpg||.png", matches files with no extension, since their
                // Extension is "".
                if (null != strFilter && strFilter.Length > 0) arrExtensions = strFilter.ToLower().Split('|');
                System.IO.FileInfo[] arrFilesFound = oDirectoryInfo.GetFiles();
                if (arrFilesFound == null || arrFilesFound.Length < 1) return new FileList();
                FileList arrList = new FileList();
                for (int i = 0; i < arrFilesFound.Length; i++)
                {
                    string strExtensionCurrent = arrFilesFound[i].Extension.ToLower();
                    bool bExtensionIncluded = false;
                    if (null == arrExtensions || arrExtensions.Length < 1) 
                        bExtensionIncluded = true;
                    else
                    {
                        for (int j = 0; j < arrExtensions.Length; j++)
                        {
                            if (arrExtensions[j] == strExtensionCurrent)
                            {
                                bExtensionIncluded = true;
                                break;
                            }
                        }
                    }
                    if (bExtensionIncluded)
                    {
                        FileInfo tFileInfo = new FileInfo();
                        // Files that FromFile rejects are skipped without notice.
                        if (tFileInfo.FromFile(arrFilesFound[i].FullName)) arrList.Add(tFileInfo);
                    }
                }
                return arrList;
            }
            catch { }
            return new FileList();
        }
        public static FileList SearchInFolderRecursive(DirectoryInfo oDirectoryInfo, string strFilter)
        {
            try
            {
                if (oDirectoryInfo == null || !oDirectoryInfo.Exists) return new FileList();
                // The folder's own files come first, then each subfolder's results in the order
                // GetDirectories returns them.
                FileList arrList = SearchInFolder(oDirectoryInfo, strFilter);
                System.IO.DirectoryInfo[] arrListOfDirectories = oDirectoryInfo.GetDirectories();
                if (arrListOfDirectories == null || arrListOfDirectories.Length < 1) return arrList;
                for (int i = 0; i < arrListOfDirectories.Length; i++)
                {
                    FileList arrSub = SearchInFolderRecursive(arrListOfDirectories[i], strFilter);
                    // A subfolder that throws adds nothing, because the recursive call catches its
                    // own exceptions, and the loop goes on with its siblings. A failure at this
                    // level instead discards arrList and returns an empty list.
                    if (null != arrSub && arrSub.Count > 0) arrList.AddRange(arrSub);
                }
                return arrList;
            }
            catch { }
            return new FileList();
        }
        public static void SearchInFolders(string strFolderRoot, string strFilter, ref List<string> arrResult, bool bRecursive)
        {
            try
            {
                // Each ';' part is a Directory.GetFiles wildcard such as "*.mp3". A file matching
                // two patterns, e.g. with "*.mp3;a*", is added twice. A null filter throws here
                // and leaves arrResult unchanged.
                string[] arrFilters = strFilter.Split(';');
                for (int i = 0; i < arrFilters.Length; i++)
                {
                    // A failing pattern is skipped without undoing paths that earlier patterns
                    // added. With AllDirectories, one unreadable subfolder makes the whole pattern
                    // fail.
                    try
                    {
                        string[] arrPaths = Directory.GetFiles(strFolderRoot, arrFilters[i], bRecursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                        arrResult.AddRange(arrPaths);
                    }
                    catch { }
                }
            }
            catch { }
        }
    }
}
