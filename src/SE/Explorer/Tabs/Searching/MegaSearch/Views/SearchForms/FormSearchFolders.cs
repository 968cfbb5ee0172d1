/*
 * Runs a folder-name search on the UI thread while the form is shown, then closes the form. Call
 * SetSearchParams before showing it, and read SearchResult and Cancelled after it closes. The Stop
 * button only sets a flag, which the walk checks after pumping window messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using SE.Explorer.Forms;
using SE.Classes.Strings;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms
{
	public partial class FormSearchFolders : FormBase
	{
    private string m_sFolderRoot = "";
    private bool m_bRecursive = true;
    private string m_sNamePart = "";
    private bool m_bIgnoreCase = true;

    private List<string> m_arResult = new List<string>();
    private int m_nItemsFound = 0;

    private bool m_bCancel = false;

    public List<string> SearchResult { get { return m_arResult; } }
    public bool Cancelled { get { return m_bCancel; } }

    public FormSearchFolders()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The search runs synchronously inside OnShown, so the dialog is visible while it works. The
    /// result list, counter and cancel flag are reset first, so a reused form starts fresh.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      m_arResult.Clear();
      m_nItemsFound = 0;
      labelStatus1.Text = "";
      m_bCancel = false;
      buttonCancel.Focus();
      Process(m_sFolderRoot, true);
      Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      m_bCancel = true;
    }

    public void SetSearchParams(string sFolderRoot, bool bRecursive, string sNamePart, bool bIgnoreCase)
    {
      m_sFolderRoot = sFolderRoot;
      m_bRecursive = bRecursive;
      m_sNamePart = sNamePart;
      m_bIgnoreCase = bIgnoreCase;
      // A null name part becomes empty, and an empty name part makes every subfolder a match.
      if (null == m_sNamePart)
        m_sNamePart = "";
    }

    /// <summary>
    /// Depth-first recursive walk. The root itself is never matched; only its descendants are.
    /// </summary>
    private void Process(string sFolderRoot, bool bFolderIsRoot)
    {
      textBoxPath.Text = Utils.PathToShortPath(sFolderRoot, 40, 2);
      // Pumps pending messages so the path box repaints and a Stop click can set m_bCancel before
      // the check below.
      Application.DoEvents();

      if (m_bCancel)
        return;

      try
      {
        if (!bFolderIsRoot)
        {
          if (m_sNamePart.Length < 1)
          {
            m_arResult.Add(sFolderRoot);
            UpdateStatus(1);
          }
          else
          {
            string sName = Path.GetFileName(sFolderRoot);
            if (m_bIgnoreCase)
            {
              if (sName.IndexOf(m_sNamePart, StringComparison.CurrentCultureIgnoreCase) > -1)
              {
                m_arResult.Add(sFolderRoot);
                UpdateStatus(1);
              }
            }
            else
            {
              if (sName.IndexOf(m_sNamePart, StringComparison.CurrentCulture) > -1)
              {
                m_arResult.Add(sFolderRoot);
                UpdateStatus(1);
              }
            }
          }
        }

        // Without recursion only the root is expanded. For example, with root C:\A and child
        // C:\A\B, B is listed but B's subfolders are not.
        if ((!m_bRecursive) && (!bFolderIsRoot))
          return;

        // Any exception, such as from an unreadable folder, is swallowed and ends only this
        // branch; sibling folders continue in the caller's loop.
        string[] arSubFolders = Directory.GetDirectories(sFolderRoot);
        if ((null == arSubFolders) || (arSubFolders.Length < 1))
          return;

        for (int i = 0; i < arSubFolders.Length; i++)
          Process(arSubFolders[i], false);
      }
      catch { }//suppress all
    }

    private void UpdateStatus(int nCount)
    {
      m_nItemsFound += nCount;
      labelStatus1.Text = "Folders found: " + m_nItemsFound.ToString();
    }
  }
}
