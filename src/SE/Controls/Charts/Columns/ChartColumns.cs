/*
 * Draws a horizontal bar chart inside a Windows Forms control. Each entry in Chart.Values becomes
 * a row with a label on the left, a bar scaled by Value over Chart.Maximum, and its text to the
 * right of the bar, all under a centred title and optional scale marks along the top. Every paint
 * runs two passes: PerformLayout measures strings and stores rectangles in the internal Bounds
 * fields of ChartData, ChartValue and ChartTick, then the PaintChart methods draw only from those
 * stored rectangles. Size changes and RefreshView rerun the layout, and mouse presses are
 * hit-tested against the same stored bar rectangles. Fonts, brushes and pens are shared fields set
 * in the constructor and replaceable through the style properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Controls.Charts.Columns
{
  /// <summary>
  /// Chart Columns
  /// </summary>
  public class ChartColumns : Control
  {
    #region Chart Value Class Definition

    /// <summary>
    /// One chart row. Selected swaps its per-value colours for the control's selection brush and
    /// pen. The internal Bounds rectangles stay empty until the first layout, then are rewritten on
    /// every layout pass.
    /// </summary>
    public class ChartValue
    {
      #region Public member variables

      public bool    Selected   = false;
      public double  Value      = 0.0;
      public string  Tick       = "";
      public string  Text       = "";
      public Color   ColorPen   = Color.White;
      /// <summary>
      /// The default fill is half-transparent white (alpha 128), paired with the opaque white
      /// outline above.
      /// </summary>
      public Color   ColorBrush = Color.FromArgb( 128, 255, 255, 255 );

      #endregion

      #region Internal member variables

      internal Rectangle BoundsValue = new Rectangle();
      internal Rectangle BoundsTick  = new Rectangle();
      internal Rectangle BoundsText  = new Rectangle();

      #endregion

      #region Constructors

      public ChartValue( double dValue, string sTick, string sText )
      {
        Value = dValue;
        Tick  = sTick;
        Text  = sText;
      }
      /// <summary>
      /// Text falls back to the number's ToString under the current culture, so 12.5 shows as
      /// "12,5" where comma decimals are used.
      /// </summary>
      public ChartValue( double dValue, string sTick )
      { 
        Value = dValue;
        Tick  = sTick;
        Text  = dValue.ToString();
      }
      /// <summary>
      /// The colour's RGB is kept but its alpha is replaced, 255 for the outline and 128 for the
      /// fill, so any alpha already in oColor is ignored.
      /// </summary>
      public ChartValue( double dValue, string sTick, Color oColor )
      { 
        Value      = dValue;
        Tick       = sTick;
        Text       = dValue.ToString();
        ColorPen   = Color.FromArgb( 255, oColor );
        ColorBrush = Color.FromArgb( 128, oColor );
      }
      public ChartValue( double dValue, string sTick, string sText, Color oColor )
      {
        Value      = dValue;
        Tick       = sTick;
        Text       = sText;
        ColorPen   = Color.FromArgb( 255, oColor );
        ColorBrush = Color.FromArgb( 128, oColor );
      }

      #endregion
    }

    #endregion

    #region Chart Value List Definition

    public class ChartValues : System.Collections.Generic.List<ChartValue>
    { 
      public ChartValues()
      {
      }
    }

    #endregion

    #region Chart Tick Class Definition

    /// <summary>
    /// A vertical scale mark at Value, on the same 0-to-Maximum scale as the bars, with Text
    /// centred in the strip above the plot area.
    /// </summary>
    public class ChartTick
    {
      #region Public mmeber variables

      public double Value = 0.0;
      public string Text = "";

      #endregion

      #region Internal member variables

      /// <summary>
      /// BoundsValues is the one-pixel-wide vertical line through the plot; BoundsText is the label
      /// cell above it.
      /// </summary>
      internal Rectangle BoundsValues = new Rectangle();
      internal Rectangle BoundsText   = new Rectangle();

      #endregion

      #region Constructors

      public ChartTick( double dValue, string sText )
      {
        Value = dValue;
        Text  = sText;
      }
      public ChartTick( double dValue )
      {
        Value = dValue;
        Text  = dValue.ToString();
      }

      #endregion
    }

    #endregion

    #region Chart Tick List Definition

    public class ChartTicks : System.Collections.Generic.List<ChartTick>
    {
      public ChartTicks()
      {
      }
    }

    #endregion

    #region Chart Data Definition

    public class ChartData
    {
      #region Public member variables
      
      /// <summary>
      /// The value that maps to the full plot width. Bars and ticks are scaled by Value / Maximum,
      /// so a value above Maximum draws past the plot's right edge.
      /// </summary>
      public double Maximum    = 100.0;
      public string Title      = "";
      public ChartValues Values = new ChartValues();
      public ChartTicks  Ticks  = new ChartTicks();
      
      #endregion

      #region Internal member variables

      /// <summary>
      /// BoundsTitle is the full-width strip at the top; BoundsValues is the plot rectangle below
      /// the title and the tick-label strip.
      /// </summary>
      internal Rectangle BoundsValues = new Rectangle();
      internal Rectangle BoundsTitle  = new Rectangle();

      #endregion
    }
    #endregion

    #region Events

    /// <summary>
    /// SelectionFind returns early while this is null, so presses are ignored until a handler
    /// subscribes.
    /// </summary>
    MouseEventHandler m_oValueClicked = null; 

    /// <summary>
    /// Handlers receive the row index as the sender argument (a boxed int) instead of the control,
    /// or -1 when the press hits no bar row.
    /// </summary>
    public event MouseEventHandler ValueClicked
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { m_oValueClicked = (MouseEventHandler)System.Delegate.Combine(m_oValueClicked, value); }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove { m_oValueClicked = (MouseEventHandler)System.Delegate.Remove(m_oValueClicked, value); }
    }


    #endregion

    #region Public properties

    /// <summary>
    /// One ChartData serves the whole life of the control. Callers change it through Chart, which
    /// has no setter, and then call RefreshView to lay it out again.
    /// </summary>
    ChartData m_oChart = new ChartData();

    public ChartData Chart
    {
      get{ return (m_oChart); }
    }

    #endregion

    #region Public styles

    Font  m_oFontTitle  = null;
    Font  m_oFontTicks  = null;
    Font  m_oFontValues = null;
    Font  m_oFontTicksOwn  = null;
    Font  m_oFontValuesOwn = null;

    /// <summary>
    /// These hold the size of the last font assigned through the properties. PerformLayout rebuilds
    /// the fonts from these numbers, reapplied as pixels, so the row-height clamp always starts
    /// from the requested size and not from an earlier shrunk font.
    /// </summary>
    float m_fFontTicksSize  = 1f;
    float m_fFontValuesSize = 1f;

    public Font FontTitle
    {
      get{ return m_oFontTitle; }
      set{ m_oFontTitle = value; }
    }
    public Font FontTicks
    {
      get{ return m_oFontTicks; }
      set
      { 
        m_oFontTicks = value;
        if (null != value)
          m_fFontTicksSize = value.Size;
      }
    }
    public Font FontValues
    {
      get{ return m_oFontValues; }
      set
      { 
        m_oFontValues = value;
        if (null != value)
          m_fFontValuesSize = value.Size;
      }
    }

    Brush m_oBrushTitle     = null;
    Brush m_oBrushTicks     = null;
    Brush m_oBrushSelection = null;

    public Brush BrushTitle
    {
      get{ return m_oBrushTitle; }
      set{ m_oBrushTitle = value; }
    }
    public Brush BrushTicks
    {
      get{ return m_oBrushTicks; }
      set{ m_oBrushTicks = value; }
    }
    public Brush BrushSelection
    {
      get{ return m_oBrushSelection; }
      set{ m_oBrushSelection = value; }
    }

    Pen m_oPenAxis      = null;
    Pen m_oPenSelection = null;

    public Pen PenAxis
    {
      get{ return m_oPenAxis; }
      set{ m_oPenAxis = value; }
    }
    public Pen PenSelection
    {
      get{ return m_oPenSelection; }
      set{ m_oPenSelection = value; }
    }

    #endregion


    #region Constructor Methods

    /// <summary>
    /// AllPaintingInWmPaint with OptimizedDoubleBuffer paints through an off-screen buffer. The
    /// default fonts are the control's Font as it stands at construction.
    /// </summary>
    public ChartColumns()
    {
      //Activate double buffering
      this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);

      //Set up default public styles
      FontTitle         = this.Font;
      FontTicks         = this.Font;
      FontValues        = this.Font;
      BrushTitle        = new SolidBrush( Color.Black );
      BrushTicks        = new SolidBrush( Color.Black );
      BrushSelection    = new SolidBrush( Color.FromArgb( 128, Color.Orange ) );
      PenAxis           = new Pen( Color.Black, 1 );
      PenSelection      = new Pen( Color.Orange, 1 );
    }

    #endregion

    #region Paint Methods
    /// <summary>
    /// The background erase is skipped because OnPaint clears with BackColor itself.
    /// </summary>
    protected override void OnPaintBackground( PaintEventArgs pevent )
    {
    }
    protected override void OnPaint( PaintEventArgs e )
    {
      base.OnPaint(e);
      
      e.Graphics.Clear( BackColor );
      // With no values only the cleared background shows, and layout is skipped along with its
      // row-height division by Values.Count.
      if ( m_oChart.Values.Count < 1 )
        return;

      // Layout reruns on every paint with the paint Graphics, so text measurements match the
      // surface being drawn.
      PerformLayout( e.Graphics );
      PaintChart( e.Graphics );
    }

    #endregion

    #region Control events

    protected override void OnMouseDown( MouseEventArgs e )
    {
      base.OnMouseDown(e);
      SelectionFind( e );
    }

    protected override void OnSizeChanged( EventArgs e )
    {
      base.OnSizeChanged (e);
      RefreshView();
    }

    #endregion

    #region Layout Calculations
		
    /// <summary>
    /// Call this after changing Chart contents or styles. It lays out with a temporary Graphics and
    /// then calls Refresh, which repaints at once, and OnPaint lays out again. When Values is empty
    /// the layout is skipped and only Refresh runs.
    /// </summary>
    public void RefreshView()
    {
      using ( Graphics oGraphics = this.CreateGraphics() )
      {
        if ( m_oChart.Values.Count < 1 )
        {
          this.Refresh();
          return;
        }

        PerformLayout( oGraphics );
      }
      this.Refresh();
    }

    /// <summary>
    /// The order of steps matters. The title height comes first, then the strip sizes, then the
    /// plot rectangle, then the ticks and finally the rows, because ticks need BoundsValues and
    /// each value text needs its bar's Right.
    /// </summary>
    void PerformLayout( Graphics oGraphics )
    {
      //Calculate all bounds of all elements from scratch.
      
      Rectangle oBounds = new Rectangle( 
        this.ClientRectangle.Left + this.Margin.Left, 
        this.ClientRectangle.Top + this.Margin.Top, 
        this.ClientRectangle.Width - this.Margin.Left - this.Margin.Right, 
        this.ClientRectangle.Height - this.Margin.Top - this.Margin.Bottom 
        );

      int iHeightTitle = 2 + (int)Math.Ceiling( oGraphics.MeasureString( m_oChart.Title, m_oFontTitle).Height );
      //General layout
      m_oChart.BoundsTitle  = new Rectangle( oBounds.Left, oBounds.Top, oBounds.Width, iHeightTitle );
      // The top strip is 0 when there are no ticks. The left width is the widest row label, and
      // the right width is the widest value text or half the last tick label, whichever is larger.
      int iGraphTicksTop    = PerformLayout_GetTicksTopHeight( oGraphics );
      int iGraphTicksLeft   = PerformLayout_GetTicksLeftWidth( oGraphics );
      int iGraphTicksRight  = PerformLayout_GetTicksRightWidth( oGraphics );

      //Horizontal axis

      m_oChart.BoundsValues.X      = oBounds.Left + iGraphTicksLeft + 2;
      m_oChart.BoundsValues.Y      = m_oChart.BoundsTitle.Bottom + iGraphTicksTop;
      // With a client width of 300 and margins of 3, oBounds is Left 3, Right 297. Left labels of
      // 50 give X = 55, and right texts of 40 give Width = 297 - 55 - 40 - 2 = 200. A narrow
      // control clamps to 0 instead of going negative.
      m_oChart.BoundsValues.Width  = Math.Max( 0, oBounds.Right - m_oChart.BoundsValues.X - iGraphTicksRight - 2 );
      m_oChart.BoundsValues.Height = Math.Max( 0, oBounds.Bottom - m_oChart.BoundsValues.Y );

      for ( int i=0; i < m_oChart.Ticks.Count; i++ )
			{
				// With plot X 55, width 197, Maximum 100 and a tick at 50, the tick lands at 55 +
				// 98.5, truncated to 153.
				int    iTickX = (int)( m_oChart.BoundsValues.X + m_oChart.BoundsValues.Width * m_oChart.Ticks[i].Value / m_oChart.Maximum );
				SizeF  fSize  = oGraphics.MeasureString( m_oChart.Ticks[i].Text, m_oFontTicks );
        int    iSize  = 2 + (int)Math.Ceiling( fSize.Width );

        //The vertical lines
        m_oChart.Ticks[i].BoundsValues.X      = iTickX; 
        m_oChart.Ticks[i].BoundsValues.Y      = m_oChart.BoundsValues.Y;
        m_oChart.Ticks[i].BoundsValues.Width  = 1; 
        m_oChart.Ticks[i].BoundsValues.Height = m_oChart.BoundsValues.Height;
        //The texts
        m_oChart.Ticks[i].BoundsText.X        = iTickX - iSize / 2; 
        m_oChart.Ticks[i].BoundsText.Y        = m_oChart.BoundsValues.Y - iGraphTicksTop; 
        m_oChart.Ticks[i].BoundsText.Width    = iSize; 
        m_oChart.Ticks[i].BoundsText.Height   = iGraphTicksTop;
			}

      //Vertical axis

      int    iTickVer = m_oChart.BoundsValues.Top + 1;
      // The plot height is split evenly and floored, so 180 px over 7 values gives rows of 25. The
      // leftover 5 px stay empty at the bottom.
      float  fHeight  = (float)Math.Floor( (double)m_oChart.BoundsValues.Height / (double)m_oChart.Values.Count );
      int    iHeight  = (int)fHeight;
      // Font sizes are clamped between 3 and the row height minus 1. A requested 12 stays 12 with
      // 25 px rows, becomes 7 with 8 px rows, and never goes below 3.
      float  fSizeTicks  = Math.Max( 3, Math.Min( m_fFontTicksSize, fHeight - 1 ) );
      float  fSizeValues = Math.Max( 3, Math.Min( m_fFontValuesSize, fHeight - 1 ) );

      // These replace the shared tick and value fonts with pixel-unit fonts, which the FontTicks
      // and FontValues getters then return. The left and right strip widths above were measured
      // with the fonts from before this rebuild.
      m_oFontTicks  = new Font( m_oFontTicks.FontFamily, fSizeTicks, m_oFontTicks.Style, GraphicsUnit.Pixel);
      m_oFontValues = new Font( m_oFontValues.FontFamily, fSizeValues, m_oFontValues.Style, GraphicsUnit.Pixel);
      if ( null != m_oFontTicksOwn )
        m_oFontTicksOwn.Dispose();
      if ( null != m_oFontValuesOwn )
        m_oFontValuesOwn.Dispose();
      m_oFontTicksOwn  = m_oFontTicks;
      m_oFontValuesOwn = m_oFontValues;

      for ( int i=0; i < m_oChart.Values.Count; i++ )
			{
        // Bar length is truncated: 197 * 30 / 100 = 59.1 becomes 59.
        int iTickCount  = (int)( m_oChart.BoundsValues.Width * m_oChart.Values[i].Value / m_oChart.Maximum );
        // Bar thickness is two-thirds of the row and at least 4: 25 px rows give 16, 5 px rows
        // give 3, which is raised to 4.
        int iCount      = Math.Max( 4, ( 2 * iHeight / 3 ) );
        // The bar is centred vertically in its row. A row top of 20 with height 25 puts the middle
        // at 32, so the bar starts at 32 - 8 = 24.
        int iTickMiddle = iTickVer + iHeight / 2;

        //The tick
        m_oChart.Values[i].BoundsTick.X       = oBounds.X; 
        m_oChart.Values[i].BoundsTick.Y       = iTickVer;
        // The label cell spans from the outer left edge to 2 px before the plot, and its text is
        // drawn right-aligned.
        m_oChart.Values[i].BoundsTick.Width   = m_oChart.BoundsValues.X - oBounds.X - 2; 
        m_oChart.Values[i].BoundsTick.Height  = iHeight;
        //The column
        m_oChart.Values[i].BoundsValue.X      = m_oChart.BoundsValues.X; 
        m_oChart.Values[i].BoundsValue.Y      = iTickMiddle - iCount / 2;
        m_oChart.Values[i].BoundsValue.Width  = iTickCount; 
        m_oChart.Values[i].BoundsValue.Height = iCount;
        //And the text
        m_oChart.Values[i].BoundsText.X       = m_oChart.Values[i].BoundsValue.Right + 2; 
        m_oChart.Values[i].BoundsText.Y       = iTickVer;
        m_oChart.Values[i].BoundsText.Width   = oBounds.Width - m_oChart.Values[i].BoundsText.X; 
        m_oChart.Values[i].BoundsText.Height  = iHeight;
        //Go for the next one
        iTickVer += iHeight;

      }

    }

    /// <summary>
    /// The strip height is one line of the title font, sampled with "W", plus 2, even though tick
    /// labels are drawn in the ticks font.
    /// </summary>
    int PerformLayout_GetTicksTopHeight( Graphics oGraphics )
    {
      if ( m_oChart.Ticks.Count < 1 )
        return( 0 );
      else		
        return( 2 + (int)(oGraphics.MeasureString( "W", m_oFontTitle ).Height) );
    }

    int PerformLayout_GetTicksLeftWidth( Graphics oGraphics )
    {
      int iMax = 0;
      for ( int i=0; i < m_oChart.Values.Count; i++ )
			{
        int iWidth = 2 + (int)oGraphics.MeasureString( m_oChart.Values[i].Tick, m_oFontTicks ).Width;
        if ( iWidth > iMax )
          iMax = iWidth;
      }
      return( iMax );
    }

    int PerformLayout_GetTicksRightWidth( Graphics oGraphics )
    {
      int iMax = 0;
      for ( int i=0; i < m_oChart.Values.Count; i++ )
			{
        int iWidth = 2 + (int)oGraphics.MeasureString( m_oChart.Values[i].Text, m_oFontValues ).Width;
        if ( iWidth > iMax )
          iMax = iWidth;
      }
      if ( m_oChart.Ticks.Count > 0 )
      {
        // The last tick label is centred on its line, so half its width can overhang the plot's
        // right edge, and that half is reserved. "Last" means last in list order, not the largest
        // value.
        int iWidth = 2 + ((int)oGraphics.MeasureString( m_oChart.Ticks[ m_oChart.Ticks.Count - 1 ].Text, m_oFontTicks ).Width) / 2;
        if ( iWidth > iMax )
          iMax = iWidth;
      }
      return( iMax );
    }

    #endregion


    #region Generate the chart

    /// <summary>
    /// Tick lines are drawn before the bars, so the bars cover them.
    /// </summary>
    void PaintChart( Graphics oGraphics )
    {
      PaintChart_DrawTitle( oGraphics );
      PaintChart_DrawAxisHor( oGraphics );
      PaintChart_DrawAxisVer( oGraphics );
      PaintChart_DrawColumns( oGraphics );
    }

    void PaintChart_DrawTitle( Graphics oGraphics )
    {
      StringFormat oFormat = new StringFormat();
      oFormat.LineAlignment = StringAlignment.Center;
      oFormat.Alignment     = StringAlignment.Center;

      oGraphics.DrawString( m_oChart.Title, m_oFontTitle, m_oBrushTitle, m_oChart.BoundsTitle, oFormat );
      oFormat.Dispose();
    }

    void PaintChart_DrawAxisHor( Graphics oGraphics )
    {
      StringFormat oFormat = new StringFormat();
      oFormat.LineAlignment = StringAlignment.Center;
      oFormat.Alignment     = StringAlignment.Center;

      // Lines run along the top and bottom edges of the plot; no vertical line is drawn at its
      // left edge.
      oGraphics.DrawLine( m_oPenAxis, 
        m_oChart.BoundsValues.Left, m_oChart.BoundsValues.Top, 
        m_oChart.BoundsValues.Right, m_oChart.BoundsValues.Top  );
      oGraphics.DrawLine( m_oPenAxis, 
        m_oChart.BoundsValues.Left, m_oChart.BoundsValues.Bottom, 
        m_oChart.BoundsValues.Right, m_oChart.BoundsValues.Bottom );
      
      for ( int i=0; i < m_oChart.Ticks.Count; i++ )
      {
        oGraphics.DrawString( m_oChart.Ticks[i].Text, m_oFontTicks, m_oBrushTicks, m_oChart.Ticks[i].BoundsText, oFormat );
        oGraphics.DrawLine( m_oPenAxis, 
          m_oChart.Ticks[i].BoundsValues.X, m_oChart.Ticks[i].BoundsValues.Y, 
          m_oChart.Ticks[i].BoundsValues.X, m_oChart.Ticks[i].BoundsValues.Y + m_oChart.Ticks[i].BoundsValues.Height );
      }
      oFormat.Dispose();
    }

    void PaintChart_DrawAxisVer( Graphics oGraphics )
    {
      StringFormat oFormat = new StringFormat();
      oFormat.LineAlignment = StringAlignment.Center;
      // Far alignment right-aligns the row labels against the plot.
      oFormat.Alignment     = StringAlignment.Far;

      for ( int i=0; i < m_oChart.Values.Count; i++ )
        oGraphics.DrawString( m_oChart.Values[i].Tick, m_oFontTicks, m_oBrushTicks, m_oChart.Values[i].BoundsTick, oFormat );
      oFormat.Dispose();
    }

    void PaintChart_DrawColumns( Graphics oGraphics )
    {
      StringFormat oFormat = new StringFormat();
      oFormat.LineAlignment = StringAlignment.Center;
      oFormat.Alignment     = StringAlignment.Near;

      for ( int i=0; i < m_oChart.Values.Count; i++ )
      {
        // Unselected rows get a new brush and pen from their own colours; selected rows use the
        // shared selection brush and pen. Value text always uses the ticks brush.
        if ( false == m_oChart.Values[i].Selected )
        {
          using ( SolidBrush oBrush = new SolidBrush( m_oChart.Values[i].ColorBrush ) )
            oGraphics.FillRectangle( oBrush, m_oChart.Values[i].BoundsValue );
          using ( Pen oPen = new Pen( m_oChart.Values[i].ColorPen, 1 ) )
            oGraphics.DrawRectangle( oPen, m_oChart.Values[i].BoundsValue );
        }
        else
        {
          oGraphics.FillRectangle( m_oBrushSelection, m_oChart.Values[i].BoundsValue );
          oGraphics.DrawRectangle( m_oPenSelection, m_oChart.Values[i].BoundsValue );
        }
        oGraphics.DrawString( m_oChart.Values[i].Text, m_oFontValues, m_oBrushTicks, m_oChart.Values[i].BoundsText, oFormat );
      }
      oFormat.Dispose();
    }

    #endregion


    #region Select the pointed value

    /// <summary>
    /// Hit-testing checks only Y, so a press anywhere across the control within a bar's vertical
    /// range matches, including the label and text areas. The first matching row wins. Selected is
    /// not changed here; a listener has to set it and call RefreshView.
    /// </summary>
    void SelectionFind( MouseEventArgs oEventArgs )
    {
      if ( null == m_oValueClicked )
        return;

      Point oPoint = oEventArgs.Location;
      for ( int i=0; i < m_oChart.Values.Count; i++ )
      {
        if ( oPoint.Y >= m_oChart.Values[i].BoundsValue.Top && oPoint.Y <= m_oChart.Values[i].BoundsValue.Bottom )
        {
          m_oValueClicked( i, oEventArgs );
          return;
        }
      }
      // A press in the title, the tick strip or the gaps between bars reports -1.
      m_oValueClicked( -1, oEventArgs );
    }

    #endregion
  }
}
