/*
 * Resource-browser item that owns a System.Drawing.Icon. Create stores the icon with its name and
 * tag, and GetSize reports the icon's size. DrawImage paints the icon unscaled, centred
 * horizontally in the cell and aligned to its top. Destroy disposes the icon and clears the item.
 */
using System;
using System.Drawing;

namespace SE.Controls.ResourceBrowser.Views.Classes
{
    public class ItemIcon : Item
    {
        public System.Drawing.Icon Icon
        {
            get
            {
                return m_oIcon;
            }
            set
            {
                m_oIcon = value;
            }
        }

        /// <summary>
        /// After this call the item reports size 0,0 and draws nothing, and repeating the call is
        /// harmless.
        /// </summary>
        public override void Destroy()
        {
            m_strName = "";
            m_oTag = null;

            if (null == m_oIcon)
                return;

            m_oIcon.Dispose();
            System.GC.SuppressFinalize(m_oIcon);
            m_oIcon = null;
        }

        /// <summary>
        /// The item takes the icon over, because Destroy disposes it.
        /// </summary>
        public void Create(System.Drawing.Icon oIcon, string strName, object oTag)
        {
            m_oIcon = oIcon;
            m_strName = strName;
            m_oTag = oTag;
        }

        public override Size GetSize()
        {
            if (null != m_oIcon)
                return m_oIcon.Size;

            return (new Size(0, 0));
        }

        /// <summary>
        /// For example, with nLeft 0, nWidth 48 and a 16-pixel icon, nX is 0 + 24 - 8 = 16.
        /// DrawIconUnstretched draws at the icon's own size, and nHeight plays no part.
        /// </summary>
        public override void DrawImage(Graphics oGraphics, int nLeft, int nTop, int nWidth, int nHeight)
        {
            if (null == m_oIcon)
                return;

            int nX = nLeft + nWidth / 2 - m_oIcon.Width / 2;
            int nY = nTop;

            oGraphics.DrawIconUnstretched(m_oIcon, new Rectangle(nX, nY, m_oIcon.Width, m_oIcon.Height));
        }

        #region Local Variables
        protected System.Drawing.Icon m_oIcon = null;
        #endregion
    }
}
