/*
 * Searches a folder for files matching one or more masks and collects them, running on the UI
 * thread while the form is shown. Pending items sit in a red-black tree keyed by time ticks.
 * ProcessFolders repeatedly takes the largest key, expands folders into their subfolders and
 * matching files, and appends files to the result as they come out. Files are keyed by last write
 * time and folders by last access time, so the newest-first order holds only among items in the
 * tree at that moment. Call SetSearchParams before showing the form; read SearchResult and
 * Cancelled after it closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using SE.Explorer.Forms;
using SE.Classes.Strings;
using SE.Classes.Algorithms.RedBlackTree;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms
{
  public partial class FormSearchRecentFiles : FormBase
  {
    private string m_sFolderRoot = "";
    private bool m_bRecursive = true;
    private string[] m_arSearchMask = new string[] { "*.*" };
    private bool m_bSearchInHiddenFolders = false;
    private bool m_bSearchInSystemFolders = false;

    private List<string> m_arResult = new List<string>();
    private int m_nItemsFound = 0;

    private bool m_bCancel = false;

    private RedBlack m_oTree = new RedBlack();

    public List<string> SearchResult { get { return m_arResult; } }
    public bool Cancelled { get { return m_bCancel; } }

    public FormSearchRecentFiles()
    {
      InitializeComponent();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      m_arResult.Clear();
      m_nItemsFound = 0;
      labelStatus1.Text = "";
      m_bCancel = false;
      buttonCancel.Focus();
      
      // The root enters the tree keyed by its own time. As a folder item it is expanded rather
      // than reported.
      FileSystemItem oRoot = new FileSystemItem(m_sFolderRoot, true);
      m_oTree.Clear();
      m_oTree.Add(oRoot.Time.Ticks, oRoot);

      ProcessFolders();
      Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      m_bCancel = true;
    }

    public void SetSearchParams(string sFolderRoot, bool bRecursive, string sSearchMask, bool bSearchInHiddenFolders, bool bSearchInSystemFolders)
    {
      m_sFolderRoot = sFolderRoot;
      m_bRecursive = bRecursive;
      m_bSearchInHiddenFolders = bSearchInHiddenFolders;
      m_bSearchInSystemFolders = bSearchInSystemFolders;
      // A null or empty mask falls back to "*.*". Otherwise the mask is split on ';' or ','; for
      // example, "*.txt;*.log" gives two masks.
      if ((null == sSearchMask) || (sSearchMask.Length < 1))
        m_arSearchMask = new string[] { "*.*" };
      else
      {
        char[] arSeps = new char[2] { ';', ',' };
        m_arSearchMask = sSearchMask.Split(arSeps);
      }
    }

    private void ProcessFolders()
    {
      // The loop ends when the tree is empty or Stop is pressed. Each pass removes the maximum key
      // before handling it, so those items are not taken again.
      while (m_oTree.Size() > 0)
      {
        try
        {
          long key = (long)m_oTree.GetMaxKey();
          object oData = m_oTree.GetData(key);
          m_oTree.Remove(key);

          // The data under a key is read as a list because several items can share a tick value;
          // null entries are skipped.
          List<object> arItems = (List<object>)oData;
          for (int i = 0; i < arItems.Count; i++)
          {
            if (null == arItems[i])
              continue;

            Application.DoEvents();
            if (m_bCancel)
              return;

            try
            {
              FileSystemItem oChild1 = (FileSystemItem)arItems[i];
              textBoxPath.Text = Utils.PathToShortPath(oChild1.Path, 40, 2);

              if (oChild1.IsFolder)
              {
                // When m_bRecursive is false, FillItems adds no subfolders, so only the root's
                // files are gathered. Sorting is off because the tree orders the items.
                oChild1.FillItems(m_bRecursive, m_arSearchMask, false, m_bSearchInHiddenFolders, m_bSearchInSystemFolders);
                for (int j = 0; j < oChild1.Items.Count; j++)
                {
                  // Messages are pumped on every tenth child (j = 0, 10, 20...), which keeps Stop
                  // responsive without calling DoEvents per item.
                  if (0 == (j % 10))
                  {
                    Application.DoEvents();
                    if (m_bCancel)
                      return;
                  }
                  m_oTree.Add(oChild1.Items[j].Time.Ticks, oChild1.Items[j]);
                }
                // The children now live in the tree, so the folder's own list is emptied.
                oChild1.Items.Clear();
              }
              else
              {
                // Only file items reach the result; folders are never reported.
                m_arResult.Add(oChild1.Path);
                UpdateStatus(1);
              }
            }
            catch { }//suppress all
          }//each branch
        }
        catch { }//suppress all
      }
    }

    private void UpdateStatus(int nCount)
    {
      m_nItemsFound += nCount;
      labelStatus1.Text = "Files found: " + m_nItemsFound.ToString();
    }

    //----------------------------------------------------------

    private class FileSystemItem
    {
      /// <summary>
      /// Node for one file or folder. Time stays DateTime.MinValue if Create fails before setting
      /// it.
      /// </summary>
      public FileSystemItem Parent = null;
      public string Name = "";
      public string Path = "";
      public bool IsFolder = false;
      public DateTime Time = DateTime.MinValue;
      public FileSystemItems Items = new FileSystemItems();

      public FileSystemItem(FileSystemItem oParent, string sPath, bool bIsFolder)
      {
        Parent = oParent;
        Create(sPath, bIsFolder);
      }

      public FileSystemItem(string sPath, bool bIsFolder)
      {
        Create(sPath, bIsFolder);
      }

      public FileSystemItem(string sPath)
      {
        Create(sPath, Directory.Exists(sPath));
      }

      /// <summary>
      /// Returns false on any exception and keeps whatever fields were set before the failure.
      /// </summary>
      public bool Create(string sPath, bool bIsFolder)
      {
        try
        {
          Name = System.IO.Path.GetFileName(sPath);
          Path = sPath;
          IsFolder = bIsFolder;
          if (!bIsFolder)
            Time = File.GetLastWriteTime(sPath);
          else
            Time = Directory.GetLastAccessTime(sPath);

          return true;
        }
        catch { }//suppress all
        return false;
      }

      /// <summary>
      /// Walks backwards so RemoveAt does not shift items not yet visited.
      /// </summary>
      public void RemoveFolders()
      {
        for (int i = Items.Count - 1; i >= 0; i--)
        {
          if (Items[i].IsFolder)
            Items.RemoveAt(i);
        }
      }

      /// <summary>
      /// Rebuilds Items from disk: subfolders first (only when recursive, filtered by the hidden
      /// and system attributes), then the files for each mask in mask order. Any exception empties
      /// the list.
      /// </summary>
      public void FillItems(bool bRecursive, string[] arSearchMask, bool bSort, bool bSearchInHiddenFolders, bool bSearchInSystemFolders)
      {
        Items.Clear();
        if (!IsFolder)
          return;

        try
        {
          if (bRecursive)
          {
            string[] arFolders = Directory.GetDirectories(Path);
            if ((null != arFolders) && (arFolders.Length > 0))
            {
              for (int i = 0; i < arFolders.Length; i++)
              {
                // Attributes are read only when at least one of the two filters applies.
                if ((!bSearchInHiddenFolders) || (!bSearchInSystemFolders))
                {
                  DirectoryInfo di = new DirectoryInfo(arFolders[i]);
                  if ((!bSearchInHiddenFolders) && ((di.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden))
                    continue;
                  if ((!bSearchInSystemFolders) && ((di.Attributes & FileAttributes.System) == FileAttributes.System))
                    continue;
                }
                Items.Add(new FileSystemItem(this, arFolders[i], true));
              }
            }
          }

          if ((null == arSearchMask) || (arSearchMask.Length < 1))
            arSearchMask = new string[] { "*.*" };

          for (int j = 0; j < arSearchMask.Length; j++)
          {
            string[] arItems = FormSearchBase.GetFiles(Path, arSearchMask[j]);
            if ((null != arItems) && (arItems.Length > 0))
              for (int i = 0; i < arItems.Length; i++)
                Items.Add(new FileSystemItem(this, arItems[i], false));
          }

          if (bSort)
            Items.SortByTime();
        }
        catch { Items.Clear(); }//suppress all
      }
    }

    //----------------------------------------------------------------

    private class FileSystemItems : List<FileSystemItem>
    {
      /// <summary>
      /// Sorts ascending by Time, oldest first.
      /// </summary>
      public void SortByTime()
      {
        FileSystemItemComparer comparer = new FileSystemItemComparer();
        Sort(comparer);
      }
    }

    private class FileSystemItemComparer : IComparer<FileSystemItem>
    {
      public int Compare(FileSystemItem oItem1, FileSystemItem oItem2)
      {
        return DateTime.Compare(oItem1.Time, oItem2.Time);
      }
    }

    //--------------------------------------------------------------
  }
}
