/*
 * A tool strip drop-down button whose drop-down holds an arbitrary Windows Forms control instead
 * of menu items. Setting Control wraps the control in a ToolStripControlHost inside a new
 * ToolStripDropDown and copies the parent strip's renderer. On each opening, the button refreshes
 * the control's back color from the shared color table in Common and focuses the control. Hovering
 * opens the drop-down on its own when the active form is FormMain. A Closing handler keeps the
 * drop-down open through an app focus change while the cursor rests on the button.
 */
using System;
using System.Windows.Forms;

namespace SE.Controls.Strips
{
    /// <summary>
    /// A drop down button for tool strips.
    /// </summary>
    public class ToolStripDropDownButton : System.Windows.Forms.ToolStripDropDownButton
    {
        #region Public props
        #region Control
        /// <summary>
        /// Gets or sets the control.
        /// </summary>
        public Control Control
        {
            get { return m_oControl; }
            set
            {
                m_oControl = value;
                // Null only clears the reference; a drop-down built by an earlier assignment stays
                // attached.
                if( null == m_oControl ) return;

                // Each assignment builds a fresh drop-down, and the Closing handler below is
                // attached to that new instance.
                DropDown          = new ToolStripDropDown();
                // Parent is null until the item sits on a strip. The renderer is copied again when
                // the drop-down opens.
                if( false == ( null == Parent ) ) DropDown.Renderer = Parent.Renderer;
                ToolStripControlHost oHost = new ToolStripControlHost( m_oControl );
                oHost.Padding     = new Padding( 1 );
                oHost.Margin      = new Padding( 0 );
                DropDown.Items.Clear();
                DropDown.Items.Add( oHost );
                DropDown.Closing += new ToolStripDropDownClosingEventHandler( DropDown_Closing );

                // set back color
                m_oControl.BackColor = System.Drawing.SystemColors.Menu;
                // The Menu color is a fallback. UpdateBackColor replaces it only when the owner is
                // a ToolStripCustom.
                UpdateBackColor();
            }
        }
        #endregion        
        #endregion

        #region Protected methods
        #region OnDropDownOpened
        /// <summary>
        /// Called when dropdown opened.
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnDropDownOpened( EventArgs e )
        {
            base.OnDropDownOpened( e );

            // set back color of control
            if( null != m_oControl )
            {
                // This is repeated on every opening so that a color table changed since Control
                // was set is picked up.
                m_oControl.BackColor = System.Drawing.SystemColors.Menu;
                UpdateBackColor();
                m_oControl.Focus();
            }
            if( false == ( null == Parent ) ) DropDown.Renderer = Parent.Renderer;
        }
        #endregion
        #region OnMouseEnter
        /// <summary>
        /// Called when [mouse enter].
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );

            // GetType is an exact type match, so a form derived from FormMain does not trigger the
            // hover opening.
            if( null != m_oControl ) if( null != Form.ActiveForm ) if( Form.ActiveForm.GetType() == typeof( SE.Explorer.Forms.FormMain ) ) ShowDropDown();            
        }
        #endregion        
        #endregion

        #region Private methods
        #region DropDown_Closing
        /// <summary>
        /// Handles the Closing event of the DropDown control.
        /// </summary>
        private void DropDown_Closing( object sender , ToolStripDropDownClosingEventArgs e )
        {
            e.Cancel = false;
            // Only closing caused by the application losing focus is considered; every other
            // reason closes normally.
            if( e.CloseReason != ToolStripDropDownCloseReason.AppFocusChange ) return;
            if( Control.MouseButtons != MouseButtons.None ) return;
            System.Drawing.Point oMousePosition = Cursor.Position;
            // Bounds are in the parent strip's coordinates, so the rectangle is converted to
            // screen coordinates before the cursor is tested.
            if( true == Parent.RectangleToScreen( Bounds ).Contains( oMousePosition ) ) e.Cancel = true;
        }
        #endregion
        #region UpdateBackColor
        /// <summary>
        /// Updates back color of control.
        /// </summary>
        private void UpdateBackColor()
        {
            try
            {
                if( null == Owner ) return;
                if( Owner is ToolStripCustom )
                {
                    // This reads the shared table from Common, which may rebuild it if the style
                    // was just changed.
                    System.Windows.Forms.ProfessionalColorTable oColorTable = Common.GetCurrentColorTable();
                    if( null == oColorTable ) return; 
                    m_oControl.BackColor  = oColorTable.ToolStripDropDownBackground;
                }
                
            }
            catch { }
        }
        #endregion        
        #endregion

        #region Private members
        /// <summary>
        /// The control.
        /// </summary>
        private Control m_oControl = null;        
        #endregion
    }
}
