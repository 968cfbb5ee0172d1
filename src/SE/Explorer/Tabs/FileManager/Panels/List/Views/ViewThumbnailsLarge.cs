/*
 * Configures the thumbnail view for 96x96 tiles with a 6-pixel margin, leaving an 84x67 image area
 * above the name. Updates and layout are paused so the view switches happen without drawing in
 * between.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SE.Explorer.Classes;

namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    public class ViewThumbnailsLarge : ViewThumbnailsBase
    {
        public override bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
        {
            if (base.Create(oBaseView, oPaintSettings) == false)
                return false;

            m_nMarginSize = 6;

            m_oBaseView.BeginUpdate();
            m_oBaseView.SuspendLayout();
            // this rule is swith back and force to disable too much space error
            m_oBaseView.View = System.Windows.Forms.View.SmallIcon;
            m_oBaseView.TileSize = new Size(96, 96);
            m_oBaseView.View = System.Windows.Forms.View.Tile;
            m_oBaseView.ResumeLayout();
            m_oBaseView.EndUpdate();

            return true;
        }
    }
}
