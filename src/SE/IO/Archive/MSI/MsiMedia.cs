/*
 * Reads the Media table of an installer database into a list of entries, and copies the data of
 * one named entry out of the `_Streams` table into a file on disk. MsiMediaInfos.FromDatabase
 * builds the list by passing each fetched Media row to MsiMediaInfo.FromMsiRecord.
 * ExtractFromDatabase is then called on each entry, with the same open database and a target file
 * path.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SE.IO.Archive.MSI
{
    public class MsiMediaInfo
    {
        public string FileName
        {
            get
            {
                return m_strFileName;
            }
        }

        #region Parse MSI
        /// <summary>
        /// Keeps field 4 of a Media row as the name. On a null or invalid record, or an empty
        /// field, it returns false and leaves the stored name unchanged, which starts as "".
        /// </summary>
        public bool FromMsiRecord(MsiRecord oRecord)
        {
            if (oRecord == null || (!oRecord.IsValid))
                return false;

            string strFileName = oRecord.StringData(4);
            if (strFileName == null || strFileName.Length < 1)
                return false;

            m_strFileName = strFileName;

            return true;
        }

        /// <summary>
        /// Returns false without touching the disk when the name is empty, the database is invalid,
        /// the view cannot be opened or no stream row matches. The output file is created, or
        /// truncated, only after a matching row has been fetched.
        /// </summary>
        public bool ExtractFromDatabase(MsiDatabase oDatabase, string strFilePath)
        {
            if (m_strFileName == null || m_strFileName.Length < 1)
                return false;

            if (oDatabase == null || (!oDatabase.IsValid))
                return false;

            // Leading '#' characters are stripped before the lookup. For example, "#Data1.cab"
            // queries stream "Data1.cab", while "##" becomes empty and is rejected below.
            string strFileName = m_strFileName;
            while (strFileName.StartsWith("#"))
                strFileName = strFileName.Substring(1);

            if (strFileName.Length < 1)
                return false;

            // MSI SQL string literals cannot hold a quote; such a name cannot be queried safely.
            if (strFileName.IndexOf('\'') >= 0)
                return false;

            MsiView oView = oDatabase.OpenView("SELECT * FROM `_Streams` WHERE `Name` = '" + strFileName + "'");
            if (null == oView)
                return false;

            oView.Execute();

            // Only the first matching row is used.
            MsiRecord oRecord = oView.Fetch();
            if (null == oRecord)
            {
                oView.Close();
                return false;
            }

            FileStream oStream = null;
            BinaryWriter oWriter = null;
            try
            {
                oStream = new FileStream(strFilePath, FileMode.Create);

                oWriter = new BinaryWriter(oStream);

                int nTotal = 0;
                // Reads field 2 in chunks of up to 512 until an empty or null chunk comes back.
                // Each character is cast to a Byte, which keeps its low 8 bits, so every character
                // becomes one output byte.
                while (true)
                {
                    string strData = oRecord.ReadStream(2, 512);
                    if (strData == null || strData.Length < 1)
                        break;

                    char[] charBuf = strData.ToCharArray();
                    Byte[] byteBuf = new Byte[charBuf.Length];
                    for (int i = 0; i < charBuf.Length; i++)
                        byteBuf[i] = (Byte)charBuf[i];

                    nTotal += charBuf.Length;

                    oWriter.Write(byteBuf, 0, byteBuf.Length);
                }
            }
            catch
            {
                oView.Close();
                throw;
            }
            finally
            {
                // The writer is closed first, which also closes its FileStream, so the second
                // Close has no further effect.
                if (oWriter != null)
                    oWriter.Close();

                if (oStream != null)
                    oStream.Close();
            }

            // Reached only after the file handles are released. It returns true even when the
            // stream yielded no data, which leaves an empty file.
            oView.Close();

            return true;
        }
        #endregion

        #region Local Variables
        /// <summary>
        /// Stays empty until FromMsiRecord succeeds, and ExtractFromDatabase refuses to run while
        /// it is empty.
        /// </summary>
        private string m_strFileName = "";
        #endregion
    }

    public class MsiMediaInfos : List<MsiMediaInfo>
    {
        /// <summary>
        /// Clears the list first, so a failed call leaves it empty. Rows with an empty name are
        /// skipped silently, and the result is true even if no row was added.
        /// </summary>
        public bool FromDatabase(MsiDatabase oDatabase)
        {
            Clear();

            if (oDatabase == null || (!oDatabase.IsValid))
                return false;

            MsiView oView = oDatabase.OpenView("SELECT * FROM `Media`");
            if (null == oView)
                return false;

            oView.Execute();

            while (true)
            {
                MsiRecord oRecord = oView.Fetch();
                if (null == oRecord)
                    break;

                MsiMediaInfo oMedia = new MsiMediaInfo();
                if (oMedia.FromMsiRecord(oRecord))
                    Add(oMedia);
            }

            oView.Close();

            return true;
        }
    }
}
