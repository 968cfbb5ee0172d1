namespace SE.IO.RAPI
{
    using System.Collections.Generic;

    /// <summary>
    /// directory listing
    /// </summary>
    public class FileList : List<FileInformation>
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
        /// IComparer implementation for FileInformation-objects
        /// </summary>
        private class FileInformationComparer : IComparer<FileInformation>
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
            public int Compare(FileInformation oInfo1, FileInformation oInfo2)
            {
                if (oInfo1 == null && null == oInfo2) return 0;
                else if (null == oInfo1) return -1;
                else if (null == oInfo2) return 1;
                else if (m_bIgnoreType)
                {
                    return string.Compare(oInfo1.FileName, oInfo2.FileName, true);
                }

                bool bDir1 = (oInfo1.FileAttributes & RAPIFileAttributes.Directory) == RAPIFileAttributes.Directory;
                bool bDir2 = (oInfo2.FileAttributes & RAPIFileAttributes.Directory) == RAPIFileAttributes.Directory;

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
