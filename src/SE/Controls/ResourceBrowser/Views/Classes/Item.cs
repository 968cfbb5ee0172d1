/*
 * Base entry for the resource browser views: it holds a name, a container string and an arbitrary
 * tag. Its size, drawing and release hooks do nothing here; ItemImage and ItemIcon override them
 * with real content.
 */
using System.Drawing;

namespace SE.Controls.ResourceBrowser.Views.Classes
{
    public class Item
    {
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        public string Container
        {
            get
            {
                return m_strContainer;
            }
            set
            {
                m_strContainer = value;
            }
        }

        public object Tag
        {
            get
            {
                return m_oTag;
            }
            set
            {
                m_oTag = value;
            }
        }

        /// <summary>
        /// A zero size means there is nothing to lay out.
        /// </summary>
        public virtual Size GetSize()
        {
            return new Size(0, 0);
        }

        public virtual void Destroy()
        {
        }

        public virtual void DrawImage(Graphics oGraphics, int nLeft, int nTop, int nWidth, int nHeight)
        {
        }

        #region Local Variables
        /// <summary>
        /// These fields are protected so that subclass Create and Destroy methods can set them
        /// directly. Those Destroy overrides reset the name and tag but not m_strContainer.
        /// </summary>
        protected string m_strName = "";
        protected string m_strContainer = "";
        protected object m_oTag = null;
        #endregion
    }
}
