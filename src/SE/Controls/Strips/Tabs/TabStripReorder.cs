/*
 * Adds mouse drag reordering and Ctrl+Tab switching to the tab strip. A left press records the tab
 * under the cursor, mouse moves shift that tab to whatever index the cursor reaches, and release
 * ends the drag. A 15 ms timer polls whether Control is still down. After Control is released, the
 * next Ctrl+Tab jumps to the tab recorded in m_nTabPrevious instead of stepping, while holding
 * Control and repeating steps through the tabs in order.
 */
using SE.Classes.Hooks;

namespace SE.Controls.Strips.Tabs
{
	public class TabStripReorder : TabStrip
	{
		/// <summary>
		/// Index of the tab being dragged, or -1 when no drag is in progress.
		/// </summary>
		private	int						m_nIndexReorder = -1;
		/// <summary>
		/// The timer clears this once Control is seen released, and SelectTabByOffset sets it again
		/// on the first switch of a new press.
		/// </summary>
		private bool					m_bControlPressed = true;
		/// <summary>
		/// Tab to return to on the first Ctrl+Tab of a new press; -1 until a switch records one.
		/// </summary>
		private int						m_nTabPrevious = -1;
		private System.Windows.Forms.Timer				m_oTimerKeyboard = new System.Windows.Forms.Timer();

		public TabStripReorder()
		{
			// Polls for the whole life of the control; Dispose stops and releases it.
			m_oTimerKeyboard.Interval = 15;
			m_oTimerKeyboard.Tick += new System.EventHandler(TimerKeyboard_Tick);
			m_oTimerKeyboard.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_oTimerKeyboard.Stop();
				m_oTimerKeyboard.Dispose();
			}
			base.Dispose(disposing);
		}

