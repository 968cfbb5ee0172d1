/*
 * A find-text dialog that raises RequestFindNext or RequestFindPrev for its owner, which reads
 * SearchText and the two option flags to run the search. Each request first records the typed text
 * in the shared Main.CacheSearchText history and reloads the combo list from it. The list is also
 * reloaded whenever the form is shown. Enter or F3 searches forward, Shift with either searches
 * backward, and Escape closes the dialog.
 */
using System;
using System.Windows.Forms;

using SE.Explorer.Forms;
using static SE.Explorer.Classes.Options;


namespace SE.Explorer.Tabs.View.Documents
{
  public partial class FormSearchText : FormBase
  {
    #region Events
    /// <summary>
    /// Backs RequestFindPrev and is invoked by buttonFindPrev_Click.
    /// </summary>
    EventHandler fn = null;

    public event EventHandler RequestFindPrev
    {
      add { fn+= value; }
      remove { fn-= value; }
    }

    /// <summary>
    /// Backs RequestFindNext and is invoked by buttonFindNext_Click.
    /// </summary>
    EventHandler fp = null;

    public event EventHandler RequestFindNext
    {
      add { fp+= value; }
      remove { fp-= value; }
    }
    #endregion


    #region Params
    /// <summary>
    /// The getter trims. The setter adds nonblank text to the list, but that list is rebuilt from
    /// the history whenever the form becomes visible.
    /// </summary>
    public string SearchText
    {
      get
      {
        if (null == comboBoxText || null == comboBoxText.Text) return "";

        return comboBoxText.Text.Trim();
      }
      set
      {
        if (null == comboBoxText) return;

        comboBoxText.Text = value;

        if (null != value && value.Trim().Length > 0)
          comboBoxText.Items.Add(value);
      }
    }

    public bool SearchWholeWord
    {
      get
      {
        return checkBoxMatchWhole.Checked;
      }
      set
      {
        checkBoxMatchWhole.Checked = value;
      }
    }

    public bool SearchMatchCase
    {
      get
      {
        return checkBoxMatchCase.Checked;
      }
      set
      {
        checkBoxMatchCase.Checked = value;
      }
    }
    #endregion


    #region Constructor / Destructor
    public FormSearchText()
    {
      InitializeComponent();

      // Hooked on the form and each control so the shortcuts work whichever of these has focus.
      KeyDown += OnKeyDown;
      comboBoxText.KeyDown += OnKeyDown;
      checkBoxMatchCase.KeyDown += OnKeyDown;
      checkBoxMatchWhole.KeyDown += OnKeyDown;
      buttonFindNext.KeyDown += OnKeyDown;
      buttonFindPrev.KeyDown += OnKeyDown;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion


    #region Events Processing
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);

      if (Visible)
      {        
        // Refreshes the history and focuses the text box so the user can type at once.
        SearchCacheToControls();
        
        comboBoxText.Select();
        comboBoxText.Focus();
      }
    }

    private void buttonFindPrev_Click(object sender, EventArgs e)
    {
      // With no handler attached nothing happens, not even a history update. The untrimmed combo
      // text is stored, and the event carries null args.
      if (null == fn) return;

      Main.CacheSearchText.AddString(comboBoxText.Text);
      SearchCacheToControls();

      fn(this, null);
    }

    private void buttonFindNext_Click(object sender, EventArgs e)
    {
      if (null == fp) return;

      Main.CacheSearchText.AddString(comboBoxText.Text);
      SearchCacheToControls();

      fp(this, null);
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      // && binds before ||, so this matches Return or F3, each without Ctrl or Alt. Shift+F3
      // therefore finds the previous match.
      if (e.KeyCode == Keys.Return && !e.Control && !e.Alt || e.KeyCode == Keys.F3 && !e.Control && !e.Alt)
      {
        // While the drop-down is open, Enter is left to the combo so it can pick an item.
        if (!comboBoxText.DroppedDown)
        {
          e.SuppressKeyPress = true;
          e.Handled = true;

          if (e.Shift) buttonFindPrev_Click(sender, null);
          else buttonFindNext_Click(sender, null);
        }
      }
      else
      if (e.KeyCode == Keys.Escape)
      {
        e.Handled = true;

        Close();
      }
      else
      if (e.KeyCode == Keys.F && e.Control && !e.Alt && !e.Shift)
      {
        // Ctrl+F is swallowed so it does nothing while the dialog has focus.
        e.SuppressKeyPress = true;
        e.Handled = true;
      }
    }

    private void SearchCacheToControls()
    {
      // BeginUpdate and EndUpdate avoid a repaint for each added item.
      comboBoxText.BeginUpdate();

      comboBoxText.Items.Clear();
      for (int i = 0; i < Main.CacheSearchText.Count; i++) comboBoxText.Items.Add(Main.CacheSearchText[i]);

      comboBoxText.EndUpdate();
    }
    #endregion
  }
}
