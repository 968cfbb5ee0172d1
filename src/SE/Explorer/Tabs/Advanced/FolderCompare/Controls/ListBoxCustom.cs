/*
 * Extends a list box with owner-drawn fixed-height rows, an optional vertical scroll bar, and a
 * horizontal extent sized from its item text. Wheel messages are kept from the base list and
 * raised through MouseWheelEx instead, so the list does not scroll itself on the wheel. Horizontal
 * position can be set from code by sending a thumb-position scroll message.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SE.Imports;


namespace SE.Explorer.Tabs.Advanced.FolderCompare.Controls
{			
			public class		ListBoxCustom			: ListBox
			{
						/// <summary>
						/// Raised for each wheel message with a non-zero delta; the args report the
						/// Left button, zero clicks and coordinates, and the delta in Delta.
						/// </summary>
						public	MouseEventHandler		MouseWheelEx								=	null;
						/// <summary>
						/// A new virtual method rather than an override, called only from WndProc
						/// below.
						/// </summary>
						protected	virtual	void				OnMouseWheel( MouseEventArgs e ) 
						{
									if( null != MouseWheelEx ) 
												MouseWheelEx( this, e );
						}

						/// <summary>
						/// Window styles are read when the handle is created, which is why the
						/// ShowScrollVertical setter recreates the handle.
						/// </summary>
						protected	override CreateParams CreateParams 
						{
									get 
									{
												// Turn off the vertical scroll bar (WS_VSCROLL)
												int					ws_vscroll												=	0x200000;
												CreateParams	cp													=	base.CreateParams;
												if( !m_bShowScrollVertical )
															cp.Style	&=	~ws_vscroll;
												return cp;
									}
						}

						public		bool					ShowScrollVertical
						{
									get
									{
												return m_bShowScrollVertical;
									}
									set
									{
												// Returning on an unchanged value avoids a needless
												// handle recreation.
												if( value == m_bShowScrollVertical )
															return;

												m_bShowScrollVertical	=	value;

												if( this.Handle != IntPtr.Zero )
															RecreateHandle();
									}
						}

						/// <summary>
						/// Pixel widths set by AutoResizeColumns: the space taken by line numbers,
						/// and the whole row width.
						/// </summary>
						protected	int						m_nSizeNumbers													=	0;
						protected int							m_nSizeTotal													=	0;
						protected	bool					m_bShowLineNumbers										=	true;
						public		bool					ShowLineNumbers
						{
									get
									{
												return m_bShowLineNumbers;
									}
									set
									{
												m_bShowLineNumbers	=	value;
									}
						}

						protected	bool					m_bShowScrollVertical									=	false;
			
		
									
		#region Init

						public								ListBoxCustom()
						{
									// Rows are painted by DrawItem handlers, all at one fixed
									// height.
									DrawMode						=	DrawMode.OwnerDrawFixed;

									this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
									this.SetStyle( ControlStyles.ResizeRedraw, true );
									this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
						}

		#endregion

		#region Messages

								protected override void WndProc( ref Message msg ) 
								{
											// Mouse Wheel
											int	wm_mousewheel	=	0x020A;

											if( msg.Msg == wm_mousewheel)
											{
													// The high word of WParam holds the signed wheel
													// delta; the shift on an int keeps the sign, so a
													// high word of 0xFF88 gives -120.
													int	hword	=	(int)(long)msg.WParam>>16;
													if( hword	!= 0 )
															 OnMouseWheel( new MouseEventArgs( MouseButtons.Left, 0,0,0,hword) );
											}
											else
													base.WndProc(ref msg);
								}

								#endregion


					public		void				AutoResizeColumns()
					{
							try
							{
										string				s											=	"WWWWW";
										Graphics			g												=	this.CreateGraphics();
										SizeF				ssTest											=	g.MeasureString( s, this.Font );
										g.Dispose();

										// Averaging over "W", a wide glyph, makes the
										// per-character width lean toward too wide rather than too
										// narrow.
										float					fLetterSize										=	ssTest.Width / (float) s.Length;

										// Room for as many digits as the item count has, plus 3
										// pixels: with a letter width of 7.2 and 250 items,
										// ceil(7.2 × 3) + 3 = 25.
										m_nSizeNumbers					=	3 + (int)(Math.Ceiling( fLetterSize * (float)(Items.Count).ToString().Length ) );

							
							
										// Now go through and find the longest text in Items
										
										int							nMaxLength									=	0;

										for( int j = 0; j < Items.Count; ++ j )
										{
																			// Each item must be a ListBoxItem; any other item
																			// makes the cast yield null and throw, and the catch
																			// leaves the previous extent in place.
																			nMaxLength			=	Math.Max( nMaxLength, ( Items[j] as ListBoxItem ).GetTextLength() );
										}

										// The text width is estimated as the longest length times
										// the letter width, then clamped to at least 100 pixels.
										m_nSizeTotal					=	m_nSizeNumbers + 1 + (int)(Math.Ceiling( fLetterSize * (float)(nMaxLength) ) );

										m_nSizeTotal					=	Math.Max( 100, m_nSizeTotal );

										this.HorizontalExtent	=	m_nSizeTotal;
							}
							catch
							{
							}
					}

					// Scrolling

					public		void				SetHorizontalScroll( int nPos )
					{
								int					WM_HSCROLL															=		0x0115;
								int					SB_THUMBPOSITION												=		0x0004;
																		 
								// The high word carries the position and the low word
								// SB_THUMBPOSITION; position 10 gives 0xA0004. The shift is done
								// in int, so positions above 32767 spill into the sign bit.
								long				lPOS																=	(long)(nPos<<16) | (long)(SB_THUMBPOSITION & 0xFFFF);
																		 
								User32.SendMessage( this.Handle, WM_HSCROLL, (int)lPOS, 0 );
					}
	}
}
