/*
 * Keeps one process-wide default render style and color set for tool strips, and caches a matching
 * ToolStripRenderer and ProfessionalColorTable that every caller shares. The caches start as a
 * FlatRenderer and a plain ProfessionalColorTable, and the defaults start as Flat style with
 * Professional colors. SetCurrentStyleAndColor stores new defaults and drops both caches; the next
 * GetCurrentRenderer or GetCurrentColorTable call rebuilds them through CreateRenderer.
 * SetRenderer gives the cached renderer to a strip and returns true only when it actually swapped
 * it. The custom strips in this document call it every 200 ms, so a style change reaches existing
 * strips on their next tick.
 */
using System.Windows.Forms;
using SE.Controls.Strips.ColorTables;
using SE.Controls.Strips.Renderers;

namespace SE.Controls.Strips
{
    /// <summary>
    /// Some settings for all elements of this library.
    /// </summary>
    public class Common
    {
        #region Public props
        #region DefaultRenderColors
        /// <summary>
        /// Gets the default render colors.
        /// </summary>
        public static RenderColors DefaultRenderColors { get { return m_eDefaultRenderColors; } }
        #endregion
        #region DefaultRenderStyle
        /// <summary>
        /// Gets the default render Style.
        /// </summary>
        public static RenderStyles DefaultRenderStyle { get { return m_eDefaultRenderStyle; } }
        #endregion
        #endregion

        #region Public methods
        #region SetCurrentColorTable
        /// <summary>
        /// Sets the current Style and color.
        /// </summary>
        /// <param name="nStyle">The Style.</param>
        /// <param name="nColors">The colors.</param>
        public static void SetCurrentStyleAndColor( int nStyle , int nColors )
        {
            // The casts are not range-checked. An int with no matching enum member falls through
            // both chains in CreateRenderer, which gives the Professional table and a
            // FlatRenderer.
            SetCurrentStyleAndColor( ( RenderStyles )nStyle , ( RenderColors )nColors );
        }
        /// <summary>
        /// Sets the current Style and color.
        /// </summary>
        /// <param name="eStyle">The Style.</param>
        /// <param name="eColors">The colors.</param>
        public static void SetCurrentStyleAndColor( RenderStyles eStyle , RenderColors eColors )
        {
            // The defaults must be stored before the caches are cleared, because the rebuild reads
            // them back through DefaultRenderStyle and DefaultRenderColors.
            m_eDefaultRenderStyle = eStyle;
            m_eDefaultRenderColors = eColors;
            // Clearing both caches forces a rebuild on the next getter call. Strips already
            // showing the old renderer keep it until SetRenderer runs for them again.
            m_oRendererCurrent = null;
            m_oRendererColorTable = null;
        }
        #endregion
        #region GetCurrentProfessionalColorTable
        /// <summary>
        /// Gets the current color table.
        /// </summary>
        public static ProfessionalColorTable GetCurrentColorTable()
        {
            // Passing Default makes CreateRenderer use the stored defaults. That call rebuilds the
            // renderer as well as the table, so both caches are replaced together.
            if( null == m_oRendererColorTable ) CreateRenderer( RenderStyles.Default , RenderColors.Default );
            // This is a last guard so the method returns a non-null table even if CreateRenderer
            // left the field empty.
            if( null == m_oRendererColorTable ) m_oRendererColorTable = new ProfessionalColorTable();
            return m_oRendererColorTable;
        }
        #endregion
        #region GetCurrentRenderer
        /// <summary>
        /// Gets the current Tool strip renderer.
        /// </summary>
        public static ToolStripRenderer GetCurrentRenderer()
        {
            // It can be null
            if( null == m_oRendererCurrent ) CreateRenderer( RenderStyles.Default , RenderColors.Default );

            // create default renderer
            if( null == m_oRendererCurrent ) m_oRendererCurrent = new FlatRenderer();
            return m_oRendererCurrent;
        }
        #endregion
        #region SetRenderer
        /// <summary>
        /// Sets the current renderer to the specified strip.
        /// </summary>
        /// <param name="oStrip">The strip.</param>
        public static bool SetRenderer( System.Windows.Forms.ToolStrip oStrip )
        {
            try
            {
                // Getting the renderer first may trigger a rebuild after SetCurrentStyleAndColor.
                // The strip then receives an instance that matches the new defaults.
                ToolStripRenderer oRender = GetCurrentRenderer();
                if( ( null == oStrip ) || ( null == oRender ) ) return false;
                // This is a reference comparison. A strip that already holds the cached instance
                // is left alone, so repeated polling does not invalidate it on every tick.
                if( oStrip.Renderer == oRender ) return false;
                oStrip.Renderer = oRender;
                // Invalidate repaints the strip with the new renderer right away.
                oStrip.Invalidate();
                return true;
            }
            catch { }
            // Any exception is swallowed, and the caller just sees false, as when nothing changed.
            return false;
        }
        #endregion        
        #endregion

