/*
 * Keeps one sorted list of drives in a static field shared by every instance, and Update brings it
 * in line with DriveInfo.GetDrives; the constructor also calls Update. Lookups match root
 * directories while ignoring case.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SE.IO.Drives
{
    public class Items
    {
        private static List<Item> m_arrDrives = new List<Item>();


        public Items()
        {
            Update();
        }

        public void Update()
        {
            try
            {
                DriveInfo[] arrDrives = DriveInfo.GetDrives();
                List<DriveInfo> arrDrives2 = new List<DriveInfo>();
                arrDrives2.AddRange(arrDrives);

                // Each known drive whose root matches a current system name, ignoring case, is
                // kept, and that name is struck from the working copy. Unmatched known drives are
                // dropped, and i steps back so the next one is not skipped.
                for (int i = 0; i < m_arrDrives.Count; i++)
                {
                    bool bFound = false;
                    for (int j = 0; j < arrDrives2.Count; j++)
                    {
                        if (arrDrives2[j].Name.ToLower() == m_arrDrives[i].RootDirectory.ToLower())
                        {
                            arrDrives2.RemoveAt(j);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        m_arrDrives.RemoveAt(i);
                        i--;
                    }
                }

                // Names left over are new drives; the list is re-sorted only when some were added.
                if (arrDrives2.Count > 0)
                {
                    for (int i = 0; i < arrDrives2.Count; i++)
                        m_arrDrives.Add(new Item(arrDrives2[i]));

                    m_arrDrives.Sort(Compare);
                }
            }
            catch
            {
                // Any failure leaves the list empty rather than partly updated.
                m_arrDrives.Clear();
            }
        }

        public int Find(string strFolderName)
        {
            string strLower = strFolderName.ToLower();

            for (int i=0; i < Count; i++)
            {
                if (this[i].RootDirectory.ToLower() == strLower)
                    return i;
            }
            return -1;
        }

        public int FindByLetter(string strLetter)
        {
            // "C" becomes "C:\", the root form that Find compares against.
            return Find(strLetter + ":\\");
        }

        public int Count         { get { return m_arrDrives.Count; } }
        public Item this[int nIndex] { get { return m_arrDrives[nIndex];  } }

        /// <summary>
        /// Returns a new list, so the caller can add or remove entries without changing the shared
        /// one.
        /// </summary>
        public List<SE.IO.Drives.Item> ToDriveList()
        {
            List<SE.IO.Drives.Item> arr = new List<SE.IO.Drives.Item>();
            arr.AddRange(m_arrDrives);
            return arr;
        }

        public static int Compare(Item oItem1, Item oItem2)
        {
            // A null on either side counts as equal; otherwise the order follows the text returned
            // by ToString.
            if (oItem1 == null || null == oItem2) return 0;
            return string.Compare(oItem1.ToString(), oItem2.ToString());
        }
    }
}
