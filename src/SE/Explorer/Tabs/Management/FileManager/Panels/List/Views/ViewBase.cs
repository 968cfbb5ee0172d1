/*
 * Base for views that draw a ViewShellItems list themselves. Create binds the list and the paint
 * settings and turns on owner drawing. The virtual drawing, key and Destroy hooks do nothing and
 * return false, so a subclass overrides only what it handles.
 */
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
  //##########################################################################################
  public class ViewBase
  {
    //###########################################################################
    #region Constructor
    //###########################################################################

    public ViewBase()
    { }

    public virtual bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
    {
      // Both arguments are required. On failure nothing is stored and the view stays invalid.
      if (null == oBaseView || null == oPaintSettings)
        return false;

      m_oBaseView = oBaseView;

      if (null != m_oBaseView)
        m_oBaseView.OwnerDraw = true;

      m_oPaintSettings = oPaintSettings;

      return true;
    }

    public virtual bool Destroy()
    {
      return false;
    }
    #endregion

    //###########################################################################
    #region Public Methods
    //###########################################################################

    public virtual bool Update(UpdateTypes eUpdateType)
    {
      // The base update only repaints the list and returns false.
      m_oBaseView.Invalidate();
      return false;
    }

    public virtual bool DrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
    {
      return false;
    }

    public virtual bool DrawItem(DrawListViewItemEventArgs e)
    {
      return false;
    }

    public virtual bool DrawSubItem(DrawListViewSubItemEventArgs e)
    {
      return false;
    }

    public virtual bool ProcessKeyDown(KeyEventArgs oEventArgs)
    {
      return false;
    }

    #endregion

    //###########################################################################
    #region Properties
    //###########################################################################

    public bool IsValid
    {
      get
      {
        // A successful Create is not enough: the paint settings must report themselves valid as
        // well.
        if (m_oBaseView == null || m_oPaintSettings == null || !m_oPaintSettings.IsValid)
          return false;
        return true;
      }
    }

    #endregion

    //###########################################################################
    #region Variables
    //###########################################################################

    protected ViewShellItems m_oBaseView = null;
    protected PaintSettings m_oPaintSettings = null;

    #endregion

    //###########################################################################
    #region Enumerations
    //###########################################################################

    public enum UpdateTypes
    {
      /// <summary>
      /// The values are bit flags that callers combine and test with &amp;. All includes the bits
      /// 1, 2 and 4, so tests for ReloadImages pass on All.
      /// </summary>
      Unknown = 0,
      ReloadImages = 1,
      ReloadDetails = 2,
      ReloadPartial = 4,
      All = 0x00FFFFFFF
    }

    #endregion
  }
}