		//-----------------------------------------------------------------------------
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mea)
		{
			base.OnMouseDown (mea);
			if (m_nIndexReorder < 0)
			{
				// Only a single left click starts a drag. A press outside every tab leaves the
				// index at -1, so later moves are ignored.
				if (mea.Button != System.Windows.Forms.MouseButtons.Left || mea.Clicks > 1) return;

				m_nIndexReorder = GetItemIndexByPoint(mea.Location);

				if (m_nIndexReorder < 0) return;

				// Pressing a tab also selects it, before any move.
				SelectedTab = Items[m_nIndexReorder] as TabStripButton;
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mea)
		{
			base.OnMouseUp (mea);
			m_nIndexReorder = -1;
		}
		//-----------------------------------------------------------------------------
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs mea)
		{
			base.OnMouseMove (mea);
			if (m_nIndexReorder >= 0)
			{
				int nIndexNew = GetItemIndexByPoint(mea.Location);
				// Moves over empty strip space, or over the dragged tab itself, change nothing.
				if (nIndexNew < 0) return;

				int offset = nIndexNew - m_nIndexReorder;
				if (offset == 0) return;

				if (offset < 0)
				{
					System.Windows.Forms.ToolStripItem delta = Items[m_nIndexReorder];
					SuspendLayout();
					// Remove, then insert at the hovered index. Dragging index 1 over index 3
					// turns A,B,C,D into A,C,D,B, and the drag index follows the tab to 3.
					Items.RemoveAt(m_nIndexReorder);
					Items.Insert(nIndexNew, delta);
					ResumeLayout();
					m_nIndexReorder = nIndexNew;
				}
				else
				{
					System.Windows.Forms.ToolStripItem delta = Items[m_nIndexReorder];
					SuspendLayout();
					Items.RemoveAt(m_nIndexReorder);
					Items.Insert(nIndexNew, delta);
					ResumeLayout();
					m_nIndexReorder = nIndexNew;
				}
			}
		}
		//-----------------------------------------------------------------------------
		private void TimerKeyboard_Tick(object sender, System.EventArgs e)
		{
			// Releasing Control ends the current switching sequence.
			if (!UserActivityHook.IsPressedControl())
				m_bControlPressed = false;
		}
		//-----------------------------------------------------------------------------
		public bool ProcessKeyDown(System.Windows.Forms.KeyEventArgs oEventArgs)
		{
			// Any key pressed without Control also ends the sequence.
			if (!oEventArgs.Control)
				m_bControlPressed = false;

			// Ctrl+Tab steps forward and Ctrl+Shift+Tab backward, only with Alt up; the key is
			// marked handled, and true tells the caller it was consumed.
			if (oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == System.Windows.Forms.Keys.Tab)
			{
				oEventArgs.Handled = true;
				SelectTabByOffset(1);		

				return true;
			}
			else if (oEventArgs.Control && !oEventArgs.Alt && oEventArgs.Shift && oEventArgs.KeyCode == System.Windows.Forms.Keys.Tab)
			{
				oEventArgs.Handled = true;
				SelectTabByOffset(-1);

				return true;
			}

			return false;
		}
		//-----------------------------------------------------------------------------
		public bool SelectTabByIndex(int nIndex)
		{
			// Out-of-range indices return false and leave the selection unchanged.
			if (nIndex < 0 || nIndex >= Items.Count)
				return false;

			SelectedTab = Items[nIndex] as TabStripButton;

			return true;
		}
		//-----------------------------------------------------------------------------
		protected void SelectTabByOffset(int nOffset)
		{
			int nIndexOld = -1, nIndexNew = -1;

			// While Control stays held since the last switch, each press simply steps by the
			// offset.
			if (m_bControlPressed)
			{
				SelectTabByOffset(nOffset, ref nIndexOld, ref nIndexNew);
			}
			else
			{
				m_bControlPressed = true;

				// On the first press of a new sequence, a known previous tab is selected again,
				// unless it is already current, in which case the strip steps instead. The tab
				// left behind becomes the new previous.
				if (m_nTabPrevious >= 0 && m_nTabPrevious < Items.Count)
				{
					int nIndex = GetItemIndexByItem(SelectedTab);
					if (nIndex == m_nTabPrevious)
						SelectTabByOffset(nOffset, ref nIndexOld, ref nIndexNew);	// step forward
					else
						SelectTabByIndex(m_nTabPrevious);							// one step back

					m_nTabPrevious = nIndex;
				}
				else
					SelectTabByOffset (nOffset, ref m_nTabPrevious, ref nIndexNew);
			}
		}
		//-----------------------------------------------------------------------------
		protected void SelectTabByOffset(int nOffset, ref int nIndexOld, ref int nIndexNew)
		{
			int nCount = Items.Count;
			// Fewer than two tabs, or no current tab, leaves everything unchanged, including the
			// ref outputs.
			if (nCount < 2)	return;

			nIndexOld = GetItemIndexByItem (SelectedTab);
			if (nIndexOld < 0) return;

			// Adding nCount keeps the sum non-negative for an offset of -1. With 5 tabs, index 0
			// and offset -1 give (5 + 0 - 1) % 5 = 4, and index 4 with offset 1 gives 0.
			nIndexNew = ((nCount + nIndexOld) + nOffset) % nCount;

			SelectedTab = Items[nIndexNew] as TabStripButton;
		}
		//-----------------------------------------------------------------------------
		protected int GetItemIndexByPoint(System.Drawing.Point oPoint)
		{
			// The point and each tab's bounds are both converted to screen coordinates before
			// testing; the first tab that contains the point wins, and -1 means none does.
			oPoint = PointToScreen(oPoint);

			for (int i = 0; i < Items.Count; i++)
			{
				System.Drawing.Rectangle oBounds = Items[i].Bounds;

				oBounds = RectangleToScreen(oBounds);

				if (oBounds.Contains(oPoint))
					return i;
			}

			return -1;
		}
		//-----------------------------------------------------------------------------
		public int GetItemIndexByItem(System.Windows.Forms.ToolStripItem oItem)
		{
			return Items.IndexOf(oItem);
		}
		//-----------------------------------------------------------------------------
	}
}
