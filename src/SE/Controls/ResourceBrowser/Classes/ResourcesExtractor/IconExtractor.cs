/*
 * Reads the icons of an executable file (.exe, .dll, .ocx, .icl) from the resource section of its
 * PE image: each icon group becomes one Icon holding all of its images. SplitIcon gives one Icon
 * per image of an icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SE.Controls.ResourceBrowser.Classes.ResourcesExtractor
{
    public class IconExtractor
    {
        private const int RT_ICON = 3;
        private const int RT_GROUP_ICON = 14;

        private byte[] m_arFile = null;
        private int m_nSections = 0, m_nSectionTable = 0, m_nResources = 0;
        private Dictionary<int, int> m_arIcons = new Dictionary<int, int>();
        private List<int> m_arGroups = new List<int>();

        /// <summary>
        /// Throws when the file is not a PE image.
        /// </summary>
        public IconExtractor(string sFilePath)
        {
            m_arFile = File.ReadAllBytes(sFilePath);
            int nPE = BitConverter.ToInt32(m_arFile, 0x3C);
            if (0x4550 != BitConverter.ToUInt32(m_arFile, nPE))
                throw new BadImageFormatException(sFilePath);

            m_nSections = BitConverter.ToUInt16(m_arFile, nPE + 6);
            int nOptional = nPE + 24;
            m_nSectionTable = nOptional + BitConverter.ToUInt16(m_arFile, nPE + 20);
            bool bPE32Plus = (0x20B == BitConverter.ToUInt16(m_arFile, nOptional));
            uint nResourcesRva = BitConverter.ToUInt32(m_arFile, nOptional + (bPE32Plus ? 112 : 96) + 2 * 8);
            if (0 == nResourcesRva)
                return;

            m_nResources = RvaToOffset(nResourcesRva);
            ReadDirectory(m_nResources, 0, 0, 0);
        }

        public int IconCount
        {
            get { return m_arGroups.Count; }
        }

        public Icon GetIcon(int nIndex)
        {
            int nGroup = m_arGroups[nIndex];
            int nCount = BitConverter.ToUInt16(m_arFile, nGroup + 4);

            MemoryStream oStream = new MemoryStream();
            BinaryWriter oWriter = new BinaryWriter(oStream);
            oWriter.Write(m_arFile, nGroup, 6);
            List<int> arData = new List<int>();
            int nOffset = 6 + 16 * nCount;
            for (int i = 0; i < nCount; i++)
            {
                int nEntry = nGroup + 6 + 14 * i;
                int nData = m_arIcons[BitConverter.ToUInt16(m_arFile, nEntry + 12)];
                oWriter.Write(m_arFile, nEntry, 12);
                oWriter.Write(nOffset);
                nOffset += BitConverter.ToInt32(m_arFile, nData + 4);
                arData.Add(nData);
            }
            for (int i = 0; i < arData.Count; i++)
                oWriter.Write(m_arFile, RvaToOffset(BitConverter.ToUInt32(m_arFile, arData[i])), BitConverter.ToInt32(m_arFile, arData[i] + 4));

            oStream.Position = 0;
            return new Icon(oStream);
        }

        public static IEnumerable<Icon> SplitIcon(Icon oIcon)
        {
            MemoryStream oSource = new MemoryStream();
            oIcon.Save(oSource);
            byte[] arIcon = oSource.ToArray();

            List<Icon> arIcons = new List<Icon>();
            int nCount = BitConverter.ToUInt16(arIcon, 4);
            for (int i = 0; i < nCount; i++)
            {
                int nEntry = 6 + 16 * i;
                int nSize = BitConverter.ToInt32(arIcon, nEntry + 8);
                int nData = BitConverter.ToInt32(arIcon, nEntry + 12);
                // an image stored as PNG (the 256x256 one) is made into an icon from its bitmap
                if (0x474E5089 == BitConverter.ToInt32(arIcon, nData))
                {
                    arIcons.Add(Icon.FromHandle(new Bitmap(new MemoryStream(arIcon, nData, nSize)).GetHicon()));
                    continue;
                }
                MemoryStream oStream = new MemoryStream();
                BinaryWriter oWriter = new BinaryWriter(oStream);
                oWriter.Write(arIcon, 0, 4);
                oWriter.Write((short)1);
                oWriter.Write(arIcon, nEntry, 12);
                oWriter.Write(6 + 16);
                oWriter.Write(arIcon, nData, nSize);
                oStream.Position = 0;
                arIcons.Add(new Icon(oStream));
            }
            return arIcons;
        }

        /// <summary>
        /// Walks the resource tree (type, name, language) and keeps the data entries of the
        /// icons, by id, and of the icon groups.
        /// </summary>
        private void ReadDirectory(int nDirectory, int nLevel, int nType, int nIconId)
        {
            int nEntries = BitConverter.ToUInt16(m_arFile, nDirectory + 12) + BitConverter.ToUInt16(m_arFile, nDirectory + 14);
            for (int i = 0; i < nEntries; i++)
            {
                int nEntry = nDirectory + 16 + 8 * i;
                uint nName = BitConverter.ToUInt32(m_arFile, nEntry);
                uint nData = BitConverter.ToUInt32(m_arFile, nEntry + 4);
                int nId = (0 == (nName & 0x80000000)) ? (int)nName : -1;

                if (0 == nLevel && RT_ICON != nId && RT_GROUP_ICON != nId)
                    continue;
                if (0 != (nData & 0x80000000))
                {
                    ReadDirectory(m_nResources + (int)(nData & 0x7FFFFFFF), nLevel + 1, (0 == nLevel) ? nId : nType, (1 == nLevel) ? nId : nIconId);
                    continue;
                }

                int nDataEntry = m_nResources + (int)nData;
                if (RT_ICON == nType && !m_arIcons.ContainsKey(nIconId))
                    m_arIcons[nIconId] = nDataEntry;
                else if (RT_GROUP_ICON == nType)
                    m_arGroups.Add(RvaToOffset(BitConverter.ToUInt32(m_arFile, nDataEntry)));
            }
        }

        private int RvaToOffset(uint nRva)
        {
            for (int i = 0; i < m_nSections; i++)
            {
                int nSection = m_nSectionTable + 40 * i;
                uint nAddress = BitConverter.ToUInt32(m_arFile, nSection + 12);
                uint nSize = Math.Max(BitConverter.ToUInt32(m_arFile, nSection + 8), BitConverter.ToUInt32(m_arFile, nSection + 16));
                if (nRva >= nAddress && nRva < nAddress + nSize)
                    return (int)(nRva - nAddress + BitConverter.ToUInt32(m_arFile, nSection + 20));
            }
            throw new BadImageFormatException();
        }
    }
}
