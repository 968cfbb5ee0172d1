/*
 * A ListView that keeps its own selected index and adds type-to-select, where letter and digit
 * keys build a prefix that selects the first item whose lowercased text starts with it. The
 * SelectedIndex setter selects, focuses and scrolls to a row and records it. A mouse-up that
 * leaves nothing selected restores the remembered row, clamped to the item range. SetItemSpacing
 * sends the native icon spacing message to the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
	public class ViewShellItems : ListView
	{
		#region Native

		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

		#endregion

		#region Public Values

		public int SelectedIndex
		{
			// Out-of-range values, and re-selecting the row that is already the only selection,
			// are ignored; any exception while selecting is swallowed.
			set
			{
				try
				{
					if (SelectedIndices.Count == 1 && SelectedIndices[0] == value)
						return;

					if (value < 0 || value >= Items.Count)
						return;

					m_nSelectedIndex = value;

					Items[value].Selected = true;
					Items[value].Focused = true;
					Items[value].EnsureVisible();
				}
				catch
				{
				}
			}
			get { return m_nSelectedIndex; }
		}

		public bool HasManyColumns
		{
			get
			{
				if (Items.Count < 1)
					return false;

				System.Drawing.Point point = Items[0].Position;

				// True when the first and last items differ in X, meaning the items wrap into more
				// than one column.
				return !(point.X == Items[Items.Count - 1].Position.X);
			}
		}

		#endregion

		#region Private Values

		private string m_strSelection = "";

		private DateTime m_oDateTime = DateTime.MinValue;

		private int m_nSelectedIndex = -1;

		#endregion

		#region Selecting Items

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndices.Count > 0)
				m_nSelectedIndex = SelectedIndices[0];

			base.OnSelectedIndexChanged(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (SelectedIndices.Count < 1)
			{
				// Clamps the remembered row to the item range, e.g. 7 with 5 items becomes 4; with
				// no items it ends at -1 and nothing is selected.
				if (m_nSelectedIndex < 0)
					m_nSelectedIndex = 0;

				if (m_nSelectedIndex >= Items.Count)
					m_nSelectedIndex = Items.Count - 1;

				if (m_nSelectedIndex >= 0)
					SelectedIndex = m_nSelectedIndex;
			}
		}

		#endregion

		#region KeyDown

		public virtual bool ProcessKeyDown(KeyEventArgs e)
		{
			// Without Alt held the prefix resets on every key, so it builds up only while Alt is
			// held and each key comes within 3000 ms of the last.
			if(m_strSelection.Length > 0)
			{
				if(!e.Alt)
				{
					m_strSelection = "";
				}
				else
				{
					TimeSpan oSpan = new TimeSpan(DateTime.Now.Ticks - m_oDateTime.Ticks);

					if(oSpan.TotalMilliseconds > 3000)
						m_strSelection = "";
				}
			}

			if (Items.Count < 1)
			{
				m_strSelection = "";
				return false;
			}

			string strKey = GetKeyString(e.KeyCode);

			if(strKey.Length < 1)
			{
				m_strSelection = "";
				return false;
			}

			m_oDateTime = DateTime.Now;
			m_strSelection += strKey;

			// Item text is lowercased and the prefix holds only lowercase letters and digits, so
			// matching ignores case; with no match the selection stays put but the key still
			// counts as handled.
			for (int i = 0; i < Items.Count; i++)
			{
				if (Items[i].Text.ToLower().StartsWith(m_strSelection))
				{
					SelectedIndex = i;
					break;
				}
			}

			e.Handled = true;

			return e.Handled;
		}

		#endregion

		private string GetKeyString(Keys oKey)
		{
			// Keys A to Z (65 to 90) map to lowercase letters and D0 to D9 (48 to 57) to digits;
			// numpad and all other keys give an empty string.
			if ((int)oKey >= 65 && (int)oKey <= 90)
				return oKey.ToString().ToLower();

			if ((int)oKey >= 48 && (int)oKey <= 57)
				return ((int)(oKey) - 48).ToString();

			return "";
		}

		#region Public Settings 

		public void SetItemSpacing(int nStepX, int nStepY) 
		{
			const int LVM_FIRST = 0x1000;
			const int LVM_SETICONSPACING = LVM_FIRST + 53;

			// The X step goes in the low word and the Y step in the high word; for example, 100
			// and 80 give 80 * 65536 + 100 = 5242980.
			int nPack = nStepY * 65536;

			SendMessage(Handle, LVM_SETICONSPACING, 0, nStepX + nPack);
		} 

		#endregion 
	}
}
