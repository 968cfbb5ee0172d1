/*
 * Totals the bytes of every file under a folder on a background thread, adding each length
 * straight into the item's Size attribute. ComputeSize packs the item, its path and a stop-event
 * name into an EnumInfo and starts ThreadEnumerate. ThreadEnumerate zeroes the size, opens the
 * named stop event and hands off to the recursive UnsafeEnumerate, then ends the item's update
 * with Completed. Because the event is checked before every entry, signalling it by name from
 * another thread ends the walk early.
 */
using System;
using System.Threading;
using System.IO;

using SE.IO.Items;

namespace SE.IO.Enumeration
{
    public class FolderSize 
    {
        /// <summary>
        /// Carries the thread's arguments. The constructor sets a fresh GUID as the event name, and
        /// ComputeSize overwrites it with the caller's name.
        /// </summary>
        public class EnumInfo
        {
            private ItemBase m_oItem = null;
            private string m_strFullName = "";
            private string m_strEventName = "";

            public EnumInfo()
            {
                m_strEventName = Guid.NewGuid().ToString();
            }

            public ItemBase Item
            {
                get
                {
                    return m_oItem;
                }
                set
                {
                    m_oItem = value;
                }
            }

            public string FullName
            {
                get
                {
                    return m_strFullName;
                }
                set
                {
                    m_strFullName = value;
                }
            }

            public string EventName
            {
                get
                {
                    return m_strEventName;
                }
                set
                {
                    m_strEventName = value;
                }
            }

            /// <summary>
            /// Copies the three fields; the item is shared by reference, not cloned.
            /// </summary>
            public void FromEnumInfo(EnumInfo oEnum)
            {
                this.Item = oEnum.Item;
                this.FullName = oEnum.FullName;
                this.EventName = oEnum.EventName;
            }
        }

        /// <summary>
        /// Recurses through directories and adds every file's length to the one root item passed
        /// down, so files of 10 and 20 bytes in a subfolder add 30. Each file and each directory
        /// has its own catch, so an unreadable entry is skipped and the rest are still counted.
        /// </summary>
        private static void UnsafeEnumerate(ItemBase oItem, AsyncStop oEventStop,
                                            string strFullName)
        {
            if (null == oItem) return;

            if (System.IO.File.Exists(strFullName))
            {
                try
                {
                    oItem.Attributes.Size += (new FileInfo(strFullName)).Length;
                }
                catch
                {
                }
            }
            else if (Directory.Exists(strFullName))
            {
                try
                {
                    string[] listEntry = Directory.GetFileSystemEntries(strFullName);
                    if (listEntry != null && listEntry.Length > 0)
                    {
                        for (int i = 0; i < listEntry.Length; i++)
                        {
                            // Checked at every level, so a stop unwinds each recursion frame
                            // before it reaches its next entry.
                            if (oEventStop != null && oEventStop.IsSignaled())
                            {
                                return;
                            }
                            UnsafeEnumerate(oItem, oEventStop, listEntry[i]);
                        }
                    }
                }
                catch
                {
                }
            }
        }
        
        private static void ThreadEnumerate(object oParam)
        {
            EnumInfo oInfo = (EnumInfo)oParam;
            if (null == oInfo) return;

            // Reset before the type check, so a non-folder ends with size 0 and no End call.
            oInfo.Item.Attributes.Size = 0;
            try
            {
                if (oInfo.Item.ItemType != ItemTypes.Folder) return;

                AsyncStop oEventStop = new AsyncStop();
                oEventStop.OpenOrCreate(oInfo.EventName);
                if (oEventStop.IsSignaled())
                {
                    return;
                }

                UnsafeEnumerate(oInfo.Item, oEventStop, oInfo.FullName);
                
                // Reached both after a full walk and after the stop cut the walk short, so the
                // reported total is whatever had been summed by then.
                if (null != oInfo.Item)
                    oInfo.Item.Updates.End(UpdateTypes.Completed);
            }
            catch
            {
            }
        }

        public static void ComputeSize(ItemBase oItemRoot, string strStopEventName)
        {
            EnumInfo oInfo =  new EnumInfo();
            oInfo.Item = oItemRoot;
            oInfo.FullName = oItemRoot.Names.FullName;
            oInfo.EventName = strStopEventName;

            Thread thEnumerate = new Thread(new ParameterizedThreadStart(ThreadEnumerate));
            thEnumerate.Start(oInfo);
        }
    }
}
