using System;
using System.Windows.Forms;
using SE.Controls.Strips.Renderers;

namespace SE.Controls.Strips
{
    /// <summary>
    /// A customized Menu strip.
    /// </summary>
    public class MenuStripCustom : MenuStrip
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MenuStripCustom"/> class.
        /// </summary>
        public MenuStripCustom() : base()
        {
            Renderer = new FlatRenderer();
            m_oTimerStyleChanged.Interval = 200;
            m_oTimerStyleChanged.Tick   += new EventHandler( timerStyleChanged_Tick );
            m_oTimerStyleChanged.Enabled = true;
        }
        #endregion

        #region Protected methods
        #region OnHandleCreated
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.HandleCreated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnHandleCreated( EventArgs e )
        {
            base.OnHandleCreated( e );
            Common.SetRenderer( this );
        }

        /// <summary>
        /// Releases the unmanaged resources and optionally the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                m_oTimerStyleChanged.Stop();
                m_oTimerStyleChanged.Tick -= new EventHandler( timerStyleChanged_Tick );
                m_oTimerStyleChanged.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        #endregion

        #region Private methods
        #region timerStyleChanged_Tick
        /// <summary>
        /// Handles the Tick event of the timerStyleChanged control.
        /// </summary>
        private void timerStyleChanged_Tick( object sender , EventArgs e )
        {
            Common.SetRenderer( this );
        }
        #endregion        
        #endregion

        #region Private members
        /// <summary>
        /// The timer style changed
        /// </summary>
        private Timer m_oTimerStyleChanged = new Timer();
        #endregion
    }
}
