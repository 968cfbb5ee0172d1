/*
 * Extends the WinForms rich text box with a newer edit control class when its library loads,
 * page-layout view modes, and a debounced request to highlight the visible text. Vertical
 * scrolling or resizing enables a timer; its tick turns the timer off and raises RequestHighlight
 * with the character range currently on screen. The shared m_bDisablePaint flag makes WndProc drop
 * paint messages and the scroll overrides return early. BeginUpdate and EndUpdate set and clear
 * that flag around bulk changes, and OnRequestHighlight raises it while a highlight handler runs.
 */
using SE.Imports;

namespace SE.Controls.RichText
{
	public class RichTextBox : System.Windows.Forms.RichTextBox
	{
		public delegate void HightlightHandler(int nPosition, int nLength);
		private HightlightHandler m_oRequestHighlight = null;

		public event HightlightHandler RequestHighlight
		{
			// Subscribing and unsubscribing lock on the instance, so handlers added from different
			// threads are combined one at a time.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_oRequestHighlight += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_oRequestHighlight -= value;
			}
		}
		//-----------------------------------------------------
		public string SelectionTextLine
		{
			get
			{
				// Scans back from the caret to just after the previous newline, and forward to the
				// next newline, returning that line without the newline. For "ab\ncd" with
				// SelectionStart 4, the scans stop at 3 and 5, giving "cd".
				int	nStart = SelectionStart;
				while (nStart > 0 && Text[nStart - 1] != '\n')
					nStart --;

				int	nEnd = SelectionStart;
				while (nEnd < Text.Length && Text[nEnd] != '\n')
					nEnd ++;

				return Text.Substring(nStart, nEnd - nStart);
			}
		}
		//-----------------------------------------------------
		//-----------------------------------------------------
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			// The library load and class swap run every time CreateParams is read, so a recreated
			// handle gets the same class; if loading fails, the base class name is kept.
			get
			{
				// Create a CreateParams for Base RichTextBox 
				System.Windows.Forms.CreateParams	oParams = base.CreateParams;

				// try to load MSFTEDIT.DLL
				if (Kernel32.LoadLibrary("msftedit.dll") != System.IntPtr.Zero)
				{ 
					// RICHEDIT50W is the window class registered by msftedit.dll
					oParams.ClassName = "RICHEDIT50W"; 
				} 

				return oParams;
			}
		}
		//---------------------------------------------------------------------
		//---------------------------------------------------------------------
		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated (e);
			m_oHighlightTimer.Tick +=new System.EventHandler(HighlightTimer_Tick);
		}
		//---------------------------------------------------------------------
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (m_bDisablePaint)
			{
				// While updates are suppressed, only paint messages are swallowed; every other
				// message still reaches the base control.
				if (m.Msg == 0x000F)	// WM_PAINT
					return;
			}

			base.WndProc(ref m);
		}
		//---------------------------------------------------------------------
		protected override void OnHScroll(System.EventArgs e)
		{
			if (m_bDisablePaint)
				return;

			base.OnHScroll (e);
		}
		//---------------------------------------------------------------------
		protected override void OnVScroll(System.EventArgs e)
		{
			if (m_bDisablePaint) 
				return;

			// Scrolling only starts the timer, and the highlight happens on the next tick, so a
			// burst of scroll events produces a single request.
			if (!Disposing)
				m_oHighlightTimer.Enabled = true;
			
			base.OnVScroll (e);
		}
		//---------------------------------------------------------------------
		protected override void OnClientSizeChanged(System.EventArgs e)
		{
			base.OnClientSizeChanged (e);
			// A resize changes the visible range, so it schedules a highlight the same way.
			if (!Disposing)
				m_oHighlightTimer.Enabled = true;
		}
		//---------------------------------------------------------------------
		private void HighlightTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// With no subscriber, the method returns before touching the timer. Otherwise the
				// timer is stopped first so this tick fires the request once, and any exception
				// from the handler is swallowed.
				if (null == m_oRequestHighlight) return;

				m_oHighlightTimer.Enabled = false;
				if (Disposing) return;

				OnRequestHighlight();
			} 
			catch {}
		}
		//---------------------------------------------------------------------
		public void BeginUpdate()
		{
			// Pair with EndUpdate: until then, paint messages are dropped and the window is locked
			// against redrawing.
			m_bDisablePaint = true;
			User32.LockWindowUpdate(Handle);
		}
		//---------------------------------------------------------------------
		public void EndUpdate(bool bUpdate)
		{
			m_bDisablePaint = false;
			User32.LockWindowUpdate(System.IntPtr.Zero);
			// Passing false leaves the control unrepainted until something else invalidates it.
			if (bUpdate)
				Invalidate();
		}
		//---------------------------------------------------------------------
		public bool SetViewNormal()
		{
			try
			{
				// True is returned whether or not the message worked; exceptions are swallowed.
				User32.SendMessage (Handle, 0x448, 0, 1); 
			}
			catch {}

			return true;
		}
		//---------------------------------------------------------------------
		public bool SetViewFitWindow()
		{
			try
			{
				// Same message as SetViewNormal, but with a last argument of 0 instead of 1.
				User32.SendMessage (Handle, 0x448, 0, 0); 
			}
			catch {}

			return true;
		}
		//---------------------------------------------------------------------
		public bool SetViewFitPage(System.Drawing.Printing.PrinterSettings oPrintSettings)
		{
			try
			{
				// Without settings, a new PrinterSettings for the default printer is used.
				if (null == oPrintSettings)
					oPrintSettings = new System.Drawing.Printing.PrinterSettings();

				if (null != oPrintSettings)
				{
					System.Drawing.Graphics oGraph = oPrintSettings.CreateMeasurementGraphics();
					if (null != oGraph)
					{
						System.IntPtr hDC = oGraph.GetHdc();
						if (hDC != System.IntPtr.Zero)
						{
							const double c_dInchesKoef = 14.4;
							// The page width is scaled by the constant and truncated; a width of
							// 850 gives 12240. Results below 100 fall through to the false return.
							int nWidth = (int) (oPrintSettings.DefaultPageSettings.Bounds.Width * c_dInchesKoef);
							if (nWidth >= 100)
							{
								User32.SendMessage(Handle, 0x448, hDC.ToInt32(), nWidth);
								return true;
							}
						}
					}
				}
			}
			catch {}

			return false;
		}
		//---------------------------------------------------------------------
		#region INTERN
		//---------------------------------------------------------------------
		private bool					m_bDisablePaint = false;
		/// <summary>
		/// Started by vertical scrolling and resizing, and stopped by its own tick handler.
		/// </summary>
		private System.Windows.Forms.Timer				m_oHighlightTimer = new System.Windows.Forms.Timer();
		//---------------------------------------------------------------------
		private void OnRequestHighlight()
		{
			if (null == m_oRequestHighlight) return;

			// Raised for the whole handler call so its formatting changes are not painted
			// piecemeal; finally clears it even if the handler throws.
			m_bDisablePaint = true;

			// The characters at the top-left and bottom-right corners bound the visible text.
			// nStart is clamped to 0 and nEnd to the last index, so 120 and 980 give a length of
			// 860.
			int	nStart = GetCharIndexFromPosition(new System.Drawing.Point(0, 0));
			nStart = System.Math.Max(0, nStart);

			int	nEnd = GetCharIndexFromPosition(new System.Drawing.Point(ClientRectangle.Width, ClientRectangle.Height));
			nEnd = System.Math.Min(Text.Length - 1, nEnd);

			int nLength = nEnd - nStart;

			try
			{
				m_oRequestHighlight(nStart, nLength);
			}
			finally
			{
				m_bDisablePaint = false;
			}
		}
		//---------------------------------------------------------------------
		#endregion
	}
}
