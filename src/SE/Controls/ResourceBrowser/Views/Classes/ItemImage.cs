/*
 * Resource-browser item that owns a System.Drawing.Image. Create stores the image with its name
 * and tag, and GetSize reports the image's pixel size. DrawImage paints the image at its natural
 * size, centred horizontally in the given cell and aligned to its top. Destroy disposes the image
 * and clears the item.
 */
using System;
using System.Drawing;

namespace SE.Controls.ResourceBrowser.Views.Classes
{
    public class ItemImage : Item
    {
        public System.Drawing.Image Image
        {
            get
            {
                return m_oImage;
            }
            set
            {
                m_oImage = value;
            }
        }

        /// <summary>
        /// After this call the item reports size 0,0 and draws nothing. A second call only clears
        /// the name and tag again, since m_oImage is already null.
        /// </summary>
        public override void Destroy()
        {
            m_strName = "";
            m_oTag = null;

            if (null == m_oImage)
                return;

            m_oImage.Dispose();
            System.GC.SuppressFinalize(m_oImage);
            m_oImage = null;
        }

        /// <summary>
        /// The item takes the image over, because Destroy disposes it; the caller should not use
        /// the image after that.
        /// </summary>
        public void Create(System.Drawing.Image oImage, string strName, object oTag)
        {
            m_oImage = oImage;
            m_strName = strName;
            m_oTag = oTag;
        }

        public override Size GetSize()
        {
            if (null != m_oImage)
                return m_oImage.Size;

            return (new Size(0, 0));
        }

        /// <summary>
        /// Centring uses integer division. For example, with nLeft 10, nWidth 100 and an image
        /// width of 33, nX is 10 + 50 - 16 = 44. The image is never scaled, so one larger than the
        /// cell extends past it.
        /// </summary>
        public override void DrawImage(Graphics oGraphics, int nLeft, int nTop, int nWidth, int nHeight)
        {
            if (null == m_oImage)
                return;

            int nX = nLeft + nWidth / 2 - m_oImage.Width / 2;
            int nY = nTop;

            oGraphics.DrawImage(m_oImage, nX, nY, m_oImage.Width, m_oImage.Height);
        }

        #region Local Variables
        protected System.Drawing.Image m_oImage = null;
        #endregion
    }
}
