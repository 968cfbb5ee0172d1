/*
 * Loads or refreshes the child list of a folder item, either a local directory or a folder on a
 * connected device, on a background thread or on the caller's thread. Update and UpdateSync build
 * an EnumInfo and run ThreadEnumerate. ThreadEnumerate checks the named stop event, picks the
 * local or device enumerator by the item's type, then calls ItemsSizes.Update with the same stop
 * name. An item with no children is filled from scratch; one that has children is diffed against
 * the current listing, so only added and removed entries change. A refresh reports Completed
 * through Updates.End when the list changed and None otherwise, while a first fill reports
 * Completed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

using SE.IO.Items;
using SE.IO.RAPI;

namespace SE.IO.Enumeration
{
    public class FolderItems 
    {
        /// <summary>
        /// Same argument bundle as the size enumerator. The constructor's GUID event name is
        /// replaced by the caller's stop name before use.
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

            public void FromEnumInfo(EnumInfo oEnum)
            {
                this.Item = oEnum.Item;
                this.FullName = oEnum.FullName;
                this.EventName = oEnum.EventName;
            }
        }

        /// <summary>
        /// Returns the folder's entry names sorted with the default string comparer, the same
        /// comparer the refresh's BinarySearch uses. Any failure, including an unreadable folder,
        /// gives an empty list.
        /// </summary>
        private static List<string> GetSystemInfos(DirectoryInfo oInfo) 
        {
            List<string> listNames = new List<string>();
            try
            {
                FileSystemInfo[] infos = oInfo.GetFileSystemInfos();
                if (null == infos || infos.Length < 1) return listNames;

                for (int i = 0; i < infos.Length; i++)
                    listNames.Add(infos[i].Name);

                listNames.Sort();
            }
            catch
            {
            }
            return listNames;
        }

        private static void UnsafeEnumerateLocalFolder(ItemBase oItem, AsyncStop oEventStop,
                                            string strFullName)
        {
            if (null == oItem) return;

            // With no children yet, the whole list is built. Folders and files are read in
            // separate try blocks, so a failure reading one kind still lets the other kind be
            // added.
            if (oItem.Items.Count < 1)
            {
                DirectoryInfo oInfo = new DirectoryInfo(strFullName);
                try
                {
                    DirectoryInfo[] folders = oInfo.GetDirectories();
                    if (folders != null && folders.Length > 0)
                    {
                        for (int i = 0; i < folders.Length; i++)
                        {
                            ItemFolder item = new ItemFolder();
                            item.Parent = oItem;
                            // The entry is added only when FromFolderInfo returns true; a false
                            // result drops it without notice.
                            if (item.FromFolderInfo(folders[i], true))
                                oItem.Items.Add(item);
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    FileInfo[] infos = oInfo.GetFiles();
                    if (infos != null && infos.Length > 0)
                    {
                        for (int i = 0; i < infos.Length; i++)
                        {
                            ItemFile item = new ItemFile();
                            item.Parent = oItem;
                            if (item.FromFileInfo(infos[i], true))
                                oItem.Items.Add(item);
                        }
                    }
                }
                catch
                {
                }

                // Sorted once after both loops rather than after each insert, then a single
                // Completed end is reported.
                oItem.Items.SortByName();
                oItem.Updates.End(UpdateTypes.Completed);
            }
            else
            {
                DirectoryInfo oInfo = new DirectoryInfo(strFullName);
                List<string> listNames = GetSystemInfos(oInfo);

                // An empty listing, which is also what a read failure gives, clears the existing
                // children. End reports Completed only if something was actually removed.
                if (null == listNames || listNames.Count < 1)
                {
                    if (oItem.Items.Count > 0)
                    {
                        oItem.Items.Clear();
                        oItem.Updates.End(UpdateTypes.Completed);
                    }
                    else
                    {
                        oItem.Updates.End(UpdateTypes.None);
                    }
                }
                else
                {
                    //remove old item not exist in file list
                    bool bUpdated = false;
                    // Walks backwards so RemoveAt(i) never shifts items not yet visited. Each
                    // matched name is deleted from listNames, leaving only new names. For example,
                    // children {a, c} against disk names {a, b} removes c, uses up a and leaves b
                    // to add.
                    for (int i = oItem.Items.Count-1; i >= 0; i--)
                    {
                        int nPos = listNames.BinarySearch(oItem.Items[i].Names.Name);
                        if (nPos < 0)
                        {
                            oItem.Items.RemoveAt(i);
                            oItem.Updates.Updating();
                            bUpdated = true;
                        }
                        else
                        {
                            listNames.RemoveAt(nPos);
                        }
                    }

                    //add new item
                    string strRoot = oInfo.FullName;
                    for (int i = 0; i < listNames.Count; i++)
                    {
                        // Directory.Exists is tried before File.Exists. A name that is neither,
                        // such as one deleted since the listing, is skipped.
                        string strItemFullName = Path.Combine(strRoot, listNames[i]);
                        
                        if (Directory.Exists(strItemFullName))
                        {
                            ItemFolder item = new ItemFolder();
                            item.Parent = oItem;
                            if (item.FromFullName(strItemFullName))
                            {
                                oItem.Items.Add(item);
                                oItem.Updates.Updating();
                                bUpdated = true;
                            }
                        }
                        else if (System.IO.File.Exists(strItemFullName))
                        {
                            ItemFile item = new ItemFile();
                            item.Parent = oItem;
                            if (item.FromFullName(strItemFullName))
                            {
                                oItem.Items.Add(item);
                                oItem.Updates.Updating();
                                bUpdated = true;
                            }
                        }
                    }

                    // bUpdated decides the outcome: after any add or remove the list is re-sorted
                    // and reported as Completed; when the listing matched exactly, None is
                    // reported.
                    if (bUpdated)
                    {
                        oItem.Items.SortByName();
                        oItem.Updates.End(UpdateTypes.Completed);
                    }
                    else
                        oItem.Updates.End(UpdateTypes.None);
                }
            }
        }

        /// <summary>
        /// Device counterpart of the local enumerator, with the same two modes. Entries come from
        /// the device's file list, and paths are built from the item's own FullName.
        /// </summary>
        private static void UnsafeEnumerateRapiFolder(ItemBase oItem, AsyncStop oEventStop,
            string strFullName)
        {
            if (null == oItem) return;

            SE.IO.Items.ItemVirtualRapiFolder oRapiFolder = new SE.IO.Items.ItemVirtualRapiFolder();
            SE.IO.RAPI.RAPI oRapi = SE.IO.Common.MyMobileDevice.RAPI;
            
            // Connect takes the shared device object by reference. If it fails, the children are
            // cleared and End reports None.
            if (!SE.IO.RAPI.Common.Connect(ref oRapi, 1))
            {
                oItem.Items.Clear();
                oItem.Updates.End(UpdateTypes.None);
                return;
            }

            // The trailing backslash-star pattern asks for every entry directly inside the folder.
            ShortFileList list = oRapi.EnumFilesShort(oItem.Names.FullName+"\\*");
            if (oItem.Items.Count < 1)
            {
                if (list != null && list.Count > 0)
                {
                    // Sorted before adding, and the items are not re-sorted afterwards, so this
                    // order is the order the children keep.
                    list.SortByName(false);
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].IsFolder(true, true))
                        {
                            SE.IO.Items.ItemVirtualRapiFolder oFolder = new SE.IO.Items.ItemVirtualRapiFolder();
                            oFolder.Parent = oItem;
                            if (oFolder.FromFullName(oItem.Names.FullName + "\\" + list[i].FileName))
                                oItem.Items.Add(oFolder);
                        }
                        else
                        {
                            SE.IO.Items.ItemVirtualRapiFile oFile = new SE.IO.Items.ItemVirtualRapiFile();
                            oFile.Parent = oItem;
                            // The size comes from the listing itself, so no separate query is made
                            // for each file.
                            oFile.Attributes.Size = list[i].FileSize;
                            if (oFile.FromFullName(oItem.Names.FullName + "\\" + list[i].FileName))
                                oItem.Items.Add(oFile);
                        }
                    }
                }
                oItem.Updates.End(UpdateTypes.Completed);
            }
            else
            {                
                if (null == list || list.Count < 1)
                {
                    if (oItem.Items.Count > 0)
                    {
                        oItem.Items.Clear();
                        oItem.Updates.End(UpdateTypes.Completed);
                    }
                    else
                    {
                        oItem.Updates.End(UpdateTypes.None);
                    }
                }
                else
                {
                    //remove old item not exist in file list
                    bool bUpdated = false;
                    // Re-sorted with the true argument before the binary search, because the
                    // search needs the list ordered the way it compares. The removal pass then
                    // works as in the local case.
                    list.SortByName(true);
                    for (int i = oItem.Items.Count-1; i >= 0; i--)
                    {
                        int nPos = list.BinarySearch(oItem.Items[i].Names.Name);
                        if (nPos < 0)
                        {
                            oItem.Items.RemoveAt(i);
                            oItem.Updates.Updating();
                            bUpdated = true;
                        }
                        else
                        {
                            list.RemoveAt(nPos);
                        }
                    }

                    //add new item
                    string strRoot = oItem.Names.FullName + "\\";
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].IsFolder(true, true))
                        {
                            SE.IO.Items.ItemVirtualRapiFolder oFolder = new SE.IO.Items.ItemVirtualRapiFolder();
                            oFolder.Parent = oItem;
                            if (oFolder.FromFullName(oItem.Names.FullName + "\\" + list[i].FileName))
                            {
                                oItem.Items.Add(oFolder);
                                oItem.Updates.Updating();
                                bUpdated = true;
                            }
                        }
                        else
                        {
                            SE.IO.Items.ItemVirtualRapiFile oFile = new SE.IO.Items.ItemVirtualRapiFile();
                            oFile.Parent = oItem;
                            if (oFile.FromFullName(oItem.Names.FullName + "\\" + list[i].FileName))
                            {
                                oItem.Items.Add(oFile);
                                oItem.Updates.Updating();
                                bUpdated = true;
                            }
                        }
                    }

                    if (bUpdated)
                    {
                        oItem.Items.SortByName();
                        oItem.Updates.End(UpdateTypes.Completed);
                    }
                    else
                        oItem.Updates.End(UpdateTypes.None);
                }
            }
        }


        /// <summary>
        /// Shared body of Update and UpdateSync. A stop that is already signalled ends the item
        /// with None before any listing; otherwise the item's type picks the device or the local
        /// enumerator.
        /// </summary>
        private static void ThreadEnumerate(object oParam)
        {
            EnumInfo oInfo = (EnumInfo)oParam;
            if (null == oInfo) return;

            try
            {
                AsyncStop oEventStop = new AsyncStop();
                oEventStop.OpenOrCreate(oInfo.EventName);
                if (oEventStop.IsSignaled())
                {
                    if (null != oInfo.Item)
                        oInfo.Item.Updates.End(UpdateTypes.None);
                    return;
                }

                if (oInfo.Item is ItemVirtualRapiFolder)
                {
                    UnsafeEnumerateRapiFolder(oInfo.Item, oEventStop, oInfo.FullName);
                }
                else
                {
                    UnsafeEnumerateLocalFolder(oInfo.Item, oEventStop, oInfo.FullName);
                }
                // Runs only after the child list is settled, and is given the same stop name.
                ItemsSizes.Update(oInfo.Item, oInfo.EventName);

            }
            catch
            {
                // Any exception still ends the item with None, and this inner try keeps a failure
                // inside End from escaping the thread.
                try
                {
                    if (null != oInfo.Item)
                        oInfo.Item.Updates.End(UpdateTypes.None);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads the root's FullName on the caller's thread, so a null root throws here. It then
        /// enumerates on a new thread and returns at once.
        /// </summary>
        public static void Update(ItemBase oItemRoot, string strStopEventName)
        {
            EnumInfo oInfo = new EnumInfo();
            oInfo.Item = oItemRoot; 
            oInfo.FullName = oItemRoot.Names.FullName;
            oInfo.EventName = strStopEventName;

            Thread thEnumerate = new Thread(new ParameterizedThreadStart(ThreadEnumerate));
            thEnumerate.Start(oInfo);
        }

        /// <summary>
        /// Same setup as Update, but runs ThreadEnumerate on the caller's thread and returns only
        /// when ThreadEnumerate has returned.
        /// </summary>
        public static void UpdateSync(ItemBase oItemRoot, string strStopEventName)
        {
            EnumInfo oInfo = new EnumInfo();
            oInfo.Item = oItemRoot;
            oInfo.FullName = oItemRoot.Names.FullName;
            oInfo.EventName = strStopEventName;

            ThreadEnumerate(oInfo);
        }
    }
}
