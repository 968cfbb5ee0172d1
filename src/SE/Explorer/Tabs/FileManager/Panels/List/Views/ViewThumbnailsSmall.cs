/*
 * Configures the thumbnail view for 64x64 tiles with a 2-pixel margin, leaving a 60x43 image area
 * above the name. Updates and layout are paused so the view switches happen without drawing in
 * between.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SE.Explorer.Classes;

namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    public class ViewThumbnailsSmall : ViewThumbnailsBase
    {
        public override bool Create(ViewShellItems oBaseView, PaintSettings oPaintSettings)
        {
            if (base.Create(oBaseView, oPaintSettings) == false)
                return false;

            m_nMarginSize = 2;

            m_oBaseView.BeginUpdate();
            m_oBaseView.SuspendLayout();
            // disable 'too much space' error, see ViewThumbnailsLarge
            m_oBaseView.View = System.Windows.Forms.View.SmallIcon;
            m_oBaseView.TileSize = new Size(64, 64);
            m_oBaseView.View = System.Windows.Forms.View.Tile;
            m_oBaseView.ResumeLayout();
            m_oBaseView.EndUpdate();

            return true;
        }
    }
}
