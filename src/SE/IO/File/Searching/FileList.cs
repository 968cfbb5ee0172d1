/*
 * Holds a list of FileInfo entries with a movable selection cursor. It can fill itself from PLS or
 * M3U playlists and can write path lists out as M3U or plain text. The cursor starts at -1,
 * MovePrev and MoveNext wrap it around the ends, and FindByFilePath supplies an index for it from
 * a path. Both loaders clear the list and resolve each entry against the playlist's own folder
 * through EvaluateAbsolutePath. They keep only entries that exist on disk and that
 * FileInfo.FromFile accepts. ToFileM3U can rewrite paths relative to the output folder with
 * EvaluateRelativePath.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace SE.IO.File.Searching
{
    public class FileList : List<FileInfo>
    {
        //*****************************************************************************
        //*
        //*		PROPERTIES
        //*
        //*****************************************************************************
        public int SelectedIndex { get { return m_nSelectedIndex; } set { m_nSelectedIndex = value; } }
        //*****************************************************************************
        //*
        //*		METHODS
        //*
        //*****************************************************************************
        public int FindByFilePath(string strFilePath)
        {
            // The comparison is case-insensitive but not normalized, so "C:\x\..\b.jpg" does not
            // match "C:\b.jpg". The first hit wins, and -1 means none.
            string sMatch = strFilePath.ToLower();
            for (int i = 0; i < this.Count; i++) { if (this[i].FilePath.ToLower() == sMatch) return i; }
            return -1;
        }
        public bool MovePrev()
        {
            if (this.Count < 1) return false;

            // With Count 3 the steps are 0 to -1 to 2 (wrap), -1 (nothing selected) to -2 to 2,
            // and a stale 7 to 6, clamped to 2.
            m_nSelectedIndex--;
            if (m_nSelectedIndex > this.Count - 1) m_nSelectedIndex = this.Count - 1;
            if (m_nSelectedIndex < 0) m_nSelectedIndex = this.Count - 1;
            return true;
        }
        public bool MoveNext()
        {
            if (this.Count < 1) return false;

            // With Count 3 the steps are -1 to 0 (the first item), 2 to 3 to 0 (wrap), and -5 to
            // -4, clamped to 0.
            m_nSelectedIndex++;
            if (m_nSelectedIndex < 0) m_nSelectedIndex = 0;
            if (m_nSelectedIndex > this.Count - 1) m_nSelectedIndex = 0;
            return true;
        }
        public bool FromFilePLS(string strFilePath)
        {
            StreamReader oFileReader = null;
            try
            {
                string strDir = Path.GetDirectoryName(strFilePath);
                // Trimming the separator lets the "\" join below yield a single separator, since
                // GetDirectoryName returns e.g. "C:\" for a file in a root folder.
                if (strDir.EndsWith("\\")) strDir = strDir.Substring(0, strDir.Length - 1);

                oFileReader = new StreamReader(strFilePath, Encoding.Default);
                if (null == oFileReader) return false;
                // The list is cleared only after the reader opens, so an unreadable playlist keeps
                // the current entries. SelectedIndex is not reset.
                this.Clear();
                while (oFileReader.Peek() >= 0)
                {
                    string sLine = oFileReader.ReadLine();
                    int nEquals = sLine.IndexOf('=');
                    if (nEquals < 0) continue;
                    // Only keys starting with "file" in any case are taken, e.g. "File1=a.mp3".
                    // Lines such as "Title1=..." and "NumberOfEntries=2" are skipped.
                    if (!sLine.ToLower().StartsWith("file")) continue;
                    // Everything after the first '=' is the path, so "File1=music\a.mp3" gives
                    // "music\a.mp3".
                    string sFinalPath = sLine.Substring(nEquals + 1, sLine.Length - nEquals - 1);
                    // An entry without ':' counts as relative and is joined to the playlist
                    // folder, even one starting with "\". For "D:\lists\p.pls" with "..\a.mp3" the
                    // join is "D:\lists\..\a.mp3", which GetFullPath turns into "D:\a.mp3".
                    if (sFinalPath.IndexOf(':') < 0) { if (!sFinalPath.StartsWith("\\")) sFinalPath = "\\" + sFinalPath; sFinalPath = strDir + sFinalPath; }
                    sFinalPath = EvaluateAbsolutePath(sFinalPath);
                    if (!System.IO.File.Exists(sFinalPath)) continue;
                    FileInfo tFileInfo = new FileInfo();
                    if (!tFileInfo.FromFile(sFinalPath)) continue;
                    this.Add(tFileInfo);
                }
                // If reading throws, the catch closes the reader and returns false, and the list
                // keeps the entries added so far.
                oFileReader.Close();
                return true;
            }
            catch { if (null != oFileReader) oFileReader.Close(); }
            return false;
        }
        public bool FromFileM3U(string strFilePath)
        {
            StreamReader oFileReader = null;
            try
            {
                string strDir = Path.GetDirectoryName(strFilePath);
                if (strDir.EndsWith("\\")) strDir = strDir.Substring(0, strDir.Length - 1);

                oFileReader = new StreamReader(strFilePath, Encoding.Default);
                if (null == oFileReader) return false;
                this.Clear();
                while (oFileReader.Peek() >= 0)
                {
                    string sLine = oFileReader.ReadLine();
                    // Lines starting with "#", such as "#EXTINF", are skipped, and every other
                    // line is a path. An empty line becomes the folder itself and fails
                    // File.Exists.
                    if (sLine.StartsWith("#")) continue;

                    string sFinalPath = sLine;
                    if (sFinalPath.IndexOf(':') < 0) { if (!sFinalPath.StartsWith("\\")) sFinalPath = "\\" + sFinalPath; sFinalPath = strDir + sFinalPath; }
                    sFinalPath = EvaluateAbsolutePath(sFinalPath);
                    if (!System.IO.File.Exists(sFinalPath)) continue;
                    FileInfo tFileInfo = new FileInfo();
                    if (!tFileInfo.FromFile(sFinalPath)) continue;
                    this.Add(tFileInfo);
                }
                oFileReader.Close();
                return true;
            }
            catch { if (null != oFileReader) oFileReader.Close(); }
            return false;
        }
        public static bool ToFileText(List<string> arrFilePaths, string strPathText)
        {
            // The plain-text form is the M3U writer with absolute paths: one path per line and no
            // header.
            return ToFileM3U(arrFilePaths, strPathText, true);
        }
        public static bool ToFileM3U(List<string> arrFilePaths, string strPathM3U, bool bAbsolutePaths)
        {
            StreamWriter oWriter = null;
            try
            {
                // The file is overwritten rather than appended, with the same Encoding.Default the
                // loaders read with.
                oWriter = new StreamWriter(strPathM3U, false, Encoding.Default);
                string strDir = Path.GetDirectoryName(strPathM3U);
                for (int i = 0; i < arrFilePaths.Count; i++)
                {
                    string strPath = arrFilePaths[i];
                    if (!bAbsolutePaths) strPath = EvaluateRelativePath(strDir, strPath);
                    oWriter.WriteLine(strPath);
                }
                // The finally still runs after this return and closes the writer. If an error
                // occurs partway, the partial file remains and false is returned.
                return true;
            }
            catch { }
            finally
            {
                if (null != oWriter) oWriter.Close();
            }
            return false;
        }
        //*****************************************************************************
        //*
        //*		PRIVATE MEMBERS
        //*
        //*****************************************************************************
        #region Main Members
        #region Path Utilities
        private static string EvaluateRelativePath(string mainDirPath, string absoluteFilePath)
        {
            // Both paths are split into segments after separators are trimmed from their ends. The
            // shared leading segments are counted case-insensitively in i.
            string[] bases = mainDirPath.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            string[] paths = absoluteFilePath.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            int i = 0;
            for (int k = 0; k < Math.Min(bases.Length, paths.Length); k++)
            {
                if (!bases[k].ToLower().Equals(paths[k].ToLower())) break;
                else i++;
            }
            // No shared first segment, e.g. paths on different drives, leaves the path absolute.
            if (i == 0) return absoluteFilePath;
            string r = string.Empty;
            for (int k = i; k < bases.Length; k++)
            {
                if (k > i) r += Path.DirectorySeparatorChar;
                r += "..";
            }
            if (r.Length == 0) r = ".";
            // For folder "C:\m\lists" and file "C:\m\a\x.mp3", i is 2 and the result is
            // "..\a\x.mp3". For "C:\m\lists\x.mp3", i is 3, r becomes "." and the result is
            // ".\x.mp3".
            for (int k = i; k < paths.Length; k++)
            {
                r += Path.DirectorySeparatorChar;
                r += paths[k];
            }
            return r;
        }
        private static string EvaluateAbsolutePath(string strPathOrAbsoluteRelative)
        {
            try
            {
                // GetFullPath collapses "." and ".." segments. An invalid path throws and is
                // returned unchanged, and File.Exists then drops it.
                return Path.GetFullPath(strPathOrAbsoluteRelative);
            }
            catch { }
            return strPathOrAbsoluteRelative;
        }
        #endregion
        #endregion
        //*****************************************************************************
        //*
        //*		PRIVATE VARIABLES
        //*
        //*****************************************************************************
        #region Main Variables
        int m_nSelectedIndex = -1;
        #endregion
    }
}