        #region Private methods
        #region CreateRenderer
        /// <summary>
        /// Create the renderer.
        /// </summary>
        private static bool CreateRenderer( RenderStyles eStyle , RenderColors eColor )
        {
            try
            {
                // Default is resolved to the stored defaults. If a stored default is itself
                // Default, no branch below matches and the fallbacks apply.
                if( eStyle == RenderStyles.Default )  eStyle = DefaultRenderStyle;
                if( eColor == RenderColors.Default )  eColor = DefaultRenderColors;
                m_oRendererColorTable = null;
                // The color table is built first because the Professional, Office2007, Gradient
                // and Vista renderers take it in their constructors. For example, Office2007 style
                // with LunaBlue colors gives a LunaBlueColorTable wrapped in an
                // Office2007Renderer.
                if( eColor == RenderColors.Professional )
                    m_oRendererColorTable = new ProfessionalColorTable();
                else if( eColor == RenderColors.Office2007 )
                    m_oRendererColorTable = new Office2007ColorTable();
                else if( eColor == RenderColors.Royale )
                    m_oRendererColorTable = new RoyaleColorTable();
                else if( eColor == RenderColors.Vista )
                    m_oRendererColorTable = new VistaColorTable();
                else if( eColor == RenderColors.LunaBlue )
                    m_oRendererColorTable = new LunaBlueColorTable();
                else if( eColor == RenderColors.LunaOlive )
                    m_oRendererColorTable = new LunaOliveColorTable();
                else if( eColor == RenderColors.LunaSilver )
                    m_oRendererColorTable = new LunaSilverColorTable();
                else if( eColor == RenderColors.LunaTan )
                    m_oRendererColorTable = new LunaTanColorTable();
                // This covers Default and any unlisted color value.
                if( null == m_oRendererColorTable ) m_oRendererColorTable = new ProfessionalColorTable();

                m_oRendererCurrent = null;
                // The System and Flat renderers do not use the table, but it stays cached for
                // GetCurrentColorTable.
                if( eStyle == RenderStyles.Professional )
                    m_oRendererCurrent = new ToolStripProfessionalRenderer( m_oRendererColorTable );
                else if( eStyle == RenderStyles.System )
                    m_oRendererCurrent = new ToolStripSystemRenderer();
                else if( eStyle == RenderStyles.Flat )
                    m_oRendererCurrent = new FlatRenderer();
                else if( eStyle == RenderStyles.Office2007 )
                    m_oRendererCurrent = new Office2007Renderer( m_oRendererColorTable );
                else if( eStyle == RenderStyles.Gradient )
                    m_oRendererCurrent = new GradientRenderer( m_oRendererColorTable );
                else if( eStyle == RenderStyles.Vista )
                    m_oRendererCurrent = new VistaRenderer( m_oRendererColorTable );
                // This covers Default and any unlisted style value.
                if( null == m_oRendererCurrent ) m_oRendererCurrent = new FlatRenderer();
                return true;
            }
            catch { }
            // If a constructor throws, both caches are reset to the initial pair so neither is
            // left null or half-built.
            m_oRendererColorTable = new ProfessionalColorTable();
            m_oRendererCurrent    = new FlatRenderer();
            return false;
        }
        #endregion
        #endregion

        #region Private members
        /// <summary>
        /// Default render color of tool strips.
        /// </summary>
        private static RenderColors m_eDefaultRenderColors = RenderColors.Professional;
        /// <summary>
        /// Default render Style of tool strips.
        /// </summary>
        private static RenderStyles m_eDefaultRenderStyle  = RenderStyles.Flat;
        /// <summary>
        /// The color table
        /// </summary>
        private static ProfessionalColorTable m_oRendererColorTable = new ProfessionalColorTable();
        /// <summary>
        /// The renderer
        /// </summary>
        private static ToolStripRenderer m_oRendererCurrent = new FlatRenderer();
        #endregion
    }
}
