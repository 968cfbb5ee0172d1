using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace SE.Controls.TextBox
{
	/// <summary>
	/// Multi-line text editor, similar to RichTextBox, 
    /// but with support for custom hilighters.
	/// </summary>
	public class TextBox : ScrollBox 
	{
        #region Constants

        /// <summary>
        /// Jump size for horizontal scroll.
        /// </summary>
        protected const int c_nHorizontalScrollJump = 50;

        #endregion

        #region Member vars

        /// <summary>
        /// Container with representation of text.
        /// </summary>
        protected TextLines m_arrText = new TextLines();
        /// <summary>
        /// Last horizontal scroll update time.
        /// </summary>
        protected int m_nScrollLastTime = 0;
        /// <summary>
        /// Last horizontal scroll value.
        /// </summary>
        protected int m_nScrollLastValue = 0;
        /// <summary>
        /// Horizontal scroll update timer.
        /// </summary>
        protected System.Windows.Forms.Timer m_oScrollTimerUpdate = new System.Windows.Forms.Timer();
        /// <summary>
        /// Flag that indicates, that caret is visible.
        /// </summary>
        protected bool m_bCaretVisible = false;
        /// <summary>
        /// Caret position (line in TextLines collection).
        /// </summary>
        protected int m_nCaretLine = 0;
        /// <summary>
        /// Caret position (char in line).
        /// </summary>
        protected int m_nCaretChar = 0;
        /// <summary>
        /// Flag that indicates whether a mouse button is down or up.
        /// </summary>
        private bool m_bMouseDown = false;
        /// <summary>
        /// Selection start caret position (line in TextLines collection).
        /// </summary>
        protected int m_nSelectionLine = -1;
        /// <summary>
        /// Selection start caret position (char in line).
        /// </summary>
        protected int m_nSelectionChar = -1;
        /// <summary>
        /// Font mapping manager.
        /// </summary>
        protected FontManager m_oFontManager = new FontManager();
        /// <summary>
        /// Paint handler manager.
        /// </summary>
        protected PaintManager m_oPaintManager = new PaintManager();
        /// <summary>
        /// Scroll position update timer.
        /// </summary>
        protected System.Windows.Forms.Timer m_oRefreshTimerUpdate = new System.Windows.Forms.Timer();
        /// <summary>
        /// Last refreshed position.
        /// </summary>
        protected System.Drawing.Point m_oRefreshLastScrollPosition = new System.Drawing.Point(-1, -1);
        /// <summary>
        /// Current active hilighter.
        /// </summary>
        protected HilighterBase m_oHilighter = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Create control.
        /// </summary>
        public TextBox()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.Cursor = Cursors.IBeam;

            m_oScrollTimerUpdate = new System.Windows.Forms.Timer();
            m_oScrollTimerUpdate.Interval = c_nHorizontalScrollJump;
            m_oScrollTimerUpdate.Tick += new System.EventHandler(ScrollTimerUpdate_Tick);

            m_oRefreshTimerUpdate = new System.Windows.Forms.Timer();
            m_oRefreshTimerUpdate.Interval = c_nHorizontalScrollJump;
            m_oRefreshTimerUpdate.Tick += new System.EventHandler(RefreshTimerUpdate_Tick);
            m_oRefreshTimerUpdate.Enabled = true;
        }

        /// <summary>
        /// Destroy control.
        /// </summary>
		~TextBox()
		{
            Clear( false );
        }

        /// <summary>
        /// Release resources.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                m_oRefreshTimerUpdate.Stop();
                m_oRefreshTimerUpdate.Dispose();
            }

            base.Dispose( disposing );
        }

        #endregion
        #region Properties

        /// <summary>
        /// Set font.
        /// </summary>
        public System.Drawing.Font Font
        {
            get { return base.Font;  }
            set 
            {
                base.Font = value;
                m_oFontManager.Create( value );

                ScrollCreate();
                CaretCreate();
            }
        }

        #endregion

        #region From .Net Framework

        /// <summary>
        /// Called when control gets focus.
        /// </summary>
        /// <param name="e">Data.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus( e );
            CaretCreate();
        }
        /// <summary>
        /// Called when control loses focus.
        /// </summary>
        /// <param name="e">Data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus( e );
            CaretDestroy();
        }

        #endregion

        #region TextBox

        /// <summary>
        /// Get lines list, that represents control's text.
        /// </summary>
        public TextLines Lines
        {
            get { return m_arrText; }
        }

        /// <summary>
        /// Open text file.
        /// </summary>
        /// <param name="strFilePath">Full file path.</param>
        /// <param name="oEncoding">Encoding.</param>
        /// <returns>Success flag.</returns>
        public bool Open( string strFilePath, Encoding oEncoding )
        {
            try
            {
                string[] arrLines = null;

                if ( null == oEncoding )
                    arrLines = System.IO.File.ReadAllLines( strFilePath );
                else
                    arrLines = System.IO.File.ReadAllLines( strFilePath, oEncoding );

                return Open( arrLines );
            }
            catch {}

            Clear( true );
            return false;
        }

        /// <summary>
        /// Open extern text instead of current text.
        /// </summary>
        /// <param name="strText">Text, NOT FILE NAME!!!</param>
        /// <param name="bLineSeparatorIsN">Control line separator. If this flag
        /// is TRUE, then '\n' is the line separator, else "\r\n" is line separator.</param>
        /// <returns>Success flag.</returns>
        public bool Open( string strText, bool bLineSeparatorIsN )
        {
            try
            {
                if ( false == bLineSeparatorIsN )
                    strText = strText.Replace( "\r\n", "\n" );

                string[] arrLines = strText.Split( new char[] { '\n' } );
                return Open( arrLines );
            }
            catch {}

            Clear( true );
            return false;
        }

        /// <summary>
        /// Open extern text, that given as array of strings.
        /// </summary>
        /// <param name="arrLines">Lines array. Can have zero count or even can be null.
        /// In that case an empty document is created.</param>
        /// <returns>Success flag.</returns>
        public bool Open( string[] arrLines )
        {
            try
            {
                // Clear previous state.
                Clear( false );

                // Create new data.
                if ( null != arrLines )
                    m_arrText.AddLines( arrLines );
                else
                    m_arrText.AddLine( "" );

                // Clear selection.
                SelectionClear();

                // Update scroll.
                ScrollCreate();
                VerticalScroll.Value = 0;
                HorizontalScroll.Value = 0;

                // Reposition caret.
                m_nCaretLine = 0;
                m_nCaretChar = 0;
                CaretCreate();

                // Repaint.
                this.Invalidate();

                // Done.
                return true;
            }
            catch {}

            Clear( true );
            return false;
        }

        /// <summary>
        /// Clear state.
        /// </summary>
        /// <param name="bCreateScroll">Create scroll bar after clear.</param>
        /// <returns>Success flag.</returns>
        public bool Clear( bool bCreateScroll )
        {
            // Clear poinetr.
            if ( null != m_arrText )
            {
                m_arrText.Clear();

                if ( m_arrText.Count > 10000 )
                    System.GC.Collect();

                m_arrText = null;
            }

            // Create new.
            m_arrText = new TextLines();
            m_nCaretLine = 0;
            m_nCaretChar = 0;
            SelectionClear();

            // Clear states.
            if ( true == bCreateScroll )
            {
                m_arrText.AddLine( "" );
                ScrollCreate();
            }

            // Done.
            return true;
        }

        /// <summary>
        /// Convert document position into control point.
        /// </summary>
        /// <param name="nLine">Line.</param>
        /// <param name="nChar">Char.</param>
        /// <param name="oPoint">[out] Converted point.</param>
        /// <returns>Success flag.</returns>
        protected bool PositionToPoint( int nLine, int nChar, ref System.Drawing.Point oPoint )
        {
            if ( false == m_oFontManager.IsValid )
                return false;

            if ( nLine < 0 || nLine >= m_arrText.Count )
                return false;

            oPoint.X = (int)PositionToOffset( nLine, nChar ) - HorizontalScroll.Value;
            oPoint.Y = nLine * m_oFontManager.TextHeight - VerticalScroll.Value;

            return true;
        }

        /// <summary>
        /// Convert control point into line and char.
        /// </summary>
        /// <param name="oPoint">Control point.</param>
        /// <param name="nLine">[out] Line.</param>
        /// <param name="nChar">[out] Char.</param>
        /// <returns>Success flag.</returns>
        protected bool PositionFromPoint( System.Drawing.Point oPoint, ref int nLine, ref int nChar )
        {
            if ( false == m_oFontManager.IsValid )
                return false;
            
            if ( m_arrText.Count < 1 )
                return false;

            // Calculate line.
            nLine = (VerticalScroll.Value + oPoint.Y) / m_oFontManager.TextHeight;
            if ( nLine < 0 )
                nLine = 0;
            else if ( nLine >= m_arrText.Count )
                nLine = m_arrText.Count - 1;

            // Calculate char.
            nChar = 0;
            float fCurrentOffset = -HorizontalScroll.Value;
            for ( int i = 0; i < m_arrText[nLine].Text.Length; ++i, ++nChar )
            {
                char cChar = m_arrText[nLine].Text[i];

                float fPreCorrectX = fCurrentOffset + m_oFontManager[cChar].DrawOffset;
                float fCorrectX = (float)System.Math.Ceiling( fPreCorrectX );
                float fFixCorrection = fCorrectX - fPreCorrectX;

                float fCharWidth = m_oFontManager[cChar].TotalWidth + fFixCorrection;

                fCurrentOffset += fCharWidth;

                if ( oPoint.X < fCurrentOffset )
                    break;
            }

            if ( nChar < 0 )
                nChar = 0;
            if ( nChar > m_arrText[nLine].Text.Length )
                nChar = m_arrText[nLine].Text.Length;

            // Done.
            return true;
        }

        /// <summary>
        /// Check whether position is inside the area.
        /// </summary>
        /// <param name="nLine">Line.</param>
        /// <param name="nChar">Char.</param>
        /// <param name="nStartLine">Area start line.</param>
        /// <param name="nStartChar">Area start char.</param>
        /// <param name="nEndLine">Area end line.</param>
        /// <param name="nEndChar">Area end char.</param>
        /// <returns>TRUE if position is inside area.</returns>
        protected bool PositionIsInside( 
            int nLine, 
            int nChar,
            int nStartLine,
            int nStartChar,
            int nEndLine,
            int nEndChar )
        {
            if ( nLine < nStartLine || nLine > nEndLine )
                return false;
            else if ( nStartLine == nEndLine )
                return nChar >= nStartChar && nChar < nEndChar;
            else if ( nLine == nStartLine )
                return nChar >= nStartChar;
            else if ( nLine == nEndLine )
                return nChar < nEndChar;
            else
                return true;
        }

        /// <summary>
        /// Compare positions.
        /// </summary>
        /// <param name="nLine1">Line.</param>
        /// <param name="nChar1">Char.</param>
        /// <param name="nLine2">Line.</param>
        /// <param name="nChar2">Char.</param>
        /// <returns>Compare (e.g. -1, 0, or 1) result.</returns>
        protected int PositionsCompare( int nLine1, int nChar1, int nLine2, int nChar2 )
        {
            if ( nLine1 < nLine2 )
                return -1;
            else if ( nLine1 > nLine2 )
                return 1;
            else if ( nChar1 < nChar2 )
                return -1;
            else if ( nChar1 > nChar2 )
                return 1;
            else
                return 0;
        }


        /// <summary>
        /// Convert position into distance from document left horizontal position.
        /// </summary>
        /// <param name="nLine">Line.</param>
        /// <param name="nChar">Char.</param>
        /// <returns>Distantion, that is length of substring.</returns>
        protected float PositionToOffset( int nLine, int nChar )
        {
            if ( false == m_oFontManager.IsValid )
                return 0.0f;

            if ( nLine < 0 || nLine >= m_arrText.Count )
                return 0.0f;

            if ( nChar < 0 )
                return 0.0f;

            string strLine = m_arrText[nLine].Text;
            if ( nChar > strLine.Length )
                nChar = strLine.Length;

            // Calculate.
            float fOffset = 0.0f;
            for ( int i = 0; i < nChar; i++ )
            {
                char cChar = strLine[i];

                float fPreCorrectX = fOffset + m_oFontManager[cChar].DrawOffset;
                float fCorrectX = (float)System.Math.Ceiling( fPreCorrectX );
                float fFixCorrection = fCorrectX - fPreCorrectX;
                
                float fCharWidth = m_oFontManager[cChar].TotalWidth + fFixCorrection;

                fOffset += fCharWidth;
            }

            return fOffset;
        }

        #endregion

        #region Scroll Bars

        /// <summary>
        /// Called when vertical scroll is tracking by thumb.
        /// Applies the delayed vertical scroll value.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Data.</param>
        protected void ScrollTimerUpdate_Tick(object sender, EventArgs e)
        {
            m_oScrollTimerUpdate.Enabled = false;
            m_nScrollLastTime = Environment.TickCount;

            VerticalScroll.Value = m_nScrollLastValue;
            VerticalScroll.Value = m_nScrollLastValue;
        }

        /// <summary>
        /// Called when scroll should happen.
        /// </summary>
        /// <param name="se">Data.</param>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);

            if ( se.ScrollOrientation == ScrollOrientation.HorizontalScroll )
            {
                HorizontalScroll.Value = se.NewValue;
                HorizontalScroll.Value = se.NewValue;
            }
            else
            {
                m_nScrollLastValue = se.NewValue;

                if ( se.Type == ScrollEventType.ThumbTrack )
                {
                    if ( m_oScrollTimerUpdate.Enabled )
                        m_oScrollTimerUpdate.Enabled = false;

                    int nTime = Environment.TickCount;
                    if ( nTime - m_nScrollLastTime > c_nHorizontalScrollJump )
                    {
                        ScrollTimerUpdate_Tick( null, null );
                        m_nScrollLastTime = nTime;
                    }
                    else
                        m_oScrollTimerUpdate.Enabled = true;
                }
                else
                {
                    ScrollTimerUpdate_Tick( null, null );
                }
            }
        }

        /// <summary>
        /// Create (update) scroll state with current caret position.
        /// </summary>
        protected void ScrollCreate()
        {
            // Create vertical scroll value.
            int nNewVerticalMaximum = m_arrText.Count * m_oFontManager.TextHeight;

            // Create horizontal scroll value.
            int nNewHorizontalMaximum = 0;
            if ( m_oFontManager.IsValid )
            {
                // Calculate the longest line.
                // Find max char.
                try
                {
                    float fWidthW = m_oFontManager['W'].TotalWidth;
                    float fWidthX = m_oFontManager['X'].TotalWidth;
                    float fWidthM = m_oFontManager['M'].TotalWidth;
                    float fWidthP = m_oFontManager['_'].TotalWidth;

                    float fMaxCharWidth = System.Math.Max( fWidthW, fWidthX );
                    fMaxCharWidth = System.Math.Max( fMaxCharWidth, fWidthM );
                    fMaxCharWidth = System.Math.Max( fMaxCharWidth, fWidthP );
                    fMaxCharWidth = System.Math.Max( fMaxCharWidth, (float)m_oFontManager.TextHeight );

                    int nMaxCharCount = 0;
                    for ( int i = 0; i < m_arrText.Count; ++i )
                    {
                        if ( nMaxCharCount < m_arrText[i].Text.Length )
                            nMaxCharCount = m_arrText[i].Text.Length;
                    }

                    nNewHorizontalMaximum = (int)( nMaxCharCount * fMaxCharWidth );
                }
                catch {}
            }

            // Update values.
            if ( VerticalScroll.Value > nNewVerticalMaximum )
                VerticalScroll.Value = Math.Max( 0, nNewVerticalMaximum - 1 );

            if ( HorizontalScroll.Value > nNewHorizontalMaximum )
                HorizontalScroll.Value = Math.Max( 0, nNewHorizontalMaximum - 1 );

            AutoScrollMinSize = new System.Drawing.Size( nNewHorizontalMaximum, nNewVerticalMaximum );
        }

        /// <summary>
        /// Update scroll to show caret position on control.
        /// </summary>
        public void ScrollToCaret()
        {
            if ( false == m_oFontManager.IsValid )
                return;

            int nCaretLinePoint = m_nCaretLine * m_oFontManager.TextHeight;
            int nCaretLineNextPoint = nCaretLinePoint + m_oFontManager.TextHeight;
            int nCaretCharPoint = (int)PositionToOffset( m_nCaretLine, m_nCaretChar );

            // Check vertical scroll.
            {
                int nThumbMinLine = VerticalScroll.Value / m_oFontManager.TextHeight;
                int nThumbLinesCount = this.ClientRectangle.Height / m_oFontManager.TextHeight;

                if ( m_nCaretLine < nThumbMinLine )
                {
                    VerticalScroll.Value = nCaretLinePoint;
                    VerticalScroll.Value = nCaretLinePoint;
                }

                if ( m_nCaretLine >= nThumbMinLine + nThumbLinesCount )
                {
                    VerticalScroll.Value = (m_nCaretLine - nThumbLinesCount + 1) * m_oFontManager.TextHeight;
                    VerticalScroll.Value = (m_nCaretLine - nThumbLinesCount + 1) * m_oFontManager.TextHeight;
                }
            }

            // Check horizontal scroll.
            {
                if ( nCaretCharPoint < HorizontalScroll.Value )
                {
                    HorizontalScroll.Value = nCaretCharPoint;
                    HorizontalScroll.Value = nCaretCharPoint;
                }
                else if ( nCaretCharPoint >= HorizontalScroll.Value + this.ClientRectangle.Width )
                {
                    int nNewHorizontalScroll = Math.Max( Math.Min(
                        HorizontalScroll.Maximum, nCaretCharPoint - this.ClientRectangle.Width + c_nHorizontalScrollJump ), HorizontalScroll.Minimum ) ;

                    HorizontalScroll.Value = nNewHorizontalScroll;
                    HorizontalScroll.Value = nNewHorizontalScroll;
                }
            }
        }

        #endregion

        #region Caret

        /// <summary>
        /// Create caret.
        /// </summary>
        protected void CaretCreate()
        {
            if ( false == m_oFontManager.IsValid || false == this.Focused )
                return;

            if ( false == m_bCaretVisible )
                NativeMethods.CreateCaret( this.Handle, System.IntPtr.Zero, 1, m_oFontManager.TextHeight );

            CaretUpdate();

            if ( false == m_bCaretVisible )
                NativeMethods.ShowCaret( this.Handle );

            m_bCaretVisible = true;
        }

        /// <summary>
        /// Update caret position.
        /// </summary>
        protected void CaretUpdate()
        {
            // Correct caret position.
            if ( m_arrText.Count < 1 )
            {
                m_nCaretLine = -1;
                m_nCaretChar = -1;
            }
            else
            {
                if ( m_nCaretLine < 0 || m_nCaretLine >= m_arrText.Count )
                    m_nCaretLine = 0;

                if ( m_nCaretChar < 0 )
                    m_nCaretChar = 0;

                if ( m_nCaretChar > m_arrText[m_nCaretLine].Text.Length )
                    m_nCaretChar = m_arrText[m_nCaretLine].Text.Length;
            }

            if ( false == m_oFontManager.IsValid )
                return;

            // Update position.
            System.Drawing.Point oCaretPoint = System.Drawing.Point.Empty;
            if ( false == PositionToPoint( m_nCaretLine, m_nCaretChar, ref oCaretPoint ) )
                return;

            NativeMethods.SetCaretPos( oCaretPoint.X, oCaretPoint.Y );
        }

        /// <summary>
        /// Destroy caret.
        /// </summary>
        protected void CaretDestroy()
        {
            if ( false == m_bCaretVisible )
                return;

            NativeMethods.DestroyCaret();
            m_bCaretVisible = false;
        }

        /// <summary>
        /// Set caret position.
        /// </summary>
        /// <param name="oPoint">Caret point.</param>
        protected void CaretSetPosition( System.Drawing.Point oPoint )
        {
            if ( false == m_oFontManager.IsValid )
                return;

            int nLine = 0;
            int nChar = 0;

            if ( false == PositionFromPoint( oPoint, ref nLine, ref nChar ) )
                return;

            CaretSetPosition( nLine, nChar );
        }

        /// <summary>
        /// Set caret position.
        /// </summary>
        /// <param name="nLine">Line.</param>
        /// <param name="nChar">Char.</param>
        protected void CaretSetPosition( int nLine, int nChar )
        {
            if ( m_arrText.Count < 1 )
                return;
            
            if ( nLine < 0 )
                nLine = 0;
            else if ( nLine >= m_arrText.Count )
                nLine = m_arrText.Count - 1;

            if ( nChar < 0 )
                nChar = 0;
            
            if ( nChar > m_arrText[nLine].Text.Length )
                nChar = m_arrText[nLine].Text.Length;

            // Set.
            if ( m_nCaretLine == nLine && m_nCaretChar == nChar )
                return;

            m_nCaretLine = nLine;
            m_nCaretChar = nChar;
            ScrollToCaret();
            CaretUpdate();
            this.Invalidate();
        }

        /// <summary>
        /// Find character before caret position. Find down left side.
        /// </summary>
        /// <param name="nLine">Caret position line.</param>
        /// <param name="nChar">Caret position char.</param>
        /// <returns>TRUE if character exists. FALSE if no character.</returns>
        protected bool FindCharPrev( ref int nLine, ref int nChar )
        {
            if ( 0 == nLine && 0 == nChar )
                return false;

            --nChar;

            if ( nChar < 0 )
            {
                --nLine;

                if ( nLine < 0 )
                {
                    nLine = 0;
                    nChar = 0;
                    return false;
                }

                nChar = m_arrText[nLine].Text.Length;
            }

            return true;
        }
        
        /// <summary>
        /// Find character before caret position. Find up right side.
        /// </summary>
        /// <param name="nLine">Caret position line.</param>
        /// <param name="nChar">Caret position char.</param>
        /// <returns>TRUE if character exists. FALSE if no character.</returns>
        protected bool FindCharNext( ref int nLine, ref int nChar )
        {
            ++nChar;

            if ( nChar > m_arrText[nLine].Text.Length )
            {
                ++nLine;

                if ( nLine >= m_arrText.Count )
                {
                    nLine = m_arrText.Count - 1;
                    nChar = m_arrText[nLine].Text.Length - 1;
                    return false;
                }

                nChar = 0;
            }

            return true;
        }

        /// <summary>
        /// Find caret position of previous word begin.
        /// </summary>
        /// <param name="nLine">Caret position line.</param>
        /// <param name="nChar">Caret position char.</param>
        /// <param name="nWordLine">[out] Word start line.</param>
        /// <param name="nWordChar">[out] Word start char.</param>
        /// <returns>TRUE if somthing is found.</returns>
        protected bool FindWordPrev( int nLine, int nChar, ref int nWordLine, ref int nWordChar )
        {
            nWordLine = nLine;
            nWordChar = nChar;

            bool bEmpty = true;
            CharTypes enType = CharTypes.Unknown;

            if ( nWordChar == 0 )
            {
                if ( false == FindCharPrev( ref nWordLine, ref nWordChar ) )
                    return false;
            }

            while ( true )
            {
                if ( 0 == nWordChar )
                    return true;

                char cChar = m_arrText[nWordLine].Text[nWordChar - 1];
                CharTypes enCurrentType = m_oFontManager.GetCharType( cChar );

                if ( bEmpty )
                {
                    if ( CharTypes.Spaces != enCurrentType )
                    {
                        enType = enCurrentType;
                        bEmpty = false;
                    }
                }
                else
                {
                    if ( enCurrentType != enType )
                        return true;
                }

                if ( false == FindCharPrev( ref nWordLine, ref nWordChar ) )
                    return false;
            }
        }

        /// <summary>
        /// Find caret position of next word begin.
        /// </summary>
        /// <param name="nLine">Caret position line.</param>
        /// <param name="nChar">Caret position char.</param>
        /// <param name="nWordLine">[out] Word start line.</param>
        /// <param name="nWordChar">[out] Word start char.</param>
        /// <returns>TRUE if somthing is found.</returns>
        protected bool FindWordNext( int nLine, int nChar, ref int nWordLine, ref int nWordChar )
        {
            nWordLine = nLine;
            nWordChar = nChar;

            bool bEmpty = true;
            CharTypes enType = CharTypes.Unknown;

            if ( nWordChar == m_arrText[nWordLine].Text.Length )
            {
                if ( false == FindCharNext( ref nWordLine, ref nWordChar ) )
                    return false;
            }

            while ( true )
            {
                if ( nWordChar == m_arrText[nWordLine].Text.Length )
                    return true;

                char cChar = m_arrText[nWordLine].Text[nWordChar];
                CharTypes enCurrentType = m_oFontManager.GetCharType( cChar );

                if ( bEmpty )
                {
                    enType = enCurrentType;
                    bEmpty = false;
                }
                else
                {
                    if ( enCurrentType != enType )
                    {
                        if ( CharTypes.Spaces == enType )
                            return true;

                        if ( CharTypes.Spaces != enCurrentType )
                            return true;

                        enType = CharTypes.Spaces;
                    }
                }

                if ( false == FindCharNext( ref nWordLine, ref nWordChar ) )
                    return false;
            }
        }


        #endregion

        #region Input

        /// <summary>
        /// Called when keyboard button should be processed.
        /// </summary>
        /// <param name="oMessage">Message to process.</param>
        /// <returns>Message process result.</returns>
        public override bool PreProcessMessage(ref Message oMessage)
        {
            int nParamMessage = oMessage.Msg;

            // WM_KEYDOWN.
            if ( 0x0100 == nParamMessage )
                return PreProcessWmKeyDown( ref oMessage );

            return base.PreProcessMessage( ref oMessage );
        }

        /// <summary>
        /// Called when keyboard button should be processed.
        /// </summary>
        /// <param name="oMessage">Message to process.</param>
        /// <returns>Message process result.</returns>
        protected bool PreProcessWmKeyDown(ref Message oMessage)
        {
            Keys oKyes = (System.Windows.Forms.Keys)oMessage.WParam.ToInt32();

            if ( ProcessKeyDown( oKyes ) )
                return true;

            return base.PreProcessMessage(ref oMessage);
        }

        /// <summary>
        /// Called when keyboard button should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <returns>Message process result.</returns>
        protected bool ProcessKeyDown(Keys oKeys)
        {
            PressedButtons oButtons = new PressedButtons();
            bool bIsCommand = false;
            
            // Up/down commands.
            if ( oKeys == Keys.Left )
                return ProcessKeyDown_Left( oKeys, oButtons );
            else if ( oKeys == Keys.Right )
                return ProcessKeyDown_Right( oKeys, oButtons );
            else if ( oKeys == Keys.Up )
                return ProcessKeyDown_Up( oKeys, oButtons );
            else if ( oKeys == Keys.Down )
                return ProcessKeyDown_Down( oKeys, oButtons );
            else if ( oKeys == Keys.Home )
                return ProcessKeyDown_Home( oKeys, oButtons );
            else if ( oKeys == Keys.End )
                return ProcessKeyDown_End( oKeys, oButtons );
            else if ( oKeys == Keys.PageUp )
                return ProcessKeyDown_PageUp( oKeys, oButtons );
            else if ( oKeys == Keys.PageDown )
                return ProcessKeyDown_PageDown( oKeys, oButtons );

            // Global commands.
            else
            {
                bIsCommand = false;

                if ( oKeys == Keys.C && oButtons.Control )
                    return ProcessKeyDown_Copy( oKeys, oButtons );

                else if ( oKeys == Keys.Insert && oButtons.Control )
                    return ProcessKeyDown_Copy( oKeys, oButtons );

                else if ( oKeys == Keys.A && oButtons.Control )
                    return ProcessKeyDown_SelectAll( oKeys, oButtons );

                return false;
            }
        }

        #region Keys processing

        /// <summary>
        /// Called when Left key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_Left( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            // Move caret.
            if ( oButtons.Control )
            {
                int nWordLine = m_nCaretLine;
                int nWordChar = m_nCaretChar;

                if ( FindWordPrev( m_nCaretLine, m_nCaretChar, ref nWordLine, ref nWordChar ) )
                {
                    SelectionCorrect( oButtons );
                    CaretSetPosition( nWordLine, nWordChar );
                }
            }
            else
            {
                int nPrevCaretLine = m_nCaretLine;
                int nPrevCaretChar = m_nCaretChar - 1;

                if ( nPrevCaretChar < 0 )
                {
                    --nPrevCaretLine;

                    if ( nPrevCaretLine < 0 )
                    {
                        nPrevCaretLine = 0;
                        nPrevCaretChar = 0;
                    }
                    else
                        nPrevCaretChar = m_arrText[nPrevCaretLine].Text.Length;
                }

                SelectionCorrect( oButtons );
                CaretSetPosition( nPrevCaretLine, nPrevCaretChar );
            }

            // Done.
            return true;
        }

        /// <summary>
        /// Called when Right key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_Right( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            // Move caret.
            if ( oButtons.Control )
            {
                int nWordLine = m_nCaretLine;
                int nWordChar = m_nCaretChar;

                if ( FindWordNext( m_nCaretLine, m_nCaretChar, ref nWordLine, ref nWordChar ) )
                {
                    SelectionCorrect( oButtons );
                    CaretSetPosition( nWordLine, nWordChar );
                }
            }
            else
            {
                int nPrevCaretLine = m_nCaretLine;
                int nPrevCaretChar = m_nCaretChar + 1;

                if ( nPrevCaretChar > m_arrText[nPrevCaretLine].Text.Length )
                {
                    ++nPrevCaretLine;

                    if ( nPrevCaretLine >= m_arrText.Count )
                    {
                        nPrevCaretLine = m_arrText.Count - 1;
                        nPrevCaretChar = m_arrText[nPrevCaretLine].Text.Length;
                    }
                    else
                        nPrevCaretChar = 0;
                }

                SelectionCorrect( oButtons );
                CaretSetPosition( nPrevCaretLine, nPrevCaretChar );
            }

            // Done.
            return true;
        }

        /// <summary>
        /// Called when Up key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_Up( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            SelectionCorrect( oButtons );
            CaretSetPosition( m_nCaretLine - 1, m_nCaretChar );

            // Done.
            return true;
        }

        /// <summary>
        /// Called when Down key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_Down( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            SelectionCorrect( oButtons );
            CaretSetPosition( m_nCaretLine + 1, m_nCaretChar );

            // Done.
            return true;
        }

        /// <summary>
        /// Called when Home key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_Home( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            SelectionCorrect( oButtons );

            if ( oButtons.Control )
                CaretSetPosition( 0, 0 );
            else
                CaretSetPosition( m_nCaretLine, 0 );

            // Done.
            return true;
        }

        /// <summary>
        /// Called when End key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_End( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            SelectionCorrect( oButtons );

            if ( oButtons.Control )
                CaretSetPosition( m_arrText.Count - 1, m_arrText[m_arrText.Count - 1].Text.Length );
            else
                CaretSetPosition( m_nCaretLine, m_arrText[m_nCaretLine].Text.Length );

            // Done.
            return true;
        }


        /// <summary>
        /// Called when PageUp key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_PageUp( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            SelectionCorrect( oButtons );

            int nNewCaretLine = 0;
            int nNewCaretChar = 0;

            int nClietnLines = this.ClientRectangle.Height / m_oFontManager.TextHeight;
            nNewCaretLine = m_nCaretLine - nClietnLines;
            if ( nNewCaretLine < 0 )
                nNewCaretLine = 0;

            nNewCaretChar = Math.Min(m_nCaretChar, m_arrText[nNewCaretLine].Text.Length);

            int nNewScroll = VerticalScroll.Value - nClietnLines * m_oFontManager.TextHeight;
            if ( nNewScroll < 0 )
                nNewScroll = 0;

            VerticalScroll.Value = nNewScroll;
            VerticalScroll.Value = nNewScroll;


            CaretSetPosition( nNewCaretLine, nNewCaretChar );

            // Done.
            return true;
        }

        /// <summary>
        /// Called when PageDown key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_PageDown( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            SelectionCorrect( oButtons );

            int nNewCaretLine = 0;
            int nNewCaretChar = 0;

            int nClietnLines = this.ClientRectangle.Height / m_oFontManager.TextHeight;
            nNewCaretLine = m_nCaretLine + nClietnLines;
            if ( nNewCaretLine >= m_arrText.Count )
                nNewCaretLine = m_arrText.Count - 1;

            nNewCaretChar = Math.Min(m_nCaretChar, m_arrText[nNewCaretLine].Text.Length);

            int nNewScroll = VerticalScroll.Value + nClietnLines * m_oFontManager.TextHeight;
            if ( nNewScroll >= VerticalScroll.Maximum )
                nNewScroll = VerticalScroll.Maximum - 1;

            VerticalScroll.Value = nNewScroll;
            VerticalScroll.Value = nNewScroll;

            CaretSetPosition( nNewCaretLine, nNewCaretChar );

            // Done.
            return true;
        }

        /// <summary>
        /// Called when C key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_Copy( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            TextCopy();

            // Done.
            return true;
        }

        /// <summary>
        /// Called when A key should be processed.
        /// </summary>
        /// <param name="oKeys">Key that was pressed.</param>
        /// <param name="oButtons">Pressed control buttons.</param>
        /// <returns>Operation result.</returns>
        protected bool ProcessKeyDown_SelectAll( Keys oKeys, PressedButtons oButtons )
        {
            if ( false == m_oFontManager.IsValid || m_arrText.Count < 1 )
                return true;

            SelectionSetRanges( 
                0,
                0,
                m_arrText.Count - 1,
                m_arrText[m_arrText.Count - 1].Text.Length );
            ScrollToCaret();
            CaretUpdate();

            // Done.
            return true;
        }

        #endregion

        /// <summary>
        /// Called when mouse button is down.
        /// </summary>
        /// <param name="e">Arguments.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Control focus.
            if ( false == this.Focused )
                this.Focus();

            // Update selection.
            PressedButtons oButtons = new PressedButtons();
            SelectionCorrect( oButtons );
            CaretSetPosition( new Point( e.X, e.Y ) );

            if ( SelectionIsClear() )
            {
                m_nSelectionLine = m_nCaretLine;
                m_nSelectionChar = m_nCaretChar;
            }

            // Done.
            m_bMouseDown = true;
        }

        /// <summary>
        /// Called when mouse moves.
        /// </summary>
        /// <param name="e">Arguments.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if ( false == m_bMouseDown )
                return;

            CaretSetPosition( new Point( e.X, e.Y ) );
        }

        /// <summary>
        /// Called when mouse button is up.
        /// </summary>
        /// <param name="e">Arguments.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp (e);

            m_bMouseDown = false;
        }

        /// <summary>
        /// Called when mouse wheel moved.
        /// </summary>
        /// <param name="e">Arguments.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel (e);

            this.Invalidate();
        }

        #endregion

        #region Selection

        /// <summary>
        /// This function is useful while processing text mouse/keyboard input.
        /// Process rule: on shift is up - do nothing, on shift is down - if selection
        /// is clear then save current caret position as selection start.
        /// </summary>
        /// <param name="oButtons">Check control buttons state.</param>
        /// <returns>Operation result.</returns>
        protected bool SelectionCorrect( PressedButtons oButtons )
        {
            if ( oButtons.Shift )
            {
                if ( SelectionIsClear() )
                {
                    m_nSelectionLine = m_nCaretLine;
                    m_nSelectionChar = m_nCaretChar;
                }
            }
            else
                SelectionClear();

            // Done.
            return true;
        }

        /// <summary>
        /// Clear selection.
        /// </summary>
        /// <returns>Operation result.</returns>
        protected bool SelectionClear()
        {
            m_nSelectionLine = -1;
            m_nSelectionChar = -1;
            return true;
        }

        /// <summary>
        /// Return true if selection is clear.
        /// </summary>
        /// <returns>Selection state.</returns>
        protected bool SelectionIsClear()
        {
            if ( m_nSelectionLine < 0 || m_nSelectionChar < 0 )
                return true;

            return false;
        }

        /// <summary>
        /// Check whether character is located inside selection.
        /// </summary>
        /// <param name="nLine">Character position line.</param>
        /// <param name="nChar">Character position char.</param>
        /// <returns>TRUE if character is located inside selection.</returns>
        protected bool SelectionIsInside( int nLine, int nChar )
        {
            if ( SelectionIsClear() )
                return false;

            int nRangeStartLine = -1;
            int nRangeStartChar = -1;
            int nRangeEndLine = -1;
            int nRangeEndChar = -1;

            SelectionGetRanges( ref nRangeStartLine, ref nRangeStartChar, ref nRangeEndLine, ref nRangeEndChar );

            return PositionIsInside( nLine, nChar, nRangeStartLine, nRangeStartChar, nRangeEndLine, nRangeEndChar );
        }

        /// <summary>
        /// Get selection ranges.
        /// </summary>
        /// <param name="nStartLine">[out] Selection start line.</param>
        /// <param name="nStartChar">[out] Selection start char.</param>
        /// <param name="nEndLine">[out] Selection end line.</param>
        /// <param name="nEndChar">[out] Selection end char.</param>
        public void SelectionGetRanges( ref int nStartLine, ref int nStartChar, ref int nEndLine, ref int nEndChar )
        {
            if ( SelectionIsClear() )
            {
                nStartLine = m_nCaretLine;
                nEndLine = m_nCaretLine;
                nStartChar = m_nCaretChar;
                nEndChar = m_nCaretChar;
            }
            else
            {
                nStartLine = -1;
                nStartChar = -1;
                nEndLine = -1;
                nEndChar = -1;

                int nCompare =  PositionsCompare( 
                    m_nSelectionLine, m_nSelectionChar,
                    m_nCaretLine, m_nCaretChar );
                
                if ( nCompare < 0 )
                {
                    nStartLine = m_nSelectionLine;
                    nStartChar = m_nSelectionChar;
                    nEndLine = m_nCaretLine;
                    nEndChar = m_nCaretChar;
                }
                else if ( nCompare > 0 )
                {
                    nStartLine = m_nCaretLine;
                    nStartChar = m_nCaretChar;
                    nEndLine = m_nSelectionLine;
                    nEndChar = m_nSelectionChar;
                }
                else
                {
                    nStartLine = m_nCaretLine;
                    nStartChar = m_nCaretChar;
                    nEndLine = m_nCaretLine;
                    nEndChar = m_nCaretChar;
                }
            }
        }

        /// <summary>
        /// Set selection area and refresh it.
        /// </summary>
        /// <param name="nStartLine">Selection start line.</param>
        /// <param name="nStartChar">Selection start char.</param>
        /// <param name="nEndLine">Selection end line.</param>
        /// <param name="nEndChar">Selection end char.</param>
        /// <returns>Operation result.</returns>
        public bool SelectionSetRanges( int nStartLine, int nStartChar, int nEndLine, int nEndChar )
        {
            m_nSelectionLine = nStartLine;
            m_nSelectionChar = nStartChar;
            m_nCaretLine = nEndLine;
            m_nCaretChar = nEndChar;
            this.Invalidate();

            return true;
        }

        /// <summary>
        /// Get selected text.
        /// </summary>
        /// <param name="strSelectedText">[out] Selecte text.</param>
        /// <returns>Operation result. Can return TRUE but selected text can be empty.</returns>
        public bool SelectionGetText( ref string strSelectedText )
        {
            strSelectedText = "";

            if ( SelectionIsClear() )
                return false;

            int nStartLine = -1;
            int nStartChar = -1;
            int nEndLine = -1;
            int nEndChar = -1;

            SelectionGetRanges( ref nStartLine, ref nStartChar, ref nEndLine, ref nEndChar );

            // Get selected patterns.
            if ( nStartLine == nEndLine )
            {
                strSelectedText += m_arrText[nStartLine].Text.Substring( nStartChar, nEndChar - nStartChar );
            }
            else
            {
                StringBuilder sb = new StringBuilder();

                // First.
                sb.Append( m_arrText[nStartLine].Text.Substring( nStartChar, m_arrText[nStartLine].Text.Length - nStartChar ) + "\r\n" );
            
                // Multi
                for ( int i = nStartLine + 1; i < nEndLine; ++i )
                    sb.Append( m_arrText[ i ].Text + "\r\n" );

                // Last.
                sb.Append( m_arrText[nEndLine].Text.Substring( 0, nEndChar ) );

                // Final.
                strSelectedText += sb.ToString();
            }

            // Done.
            return true;
        }

        #endregion

        #region Paint

        /// <summary>
        /// Called when scroll position should be updated.
        /// We need this to correct scroll synchonization issues.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Data.</param>
        protected void RefreshTimerUpdate_Tick( object sender, EventArgs e )
        {
            if ( false == AutoScrollPosition.Equals( m_oRefreshLastScrollPosition ) )
            {
                m_oRefreshLastScrollPosition = AutoScrollPosition;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Draw component.
        /// </summary>
        /// <param name="e">Data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
            base.OnPaint(e);

            e.Graphics.Clear( BackColor );

            if ( false == m_oFontManager.IsValid )
                return;

            // Calculate visible lines.
            int nVisibleFirstLine = VerticalScroll.Value / m_oFontManager.TextHeight;
            int nVisibleLastLine = nVisibleFirstLine + ClientSize.Height / m_oFontManager.TextHeight;
            int nDrawLastLinePoint = nVisibleFirstLine * m_oFontManager.TextHeight - VerticalScroll.Value;

            // Calculate area, that should be selected.
            int nSelectionStartLine = -1;
            int nSelectionStartChar = -1;
            int nSelectionEndLine = -1;
            int nSelectionEndChar = -1;

            SelectionGetRanges( ref nSelectionStartLine, ref nSelectionStartChar, ref nSelectionEndLine, ref nSelectionEndChar );
            bool bSelected = !SelectionIsClear();

            // Draw visible text.
            for ( int i = nVisibleFirstLine; i <= nVisibleLastLine; ++i )
            {
                if ( i < 0 )
                {
                    nDrawLastLinePoint += m_oFontManager.TextHeight;
                    continue;
                }

                if ( i >= m_arrText.Count )
                    return;

                StringSplitterItems arrStrings = null;

                if ( null == m_arrText[i].Tag )
                {
                    if ( null != m_oHilighter )
                    {
                        bool bWholeLine = false;
                        if ( m_oHilighter.Parse( m_arrText[i].Text, out arrStrings, out bWholeLine ) )
                            m_arrText[i].Tag = arrStrings;
                    }
                }
                else
                    arrStrings = m_arrText[i].Tag as StringSplitterItems;

                int nFoundStringRange = 0;

                float fCurrentDrawX = -HorizontalScroll.Value;
                for( int j = 0; j < m_arrText[i].Text.Length; ++j )
                {
                    System.Drawing.Brush oCurrentDrawBrush = null;

                    if ( null != arrStrings )
                    {
                        if ( nFoundStringRange < 0 )
                            nFoundStringRange = 0;

                        nFoundStringRange = arrStrings.FindRange( j, nFoundStringRange );
                        if ( nFoundStringRange >= 0 )
                        {
                            if ( null != arrStrings[nFoundStringRange].Tag )
                                oCurrentDrawBrush = arrStrings[nFoundStringRange].Tag as System.Drawing.Brush;
                        }
                    }

                    char cChar = m_arrText[i].Text[j];
                    string strChar = cChar.ToString();

                    float fPreCorrectX = fCurrentDrawX + m_oFontManager[cChar].DrawOffset;
                    float fCorrectX = (float)System.Math.Ceiling( fPreCorrectX );
                    float fFixCorrection = fCorrectX - fPreCorrectX;

                    float fCurrentCharWidth = m_oFontManager[cChar].TotalWidth + fFixCorrection;
                    float fNextDrawX = fCurrentDrawX + fCurrentCharWidth;

                    if (fNextDrawX >= -1.0f)
                    {
                        bool bInsideSelection = false;
                        if ( bSelected )
                            bInsideSelection = PositionIsInside( 
                                i, j, 
                                nSelectionStartLine, nSelectionStartChar,
                                nSelectionEndLine, nSelectionEndChar );

                        if ( bInsideSelection )
                        {
                            // Draw selection block.
                            e.Graphics.FillRectangle(
                                m_oPaintManager.BrushSelection,
                                fCurrentDrawX - 0.0f,
                                nDrawLastLinePoint,
                                fCurrentCharWidth,
                                m_oFontManager.TextHeight );
                        }

                        if ( !m_oFontManager[cChar].IsEmpty )
                        {
                            if ( bInsideSelection )
                                e.Graphics.DrawString( strChar, Font, m_oPaintManager.BrushTextSelected, fCorrectX, nDrawLastLinePoint );
                            else
                            {
                                if ( null != oCurrentDrawBrush )
                                    e.Graphics.DrawString( strChar, Font, oCurrentDrawBrush, fCorrectX, nDrawLastLinePoint );
                                else
                                    e.Graphics.DrawString( strChar, Font, m_oPaintManager.BrushTextNormal, fCorrectX, nDrawLastLinePoint );
                            }
                        }
                    }

                    // Update.
                    fCurrentDrawX = fNextDrawX;

                    // Check drawing break.
                    if ( fCurrentDrawX >= ClientSize.Width + 1 )
                        break;
                }

                nDrawLastLinePoint += m_oFontManager.TextHeight;
            }
        }
        #endregion

        #region Clipboard

        /// <summary>
        /// Copy selected text into clipboard.
        /// </summary>
        /// <returns>Operation result.</returns>
        protected bool TextCopy()
        {
            string strTextCopy = "";

            if ( false == SelectionGetText( ref strTextCopy ) )
                return false;

            if ( strTextCopy == null || strTextCopy.Length < 1 )
                return false;

            // Put text into clipboard.
            DataObject oDataObject = new DataObject();
            oDataObject.SetText( strTextCopy, TextDataFormat.UnicodeText );
            Clipboard.SetDataObject( oDataObject, true );

            return true;
        }

        #endregion

        /// <summary>
        /// Set new colorer.
        /// </summary>
        public HilighterBase Hilighter
        {
            get { return m_oHilighter; }
            set
            {
                m_oHilighter = value;
                for ( int i = 0; i < m_arrText.Count; ++i )
                    m_arrText[i].Tag = null;
                this.Invalidate();
            }
        }                
	}
}
