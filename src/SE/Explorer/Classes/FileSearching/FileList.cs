/*
 * A list of FileInfo entries with a wrapping cursor (SelectedIndex) and loaders for PLS and M3U
 * playlists. The loaders clear the list, resolve each entry against the playlist's folder, and add
 * only files that exist and that FileInfo.FromFile accepts. MovePrev and MoveNext only step the
 * cursor with wrap-around and leave the entries untouched.
 */
using System;
using System.Collections.Generic;


namespace SE.Explorer.Classes.FileSearching
{
    /// <summary>
    /// List of class FileInfo
    /// </summary>
    public class FileList : List<FileInfo>
    {
        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set { m_nSelectedIndex = value; }
        }
        /// <summary>
        /// -1 means nothing is selected; the setter does no range check, so the Move methods clamp
        /// the value.
        /// </summary>
        private int m_nSelectedIndex = -1;

        public int FindByFilePath(string strFilePath)
        {
            // The comparison ignores case through ToLower and returns the first match, or -1 when
            // there is none.
            string strFilePathLower = strFilePath.ToLower();

            for (int i = 0; i < Count; i++)
                if (this[i].FilePath.ToLower() == strFilePathLower)
                    return i;

            return -1;
        }

        public bool MovePrev()
        {
            // On an empty list the index is left unchanged and false is returned.
            if (this.Count < 1) return false;

            m_nSelectedIndex--;
            // Clamps an index left past the end: 5 in a 3-item list becomes 4, then 2. Stepping
            // back from 0 or -1 wraps to the last item.
            if (m_nSelectedIndex > this.Count - 1)
                m_nSelectedIndex = this.Count - 1;

            if (m_nSelectedIndex < 0)
                m_nSelectedIndex = this.Count - 1;

            return true;
        }

        public bool MoveNext()
        {
            if (this.Count < 1) return false;

            // From -1 the first step lands on 0, and from the last item it wraps to 0.
            m_nSelectedIndex++;
            if (m_nSelectedIndex < 0)
                m_nSelectedIndex = 0;

            if (m_nSelectedIndex > this.Count - 1)
                m_nSelectedIndex = 0;

            return true;
        }

        public bool FromFilePLS(string strFilePath)
        {
            System.IO.StreamReader oStreamReader = null;
            try
            {
                // GetDirectoryName keeps the trailing backslash only for a root: C:\list.pls gives
                // C:\, trimmed to C:, so joining it with \a.mp3 yields C:\a.mp3.
                string strFileFolder = System.IO.Path.GetDirectoryName(strFilePath);
                if (strFileFolder.EndsWith("\\"))
                    strFileFolder = strFileFolder.Substring(0, strFileFolder.Length - 1);

                oStreamReader = new System.IO.StreamReader(strFilePath);
                if (oStreamReader == null)
                    return false;

                // The list is cleared only after the reader opens, so an unreadable playlist keeps
                // the old entries; a failure while reading leaves a partial list and returns
                // false.
                this.Clear();

                string strLine;
                int nIndex;
                string strMp3Path;
                FileInfo oFileInfo;

                while (oStreamReader.Peek() >= 0)
                {
                    strLine = oStreamReader.ReadLine();

                    nIndex = strLine.IndexOf('=');
                    // Accepts any line starting with "file" in any case and takes everything after
                    // the first '=': File1=songs\a.mp3 gives songs\a.mp3.
                    if (nIndex >= 0 && strLine.ToLower().StartsWith("file"))
                    {
                        strMp3Path = strLine.Substring(nIndex + 1, strLine.Length - nIndex - 1);

                        // A path without ':' is treated as relative to the playlist folder; a path
                        // with a drive letter is used as is.
                        if(strMp3Path.IndexOf(':') < 0)
                        {
                            if (!strMp3Path.StartsWith("\\"))
                                strMp3Path = "\\" + strMp3Path;

                            strMp3Path = strFileFolder + strMp3Path;
                        }

                        if (System.IO.File.Exists(strMp3Path))
                        {
                            oFileInfo = new FileInfo();
                            if (oFileInfo.FromFile(strMp3Path))
                                this.Add(oFileInfo);
                        }
                    }
                }

                // Not reached if an exception is thrown; the catch below closes the reader then.
                oStreamReader.Close();

                return true;
            }
            catch { if (oStreamReader != null) oStreamReader.Close(); }

            return false;
        }

        public bool FromFileM3U(string strFilePath)
        {
            System.IO.StreamReader oStreamReader = null;
            try
            {
                string strFileFolder = System.IO.Path.GetDirectoryName(strFilePath);
                if (strFileFolder.EndsWith("\\"))
                    strFileFolder = strFileFolder.Substring(0, strFileFolder.Length - 1);

                oStreamReader = new System.IO.StreamReader(strFilePath);
                if (oStreamReader == null)
                    return false;

                this.Clear();

                string strLine;
                string strMp3Path;
                FileInfo oFileInfo;

                while (oStreamReader.Peek() >= 0)
                {
                    strLine = oStreamReader.ReadLine();

                    // Every line that is not a comment is taken as a path; a blank line resolves
                    // to the folder itself and fails the File.Exists check.
                    if (!strLine.StartsWith("#"))
                    {
                        strMp3Path = strLine;

                        if (strMp3Path.IndexOf(':') < 0)
                        {
                            if (!strMp3Path.StartsWith("\\"))
                                strMp3Path = "\\" + strMp3Path;

                            strMp3Path = strFileFolder + strMp3Path;
                        }

                        if (System.IO.File.Exists(strMp3Path))
                        {
                            oFileInfo = new FileInfo();
                            if (oFileInfo.FromFile(strMp3Path))
                                this.Add(oFileInfo);
                        }
                    }
                }

                oStreamReader.Close();

                // Returns true even when no entry survived, so an empty list does not signal
                // failure.
                return true;
            }
            catch { if (oStreamReader != null) oStreamReader.Close(); }

            return false;
        }
    }
}
