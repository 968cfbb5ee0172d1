/*
 * CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) of a whole byte array. Folder compare
 * uses it to tell two equal-sized blocks of file content apart.
 */
using System;

namespace SE.Classes.Algorithms.CRC
{
    public class CRC32
    {
        private static readonly uint[] s_arTable = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] arTable = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint nValue = i;
                for (int j = 0; j < 8; j++)
                    nValue = (nValue & 1) != 0 ? (nValue >> 1) ^ 0xEDB88320 : nValue >> 1;
                arTable[i] = nValue;
            }
            return arTable;
        }

        /// <summary>
        /// Returns the checksum of all bytes of the array.
        /// </summary>
        public uint Compute(byte[] arData)
        {
            uint nCrc = 0xFFFFFFFF;
            for (int i = 0; i < arData.Length; i++)
                nCrc = s_arTable[(nCrc ^ arData[i]) & 0xFF] ^ (nCrc >> 8);
            return ~nCrc;
        }
    }
}
