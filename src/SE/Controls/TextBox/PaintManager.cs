/*
 * Holds the three brushes for normal text, selected text and the selection background, starting
 * from black and the system highlight colors; each can be replaced through its property.
 */
using System.Drawing;

namespace SE.Controls.TextBox
{
    /// <summary>
    /// Class for drawing intreface
    /// </summary>
    public class PaintManager
    {
        /// <summary>
        /// Brush to paint "normal" text
        /// </summary>
        public Brush BrushTextNormal
        {
            get { return m_oBrushTextNormal; }
            set { m_oBrushTextNormal = value; }
        }

        /// <summary>
        /// Brush to paint "selected" text
        /// </summary>
        public Brush BrushTextSelected
        {
            get { return m_oBrushTextSelected; }
            set { m_oBrushTextSelected = value; }
        }

        /// <summary>
        /// Brush to paint selection background
        /// </summary>
        public Brush BrushSelection
        {
            get { return m_oBrushSelection; }
            set { m_oBrushSelection = value; }
        }

        /// <summary>
        /// Brush to paint "normal" text
        /// </summary>
        private Brush m_oBrushTextNormal = null;

        /// <summary>
        /// Brush to paint "selected" text
        /// </summary>
        private Brush m_oBrushTextSelected = null;

        /// <summary>
        /// Brush to paint selection background
        /// </summary>
        private Brush m_oBrushSelection = null;

        /// <summary>
        /// Default constructor to create colors
        /// </summary>
        public PaintManager()
        {
            // The defaults are shared static brushes from Brushes and SystemBrushes that belong to
            // the framework; nothing here disposes them, and a brush assigned through a property
            // is never disposed here either.
            m_oBrushTextNormal = Brushes.Black;
            m_oBrushTextSelected = SystemBrushes.HighlightText;
            m_oBrushSelection = SystemBrushes.Highlight;
        }
    }
}
