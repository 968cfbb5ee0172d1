/*
 * Shows a file as read-only text and lets the toolbar change its encoding, font family, size, bold
 * and wrapping. The public Open calls the base Open, then the private Open, which reads the whole
 * file with the chosen or default encoding, and then reapplies the saved font and wrap options.
 * Picking an encoding in the menu reads the same file again. Search is driven by the searcher of
 * the textSearch control. It asks this class for a start position (SearchGetPos) and for line text
 * (SearchGetLine), and it reports a match (SearchDone), which is then selected and scrolled into
 * view. Opening search turns word wrap off, so the display lines used by GetLineFromCharIndex
 * match the entries of Lines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using SE.Explorer.Classes;
using SE.Explorer.Controls;
using SE.Controls.Utilities;

namespace SE.Explorer.Tabs.View.Text
{
	public partial class ViewTextSimple : ExplorerWindowFileViewBase
	{
		/// <summary>
		/// Fills the encoding drop-down, and its selection event reopens the current file with the
		/// picked encoding.
		/// </summary>
		private EncodingMenu m_oEncodingMenu = new EncodingMenu();

		public ViewTextSimple()
		{
			InitializeComponent();

			m_oEncodingMenu.Create(toolStripViewEncoding.DropDownItems);
			m_oEncodingMenu.EncodingSelected += new EncodingMenu.EncodingSelectedHandler(EncodingMenu_EncodingSelected);
			// With DropDownList combos, setting Text selects the matching item, which fires the
			// SelectedIndexChanged handlers and rebuilds the text box font.
			toolComboFont.Text = "Lucida Console";
			toolComboSize.Text = "8";

			textSearch.Searcher.SearchGetLine += new SE.Classes.Strings.StringSearcher.SearchGetLineHandler(TextSearcher_SearchGetLine);
			textSearch.Searcher.SearchDone += new SE.Classes.Strings.StringSearcher.SearchDoneHandler(TextSearcher_SearchDone);
			textSearch.Searcher.SearchGetPos += new SE.Classes.Strings.StringSearcher.SearchGetPosHandler(TextSearcher_SearchGetPos);
		}

		private void EncodingMenu_EncodingSelected(EncodingInfo oEncoding)
		{
			// Rereads FullPath with the new encoding; font, size and wrap settings stay as they
			// are.
			this.Open(FullPath, oEncoding);
		}

		private void toolComboFont_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the family changes; the current size in points and the style are carried over.
			textBoxContent.Font = new System.Drawing.Font(toolComboFont.Text, textBoxContent.Font.SizeInPoints, textBoxContent.Font.Style, GraphicsUnit.Point);
		}

		private void toolComboSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			int nValue;
			// Text that is not a whole number leaves the font unchanged; "12" parsed invariantly
			// gives a 12 pt font of the same family and style.
			if (!int.TryParse(toolComboSize.Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out nValue)) return;

			textBoxContent.Font = new System.Drawing.Font(textBoxContent.Font.FontFamily, nValue, textBoxContent.Font.Style, GraphicsUnit.Point);
		}

		private void toolButtonBold_Click(object sender, EventArgs e)
		{
			// The whole style is replaced, so any other style flags are dropped when bold is
			// toggled.
			if (toolButtonBold.Checked) textBoxContent.Font = new System.Drawing.Font(textBoxContent.Font, FontStyle.Bold);
			else textBoxContent.Font = new System.Drawing.Font(textBoxContent.Font, FontStyle.Regular);
		}


		private void toolButtonWordWrap_Click(object sender, EventArgs e)
		{
			// Заменяем только выделение, т.к. при переключении на WordWrap происходит 
			// сброс выделенного текста
			int nStart = textBoxContent.SelectionStart;
			int nLength = textBoxContent.SelectionLength;

			textBoxContent.WordWrap = toolButtonWordWrap.Checked;

			textBoxContent.SelectionStart = nStart;
			textBoxContent.SelectionLength = nLength;
		}
		private void toolButtonSearch_Opening(object sender, EventArgs e)
		{
			// Runs whenever the search drop-down opens, forcing wrap off before line-based
			// searching starts.
			toolButtonWordWrap.Checked = false;
			toolButtonWordWrap_Click(this, null);
		}

		public override bool Open(string strFullName)
		{
			try
			{
				// Order matters: base.Open runs before the read, and OptionsLoadDefaults resets
				// font and wrap after every open; any exception yields false and leaves the status
				// text unchanged.
				base.Open(strFullName);

				this.Open(strFullName, null);
				OptionsLoadDefaults();
				toolStatusValue1.Text = strFullName;

				return true;
			}
			catch
			{
			}

			return false;
		}

		public override bool Close()
		{
			toolButtonSearch.HideDropDown();

			return true;
		}

		public override bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			// Ctrl+F opens the search box, F3 finds the next match and Shift+F3 the previous one;
			// returning true tells the caller the key was consumed.
			if (oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F)
			{
				oEventArgs.Handled = true;
				SearchText();
				return true;
			}
			if (!oEventArgs.Control && !oEventArgs.Alt && !oEventArgs.Shift && oEventArgs.KeyCode == Keys.F3)
			{
				oEventArgs.Handled = true;
				SearchText(true);
				return true;
			}
			if (!oEventArgs.Control && !oEventArgs.Alt && oEventArgs.Shift && oEventArgs.KeyCode == Keys.F3)
			{
				oEventArgs.Handled = true;
				SearchText(false);
				return true;
			}

			return false;
		}

		public override bool SetFocus()
		{
			textBoxContent.Focus();
			return true;
		}

		public override bool OptionsLoad(SE.Classes.Options oOptionsRoot)
		{
			base.OptionsLoad(oOptionsRoot);

			OptionsLoadDefaults();
			return true;
		}

		public override bool OptionsLoadDefaults()
		{
			// Font.Style must equal Bold exactly, so a bold italic font leaves the button
			// unchecked; the size is truncated, so 8.25 pt shows as "8".
			textBoxContent.Font = Options.Main.TextViewFont;

			try
			{
				toolComboFont.Text = textBoxContent.Font.Name;
				toolComboSize.Text = ((int)textBoxContent.Font.SizeInPoints).ToString(NumberFormatInfo.InvariantInfo);
				toolButtonBold.Checked = textBoxContent.Font.Style == FontStyle.Bold ? true : false;

				toolButtonWordWrap.Checked = Options.Main.TextViewWordWrap;
				textBoxContent.WordWrap = toolButtonWordWrap.Checked;
			}
			catch { }

			return true;
		}

		private void Open(string strFullName, EncodingInfo oInfo)
		{
			// A missing file returns silently and keeps the text already shown.
			if (!File.Exists(strFullName)) return;

			Encoding oEncoding = null;
			string strEncoding = "";

			if (oInfo != null)
			{
				oEncoding = oInfo.GetEncoding();
				strEncoding = " " + oInfo.DisplayName + ". " + oInfo.Name;
			}

			// Without an EncodingInfo, or when it gives no encoding, Encoding.Default is used and
			// the label reads "Encoding : Default Encoding".
			if (oEncoding == null)
			{
				oEncoding = Encoding.Default;
				strEncoding = " Default Encoding";
			}

			toolStripViewEncoding.Text = "Encoding :" + strEncoding;
			textBoxContent.Text = File.ReadAllText(strFullName, oEncoding);
			textBoxContent.Select(0, 0);
			textBoxContent.Focus();
		}

		private string ProcessText(string strText)
		{
			if (strText == null || strText.Length < 1) return "";

			char[] chrText = strText.ToCharArray();
			bool bModified = false;

			for (int i = 0; i < strText.Length; i++)
			{
				char chrChar = chrText[i];

				// Symbol Void is not allowed
				if (chrChar == '\0')
				{
					chrText[i] = '.';
					bModified = true;
				}
			}

			if (bModified)
			{
				StringBuilder oSB = new StringBuilder(chrText.Length);
				oSB.Append(chrText);
				return oSB.ToString();
			}

			return strText;
		}


		protected void SearchText()
		{
			// Seeds the search box with the current selection before opening it.
			textSearch.SearchText = textBoxContent.SelectedText;
			toolButtonSearch.ShowDropDown();
			toolButtonWordWrap.Checked = false;
			toolButtonWordWrap_Click(this, null);
		}
		protected void SearchText(bool bForward)
		{
			// With an empty search text, the search box is opened instead of searching.
			if (textSearch.SearchText.Length > 0)
			{
				textSearch.FindText(bForward);
				return;
			}

			SearchText();
		}

		private void TextSearcher_SearchDone(int nLine, int nStart, int nLength)
		{
			try
			{
				// Clamps the match to the line; for a 10-character line with nStart 8 and nLength
				// 5, nLength becomes 2. The line start offset then turns the column into an
				// absolute index.
				if (nLine < 0) return;
				if (nLine >= textBoxContent.Lines.Length) return;

				// make them valid
				if (nStart < 0) nStart = 0;
				if (nStart > textBoxContent.Lines[nLine].Length) nStart = textBoxContent.Lines[nLine].Length;
				if (nLength < 0) nLength = 0;
				if (nStart + nLength > textBoxContent.Lines[nLine].Length) nLength = Math.Max(0, textBoxContent.Lines[nLine].Length - nStart);

				int nOffset = textBoxContent.GetFirstCharIndexFromLine(nLine);

				textBoxContent.SelectionStart = nOffset + nStart;
				textBoxContent.SelectionLength = nLength;
				textBoxContent.ScrollToCaret();
			}
			catch { }
		}
		private bool TextSearcher_SearchGetPos(bool bForward, ref int nLine, ref int nChar)
		{
			// The column may equal the line length, meaning the end of the line; a false result
			// means there is no valid start.
			if (textBoxContent.Lines == null || textBoxContent.Lines.Length < 1) return false;

			nLine = GetCurrentLine(bForward);
			nChar = GetCurrentChar(bForward);

			if (nLine < 0 || nLine >= textBoxContent.Lines.Length) return false;
			if (nChar < 0 || nChar >= textBoxContent.Lines[nLine].Length + 1) return false;

			return true;
		}
		private bool TextSearcher_SearchGetLine(int nLine, int nChar, bool bForward, ref string strLine)
		{
			if (textBoxContent.Lines == null || textBoxContent.Lines.Length < 1) return false;

			if (nLine < 0 || nLine >= textBoxContent.Lines.Length) return false;
			string strLineCurrent = textBoxContent.Lines[nLine];

			// A column below -1 asks for the whole line.
			if (nChar < -1)
			{
				// Search in whole line
				strLine = strLineCurrent;
				return true;
			}
			else if (nChar < 0 || nChar > strLineCurrent.Length)
			{
				// Out of line
				return false;
			}

			// For "abcdef" with nChar 2, forward gives "cdef" and backward gives "ab".
			if (bForward) strLine = strLineCurrent.Substring(nChar, strLineCurrent.Length - nChar);
			else strLine = strLineCurrent.Substring(0, nChar);

			return true;
		}

		private int GetCurrentLine(bool bForward)
		{
			try
			{
				int nOffset = textBoxContent.SelectionStart;
				// Going forward starts after the selection, so a found match is not found again.
				if (bForward) nOffset += textBoxContent.SelectionLength;

				int nLine = GetLineFromCharIndex(nOffset);
				if (nLine < 0) return 0;

				return nLine;
			}
			catch { }

			return 0;
		}
		private int GetLineFromCharIndex(int nOffset)
		{
			// The line breaks before the offset; with word wrap off a line of Lines is a display
			// line. (Mono's TextBox.GetLineFromCharIndex counts lines from 1.)
			int nLine = 0;
			string strText = textBoxContent.Text;
			for (int i = 0; i < nOffset && i < strText.Length; i++)
				if (strText[i] == '\n') nLine++;
			return nLine;
		}

		private int GetCurrentChar(bool bForward)
		{
			try
			{
				int nOffset = textBoxContent.SelectionStart;
				if (bForward) nOffset += textBoxContent.SelectionLength;

				int nLine = GetLineFromCharIndex(nOffset);
				if (nLine < 0) return 0;

				int nLineOffset = this.textBoxContent.GetFirstCharIndexFromLine(nLine);
				// Column is the offset minus the start of its line, kept at or above zero.
				return Math.Max(0, nOffset - nLineOffset);
			}
			catch { }

			return 0;
		}
	}
}
