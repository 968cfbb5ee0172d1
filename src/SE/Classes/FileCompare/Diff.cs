/*
 * Line difference of two texts (greedy shortest edit script, E. Myers, "An O(ND) Difference
 * Algorithm and Its Variations", 1986). Both texts are split at '\n', as FileCompare splits them,
 * so the line numbers of the result index the same arrays. Each Item is one block of change:
 * deletedA lines from StartA of text A are replaced by insertedB lines from StartB of text B.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SE.Classes.FileCompare
{
    public class Diff
    {
        public struct Item
        {
            public int StartA;
            public int StartB;
            public int deletedA;
            public int insertedB;
        }

        /// <summary>
        /// Compares two texts line by line; trimSpace ignores leading and trailing blanks,
        /// ignoreSpace treats every run of blanks as one, ignoreCase ignores letter case.
        /// </summary>
        public static Item[] DiffText(string sTextA, string sTextB, bool bTrimSpace, bool bIgnoreSpace, bool bIgnoreCase)
        {
            Dictionary<string, int> oCodes = new Dictionary<string, int>();
            int[] arA = DiffCodes(sTextA, oCodes, bTrimSpace, bIgnoreSpace, bIgnoreCase);
            int[] arB = DiffCodes(sTextB, oCodes, bTrimSpace, bIgnoreSpace, bIgnoreCase);
            bool[] arModifiedA = new bool[arA.Length];
            bool[] arModifiedB = new bool[arB.Length];
            MarkChanges(arA, arB, arModifiedA, arModifiedB);
            return CreateItems(arModifiedA, arModifiedB);
        }

        private static int[] DiffCodes(string sText, Dictionary<string, int> oCodes, bool bTrimSpace, bool bIgnoreSpace, bool bIgnoreCase)
        {
            string[] arLines = sText.Replace("\r", "").Split('\n');
            int[] arCodes = new int[arLines.Length];
            for (int i = 0; i < arLines.Length; i++)
            {
                string sLine = arLines[i];
                if (bTrimSpace)
                    sLine = sLine.Trim();
                if (bIgnoreSpace)
                    sLine = Regex.Replace(sLine, "\\s+", " ");
                if (bIgnoreCase)
                    sLine = sLine.ToLowerInvariant();
                int nCode;
                if (!oCodes.TryGetValue(sLine, out nCode))
                {
                    nCode = oCodes.Count;
                    oCodes.Add(sLine, nCode);
                }
                arCodes[i] = nCode;
            }
            return arCodes;
        }

        /// <summary>
        /// Finds the furthest reaching paths for each number of edits d (diagonal k = x - y), keeps
        /// the frontier of every step and walks it back from the end to mark deleted and inserted lines.
        /// </summary>
        private static void MarkChanges(int[] arA, int[] arB, bool[] arModifiedA, bool[] arModifiedB)
        {
            int n = arA.Length, m = arB.Length, nMax = n + m, nOffset = nMax + 1;
            int[] arV = new int[2 * nMax + 3];
            List<int[]> arTrace = new List<int[]>();
            for (int d = 0; d <= nMax; d++)
            {
                bool bDone = false;
                for (int k = -d; k <= d && !bDone; k += 2)
                {
                    int x = (k == -d || (k != d && arV[nOffset + k - 1] < arV[nOffset + k + 1]))
                        ? arV[nOffset + k + 1] : arV[nOffset + k - 1] + 1;
                    int y = x - k;
                    while (x < n && y < m && arA[x] == arB[y])
                    {
                        x++;
                        y++;
                    }
                    arV[nOffset + k] = x;
                    bDone = x >= n && y >= m;
                }
                int[] arStep = new int[2 * d + 1];
                Array.Copy(arV, nOffset - d, arStep, 0, 2 * d + 1);
                arTrace.Add(arStep);
                if (bDone)
                    break;
            }

            int nX = n, nY = m;
            for (int d = arTrace.Count - 1; d > 0; d--)
            {
                int[] arPrev = arTrace[d - 1];
                int k = nX - nY;
                bool bDown = k == -d || (k != d && arPrev[k - 1 + d - 1] < arPrev[k + 1 + d - 1]);
                int nPrevK = bDown ? k + 1 : k - 1;
                int nPrevX = arPrev[nPrevK + d - 1];
                int nPrevY = nPrevX - nPrevK;
                if (bDown)
                    arModifiedB[nPrevY] = true;
                else
                    arModifiedA[nPrevX] = true;
                nX = nPrevX;
                nY = nPrevY;
            }
        }

        private static Item[] CreateItems(bool[] arModifiedA, bool[] arModifiedB)
        {
            List<Item> arItems = new List<Item>();
            int nA = 0, nB = 0;
            while (nA < arModifiedA.Length || nB < arModifiedB.Length)
            {
                if (nA < arModifiedA.Length && !arModifiedA[nA] && nB < arModifiedB.Length && !arModifiedB[nB])
                {
                    nA++;
                    nB++;
                    continue;
                }
                Item oItem = new Item();
                oItem.StartA = nA;
                oItem.StartB = nB;
                while (nA < arModifiedA.Length && (nB >= arModifiedB.Length || arModifiedA[nA]))
                    nA++;
                while (nB < arModifiedB.Length && (nA >= arModifiedA.Length || arModifiedB[nB]))
                    nB++;
                oItem.deletedA = nA - oItem.StartA;
                oItem.insertedB = nB - oItem.StartB;
                arItems.Add(oItem);
            }
            return arItems.ToArray();
        }
    }
}
