using System.Collections.Generic;

namespace SE.IO.RAPI
{
    /// <summary>
    /// holds just a few file information
    /// </summary>
    public class ShortFileInformation
    {
        /// <summary>
        /// name of the file
        /// </summary>
        private string m_strName = "";
        /// <summary>
        /// size of file in bytes
        /// </summary>
        private long m_nSize = 0;
        /// <summary>
        /// additional file meta data
        /// </summary>
        private RAPIFileAttributes m_nAttributes = RAPIFileAttributes.Normal;

        /// <summary>
        /// get filename
        /// </summary>
        public string FileName
        {
            get { return m_strName; }
        }
        /// <summary>
        /// get filesize
        /// </summary>
        public long FileSize
        {
            get { return m_nSize; }
        }
        /// <summary>
        /// get file attributes
        /// </summary>
        public System.IO.FileAttributes FileAttributes
        {
            get { return (System.IO.FileAttributes)m_nAttributes; }
        }
        /// <summary>
        /// set values from complete fileinformation
        /// </summary>
        /// <param name="oInfo">complete file information</param>
        public void FromFileInformation(FileInformation oInfo)
        {
            m_nAttributes = oInfo.FileAttributes;
            m_nSize = oInfo.FileSize;
            m_strName = oInfo.FileName;
        }
        /// <summary>
        /// check if the instance contains a folder definition - and is not hidden or so...
        /// </summary>
        /// <param name="bAllowHidden">include hidden folders in check</param>
        /// <param name="bAllowSystem">include system folders in check</param>
        /// <returns>true if the objects describes a valid - not hidden or system folder</returns>
        public bool IsFolder(bool bAllowHidden, bool bAllowSystem)
        {
            RAPIFileAttributes oAttribs = m_nAttributes;

            bool bIsFolder = (oAttribs & RAPIFileAttributes.Directory) == RAPIFileAttributes.Directory;
            if (!bIsFolder) return false;
            else
            {
                if (!bAllowSystem)
                {
                    if ((oAttribs & RAPIFileAttributes.System) == RAPIFileAttributes.System) return false;
                }
                if (!bAllowHidden)
                {
                    if ((oAttribs & RAPIFileAttributes.Hidden) == RAPIFileAttributes.Hidden) return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// directory listing using ShortFileInformation bject insleated of FileInformation
    /// </summary>
    public class ShortFileList : List<ShortFileInformation>
    {
        /// <summary>
        /// sort FileInformation-List using a case-insenstive string-comparison
        /// </summary>
        /// <param name="bIgnoreType">ignore type; otherwise folders come before files</param>
        public void SortByName(bool bIgnoreType)
        {
            FileInformationComparer oComparer = new FileInformationComparer(bIgnoreType);
            Sort(oComparer);
        }

        /// <summary>
        /// search a FileInformation object by its file name
        /// </summary>
        /// <param name="strName">file name to search for</param>
        /// <returns>
        /// index if found, otherwise -1
        /// </returns>
        public int BinarySearch(string strName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Compare(this[i].FileName, strName, true) == 0) return i;
            }
            return -1;
        }

        /// <summary>
        /// IComparer implementation for ShortFileInformation-objects
        /// </summary>
        private class FileInformationComparer : IComparer<ShortFileInformation>
        {
            /// <summary>
            /// ignore folders -> else folders are sorted first 
            /// </summary>
            private bool m_bIgnoreType = false;

            /// <summary>
            /// c'tor
            /// </summary>
            public FileInformationComparer() { }

            /// <summary>
            /// c'tor
            /// </summary>
            /// <param name="bIgnoreType">ignore folders</param>
            public FileInformationComparer(bool bIgnoreType)
            {
                m_bIgnoreType = bIgnoreType;
            }

            #region IComparer<FileInformation> Members

            /// <summary>
            /// Compare two fileinformation objects
            /// </summary>
            /// <param name="oInfo1">FileInformation object 1</param>
            /// <param name="oInfo2">FileInformation object 2</param>
            /// <returns>
            ///	Less than zero: <paramref name="oInfo1"/> is less than <paramref name="oInfo2"/>.
            /// 0: The two objects are equal.	
            /// Greater than zero: <paramref name="oInfo1"/> is greater than <paramref name="oInfo2"/>
            /// </returns>
            public int Compare(ShortFileInformation oInfo1, ShortFileInformation oInfo2)
            {
                if (oInfo1 == null && null == oInfo2) return 0;
                else if (null == oInfo1) return -1;
                else if (null == oInfo2) return 1;
                else if (m_bIgnoreType)
                {
                    return string.Compare(oInfo1.FileName, oInfo2.FileName, true);
                }

                bool bDir1 = (oInfo1.FileAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory;
                bool bDir2 = (oInfo2.FileAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory;

                if ((bDir1 && bDir2) || (!bDir1 && !bDir2))
                {
                    return string.Compare(oInfo1.FileName, oInfo2.FileName, true);
                }
                else if (bDir1)
                {
                    return -1;
                }
                return 1;
            }
            #endregion
        }
    }
}
