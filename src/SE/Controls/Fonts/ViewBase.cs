/*
 * Holds the font that derived views draw: Open keeps the first family of a private font
 * collection, picks a style that family supports and repaints. The protected fields are the state
 * shared with derived views, and a null family means nothing is loaded. The control is
 * double-buffered and repaints on resize, so derived views only need to paint.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SE.Controls.Fonts
{
    /// <summary>
    /// The base for other view classes
    /// </summary>
    public class ViewBase : ScrollableControl
    {
        /// <summary>
        /// The collection passed to Open; if it has no families it stays set while the family is
        /// null.
        /// </summary>
        protected PrivateFontCollection m_oFontCollection = null;
        protected FontFamily m_oFontFamily = null;
        protected FontStyle m_eFontStyle = FontStyle.Regular;

        public ViewBase()
        {
            // AllPaintingInWmPaint with OptimizedDoubleBuffer draws each frame off screen so the
            // grid does not flicker; ResizeRedraw repaints the whole control on every resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public bool Open(PrivateFontCollection oFontCollection)
        {
            try
            {
                // Cleared first so that every early return below leaves the view without a family,
                // and painting then draws nothing.
                m_oFontFamily = null;

                m_oFontCollection = oFontCollection;
                if (m_oFontCollection == null
                    || m_oFontCollection.Families == null
                    || m_oFontCollection.Families.Length < 1)
                    return false;

                // Only the first family is used; any further families in the collection are
                // ignored.
                m_oFontFamily = m_oFontCollection.Families[0];
                if (null == m_oFontFamily)
                    return false;

                // Tries single styles, then pairs, in a fixed order and keeps the first one the
                // family supports; if none matches, Regular is kept.
                m_eFontStyle = FontStyle.Regular;
                if (m_oFontFamily.IsStyleAvailable(FontStyle.Regular))
                    m_eFontStyle = FontStyle.Regular;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Bold))
                    m_eFontStyle = FontStyle.Bold;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Italic))
                    m_eFontStyle = FontStyle.Italic;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Underline))
                    m_eFontStyle = FontStyle.Underline;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Strikeout))
                    m_eFontStyle = FontStyle.Strikeout;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                    m_eFontStyle = FontStyle.Bold | FontStyle.Italic;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Bold | FontStyle.Strikeout))
                    m_eFontStyle = FontStyle.Bold | FontStyle.Strikeout;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Bold | FontStyle.Underline))
                    m_eFontStyle = FontStyle.Bold | FontStyle.Underline;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Italic | FontStyle.Strikeout))
                    m_eFontStyle = FontStyle.Italic | FontStyle.Strikeout;
                else if (m_oFontFamily.IsStyleAvailable(FontStyle.Italic | FontStyle.Underline))
                    m_eFontStyle = FontStyle.Italic | FontStyle.Underline;

                Invalidate();

                return true;
            }
            catch
            {
            }

            // Reached only through the catch, which swallows the exception and leaves the view
            // with no font.
            m_oFontFamily = null;
            m_oFontCollection = null;
            return false;
        }
    }
}
