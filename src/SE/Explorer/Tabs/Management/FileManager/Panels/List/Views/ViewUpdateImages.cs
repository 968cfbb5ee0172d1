/*
 * Fills in missing item icons a little at a time on the UI thread. Create starts a 10 ms Windows
 * Forms timer and gives the list a 16-pixel small image list. Update moves the scan back to the
 * first row when images must reload. Each tick walks on from the saved row for about 200 ms, asks
 * ItemsImages for the missing sizes and repaints. Which sizes are fetched depends on the two check
 * flags, both false here, so a subclass must set them. Destroy stops and disposes the timer.
 */
using SE.IO.Enumeration;
using SE.IO.Items;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
  //##########################################################################################
  public class ViewUpdateImages : ViewBase
  {
    //###########################################################################
    #region Constructor
    //###########################################################################

    public ViewUpdateImages()
    {
    }

    #endregion

    //###########################################################################
    #region Public Methods
    //###########################################################################

    public override bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
    {
      // If the base rejects the arguments, no timer is started and no image list is made.
      if (!base.Create(oBaseView, oPaintSettings))
        return false;

      m_oTimerUpdate.Tick += new EventHandler(timerUpdate_Tick);
      m_oTimerUpdate.Interval = 10;
      // The timer runs from now on, but ticks return early while the list is hidden or empty.
      m_oTimerUpdate.Enabled = true;

      // add images list for the full items list ...

      m_oBaseView.SmallImageList = new ImageList();
      m_oBaseView.SmallImageList.ImageSize = new Size(c_nIconSize, c_nIconSize);

      return true;
    }

    public override bool Destroy()
    {
      base.Destroy();
      // Disabling and unhooking before disposal keeps a pending tick from reaching the handler.
      m_oTimerUpdate.Enabled = false;
      m_oTimerUpdate.Tick -= new EventHandler(timerUpdate_Tick);
      m_oTimerUpdate.Dispose();
      return true;
    }

    public override bool Update(UpdateTypes eUpdateType)
    {
      base.Update(eUpdateType);

      // An empty list leaves the scan index where it was.
      if (m_oBaseView.Items.Count < 1)
        return true;

      // The scan restarts for any value with the ReloadImages bit, including All, or for exactly
      // ReloadPartial. For example, ReloadDetails alone lets the scan go on from where it was.
      if ((eUpdateType & UpdateTypes.ReloadImages) == UpdateTypes.ReloadImages
        || eUpdateType == UpdateTypes.ReloadPartial)
        m_nUpdateIndex = 0;

      return true;
    }

    #endregion

    #region Image Update Methods

    protected const int c_nIconSize = 16;
    protected bool m_bCheckImages16 = false;
    protected bool m_bCheckImages96 = false;
    private int m_nUpdateIndex = 0;
    private Timer m_oTimerUpdate = new Timer();

    private void timerUpdate_Tick(object sender, EventArgs e)
    {
      if (null == m_oBaseView || !m_oBaseView.Visible || m_oBaseView.Items.Count < 1)
        return;

      // Once the index passes the last row, the scan is finished until the next Update resets it.
      if (m_nUpdateIndex >= m_oBaseView.Items.Count)
        return;

      // Each tick works for at most about 200 ms, so the UI stays responsive on long lists.
      long nTicksMaximum = DateTime.Now.AddMilliseconds(200).Ticks;

      do
      {
        try
        {
          // Continue jumps to the loop test, and finally still advances the index, so skipped rows
          // are not revisited.
          if (null == m_oBaseView.Items[m_nUpdateIndex].Tag)
            continue;

          ItemBase oItem = m_oBaseView.Items[m_nUpdateIndex].Tag as ItemBase;

          if (null == oItem)
            continue;

          bool bUpdate16 = oItem.Images.Image16 == null && m_bCheckImages16;
          // Both the 32 and the 96 sizes follow m_bCheckImages96.
          bool bUpdate32 = oItem.Images.Image32 == null && m_bCheckImages96;
          bool bUpdate96 = oItem.Images.Image96 == null && m_bCheckImages96;

          if (bUpdate16 || bUpdate32 || bUpdate96)
            ItemsImages.UpdateItemIcons(oItem, bUpdate16, bUpdate32, bUpdate96);

        }
        catch
        { }
        finally
        {
          // The index advances even after an error, so one bad row cannot stall the scan.
          m_nUpdateIndex++;
        }
      } while (DateTime.Now.Ticks < nTicksMaximum && m_nUpdateIndex < m_oBaseView.Items.Count);

      // One repaint per tick shows every icon loaded in that batch.
      m_oBaseView.Invalidate();
    }

    #endregion
  }
}
