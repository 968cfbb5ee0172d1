/*
 * Lists the computers on the network under a root item by walking the network hierarchy from the
 * top. UnsafeEnumerate reads entries one at a time: server entries become network items on the
 * root, shares are skipped, and every other entry becomes a child EnumInfo that is enumerated
 * recursively, either inline or on its own thread. In async mode the parent keeps its children's
 * EnumInfo objects and polls their Done flags every 50 ms before marking itself done, so the
 * root's Done means the whole tree has finished. Only the request built by Enumerate has Finalize
 * set, so only it sorts the list and ends the update.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;

namespace SE.IO.Enumeration.Network
{
   public class EnumerateComputers
   {
      //==================================================
      // Enumerate - entry point to start enumeration.
      //--------------------------------------------------
      protected static void UnsafeEnumerate(EnumInfo oEnum)
      {
         // Every exit path with a non-null EnumInfo sets Done, because both the parent's watch
         // loop and SafeEnumerate wait on it.
         if (null == oEnum )
            return;
         if (null == oEnum.ItemBase)
         {
            oEnum.Done = true;
            return;
         }
         //--------------------------------------------------
         // Setup buffers.
         //--------------------------------------------------
         uint iBuffer = 16384;
         // This buffer is reused for each single-entry call and freed before the watch loop below,
         // since each child opens its own buffer.
         IntPtr oBuffer = Marshal.AllocHGlobal((int)iBuffer);
         IntPtr pInstance = IntPtr.Zero;
         uint iEntries = 1;
         // Enumerate sets no remote name for the top level. Child levels instead start from the
         // container entry that their parent read.
         if (NativeMethods.WNetOpenEnum(oEnum.EnumerateScope, oEnum.EnumerateType, oEnum.EnumerateUsage, oEnum.EnumerateResource, out pInstance) != ErrorCodes.NO_ERROR)
         {
            Marshal.FreeHGlobal(oBuffer);
            oEnum.Done = true;
            return;
         }
         AsyncStop oStop = new AsyncStop();
         oStop.OpenOrCreate(oEnum.EventName);
         //--------------------------------------------------
         // Create a list to watch a list of currently
         // enumerating sub enums.
         // This lets me enumerate by starting each new
         // sub enum as a new thread while monitoring their 
         // status.
         //--------------------------------------------------
         List<EnumInfo> oEnums = new List<EnumInfo>();
         while (true)
         {
            //--------------------------------------------------
            // Call WNetEnumResource continously while
            // items remain available.
            //--------------------------------------------------
            ErrorCodes iResult = NativeMethods.WNetEnumResource(pInstance, ref iEntries, oBuffer, ref iBuffer);
            // The signal is checked after each call, so when it is set, the entry just fetched is
            // neither added nor descended into.
            if (oStop.IsSignaled())
               //==================================================
               // If stop event was signaled then leave.
               //--------------------------------------------------
               break;
            if (iResult == ErrorCodes.ERROR_NO_MORE_ITEMS)
               //==================================================
               // If there are no more items then leave.
               //--------------------------------------------------
               break;
            else if (iResult != ErrorCodes.NO_ERROR)
               //==================================================
               // Any other error ends the enumeration at
               // this level.
               //--------------------------------------------------
               break;
            //--------------------------------------------------
            // Cover data into NETRESOURCE item.
            //--------------------------------------------------
            NETRESOURCE oResource = new NETRESOURCE();
            Marshal.PtrToStructure(oBuffer, oResource);
            // Entries are routed by display type: shares are skipped, servers become items, and
            // every other type is treated as a container to descend into.
            if (oResource.dwDisplayType == ResourceDisplayType.RESOURCEDISPLAYTYPE_SHARE)
            {
               //==================================================
               // Discard shares.
               //--------------------------------------------------
            }
            else if (oResource.dwDisplayType == ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER)
            {
               //==================================================
               // Only consider computers from a computer enumeration.
               //--------------------------------------------------
               Items.ItemNetwork oItemNetwork = new Items.ItemNetwork();
               // Each accepted computer is added to the current item, and Updates.Updating is
               // called so the display can refresh while the walk continues.
               if (oItemNetwork.FromNetworkResource(oResource.lpRemoteName))
               {
                  oEnum.ItemBase.Items.Add(oItemNetwork);
                  oEnum.ItemBase.Updates.Updating();
               }
            }
            else
            {
               // The child copies the parent's settings through FromEnumInfo and then starts from
               // this container entry. Finalize is off so that only the top level sorts and
               // completes the list.
               EnumInfo oEnm = new EnumInfo();
               oEnm.FromEnumInfo(oEnum);
               oEnm.EnumerateResource = oResource;
               oEnm.Finalize = false;
               oEnm.Done = false;
               // In sync mode the child's SafeEnumerate blocks until it and all its descendants
               // finish, so the parent walks the tree depth-first.
               if (oEnum.EnumerateAsync)
               {
                  oEnm.Done = false;
                  //--------------------------------------------------
                  // Remember new sub enum.
                  // that is when enumeration is async.
                  //--------------------------------------------------
                  oEnums.Add(oEnm);
                  // The child is added to oEnums before its thread starts, so the watch loop
                  // cannot miss a child that finishes quickly.
                  AsyncEnumerate(oEnm);
               }
               else
                  //--------------------------------------------------
                  // Enumerate new sub enum.
                  //--------------------------------------------------
                  SafeEnumerate(oEnm);
            }
         }
         //--------------------------------------------------
         // Clean up.
         //--------------------------------------------------
         NativeMethods.WNetCloseEnum(pInstance);
         Marshal.FreeHGlobal(oBuffer);
         //--------------------------------------------------
         // Watch pending enums.
         //--------------------------------------------------
         while (oEnums.Count > 0)
         {
            // The loop polls every 50 ms and removes finished children from the end backwards, so
            // RemoveAt never shifts an index still to be visited. Grandchildren are covered too,
            // because each child sets Done only after its own watch loop is empty.
            Thread.Sleep(50);
            for ( int i=oEnums.Count-1; i >= 0; i-- )
            {
               if (oEnums[i].Done)
                  oEnums.RemoveAt(i);
            }
         }
         // Reaching this point means every descendant has finished as well.
         oEnum.Done = true;
      }
      //==================================================
      // SafeEnumerate 
      // Compared with UnsafeEnumerate.
      //--------------------------------------------------
      protected static void SafeEnumerate(EnumInfo oEnum)
      {
         try
         {
            UnsafeEnumerate(oEnum);
            // UnsafeEnumerate sets Done on each normal return, so this wait ends at once after a
            // normal return.
            while (!oEnum.Done)
               Thread.Sleep(50);
            if (oEnum.ItemBase != null)
            {
               // Finalize is true only on the request built by Enumerate, so the list is sorted
               // and its update marked Completed once, after the whole tree.
               if (oEnum.Finalize)
               {
                  oEnum.ItemBase.Items.SortByName();
                  oEnum.ItemBase.Updates.End(UpdateTypes.Completed);
               }
            }
         }
         catch
         {
            if (oEnum != null)
            {
               oEnum.Done = true;
               if (oEnum.Finalize && oEnum.ItemBase != null)
               {
                  try
                  {
                     oEnum.ItemBase.Updates.End(UpdateTypes.Completed);
                  }
                  catch
                  { }
               }
            }
         }
      }
      //==================================================
      // ThreadEnumerate
      // Compared with SafeEnumerate.
      //--------------------------------------------------
      protected static void ThreadEnumerate(object oParam)
      {
         // The thread parameter arrives as an object. A null or item-less EnumInfo is settled here
         // the same way UnsafeEnumerate does.
         EnumInfo oEnm = (EnumInfo)oParam;
         if ( null == oEnm)
            return;
         if ( null == oEnm.ItemBase )
         {
            oEnm.Done = true;
            return;
         }
         SafeEnumerate(oEnm);
      }
      //==================================================
      // AsyncEnumerate - entry point to start enumeration.
      //--------------------------------------------------
      protected static void AsyncEnumerate(EnumInfo oEnum)
      {
         // Each container found in async mode gets its own thread, and the parent tracks it only
         // through the EnumInfo's Done flag.
         Thread oThread = new Thread(new ParameterizedThreadStart(ThreadEnumerate));
         oThread.Start(oEnum);
      }
      /// <summary>
      /// Builds the top-level request: disk containers across the global network, with Finalize on.
      /// Each level reads EnumerateAsync to decide whether its containers get their own threads.
      /// </summary>
      public static void Enumerate(Items.ItemBase oItemRoot, bool bAsync)
      {
         EnumInfo oEnumerateInfo = new EnumInfo();
         oEnumerateInfo.ItemBase = oItemRoot;
         oEnumerateInfo.EventName = Common.GlobalStopEventName;
         oEnumerateInfo.EnumerateResource.dwScope = ResourceScope.RESOURCE_GLOBALNET;
         oEnumerateInfo.EnumerateResource.dwType = ResourceType.RESOURCETYPE_DISK;
         oEnumerateInfo.EnumerateResource.dwUsage = (ResourceUsage.RESOURCEUSAGE_CONTAINER);
         oEnumerateInfo.EnumerateAsync = bAsync;
         oEnumerateInfo.Finalize = true;
         oEnumerateInfo.Done = false;
         // With bAsync false, the whole walk runs on the calling thread and returns only once the
         // list is sorted and completed.
         if (bAsync)
            AsyncEnumerate(oEnumerateInfo);
         else
            SafeEnumerate(oEnumerateInfo);
      }
   }
}
