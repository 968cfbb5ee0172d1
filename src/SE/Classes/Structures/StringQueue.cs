using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SE.Classes.Structures
{
  public class StringQueue : List<string>
  {
    /// <summary>
    /// the maximum number of strings the queue should maintain
    /// </summary>
    public int MaxCount
    {
      get { return m_nMaxCount; }
      set { m_nMaxCount = value; }
    } private int m_nMaxCount = 10;
    
    /// <summary>
    /// default ctor
    /// </summary>
    public StringQueue()
      : base()
    { }

    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="nMaxCount">the MaxCount of the queue</param>
    public StringQueue(int nMaxCount)
      : base()
    { m_nMaxCount = Math.Max(1, nMaxCount); }

    /// <summary>
    /// Adds the passed in string to the internal, MaxCount capped, queue
    /// </summary>
    /// <param name="sValue">the string</param>
    public void AddString(string sValue)
    {
      if ((null == sValue) || (sValue.Length < 1))
        return;

      int nExisting = IndexOf(sValue);
      if (nExisting >= 0) // Move the string to the top
      {
        RemoveAt(nExisting);
        Insert(0, sValue);
        return;
      }
      else // Add the string, clean up if necessary
      {
        Insert(0, sValue);
        if (Count > m_nMaxCount)
          RemoveRange(m_nMaxCount, Count - m_nMaxCount);
        return;
      }
    }

    /// <summary>
    /// Dumps the string contents to the passed in options
    /// </summary>
    /// <param name="oOptions">the options to recieve the values</param>
    public void ToOptions(Options oOptions)
    {
      oOptions.SetValueStrings("values", this);
    }

    /// <summary>
    /// Adopts the contents of the incoming options
    /// </summary>
    /// <param name="oOptions">the options to load values from</param>
    public void FromOptions(Options oOptions)
    {
      try
      {
        List<string> asValues = oOptions.GetValueStrings();
        Clear();
        AddRange(asValues);
      }
      catch { Clear(); }
    }

  } // end StringQueue class

  /// <summary>
  /// a String queue with logic to add paths
  /// it will also eliminate duplicates
  /// </summary>
  public class PathsQueue : StringQueue
  {
    /// <summary>
    /// def ctor
    /// </summary>
    public PathsQueue()
      : base()
    { }

    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="nMaxCount"></param>
    public PathsQueue(int nMaxCount)
      : base()
    { MaxCount = Math.Max(1, nMaxCount); }

    /// <summary>
    /// Adds the incoming folder path to the internal, MaxCount limited, queue
    /// </summary>
    /// <param name="sPath">the directory path</param>
    public void AddFolderPath(string sPath)
    {
      try
      {
        if(!System.IO.Directory.Exists(sPath))
          return;
        AddString(sPath);
      }
      catch { }
    }

    /// <summary>
    /// Adds the incoming file path to the internal, MaxCount limited, queue
    /// </summary>
    /// <param name="sPath">the file path</param>
    public void AddFilePath(string sPath)
    {
      try
      {
        if(!System.IO.File.Exists(sPath))
          return;
        AddString(sPath);
      }
      catch { }
    }

  } // end PathsQueue class

} // end Classes.Structures namespace
