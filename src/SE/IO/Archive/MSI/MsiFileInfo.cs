/*
 * Holds one row of a package's File table as strings, filled from a fetched record by
 * FromMsiRecord, which keeps the file key, combined name, size and version. The combined name is
 * split at its first '|' into short and long parts, and Name returns the long part when it has
 * text, else the short one.
 */
using System;

namespace SE.IO.Archive.MSI
{
    public class MsiFileInfo
    {
        private string m_strFileName = "";
        private string m_strNameShort = "";
        private string m_strNameLong = "";
        private string m_strSize = "";
        private string m_strVersion = "";

        public string FileName
        {
            get
            {
                return m_strFileName;
            }
        }

        public string Name
        {
            get
            {
                if ( m_strNameShort.Length > 0 && m_strNameLong.Length > 0 )
                    return m_strNameLong;
                if ( m_strNameShort.Length <= 0 && m_strNameLong.Length > 0 )
                    return m_strNameLong;
                if ( m_strNameShort.Length > 0 && m_strNameLong.Length <= 0 )
                    return m_strNameShort;
                return "";
            }
        }

        public string Size
        {
            get
            {
                return m_strSize;
            }
        }

        public string Version
        {
            get
            {
                return m_strVersion;
            }
        }

        public bool FromMsiRecord( MsiRecord oRecord )
        {
            // Rows with an empty key or name are rejected and leave the object unchanged; a
            // missing size or version becomes an empty string.
            if ( oRecord == null || !oRecord.IsValid )
                return false;

            // Columns 1, 3, 4 and 5 follow the File table's column order under SELECT *: key,
            // name, size, version.
            string strFileName = oRecord.StringData( 1 );
            if ( strFileName == null || strFileName.Length < 1 )
                return false;

            string strName = oRecord.StringData( 3 );
            if ( strName == null || strName.Length < 1 )
                return false;

            string strSize = oRecord.StringData( 4 );
            if ( strSize == null )
                strSize = "";

            string strVersion = oRecord.StringData( 5 );
            if ( strVersion == null )
                strVersion = "";

            m_strFileName = strFileName;
            m_strSize = strSize;
            m_strVersion = strVersion;

            // Example: "PROGRA~1.TXT|Program File.txt" gives short "PROGRA~1.TXT" and long
            // "Program File.txt"; a name without a bar becomes the long name with an empty short
            // one.
            int nSeperator = strName.IndexOf( '|' );
            if ( nSeperator < 0 )
            {
                m_strNameShort = "";
                m_strNameLong = strName;
            }
            else
            {
                m_strNameShort = strName.Substring( 0, nSeperator );
                m_strNameLong = strName.Substring( nSeperator + 1, strName.Length - nSeperator - 1 );
            }
            return true;
        }
    }
}
