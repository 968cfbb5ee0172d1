/*
 * Searches a folder tree for files by wildcard mask or by name fragment, with optional date and
 * size ranges, and collects their full paths in SearchResult. SetSearchParams must run before
 * Process, because it splits the mask and builds the sorted extension list that the filters read.
 * Process clears the results and starts ProcessFolder, which lists files per pattern, passes each
 * through ProcessFile and recurses into subfolders. Between steps it updates status and calls
 * DoEvents, then checks m_bCancel so the walk can stop early.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms
{
  public class FormSearchFiles : FormSearchBase
  {
    public FormSearchFiles()
    {
    }

    #region Application Code

    /// <summary>
    /// Returns the live list, which the next Process clears and refills.
    /// </summary>
    public List<string> SearchResult
    {
      get
      {
        return m_arResult;
      }
    }

    /// <summary>
    /// "*.TXT;*.doc" splits into two patterns and yields extensions ["doc","txt"]. A pattern with
    /// no dot or a trailing dot adds "*", so a trailing separator as in "*.txt;" also adds "*".
    /// </summary>
    public void SetSearchParams(string sCaption,
                                string sFolderRoot,
                                bool   bRecursive,
                                string sNamePart,
                                bool   bIgnoreCase,
                                string sSearchMask)
    {
      this.Text = sCaption;

      m_sFolderRoot   = sFolderRoot;
      m_bRecursive    = bRecursive;
      m_sNamePart     = sNamePart;
      m_bIgnoreCase   = bIgnoreCase;

      char[] arSeparator = new char[] {';',','};
      // Both ';' and ',' separate patterns, and an empty or null mask means every file.
      if ( null == sSearchMask || sSearchMask.Length<1 ) m_arSearchMask = new string[] {"*.*"};
      else                                               m_arSearchMask = sSearchMask.Split(arSeparator);

      // Null becomes "" so the later Length checks cannot throw.
      if ( null == m_sNamePart ) m_sNamePart = "";

      m_arExtensions.Clear();
      for(int i=0;i<m_arSearchMask.Length;i++)
      {
        int iPos = m_arSearchMask[i].LastIndexOf('.');
        if ( iPos >= 0 )
        {
          string sExtension = m_arSearchMask[i].Substring(iPos+1);
          if (sExtension.Length<1) sExtension = "*";
          m_arExtensions.Add(sExtension.ToLower());
        }
        else
        {
          m_arExtensions.Add("*");
        }
      }
      // Sorting is needed because ProcessFileExtension looks extensions up with BinarySearch.
      m_arExtensions.Sort();
    }

    public void SetSearchParams(string sCaption,
                                string sFolderRoot,
                                bool   bRecursive,
                                string sNamePart,
                                bool   bIgnoreCase,
                                string sSearchMask,
                                bool   bSearchDate,
                                DateTime oSearchDateBegin,
                                DateTime oSearchDateEnd,
                                bool   bSearchSize,
                                long   nSearchSizeBegin,
                                long   nSearchSizeEnd)
    {
      SetSearchParams(sCaption, 
                      sFolderRoot,
                      bRecursive,
                      sNamePart,
                      bIgnoreCase,
                      sSearchMask);

      m_bSearchDate = bSearchDate;
      m_oSearchDateBegin = oSearchDateBegin;
      m_oSearchDateEnd = oSearchDateEnd;

      // A reversed date range turns the date filter off instead of matching nothing; size is
      // handled the same way below.
      if ( m_oSearchDateEnd < m_oSearchDateBegin ) m_bSearchDate = false;

      m_bSearchSize = bSearchSize;
      m_nSearchSizeBegin = nSearchSizeBegin;
      m_nSearchSizeEnd = nSearchSizeEnd;

      if ( m_nSearchSizeEnd < m_nSearchSizeBegin ) m_bSearchSize = false;
    }

    protected override void Process()
    {
      m_arResult.Clear();
      ProcessFolder(m_sFolderRoot);
    }

    /// <summary>
    /// Each call has its own try, so an error in one subfolder skips only that subfolder and its
    /// descendants. An error in GetDirectories ends the recursion for the current folder.
    /// </summary>
    private void ProcessFolder(string sFolderRoot)
    {
      UpdateStatus(sFolderRoot, 0);
      Application.DoEvents();
      if ( m_bCancel ) return;

      try
      {
        // In mask mode each pattern is listed separately, so a file matched by both *.txt and *.*
        // is added once per pattern.
        if ( m_sNamePart.Length < 1 )
        {
          for(int i=0; i<m_arSearchMask.Length; i++)
          {
            if (null==m_arSearchMask[i] || m_arSearchMask[i].Length<1) continue;
            
            string[] arItems = GetFiles(sFolderRoot, m_arSearchMask[i]);
            if (null==arItems || arItems.Length<1) continue;

            for(int j=0; j<arItems.Length; j++)
            {
              // Name and extension checks are off here because the pattern already chose the
              // files.
              if ( ProcessFile(arItems[j], false, false, m_bSearchDate, m_bSearchSize, m_bSearchAttributes) )
              {
                m_arResult.Add(arItems[j]);

                UpdateStatus(null, 1);
                Application.DoEvents();
                if ( m_bCancel ) return;
              }
            }
          }
        }
        else
        {
          // Lists with "*part*", re-checks the name only when case matters, and always applies the
          // mask's extension list.
          string[] arItems = GetFiles(sFolderRoot, "*"+m_sNamePart+"*");
          if ( null != arItems && arItems.Length > 0 )
          {
            for(int j=0; j<arItems.Length; j++)
            {
              if ( ProcessFile(arItems[j], !m_bIgnoreCase, true, m_bSearchDate, m_bSearchSize, m_bSearchAttributes) )
              {
                m_arResult.Add(arItems[j]);

                UpdateStatus(null, 1);
                Application.DoEvents();
                if ( m_bCancel ) return;
              }
            }
          }
        }

        if ( m_bRecursive )
        {
          DirectoryInfo oDir = new DirectoryInfo(sFolderRoot);
          DirectoryInfo[] arSubDirs = oDir.GetDirectories();
          if ( null != arSubDirs && arSubDirs.Length > 0 )
          {
            for(int i=0; i<arSubDirs.Length; i++)
            {
              // System and hidden subfolders are skipped unless the matching scan flag is set.
              if ( !m_bScanSystem && ( (arSubDirs[i].Attributes & FileAttributes.System) == FileAttributes.System ) ) continue;
              if ( !m_bScanHidden && ( (arSubDirs[i].Attributes & FileAttributes.Hidden) == FileAttributes.Hidden ) ) continue;

              ProcessFolder(arSubDirs[i].FullName);
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Applies the checks in order and stops at the first failure; ProcessFileInfo always runs and
    /// decides on the size.
    /// </summary>
    private bool ProcessFile(string sFilePath,
                             bool   bCheckName,
                             bool   bCheckExtension,
                             bool   bCheckDate,
                             bool   bCheckSize,
                             bool   bCheckAttributes)
    {
      if ( bCheckName )
      {
        if ( !ProcessFileName(sFilePath) ) return false;
      }

      if ( bCheckExtension )
      {
        if ( !ProcessFileExtension(sFilePath) ) return false;
      }

      if ( bCheckDate )
      {
        if ( !ProcessFileDate(sFilePath) ) return false;
      }

      if ( !ProcessFileInfo(sFilePath, bCheckSize, bCheckAttributes) ) return false;

      return true;
    }

    private bool ProcessFileName(string sFilePath)
    {
      if ( m_sNamePart.Length < 1 ) return true;

      string sFileName = Path.GetFileName(sFilePath);
      // Uses culture-aware comparison in both branches; only case sensitivity differs.
      if ( m_bIgnoreCase )
      {
        if ( sFileName.IndexOf(m_sNamePart, StringComparison.CurrentCultureIgnoreCase) >= 0 ) return true;
      }
      else
      {
        if ( sFileName.IndexOf(m_sNamePart, StringComparison.CurrentCulture) >= 0 ) return true;
      }

      return false;
    }

    private bool ProcessFileExtension(string sFilePath)
    {
      // A "*" entry accepts every file.
      if ( m_arExtensions.BinarySearch("*") >= 0 ) return true;

      string sFileExtension = "";
      int iPos = sFilePath.LastIndexOf('.');
      // The text after the last dot is lowercased before the lookup. A file with no dot yields "",
      // which is never in the list, so such a file passes only when "*" is present.
      if ( iPos >= 0 ) sFileExtension = sFilePath.Substring(iPos+1);

      int iIndex = m_arExtensions.BinarySearch(sFileExtension.ToLower());
      return ( iIndex >= 0 );
    }

    private bool ProcessFileDate(string sFilePath)
    {
      DateTime oFileDate = File.GetLastWriteTime(sFilePath);
      // Both ends are inclusive, compared against the local last-write time.
      return ( m_oSearchDateBegin <= oFileDate && oFileDate <= m_oSearchDateEnd );
    }

    private bool ProcessFileInfo(string sFilePath,
                                 bool bCheckSize,
                                 bool bCheckAttributes)
    {
      // Skips building a FileInfo when neither check is asked for.
      if ( !bCheckSize && !bCheckAttributes ) return true;

      FileInfo oFileInfo = new FileInfo(sFilePath);

      long nFileSize;
      try
      {
        nFileSize = oFileInfo.Length;
      }
      catch (IOException)
      {
        // A file that vanished or cannot be read fails the filter instead of aborting the folder.
        return false;
      }
      if ( bCheckSize )
      {
        // The size range is inclusive, so begin 100 and end 200 accept 100 and 200.
        if ( m_nSearchSizeBegin > nFileSize || nFileSize > m_nSearchSizeEnd ) return false;
      }

      return true;
    }

    private List<string> m_arResult = new List<string>();

    private string   m_sNamePart    = "";
    private bool     m_bIgnoreCase  = true;

    private string[] m_arSearchMask = new string[] {"*.*"};

    /// <summary>
    /// Holds the lowercase extensions, kept sorted for BinarySearch.
    /// </summary>
    private List<string> m_arExtensions = new List<string>();

    private bool     m_bSearchDate       = false;
    private DateTime m_oSearchDateBegin  = DateTime.MinValue;
    private DateTime m_oSearchDateEnd    = DateTime.MaxValue;

    private bool     m_bSearchSize       = false;
    /// <summary>
    /// Defaults span the full long range.
    /// </summary>
    private long     m_nSearchSizeBegin  = Int64.MinValue;
    private long     m_nSearchSizeEnd    = Int64.MaxValue;
    
    private bool     m_bSearchAttributes = false;

    #endregion
  }
}
