/*
 * Lists the shared disk folders that one network computer offers and adds each one as a folder
 * item under that computer's item. Enumerate fills an EnumInfo with the computer's full name as
 * the remote name. It then either runs SafeEnumerate on the calling thread or passes the EnumInfo
 * to a new thread through AsyncEnumerate and ThreadEnumerate. UnsafeEnumerate walks the WNet
 * enumeration one entry at a time, checks the named stop signal after each call, and sets Done on
 * every normal exit. SafeEnumerate then sorts the items by name and ends the update as Completed,
 * and it swallows any exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace SE.IO.Enumeration.Network
{
   public class EnumerateFolders
   {
      //==================================================
      // Enumerate - entry point to start enumeration.
      //--------------------------------------------------
      protected static void UnsafeEnumerate( EnumInfo oEnum )
      {
         // A null EnumInfo returns without touching anything. A missing ItemBase still sets Done,
         // so callers that check Done see the work as finished.
         if ( null == oEnum )
            return;
         if ( null == oEnum.ItemBase )
         {
            oEnum.Done = true;
            return;
         }
         //--------------------------------------------------
         // Setup buffers.
         //--------------------------------------------------
         uint iBuffer = 16384;
         // One 16384-byte unmanaged buffer is reused for every WNetEnumResource call. It must be
         // freed on every exit path, which is why the open-failure branch frees it too.
         IntPtr oBuffer = Marshal.AllocHGlobal((int)iBuffer);
         IntPtr pInstance = IntPtr.Zero;
         // Asking for one entry per call means each successful result holds a single NETRESOURCE
         // at the start of the buffer, and that is all the loop reads.
         uint iEntries = 1;
         // For this level, Enumerate sets the starting resource's remote name to the computer's
         // full name, so the entries returned are that computer's children.
         if (NativeMethods.WNetOpenEnum(oEnum.EnumerateScope, oEnum.EnumerateType, oEnum.EnumerateUsage, oEnum.EnumerateResource, out pInstance) != ErrorCodes.NO_ERROR)
         {
            Marshal.FreeHGlobal(oBuffer);
            oEnum.Done = true;
            return;
         }
         AsyncStop oStop = new AsyncStop();
         // The stop check uses the signal named by EventName, which Enumerate sets to
         // Common.GlobalStopEventName.
         oStop.OpenOrCreate(oEnum.EventName);
         while (true)
         {
            //--------------------------------------------------
            // Call WNetEnumResource continously while
            // items remain available.
            //--------------------------------------------------
            ErrorCodes iResult = NativeMethods.WNetEnumResource(pInstance, ref iEntries, oBuffer, ref iBuffer);
            // The signal is checked after the call returns, so when it is set, the entry just
            // fetched is dropped rather than added.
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
               // If any other error was returned then leave.
               //--------------------------------------------------
               break;
            //--------------------------------------------------
            // Cover data into NETRESOURCE item.
            //--------------------------------------------------
            NETRESOURCE oResource = new NETRESOURCE();
            // Passing an existing NETRESOURCE object lets PtrToStructure fill that object in place
            // from the first entry in the buffer.
            Marshal.PtrToStructure(oBuffer, oResource);
            if (oResource.dwDisplayType == ResourceDisplayType.RESOURCEDISPLAYTYPE_SHARE)
            {
               //==================================================
               // Only consider shares.
               // Discarding remainder to prevent endless looping.
               /*
               [Servername]
               [Share]
               [Print Queue)]
               [\\Servername\Device]
               [\\Servername]
               [\\Servername\Modems]
               [\\Servername\]
               [\\Servername\Global]
               */
               //--------------------------------------------------
               Items.ItemFolder oCol = new Items.ItemFolder();
               // Only names that FromFullName accepts are added, and each one gets the computer
               // item as its Parent before joining its Items.
               if (oCol.FromFullName(oResource.lpRemoteName))
               {
                  oCol.Parent = oEnum.ItemBase;
                  oEnum.ItemBase.Items.Add(oCol);
               }
            }
         }
         //--------------------------------------------------
         // Clean up.
         //--------------------------------------------------
         NativeMethods.WNetCloseEnum(pInstance);
         Marshal.FreeHGlobal(oBuffer);
         // Done is set last, so a caller that sees Done knows the enumeration handle and buffer
         // are already released.
         oEnum.Done = true;
      }
      //==================================================
      // SafeEnumerate 
      // Compared with UnsafeEnumerate.
      //--------------------------------------------------
      protected static void SafeEnumerate(EnumInfo oEnum)
      {
         // Any exception from the enumeration or the finishing steps is swallowed, so it never
         // escapes a worker thread.
         try
         {
            UnsafeEnumerate(oEnum);
            if (oEnum.ItemBase != null)
            {
               // With a non-null ItemBase, UnsafeEnumerate always sets Done before returning
               // normally. Finalize therefore decides alone whether the list is sorted and its
               // update ended.
               if (oEnum.Finalize && oEnum.Done)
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
         // the same way UnsafeEnumerate does, before SafeEnumerate runs.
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
         // The thread is not marked as background, so it keeps the process alive until the
         // enumeration ends. The caller returns at once and learns of completion through Done and
         // the item's update ending.
         Thread oThread = new Thread( ThreadEnumerate );
         oThread.Start(oEnum);
      }
      /// <summary>
      /// Builds the top-level request for one computer item: disk containers on the global network,
      /// starting at the item's full name. Finalize is on so the list is sorted and completed once.
      /// </summary>
      public static void Enumerate(Items.ItemBase oItemRoot, bool bAsync)
      {
         EnumInfo oEnumerateInfo = new EnumInfo();
         oEnumerateInfo.ItemBase = oItemRoot;
         oEnumerateInfo.EventName = Common.GlobalStopEventName;
         oEnumerateInfo.EnumerateResource.dwDisplayType = ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER;
         oEnumerateInfo.EnumerateResource.dwScope = ResourceScope.RESOURCE_GLOBALNET;
         oEnumerateInfo.EnumerateResource.dwType = ResourceType.RESOURCETYPE_DISK;
         oEnumerateInfo.EnumerateResource.dwUsage = (ResourceUsage.RESOURCEUSAGE_CONTAINER );
         oEnumerateInfo.EnumerateResource.lpRemoteName = oItemRoot.Names.FullName;
         oEnumerateInfo.EnumerateAsync = bAsync;
         oEnumerateInfo.Finalize = true;
         oEnumerateInfo.Done = false;
         // With bAsync false, the call blocks until the folders are listed, sorted and completed.
         if (bAsync)
            AsyncEnumerate(oEnumerateInfo);
         else
            SafeEnumerate(oEnumerateInfo);
      }
   }
}
