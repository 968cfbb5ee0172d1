/*
 * Reads extended file details from a native helper that returns one delimited string, which
 * FileInformation.AddFromString parses with '|' as the separator. Callers have three ways to read.
 * They can read directly, or wait up to a time limit on a pool thread. They can also poll an
 * AsyncInfo that reads on its own thread: call Open until it returns true, then call GetInfo.
 */
using System;
using System.Threading;
using System.Windows.Forms;


namespace SE.IO.Info.Extended
{
  public class ExtenderInfoReader
  {
    /// <summary>
    /// Returns null when the helper yields null or empty text, or when any step throws, so callers
    /// need only a null check.
    /// </summary>
    public static FileInformation GetFileInfo(string sFilePath)
    {
      try
      {
        string sInfo = Imports.ExplorerCore.Main.GetInfo(sFilePath);

        if (null == sInfo || sInfo.Length < 1) return null;

        FileInformation fi = new FileInformation();

        fi.AddFromString(sInfo, '|', "Advanced", false);

        return fi;
      }
      catch {}

      return null;
    }

    private delegate FileInformation GetFileInfoAsyncDelegate(string sFilePath);

    /// <summary>
    /// nTimeout is in milliseconds and is polled every 10 ms. For example, 95 gives checks at 10,
    /// 20 … 100 ms, ten in all. Returns null on timeout, on zero or negative nTimeout, or on error.
    /// </summary>
    public static FileInformation GetFileInfoAsync(string sFilePath, int nTimeout)
    {
      try
      {
        GetFileInfoAsyncDelegate de = new GetFileInfoAsyncDelegate(GetFileInfo);

        IAsyncResult iar = de.BeginInvoke(sFilePath, null, null);

        for (int i = 0; i < nTimeout; i += 10)
        {
          Thread.Sleep(10);

          if (iar.IsCompleted) return de.EndInvoke(iar);
        }
      }
      catch {}

      return null;
    }


    public class AsyncInfo
    {
      public string FilePath = "";
      public string Result = "";

      Thread m_oThread = null;

      /// <summary>
      /// The first call stores the path, starts the worker and returns false. Later calls return
      /// true only once the worker has stopped.
      /// </summary>
      public bool Open(string sFilePath)
      {
        try
        {
          if (null == m_oThread)
          {
            FilePath = sFilePath;
            Result = "";

            m_oThread = new Thread(ThreadAsyncInfo);

            m_oThread.Start(this);

            return false;
          }

          return (m_oThread.ThreadState == ThreadState.Stopped);
        }
        catch {}

        return false;
      }

      public FileInformation GetInfo()
      {
        try
        {
          // Clearing the thread lets the next Open start a fresh read for a new path.
          m_oThread = null;
          
          if (null == Result || Result.Length < 1) return null;

          FileInformation fi = new FileInformation();

          fi.AddFromString(Result, '|', "Advanced", false);

          return fi;
        }
        catch {}

        return null;
      }

      static private void ThreadAsyncInfo(object oParam)
      {
        try
        {
          // COM is initialized on this new thread before the native call is made.
          Imports.Ole32.CoInitialize(IntPtr.Zero);

          AsyncInfo a = (AsyncInfo)oParam; 
          if (null == a) return;

          a.Result = Imports.ExplorerCore.Main.GetInfo(a.FilePath);
        }
        catch {}
      }
    }
  }
}
