/*
 * Adds type-to-find and selection memory to a ListView. Typed characters arrive through
 * PreProcessMessage, build a prefix and select the first item whose text starts with it. A 100 ms
 * timer clears the prefix after 2 seconds without typing, or whenever the item count changes. The
 * last selected row is remembered so that a click on empty space, which deselects everything,
 * selects it again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using SE.Imports;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
	public class ViewShellItems : ListView
	{
		private string m_strSelection = "";
		private DateTime m_oDateTime = DateTime.MinValue;
		/// <summary>
		/// Last selected row, kept while nothing is selected; -1 until the first selection.
		/// </summary>
		private int m_nSelectedIndex = -1;
		private Timer m_oTimerAutoComplete = new Timer();
		private int m_nLastItemCount = 0;

		public int SelectedIndex
		{
			set
			{
				try
				{
					// An unchanged sole selection is left alone so selection events are not raised
					// again; out-of-range values are ignored and exceptions are swallowed.
					if(this.SelectedIndices.Count == 1 && this.SelectedIndices[0] == value)
					{
						return;
					}
					if(value < 0 || value >= Items.Count)
					{
						return;
					}
					
					m_nSelectedIndex = value;

					Items[value].Selected = true;
					Items[value].Focused = true;

					Items[value].EnsureVisible();
				}
				catch{}
			}
			get
			{
				return m_nSelectedIndex;
			}
		}

		public bool HasManyColumns
		{
			get
			{
				if(Items.Count < 1)
				{
					return false;
				}

				// Items fill a single column when the first and the last share the same X
				// position.
				return Items[0].Position.X != Items[this.Items.Count - 1].Position.X;
			}
		}

		public ViewShellItems()
		{
			m_oTimerAutoComplete.Interval = 100;
			m_oTimerAutoComplete.Tick += new EventHandler(timerAutoComplete_Tick);
			m_oTimerAutoComplete.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				m_oTimerAutoComplete.Stop();
				m_oTimerAutoComplete.Tick -= new EventHandler(timerAutoComplete_Tick);
				m_oTimerAutoComplete.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// An emptied selection keeps the remembered index and does not notify subscribers.
			if(this.SelectedIndices.Count > 0)
			{
				m_nSelectedIndex = this.SelectedIndices[0];
				
				base.OnSelectedIndexChanged(e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if(this.SelectedIndices.Count < 1)
			{
				// A remembered 10 with 4 items selects row 3; an empty list gives -1 and nothing
				// is selected.
				if(m_nSelectedIndex < 0)
				{
					m_nSelectedIndex = 0;
				}

				if(m_nSelectedIndex >= this.Items.Count)
				{
					m_nSelectedIndex = this.Items.Count - 1;
				}

				if(m_nSelectedIndex >= 0)
				{
					this.SelectedIndex = m_nSelectedIndex;
				}
			}
		}

		public override bool PreProcessMessage(ref Message m)
		{
			switch(m.Msg)
			{
				case User32.WM_CHAR:
				{
					return PreProcessWmChar(ref m);
				}
			}
		
			return base.PreProcessMessage (ref m);
		}

		private void timerAutoComplete_Tick(Object sender, EventArgs e)
		{
			int nItemCount = this.Items.Count;
				
			if(m_nLastItemCount != nItemCount)
			{
				m_strSelection = "";
				m_nLastItemCount = nItemCount;
			}
			else if(m_strSelection.Length > 0)
			{
				TimeSpan tsCheckTime = new TimeSpan(DateTime.Now.Ticks - m_oDateTime.Ticks);
						
				if(tsCheckTime.TotalMilliseconds > 2000)
				{
					m_strSelection = "";
				}
			}
		}
		
		public virtual bool ProcessKeyDown(KeyEventArgs e)
		{
			return false;
		}

		public void SetItemSpacing(int nStepX, int nStepY)
		{
			int LVM_FIRST = 0x1000;
			int LVM_SETICONSPACING	= LVM_FIRST + 53;

			// X goes into the low word and Y into the high word: 80 and 60 give 60 * 65536 + 80 =
			// 3932240.
			User32.SendMessage(this.Handle, LVM_SETICONSPACING, 0, nStepX + nStepY * 65536);
		}

		private bool PreProcessWmChar(ref Message m)
		{
			char chAuxChar = (char)m.WParam.ToInt32();

			//reset auto select on alt key	or ctrl key
			if((Control.ModifierKeys & (Keys.Alt | Keys.Control)) != 0)
			{
				// Alt or Ctrl chords are left unconsumed so that shortcuts still work.
				m_strSelection = "";
				return false;
			}
				
			// Possible reset of selection
			if(m_strSelection.Length > 0)
			{
				TimeSpan tsCheckTime = new TimeSpan(DateTime.Now.Ticks - m_oDateTime.Ticks);
					
				if(tsCheckTime.TotalMilliseconds > 2000)
				{
					m_strSelection = "";
				}
			}

			// Abort empty info
			if(this.Items.Count < 1)
			{
				m_strSelection = "";
				return false;
			}
			
			// Abort unssuported char
			string strAuxChar = chAuxChar.ToString();
				
			if(strAuxChar.Length < 1 || char.IsControl(chAuxChar))
			{
				m_strSelection = "";
				return false;
			}
				
			m_oDateTime = DateTime.Now;
				
			// Process text selection
			m_strSelection += strAuxChar;

			// Typing d then o within 2 seconds searches for "do", ignoring case. With no match the
			// selection stays, and returning true consumes the character either way.
			for(int nItemIndex = 0; nItemIndex < this.Items.Count; nItemIndex++)
			{
				if(this.Items[nItemIndex].Text.StartsWith(m_strSelection, StringComparison.InvariantCultureIgnoreCase))
				{
					this.SelectedIndex = nItemIndex;
					break;
				}
			}

			return true;
		}
	}
}
