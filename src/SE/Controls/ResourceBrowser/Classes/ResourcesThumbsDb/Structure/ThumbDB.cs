/*
 * Reads a thumbnail cache (Thumbs.db), a compound file: its "Catalog" stream lists the thumbnail
 * ids and file names after a CatalogHeader, and each thumbnail is a stream named by its id written
 * backwards, holding a small header and then the JPEG image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using OpenMcdf;

namespace SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.Structure
{
    public class ThumbDB
    {
        private Dictionary<string, byte[]> m_arThumbs = new Dictionary<string, byte[]>();
        private List<string> m_arNames = new List<string>();

        public ThumbDB(string sFilePath)
        {
            using (RootStorage oRoot = RootStorage.OpenRead(sFilePath, StorageModeFlags.None))
            {
                byte[] arCatalog = ReadStream(oRoot, "Catalog");
                int nOffset = Marshal.SizeOf(typeof(CatalogHeader));
                while (nOffset + 16 < arCatalog.Length)
                {
                    int nLength = BitConverter.ToInt32(arCatalog, nOffset);
                    char[] arId = BitConverter.ToInt32(arCatalog, nOffset + 4).ToString().ToCharArray();
                    Array.Reverse(arId);
                    string sName = Encoding.Unicode.GetString(arCatalog, nOffset + 16, nLength - 20);
                    m_arNames.Add(sName);
                    m_arThumbs[sName] = ReadStream(oRoot, new string(arId));
                    nOffset += nLength;
                }
            }
        }

        public string[] GetThumbfiles()
        {
            return m_arNames.ToArray();
        }

        public Image GetThumbnailImage(string sName)
        {
            byte[] arData = m_arThumbs[sName];
            int nHeader = BitConverter.ToInt32(arData, 0);
            return Image.FromStream(new MemoryStream(arData, nHeader, arData.Length - nHeader));
        }

        private static byte[] ReadStream(RootStorage oRoot, string sName)
        {
            using (CfbStream oStream = oRoot.OpenStream(sName))
            {
                MemoryStream oData = new MemoryStream();
                oStream.CopyTo(oData);
                return oData.ToArray();
            }
        }
    }
}
