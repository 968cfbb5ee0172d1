/*
 * Enumerates folder entries through the Win32 FindFirstFile/FindNextFile calls and builds lists of
 * full file paths that match a name fragment or an extension mask. Find yields raw find data
 * lazily and closes the search handle when enumeration ends. Both search methods walk folders
 * breadth first, using a list that grows as subfolders are found, and skip any folder whose
 * listing throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using SE.Imports;

namespace SE.IO.Enumeration
{
    public class FindFiles
    {
        /// <summary>
        /// An iterator, so nothing runs, and no exception is thrown, until the caller starts
        /// enumerating; the first entry is yielded before FindNextFile is ever called.
        /// </summary>
        public static IEnumerable<Kernel32.WIN32_FIND_DATA> Find(string sFolderPath)
        {
            //Create file mask
            Kernel32.WIN32_FIND_DATA data;
            IntPtr hFile = Kernel32.FindFirstFile(Path.Combine(sFolderPath, "*"), out data);
            // Because this throw happens during enumeration, the callers' try blocks catch it and
            // move on to the next folder.
            if (hFile == Kernel32.INVALID_HANDLE_VALUE)
                throw new Win32Exception(Marshal.GetLastWin32Error());

            try
            {
                do
	            {
                    yield return data;
	            }
                while (Kernel32.FindNextFile(hFile, out data));
            }
            finally
            {
                // The finally also runs when a foreach stops early and disposes the enumerator, so
                // the handle is closed in that case too.
                Kernel32.FindClose(hFile);
            }
        }

        public static List<string> FindFilesByName(string sFolderPath, string sNamePart, bool bRecursive)
        {
            List<string> arrResult = new List<string>();

            List<string> arrFolders = new List<string>();
            arrFolders.Add(sFolderPath);

            // The loop bound is re-read on every pass, so subfolders appended during the scan are
            // visited in turn; without recursion only the starting folder is listed.
            for (int ifold = 0; ifold < arrFolders.Count; ++ifold)
            {
                string sFolder = arrFolders[ifold];
                try
                {
                    foreach (Kernel32.WIN32_FIND_DATA oWin32FindData in Find(sFolder))
                    {
                        //Skip relative folders
                        if (oWin32FindData.cFileName == ".." || oWin32FindData.cFileName == ".")
                            continue;

                        //In a recursive search add all fileder found
                        if ((oWin32FindData.dwFileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            // Directories are never themselves reported as matches.
                            if (bRecursive)
                                arrFolders.Add(sFolder + "\\" + oWin32FindData.cFileName);
                            continue;
                        }

                        //Search file by part of name
                        if (oWin32FindData.cFileName.IndexOf(sNamePart, StringComparison.InvariantCultureIgnoreCase) >= 0)
                            arrResult.Add(sFolder + "\\" + oWin32FindData.cFileName);
                    }
                }
                catch
                {
                    //can't retreive list of files in folder or directory..
                }
            }

            return arrResult;
        }

        public static List<string> FindFilesByExtension(string sFolderPath, string sExtensionsMask, bool bRecursive)
        {
            List<string> arrResult = new List<string>();

            List<string> arrFolders = new List<string>();
            arrFolders.Add(sFolderPath);

            for (int ifold = 0; ifold < arrFolders.Count; ++ifold)
            {
                string sFolder = arrFolders[ifold];
                try
                {
                    foreach (Kernel32.WIN32_FIND_DATA oWin32FindData in Find(sFolder))
                    {
                        //Skip relative folders
                        if (oWin32FindData.cFileName == ".." || oWin32FindData.cFileName == ".")
                            continue;

                        //In a recursive search add all fileder found
                        if ((oWin32FindData.dwFileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            if (bRecursive)
                                arrFolders.Add(sFolder + "\\" + oWin32FindData.cFileName);
                            continue;
                        }

                        //Search file by extension
                        string sExtension = Path.GetExtension(oWin32FindData.cFileName);
                        if (MaskContainsExtension(sExtensionsMask, sExtension))
                            arrResult.Add(sFolder + "\\" + oWin32FindData.cFileName);
                    }
                }
                catch
                {
                    //can't retreive list of files in folder or directory..
                }
            }

            return arrResult;
        }

        /// <summary>
        /// Finds the extension anywhere in the mask and accepts a hit only if it is followed by the
        /// end of the mask or a character that is not a letter or digit. With mask "*.mp3;*.wav",
        /// ".wav" matches at index 7 and ends at 11, the mask length, giving true; ".mp" is found
        /// at 1 but is followed by '3', and the search from index 2 finds nothing more, giving
        /// false.
        /// </summary>
        private static bool MaskContainsExtension(string sMask, string sExtension)
        {
            // Files with no extension never match.
            if (string.IsNullOrEmpty(sExtension))
                return false;

            int iPos = sMask.IndexOf(sExtension, StringComparison.InvariantCultureIgnoreCase);
            while (iPos >= 0)
            {
                int iEnd = iPos + sExtension.Length;
                if (iEnd == sMask.Length || !char.IsLetterOrDigit(sMask[iEnd]))
                    return true;
                iPos = sMask.IndexOf(sExtension, iPos + 1, StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }
    }
}
