/*
 * Hosts a two-folder comparison window around one CompareFolders instance, which is shared with
 * the CompareResult view. Folder paths arrive from saved options, from the view's RequestPath
 * event or from ItemSetCurrent. CompareItems then runs the comparison through a modal FormCompare
 * dialog, reports the elapsed time and whether any differing items were found, and asks the view
 * to redraw. Toolbar handlers switch the split layout, toggle content comparison, rerun the
 * comparison and step between blocks, while OptionsLoad and OptionsSave persist the layout,
 * splitter and both paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SE.Explorer.Tabs.Advanced.FolderCompare.Classes;
using SE.Explorer.Tabs.Advanced.FolderCompare.Controls;
using SE.Explorer.Tabs.Advanced.FolderCompare.Forms;
using SE.Explorer.Tabs.Advanced.FolderCompare.Views;

namespace SE.Explorer.Tabs.Advanced.FolderCompare
{
  public partial class FolderCompare : SE.Explorer.Controls.ExplorerWindow
  {
    Bitmap m_oTitleBitmap = global::SE.Controls.Properties.Resources.FolderCompare;

    /// <summary>
    /// Shared with compareResult1 from the constructor on; its Path1, Path2, CompareFilesContent
    /// and Items are the state every method here reads or resets.
    /// </summary>
    CompareFolders m_oComparer = new CompareFolders();

    public FolderCompare()
    {
      InitializeComponent();
			
      labelEqualContent.Visible = false;
			
      // Content comparison starts off, with the toggle button and the comparer in agreement;
      // afterwards the click handler copies Checked across.
      toolStripButtonCheckFileContent.Checked = false;
      m_oComparer.CompareFilesContent = false;

      compareResult1.Comparer = m_oComparer;
      compareResult1.RequestPath += compareResult1_RequestPath;
    }

    private void compareResult1_RequestPath(bool bFirst, string sDefPath)
    {
      // A non-empty default path preselects the dialog's folder; a cancelled dialog leaves both
      // paths and the current result unchanged.
      if (sDefPath != null && sDefPath.Length > 0)
        folderBrowserDialog1.SelectedPath = sDefPath;
      
      if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
        return;

      if (bFirst)
        ItemSetCurrent(folderBrowserDialog1.SelectedPath, null);
      else
        ItemSetCurrent(null, folderBrowserDialog1.SelectedPath);
    }

    #region Control event handlers

    private void toolStripButtonLayout_ButtonClick(object sender, EventArgs e)
    {
      if (toolStripButtonLayoutVertical.Checked)
        toolStripButtonLayoutHorizontal_Click(sender, e);
      else
        toolStripButtonLayoutVertical_Click(sender, e);
    }

    private void toolStripButtonLayoutVertical_Click(object sender, EventArgs e)
    {

      // Returning early when already checked skips a redundant SetOrientation, so OptionsLoad can
      // call either handler without checking first.
      if (toolStripButtonLayoutVertical.Checked)
        return;
      toolStripButtonLayoutVertical.Checked = true;
      toolStripButtonLayoutHorizontal.Checked = false;

      compareResult1.SetOrientation(true);
    }

    private void toolStripButtonLayoutHorizontal_Click(object sender, EventArgs e)
    {
      if (toolStripButtonLayoutHorizontal.Checked)
        return;
      toolStripButtonLayoutHorizontal.Checked = true;
      toolStripButtonLayoutVertical.Checked = false;

      compareResult1.SetOrientation(false);
    }

    private void toolStripButtonCheckFileContent_Click(object sender, EventArgs e)
    {
      // Only changes the setting; the result on screen stays until the next comparison, for
      // example via Recompare.
      m_oComparer.CompareFilesContent = toolStripButtonCheckFileContent.Checked;
    }

    private void toolStripButtonRefresh_Click(object sender, EventArgs e)
    {
      CompareItems();
    }

    private void toolStripButtonPrev_Click(object sender, EventArgs e)
    {
      compareResult1.Seek(-1);
    }

    private void toolStripButtonNext_Click(object sender, EventArgs e)
    {
      compareResult1.Seek(1);
    }

    #endregion

    #region Implementation of ExplorerWindow methods

    public override Image TitleImage { get { return m_oTitleBitmap; }  }

    public override bool CanClose { get { return true; } }

    public override string WindowName { get { return "FolderCompare"; }  }

    public override string TitleText { get { return "Folder Compare"; }  }

    public override string TitleTooltip { get { return "Folder Compare. Compare two folders."; }  }

    public override bool Close()
    {
      // nothing to do here

      return true; 
    }

    // load window settings from configuration
    public override bool OptionsLoad(SE.Classes.Options oOptionsRoot)
    {
      base.OptionsLoad(oOptionsRoot);

      SE.Classes.Options oOptions = oOptionsRoot.GetOptions("FolderCompare");
      if (oOptions == null || null == oOptions.XmlNode)
        return false;

      try
      {
        // Missing settings default to vertical layout and a splitter value of 50; an exception
        // skips the remaining steps, but the method still returns true.
        bool bVerticalSplitter = oOptions.GetValueBool("Layout-Vertical", true);
        if (bVerticalSplitter)
          toolStripButtonLayoutVertical_Click(this, null);
        else
          toolStripButtonLayoutHorizontal_Click(this, null);        

        compareResult1.SetSplitter(oOptions.GetValueDouble("Layout-SplitterDistance", 50));

        string sPath1 = oOptions.GetValue("Folder1", "");
        string sPath2 = oOptions.GetValue("Folder2", "");

        // Saved paths that are empty or no longer exist are ignored, and the comparison itself
        // runs only if both paths end up valid.
        ItemSetCurrent(sPath1, sPath2);
      }
      catch 
      {
      }

      return true;
    }

    // Save window settings to configuration
    public override bool OptionsSave(SE.Classes.Options oOptionsRoot)
    {
      base.OptionsSave(oOptionsRoot);

      SE.Classes.Options oOptions = oOptionsRoot.GetOptions("FolderCompare");
      if (oOptions == null || null == oOptions.XmlNode)
        return false;

      try
      {
        oOptions.SetValueBool("Layout-Vertical", toolStripButtonLayoutVertical.Checked);
        oOptions.SetValueDouble("Layout-SplitterDistance", compareResult1.GetSplitter());

        oOptions.SetValue("Folder1", m_oComparer.Path1);
        oOptions.SetValue("Folder2", m_oComparer.Path2);
      }
      catch
      {
      }

      return true; 
    }

    public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
    {
      return compareResult1.ProcessKeyDown(oEventArgs);
    }

    public override bool SetFocus()
    {
      compareResult1.Focus();
      return true;
    }

    #endregion
    
    /// <summary>
    /// Open list of files and subfolders
    /// </summary>
    /// <param name="sPath1">First folder (or null)</param>
    /// <param name="sPath2">Second folder (or null)</param>
    public void ItemSetCurrent(string sPath1, string sPath2)
    {
      // Each side is replaced only by a non-empty path to an existing directory, otherwise the
      // earlier path is kept, so passing null for one side changes only the other.
      if (sPath1 != null && sPath1.Length > 0 && System.IO.Directory.Exists(sPath1))
        m_oComparer.Path1 = sPath1;
      if (sPath2 != null && sPath2.Length > 0 && System.IO.Directory.Exists(sPath2))
        m_oComparer.Path2 = sPath2;

      CompareItems();
    }

    private void CompareItems()
    {
      try
      {
        compareResult1.WindowID = ID;
        // Clearing first means a skipped or failed comparison leaves the view empty instead of
        // showing stale differences.
        m_oComparer.Items.Clear();

        if (m_oComparer.Path1 != null && m_oComparer.Path1.Length > 0 && System.IO.Directory.Exists(m_oComparer.Path1) &&
            m_oComparer.Path2 != null && m_oComparer.Path2.Length > 0 && System.IO.Directory.Exists(m_oComparer.Path2))
        {
          DateTime dt1 = DateTime.Now;
          // ShowDialog blocks until the dialog closes, and Items is read afterwards as the
          // comparison result.
          FormCompare f = new FormCompare();

          f.Comparer = m_oComparer;
          f.ShowDialog();
          compareResult1.Focus();

          DateTime dt2 = DateTime.Now;
          // The time spans the whole dialog, including however long it stays open; 1.5 seconds
          // shows as "Time: 1500ms".
          TimeSpan ts = new TimeSpan(dt2.Ticks - dt1.Ticks);

          toolStatusValue2.Text = "Time: " + ((int)ts.TotalMilliseconds).ToString() + "ms";

          // An empty Items list is taken as identical folders and shows the centered label, while
          // any item means the folders differ.
          if (m_oComparer.Items.Count > 0)
          {
            toolStatusValue1.Text = "Selected folders are different.";
            labelEqualContent.Visible = false;
          }
          else
          {
            toolStatusValue1.Text = "Selected folders are identical";
            labelEqualContent.Visible = true;
          }
        }
      }
      catch
      {
        m_oComparer.Items.Clear();
      }

      // Runs after success, skip or failure alike, so the view always reflects the current Items.
      compareResult1.UpdateComparer();
    }
  }
}
