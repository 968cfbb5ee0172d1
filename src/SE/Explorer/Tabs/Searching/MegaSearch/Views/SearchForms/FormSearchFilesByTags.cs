using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

using SE.Classes.Strings;
using SE.IO.Info;
using SE.IO.Info.Extended;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms
{
  public class FormSearchFilesByTags : FormSearchBase
  {
    public FormSearchFilesByTags()
    {
    }

    #region Application Code

    public List<string> SearchResult
    {
      get
      {
        return m_arResult;
      }
    }

    public void SetSearchParams(string sFolderRoot,
                                bool   bRecursive,
                                string sSearchMask,
                                string sText,
                                bool   bIgnoreCase,
                                bool   bWholeWord)
    {
      m_sFolderRoot   = sFolderRoot;
      m_bRecursive    = bRecursive;
      m_sText         = ( null == sText ) ? "" : sText;
      m_bIgnoreCase   = bIgnoreCase;
      m_bWholeWord    = bWholeWord;

      char[] arSeparator = new char[] {';',','};
      if ( null == sSearchMask || sSearchMask.Length<1 ) m_arSearchMask = new string[] {"*.*"};
      else                                               m_arSearchMask = sSearchMask.Split(arSeparator);
    }

    protected override void Process()
    {
      m_arResult.Clear();
      ProcessFolder(m_sFolderRoot);
    }

    private void ProcessFolder(string sFolderRoot)
    {
      UpdateStatus(sFolderRoot, 0);
      Application.DoEvents();
      if ( m_bCancel ) return;

      try
      {
        for(int i=0; i<m_arSearchMask.Length; i++)
        {
          if (null==m_arSearchMask[i] || m_arSearchMask[i].Length<1) continue;

          string[] arItems = GetFiles(sFolderRoot, m_arSearchMask[i]);
          for(int j=0; j<arItems.Length; j++)
          {
            if ( !ProcessFile(arItems[j]) ) continue;

            m_arResult.Add(arItems[j]);
            UpdateStatus(null, 1);
            Application.DoEvents();
            if ( m_bCancel ) return;
          }
        }

        if ( m_bRecursive )
        {
          DirectoryInfo[] arSubDirs = new DirectoryInfo(sFolderRoot).GetDirectories();
          for(int i=0; i<arSubDirs.Length; i++)
          {
            if ( !m_bScanSystem && ( (arSubDirs[i].Attributes & FileAttributes.System) == FileAttributes.System ) ) continue;
            if ( !m_bScanHidden && ( (arSubDirs[i].Attributes & FileAttributes.Hidden) == FileAttributes.Hidden ) ) continue;

            ProcessFolder(arSubDirs[i].FullName);
          }
        }
      }
      catch
      {
      }
    }

    private bool ProcessFile(string sFilePath)
    {
      FileInformation oInfo = ExtenderInfoReader.GetFileInfo(sFilePath);
      if ( null == oInfo ) return false;

      for(int i=0; i<oInfo.Count; i++)
      {
        for(int j=0; j<oInfo[i].Count; j++)
        {
          int nPos = 0;
          if ( StringSearcher.Search(oInfo[i][j].Value, m_sText, m_bIgnoreCase, m_bWholeWord, true, ref nPos) ) return true;
        }
      }

      return false;
    }

    private List<string> m_arResult = new List<string>();

    private string   m_sText        = "";
    private bool     m_bIgnoreCase  = true;
    private bool     m_bWholeWord   = false;

    private string[] m_arSearchMask = new string[] {"*.*"};

    #endregion
  }
}
