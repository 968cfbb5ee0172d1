/*
 * Describes one found file by its path and file name, with an optional display name that falls
 * back to the file name. FromFile fills it only for a file that exists. IsValid checks the disk
 * again on each call, so it turns false once the file is gone.
 */
using System.IO;

namespace SE.IO.File.Searching
{
    public class FileInfo
    {
        public bool IsValid
        {
            get
            {
                try
                {
                    if (m_strFilePath.Length < 1)
                        return false;
                    if (System.IO.File.Exists(m_strFilePath) == false)
                        return false;
                    return true;
                }
                catch { }
                return false;
            }
        }

        private string m_strName = "";
        public string Name
        {
            get
            {
                if (m_strName.Length > 0)
                    return m_strName;
                else
                    return m_strFileName;
            }
            set { m_strName = value; }
        }
        private string m_strFileName = "";
        public string FileName
        {
            get { return m_strFileName; }
        }
        private string m_strFilePath = "";
        public string FilePath
        {
            get { return m_strFilePath; }
        }

        /// <summary>
        /// A missing file returns false and leaves the previous values in place. A successful load
        /// clears any display name set before.
        /// </summary>
        public bool FromFile(string strFilePath)
        {
            try
            {
                if (System.IO.File.Exists(strFilePath) == false)
                    return false;

                m_strFilePath = strFilePath;

                // Fully qualified because this class has the same name.
                System.IO.FileInfo oFinfo = new System.IO.FileInfo(m_strFilePath);
                m_strFileName = oFinfo.Name;
                m_strName = ""; // not needed, it is possible to rename

                return true;
            }
            catch { }
            return false;
        }
    }
}
