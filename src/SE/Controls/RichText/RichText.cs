/*
 * Shows a rich text box under a formatting toolbar and loads files into it, picking a loader from
 * an explicit type code or from the file extension. The toolbar and the box stay in step both
 * ways: SelectionChanged copies the selection's font, alignment and bullets into the toolbar, and
 * the toolbar handlers build new Font objects and write them back to the selection. XML and C#
 * loaders split the text into tokens with one regex and color them with small state machines. For
 * C#, the keyword table is kept in m_oHighlight so that RequestHighlight from the box can recolor
 * a substring later. Other document formats go through an imported RTF converter into a temporary
 * file, which is deleted by the next conversion, Close or Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace SE.Controls.RichText
{
	/// <summary>
	/// SE.Controls.RichText.RichText
	/// </summary>
	public class RichText : System.Windows.Forms.UserControl
	{
		private SE.Controls.Strips.ToolStripCustom toolStripFont;
		private RichTextBox richTextBox1;
		private System.Windows.Forms.ToolStripComboBox toolComboFont;
		private System.Windows.Forms.ToolStripComboBox toolComboSize;
		private System.Windows.Forms.ToolStripButton toolButtonBold;
		private System.Windows.Forms.ToolStripButton toolButtonItalic;
		private System.Windows.Forms.ToolStripButton toolButtonUnderline;
		private System.Windows.Forms.ToolStripButton toolButtonFont;
		private System.Windows.Forms.ToolStripSeparator toolSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolSeparator2;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ToolStripButton toolButtonAlignLeft;
		private System.Windows.Forms.ToolStripButton toolButtonAlignCenter;
		private System.Windows.Forms.ToolStripButton toolButtonAlignRight;
		private System.Windows.Forms.ToolStripSeparator toolSeparator3;
		private System.Windows.Forms.ToolStripButton toolButtonBullets;

		// Text types:
		public const int c_nTypeUnknown  = 0;
		/// <summary>
		/// These codes are what FromFile accepts as nType, and the loaders store one of them in
		/// m_nType. Zero tells FromFile to detect the type from the extension.
		/// </summary>
		public const int c_nTypeText     = 1;
		public const int c_nTypeRtf      = 2;
		public const int c_nTypeXml      = 3;
		public const int c_nTypeCs       = 4;
		public const int c_nTypeDocument = 5;

		/// <summary>
		/// Both events are raised with null EventArgs, so handlers must not read e.
		/// </summary>
		public event System.EventHandler BeforeOpenFile = null;
		public event System.EventHandler AfterOpenFile = null;
		public event SE.Controls.RichText.RichText.ProgressEventHandler OpeningFile = null;

		public delegate void ProgressEventHandler(double dPercents);

		private int Type
		{
			get { return m_nType; }
		}

		/// <summary>
		/// Each loader sets this on success and resets it to c_nTypeUnknown on failure.
		/// RequestHighlight recolors text only while it equals c_nTypeCs.
		/// </summary>
		private int m_nType = c_nTypeUnknown;

		// Syntax highlight
		private HighlightTypes m_oHighlight = null;

		// Temporary file path used when a document is opened and converted to RTF
		private string m_sTempFilePath = "";

		private System.ComponentModel.IContainer components = null;

		public bool ReadOnly
		{
            get { return richTextBox1.ReadOnly; }
            set { richTextBox1.ReadOnly = value; }
        }       

		public bool ToolBarFontVisible
		{
            get { return toolStripFont.Visible; }
            set { toolStripFont.Visible = value; }
        }        
        
		/// <summary>
		/// The setter colors both the inner box and the control itself, but the getter reads only
		/// the box.
		/// </summary>
		public Color BackColor
		{
			get{ return richTextBox1.BackColor; }
			set{ richTextBox1.BackColor = value; base.BackColor = value;}
		}

		/// <summary>
		/// Gives callers the inner box directly. Formatting they apply through it reaches the
		/// toolbar only when the box raises SelectionChanged.
		/// </summary>
		public RichTextBox RichTextBox
        {
			get{ return richTextBox1; }
		}

		public RichText()
        {
			InitializeComponent();
		}

		/// <summary>
		/// EnumerateFonts selects family index 0 first, so a family already exists when the size
		/// index is set. Index 2 of the size list is "10". Each index change raises its combo's
		/// handler, which applies the value to the current selection.
		/// </summary>
		private void RichText_Load(object sender, System.EventArgs e)
		{
			EnumerateFonts();
			toolComboSize.SelectedIndex = 2;
		}

		/// <summary>
		/// SelectionFont is null when the selection spans more than one font, and then the toolbar
		/// is left as it was. SetSelectedFont can change the font combo's index, which runs its
		/// handler and writes the same family back onto the selection.
		/// </summary>
		private void richTextBox1_SelectionChanged(object sender, System.EventArgs e)
		{
			if(null == richTextBox1.SelectionFont)
				return;
			SetSelectedFont(richTextBox1.SelectionFont);
			SetSelectedAlignment(richTextBox1.SelectionAlignment);
			SetSelectedBullets(richTextBox1.SelectionBullet);
		}

		/// <summary>
		/// nPosition and nLength must lie within the box's Text, because the C# overload takes a
		/// Substring of it. The table used is whatever FromFileCs last stored.
		/// </summary>
		private void richTextBox1_RequestHighlight(int nPosition, int nLength)
		{
			if(c_nTypeCs == m_nType)
				HighlightKeywordsCs(nPosition, nLength, m_oHighlight);
		}

		/// <summary>
		/// With a mixed-font selection, the whole font is rebuilt from the toolbar: family, size
		/// and the B/I/U toggles. Otherwise only the family is replaced, and size, style, unit and
		/// character set are kept.
		/// </summary>
		private void toolComboFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(null == richTextBox1.SelectionFont)
			{
				richTextBox1.SelectionFont = GetSelectedFont();
				return;
			}
			FontFamily oFamily = GetSelectedFontFamily();
			if(null == oFamily)
				return;
			richTextBox1.SelectionFont = new Font(
				oFamily,
				richTextBox1.SelectionFont.Size,
				richTextBox1.SelectionFont.Style,
				richTextBox1.SelectionFont.Unit,
				richTextBox1.SelectionFont.GdiCharSet,
				richTextBox1.SelectionFont.GdiVerticalFont
				);
		}

		/// <summary>
		/// A negative size means the combo text did not parse as a number, and the change is
		/// ignored. The unit is forced to points because the toolbar shows sizes in points, as
		/// written by SetSelectedFont.
		/// </summary>
		private void toolComboSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(null == richTextBox1.SelectionFont)
			{
				richTextBox1.SelectionFont = GetSelectedFont();
				return;
			}
			float fSize = GetSelectedFontSize();
			if(fSize < 0)
				return;
			richTextBox1.SelectionFont = new Font(
				richTextBox1.SelectionFont.FontFamily,
				fSize,
				richTextBox1.SelectionFont.Style,
				GraphicsUnit.Point,
				richTextBox1.SelectionFont.GdiCharSet,
				richTextBox1.SelectionFont.GdiVerticalFont
				);
		}

		/// <summary>
		/// Typing a size does not change SelectedIndex, so Enter runs the size handler to apply the
		/// typed text.
		/// </summary>
		private void toolComboSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode != Keys.Return)
				return;
			toolComboSize_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// CheckOnClick flips Checked before Click is raised, so Checked already holds the new
		/// state. Only the bold bit changes. For example, Italic|Underline with bold checked
		/// becomes Bold|Italic|Underline.
		/// </summary>
		private void toolButtonBold_Click(object sender, System.EventArgs e)
		{
			if(null == richTextBox1.SelectionFont)
			{
				richTextBox1.SelectionFont = GetSelectedFont();
				return;
			}
			FontStyle style = richTextBox1.SelectionFont.Style;
			if(toolButtonBold.Checked)
				style |= FontStyle.Bold;
			else
				style &= (~FontStyle.Bold);
			richTextBox1.SelectionFont = new Font(
				richTextBox1.SelectionFont.FontFamily,
				richTextBox1.SelectionFont.Size,
				style,
				richTextBox1.SelectionFont.Unit,
				richTextBox1.SelectionFont.GdiCharSet,
				richTextBox1.SelectionFont.GdiVerticalFont
				);
		}

		/// <summary>
		/// Same pattern as bold, acting only on the italic bit.
		/// </summary>
		private void toolButtonItalic_Click(object sender, System.EventArgs e)
		{
			if(null == richTextBox1.SelectionFont)
			{
				richTextBox1.SelectionFont = GetSelectedFont();
				return;
			}
			FontStyle style = richTextBox1.SelectionFont.Style;
			if(toolButtonItalic.Checked)
				style |= FontStyle.Italic;
			else
				style &= (~FontStyle.Italic);
			richTextBox1.SelectionFont = new Font(
				richTextBox1.SelectionFont.FontFamily,
				richTextBox1.SelectionFont.Size,
				style,
				richTextBox1.SelectionFont.Unit,
				richTextBox1.SelectionFont.GdiCharSet,
				richTextBox1.SelectionFont.GdiVerticalFont
				);
		}

		/// <summary>
		/// Same pattern as bold, acting only on the underline bit.
		/// </summary>
		private void toolButtonUnderline_Click(object sender, System.EventArgs e)
		{
			if(null == richTextBox1.SelectionFont)
			{
				richTextBox1.SelectionFont = GetSelectedFont();
				return;
			}
			FontStyle style = richTextBox1.SelectionFont.Style;
			if(toolButtonUnderline.Checked)
				style |= FontStyle.Underline;
			else
				style &= (~FontStyle.Underline);
			richTextBox1.SelectionFont = new Font(
				richTextBox1.SelectionFont.FontFamily,
				richTextBox1.SelectionFont.Size,
				style,
				richTextBox1.SelectionFont.Unit,
				richTextBox1.SelectionFont.GdiCharSet,
				richTextBox1.SelectionFont.GdiVerticalFont
				);
		}

		/// <summary>
		/// The dialog is seeded from the toolbar, not from the selection. After OK, the font is
		/// rebuilt from the toolbar state, so only family, point size and bold, italic and
		/// underline carry over. With no text selected, only the toolbar changes.
		/// </summary>
		private void toolButtonFont_Click(object sender, System.EventArgs e)
		{
			fontDialog1.Font = GetSelectedFont();
			if(DialogResult.OK != fontDialog1.ShowDialog())
				return;
			SetSelectedFont(fontDialog1.Font);
			if(richTextBox1.SelectionLength < 1)
				return;
			richTextBox1.SelectionFont = GetSelectedFont();
		}

		/// <summary>
		/// The three alignment buttons act as a radio group. Clicking a checked button unchecks it,
		/// and GetSelectedAlignment then falls back to Left. For example, clicking Center while it
		/// is checked leaves no button checked and applies Left.
		/// </summary>
		private void toolButtonAlignLeft_Click(object sender, System.EventArgs e)
		{
			toolButtonAlignCenter.Checked = false;
			toolButtonAlignRight.Checked = false;
			richTextBox1.SelectionAlignment = GetSelectedAlignment();
		}

		private void toolButtonAlignCenter_Click(object sender, System.EventArgs e)
		{
			toolButtonAlignLeft.Checked = false;
			toolButtonAlignRight.Checked = false;
			richTextBox1.SelectionAlignment = GetSelectedAlignment();
		}

		private void toolButtonAlignRight_Click(object sender, System.EventArgs e)
		{
			toolButtonAlignLeft.Checked = false;
			toolButtonAlignCenter.Checked = false;
			richTextBox1.SelectionAlignment = GetSelectedAlignment();
		}

		/// <summary>
		/// CheckOnClick has already flipped the button, so its new state is applied to the
		/// selection.
		/// </summary>
		private void toolButtonBullets_Click(object sender, System.EventArgs e)
		{
			richTextBox1.SelectionBullet = GetSelectedBullets();
		}

		#region Public functions
		/// <summary>
		/// If detection still gives c_nTypeUnknown, no events are raised. For any other code,
		/// BeforeOpenFile fires and m_oHighlight is cleared before loading, even if the load then
		/// fails or the code matches no loader. AfterOpenFile fires only on success.
		/// </summary>
		public bool FromFile(string strFullName, int nType)
		{
			if(c_nTypeUnknown == nType)
				nType = GetTypeByExtension(strFullName);
			if(c_nTypeUnknown == nType)
				return false;
			OnBeforeOpenFile();
			bool bResult = false;
			if(c_nTypeRtf == nType)
				bResult = FromFileRtf(strFullName);
			else if(c_nTypeXml == nType)
				bResult = FromFileXml(strFullName);
			else if(c_nTypeCs == nType)
				bResult = FromFileCs(strFullName);
			else if(c_nTypeDocument == nType)
				bResult = FromFileDocument(strFullName);
			else if(c_nTypeText == nType)
				bResult = FromFileText(strFullName, true);
			if(bResult)
				OnAfterOpenFile();
			return bResult;
		}

		/// <summary>
		/// Only the conversion temp file is removed; the box contents stay.
		/// </summary>
		public void Close()
        {
			DeleteTempFile();
        }
        #endregion

		/// <summary>
		/// The order of checks matters. IsFormatText accepts any existing file under 10,000,000
		/// bytes, so it must come last. For example, "Notes.RTF" lowers to "notes.rtf" and is typed
		/// RTF before the text check is reached.
		/// </summary>
		private int GetTypeByExtension(string strFullName)
		{
			string strFullNameLow = strFullName.ToLower();
			if(IsFormatXml(strFullNameLow))
				return c_nTypeXml;
			if(IsFormatCs(strFullNameLow))
				return c_nTypeCs;
			if(IsFormatRtf(strFullNameLow))
				return c_nTypeRtf;
			if(IsFormatDocument(strFullNameLow))
				return c_nTypeDocument;
			if(IsFormatText(strFullNameLow))
				return c_nTypeText;
			return c_nTypeUnknown;
		}

		/// <summary>
		/// Subscribers run first, then the C# keyword table is dropped. Until FromFileCs builds a
		/// new one, highlight requests pass null and do nothing.
		/// </summary>
		private void OnBeforeOpenFile()
		{
			if(null != BeforeOpenFile)
				BeforeOpenFile(this, null);
			m_oHighlight = null;
		}

		private void OnAfterOpenFile()
		{
			if(null != AfterOpenFile)
				AfterOpenFile(this, null);
		}

		/// <summary>
		/// Passes a percentage to OpeningFile subscribers, if there are any.
		/// </summary>
		private void OnOpeningFile(double dPercent)
        {
			if(null != OpeningFile)
				OpeningFile(dPercent);
		}
		
		/// <summary>
		/// Resets font, foreground and background of all text to the box defaults, which also
		/// removes any RTF formatting. The caller's selection is saved first because Select moves
		/// it.
		/// </summary>
		private void ClearHighlight()
		{
			int nSelectionStart = richTextBox1.SelectionStart;
			int nSelectionLength = richTextBox1.SelectionLength;
			richTextBox1.Select(0, richTextBox1.Text.Length);
			richTextBox1.SelectionFont = richTextBox1.Font;
			richTextBox1.SelectionBackColor = richTextBox1.BackColor;
			richTextBox1.SelectionColor = richTextBox1.ForeColor;
			if(nSelectionStart >= 0)
				richTextBox1.Select(nSelectionStart, nSelectionLength);
		}

		#region Font, size, style, align, bullets
		/// <summary>
		/// Lists families available to a Graphics of this control. Each item is wrapped in
		/// FontInfo, whose ToString gives the name shown in the combo.
		/// </summary>
		private void EnumerateFonts()
		{
			toolComboFont.Items.Clear();
			FontFamily[] arrFamilies;
			using(Graphics oGraphics = this.CreateGraphics())
				arrFamilies = FontFamily.GetFamilies(oGraphics);
			if(null == arrFamilies || arrFamilies.Length < 1)
				return;
			for(int i = 0; i < arrFamilies.Length; i++)
				toolComboFont.Items.Add(new FontInfo(arrFamilies[i]));
			if(toolComboFont.Items.Count > 0)
				toolComboFont.SelectedIndex = 0;
		}

		/// <summary>
		/// Every item is a FontInfo added by EnumerateFonts, so the cast yields a value whenever an
		/// index is selected.
		/// </summary>
		private FontFamily GetSelectedFontFamily()
		{
			if(toolComboFont.SelectedIndex < 0)
				return null;
			return (toolComboFont.SelectedItem as FontInfo).Family;
		}

		/// <summary>
		/// The invariant culture means "10.5" parses the same in every locale and matches the text
		/// SetSelectedFont writes. Returns -1 when the text is not a number.
		/// </summary>
		private float GetSelectedFontSize()
		{
			string strSize = toolComboSize.Text;
			float fSize = 0f;
			if(!float.TryParse(strSize, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out fSize))
				return -1f;
			return fSize;
		}

		private FontStyle GetSelectedFontStyle()
		{
			FontStyle style = FontStyle.Regular;
			if(toolButtonBold.Checked)
				style |= FontStyle.Bold;
			if(toolButtonItalic.Checked)
				style |= FontStyle.Italic;
			if(toolButtonUnderline.Checked)
				style |= FontStyle.Underline;
			return style;
		}

		/// <summary>
		/// Checks run left, then center, then right, and Left is returned when no button is
		/// checked.
		/// </summary>
		private HorizontalAlignment GetSelectedAlignment()
		{
			if(toolButtonAlignLeft.Checked)
				return HorizontalAlignment.Left;
			if(toolButtonAlignCenter.Checked)
				return HorizontalAlignment.Center;
			if(toolButtonAlignRight.Checked)
				return HorizontalAlignment.Right;
			return HorizontalAlignment.Left;
		}

		private bool GetSelectedBullets()
		{
			return toolButtonBullets.Checked;
		}		

		/// <summary>
		/// Returns null when no family is selected or the size text does not parse; callers assign
		/// the result to SelectionFont as it is.
		/// </summary>
		private Font GetSelectedFont()
		{
			FontFamily family = GetSelectedFontFamily();
			float fSize = GetSelectedFontSize();
			FontStyle style = GetSelectedFontStyle();
			if(null == family || fSize < 0)
				return null;
			return new Font(family, fSize, style, GraphicsUnit.Point);
		}

		/// <summary>
		/// Matches the family by name with a linear scan; if none matches, the combo keeps its
		/// current item. SizeInPoints lets fonts in other units still show a point size.
		/// </summary>
		private void SetSelectedFont(Font oFont)
		{
			for (int i = 0; i < toolComboFont.Items.Count; i++)
			{
				if((toolComboFont.Items[i] as FontInfo).Family.Name == oFont.FontFamily.Name)
				{
					toolComboFont.SelectedIndex = i;
					break;
				}					
			}
			toolComboSize.Text = oFont.SizeInPoints.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
			toolButtonBold.Checked = oFont.Bold;
			toolButtonItalic.Checked = oFont.Italic;
			toolButtonUnderline.Checked = oFont.Underline;
		}

		/// <summary>
		/// At most one button ends up checked, and none for a value other than these three.
		/// </summary>
		private void SetSelectedAlignment(HorizontalAlignment eAlignment)
		{
			toolButtonAlignLeft.Checked = (HorizontalAlignment.Left == eAlignment);
			toolButtonAlignCenter.Checked = (HorizontalAlignment.Center == eAlignment);
			toolButtonAlignRight.Checked = (HorizontalAlignment.Right == eAlignment);
		}

		private void SetSelectedBullets(bool bBullets)
		{
			toolButtonBullets.Checked = bBullets;
		}
		#endregion

		#region Text
		/// <summary>
		/// Any existing file shorter than 10,000,000 bytes counts as text, whatever its extension.
		/// For example, a 2 KB file named "readme" is loaded as text.
		/// </summary>
		private bool IsFormatText(string strFullNameLow)
		{
			if(strFullNameLow.EndsWith(".txt"))
				return true;
			FileInfo fi = new FileInfo(strFullNameLow);
			if(fi.Exists && fi.Length < 10000000)
				return true;
			return false;
		}

		/// <summary>
		/// The reader takes its encoding from a byte-order mark if there is one, and otherwise uses
		/// Encoding.Default. With bRefreshAfterLoad false, the box is left inside BeginUpdate and
		/// m_nType is not set, so the caller (FromFileCs) must finish both.
		/// </summary>
		private bool FromFileText(string strFullName, bool bRefreshAfterLoad)
		{
			try
			{
				StreamReader sr = new StreamReader(strFullName, Encoding.Default, true);
				richTextBox1.BeginUpdate();
				richTextBox1.Text = sr.ReadToEnd();
				sr.Close();
				if(bRefreshAfterLoad)
				{
					ClearHighlight();					
					richTextBox1.EndUpdate(true);
					m_nType = c_nTypeText;
				}
				return true;
			}
			catch{}
			richTextBox1.Lines = new string[]{};
			m_nType = c_nTypeUnknown;
			return false;
		}

		private void HighlightKeywordsText(HighlightTypes oHighlights)
		{
			int nSelectionStart = richTextBox1.SelectionStart;
			int nSelectionLength = richTextBox1.SelectionLength;

			ClearHighlight();
			HighlightKeywordsText(richTextBox1.Text, oHighlights);

			if(nSelectionStart >= 0)
				richTextBox1.Select(nSelectionStart, nSelectionLength);
		}

		/// <summary>
		/// CalcTypes gives each token the index of the first HighlightType containing it, or -1.
		/// Only matched tokens are restyled, with a null Font or Transparent color meaning that
		/// attribute is left as it is.
		/// </summary>
		private void HighlightKeywordsText(string strLine, HighlightTypes oHighlights)
		{
			if(strLine == null || strLine.Length < 1 || oHighlights == null || oHighlights.Count < 1)
				return;
			TextPositions oPositions = FindWordsInString(strLine);
			oPositions.CalcTypes(oHighlights);

			// Colorize keywords that were found
			for(int i = 0; i < oPositions.Count; i++)
			{
				int nType = oPositions[i].Type;
				if(nType < 0)
					continue;
				richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
				if(null != oHighlights[nType].Font)
					richTextBox1.SelectionFont = oHighlights[nType].Font;
				if(Color.Transparent != oHighlights[nType].ColorFore)
					richTextBox1.SelectionColor = oHighlights[nType].ColorFore;
				if(Color.Transparent != oHighlights[nType].ColorBack)
					richTextBox1.SelectionBackColor = oHighlights[nType].ColorBack;
			}
		}

		/// <summary>
		/// Tokens are runs of word characters, or a single character other than an ASCII letter,
		/// digit, underscore, space, form feed, tab or vertical tab. Line breaks therefore come
		/// through as their own tokens. For example, "a = \"x\";\n" gives a, =, ", x, ", ; and \n.
		/// </summary>
		private TextPositions FindWordsInString(string strLine)
		{
			TextPositions oRes = new TextPositions();
			Regex rx = new Regex(@"\w+|[^A-Za-z0-9_ \f\t\v]", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			for(Match mx = rx.Match(strLine); mx.Success; mx = mx.NextMatch())
			{
				TextPosition ost = new TextPosition();
				ost.Create(mx.Value, mx.Index, mx.Length);
				oRes.Add(ost);
			}
			return oRes;
		}
		#endregion

		#region Xml
		/// <summary>
		/// Recognized XML formats are matched by extension only; the content is not inspected.
		/// </summary>
		private bool IsFormatXml(string strFullNameLow)
        {
			if(	strFullNameLow.EndsWith(".xml") ||
				strFullNameLow.EndsWith(".xsl") ||
				strFullNameLow.EndsWith(".xslt") ||
				strFullNameLow.EndsWith(".xsd") ||
				strFullNameLow.EndsWith(".wsdl") ||
				strFullNameLow.EndsWith(".config") ||
				strFullNameLow.EndsWith(".options") ||
				strFullNameLow.EndsWith(".resx") ||
				strFullNameLow.EndsWith(".csproj") ||
				strFullNameLow.EndsWith(".vcproj") ||
				strFullNameLow.EndsWith(".vbproj") ||
				strFullNameLow.EndsWith(".vsproj") 
				)
				return true;
			return false;
		}

		/// <summary>
		/// The text is loaded without reindenting and colored inside one BeginUpdate/EndUpdate
		/// pair. On any exception, the update is ended, the box is emptied and the type reset.
		/// </summary>
		private bool FromFileXml(string strFullName)
		{
			try
			{
				richTextBox1.BeginUpdate();
				richTextBox1.Text = ReadIndentedXml(strFullName, false);
				HighlightKeywordsXml();
				richTextBox1.EndUpdate(true);
				m_nType = c_nTypeXml;
				return true;
			}
			catch{}
			richTextBox1.EndUpdate(true);
			richTextBox1.Lines = new string[]{};
			m_nType = c_nTypeUnknown;
			return false;
		}

		/// <summary>
		/// With bIndent false, the raw text is returned. Otherwise tabs are stripped, the text is
		/// parsed with a null XmlResolver so external resources are not fetched, and it is
		/// rewritten indented. Any exception reaches the caller.
		/// </summary>
		private string ReadIndentedXml(string strFullName, bool bIndent)
        {
			try
			{
				StreamReader sr = new StreamReader(strFullName);
				string strXml = sr.ReadToEnd();
				sr.Close();
				if(!bIndent)
					return strXml;

				strXml = strXml.Replace("\t", "");
				
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(strXml);

				StringBuilder stringBuilder = new StringBuilder();
				StringWriter stringWriter = new StringWriter(stringBuilder);
				XmlTextWriter r = new XmlTextWriter(stringWriter);
				r.Formatting = Formatting.Indented;
				doc.WriteTo(r);
				r.Close();
				stringWriter.Close();
				return stringBuilder.ToString();
			}
			catch{ throw; }
			return "";
		}

		/// <summary>
		/// Restores the caller's selection, because the coloring below moves it on every token.
		/// </summary>
		private void HighlightKeywordsXml()
		{
			int nSelectionStart = richTextBox1.SelectionStart;
			int nSelectionLength = richTextBox1.SelectionLength;

			ClearHighlight();
			HighlightKeywordsXml(richTextBox1.Text);

			if(nSelectionStart >= 0)
				richTextBox1.Select(nSelectionStart, nSelectionLength);
		}

		/// <summary>
		/// Walks the tokens with three flags: inside a tag, inside a quoted value, inside a
		/// comment. Here nCommentStart is a character position, not a token index. For example,
		/// &lt;a href="x"&gt;t&lt;/a&gt; gives: &lt; blue; a brown; href brown, then red when = is
		/// reached; = blue; quote marks black; x blue; &gt; blue; t black; &lt;, / and &gt; blue; a
		/// brown.
		/// </summary>
		private void HighlightKeywordsXml(string strLine)
		{
			if(strLine == null || strLine.Length < 1)
				return;
			TextPositions oPositions = FindWordsInString(strLine);

			// Colorize keywords that were found
			int i = 0;
			bool bInTag = false;
			bool bInQuotes = false;
			bool bInComment = false;
			int nCommentStart = -1;
			while(i >= 0 && i < oPositions.Count)
			{
				if(bInTag)
				{
					// Quote marks are checked before < and >, so those characters inside a quoted
					// value do not end the tag.
					if(oPositions[i].Text == "\"")
					{
						richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
						richTextBox1.SelectionColor = Color.Black;
						bInQuotes = !bInQuotes;
						i++;
						continue;
					}

					if(bInQuotes)
					{
						richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
						richTextBox1.SelectionColor = Color.Blue;
						i++;
						continue;
					}
				}

				if(!bInTag && !bInComment && oPositions[i].Text == "<")
				{
					// The "!" and two "-" characters are separate tokens, so a comment opens on
					// four consecutive tokens. i moves onto the second dash, and that dash is then
					// skipped as comment content.
					if(i+3 < oPositions.Count &&
						oPositions[i+1].Text == "!" && 
						oPositions[i+2].Text == "-" && 
						oPositions[i+3].Text == "-"
						)
					{
						nCommentStart = oPositions[i].Position;
						bInComment = true;
						i += 3;
					}
					else
					{
						richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
						richTextBox1.SelectionColor = Color.Blue;
						bInTag = true;
						i++;
					}
					continue;
				}
				if(oPositions[i].Text == ">")
				{
					// Only a > preceded by two dash tokens closes a comment. The whole span from
					// its < through this > is then colored green at once.
					if(bInComment && i-2 >= 0 &&
						oPositions[i-1].Text == "-" && oPositions[i-2].Text == "-")
					{
						int nCommentEnd = oPositions[i].Position + oPositions[i].Length;
						richTextBox1.Select(nCommentStart, nCommentEnd-nCommentStart);
						richTextBox1.SelectionColor = Color.Green;
						bInComment = false;
						i++;
					}
					else
					{
						richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
						richTextBox1.SelectionColor = Color.Blue;
						bInTag = false;
						i++;
					}
					continue;
				}
				if(bInComment)
				{
					i++;
					continue;
				}

				if(!bInTag)
				{
					richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
					richTextBox1.SelectionColor = Color.Black;
					i++;
					continue;
				}

				if(oPositions[i].Text == "/")
				{
					richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
					richTextBox1.SelectionColor = Color.Blue;
					i++;
					continue;
				}
				if(oPositions[i].Text == "=")
				{
					// The token just before = is taken as the attribute name and recolored red
					// over its earlier brown.
					if(i > 0)
					{
						richTextBox1.Select(oPositions[i-1].Position, oPositions[i-1].Length);
						richTextBox1.SelectionColor = Color.Red;
					}
					richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
					richTextBox1.SelectionColor = Color.Blue;
					i++;
					continue;
				}

				richTextBox1.Select(oPositions[i].Position, oPositions[i].Length);
				richTextBox1.SelectionColor = Color.Brown;
				i++;
			}
		}
		#endregion

		#region Cs
		private bool IsFormatCs(string strFullNameLow)
		{
			if(strFullNameLow.EndsWith(".cs"))
				return true;
			return false;
		}

		/// <summary>
		/// FromFileText leaves the box in update mode. The keyword table is built and kept in
		/// m_oHighlight for later RequestHighlight calls, then the whole text is colored and the
		/// update ended.
		/// </summary>
		private bool FromFileCs(string strFullName)
		{
			if(!FromFileText(strFullName, false))
				return false;
			m_oHighlight = CreateHighlightsCs();
			HighlightKeywordsCs(m_oHighlight);
			richTextBox1.EndUpdate(true);
			m_nType = c_nTypeCs;
			return true;
		}

		/// <summary>
		/// Resets all formatting before coloring, then restores the caller's selection.
		/// </summary>
		private void HighlightKeywordsCs(HighlightTypes oHighlights)
		{
			int nSelectionStart = richTextBox1.SelectionStart;
			int nSelectionLength = richTextBox1.SelectionLength;

			ClearHighlight();
			HighlightKeywordsCs(richTextBox1.Text, oHighlights, 0);

			if(nSelectionStart >= 0)
				richTextBox1.Select(nSelectionStart, nSelectionLength);
		}

		/// <summary>
		/// Here nCommentStart is a token index, and nPositionOffset maps positions in strLine to
		/// positions in the full text. Three slashes start a gray span and two slashes a green one;
		/// both run up to and including the next \n token. A span is colored only once its closing
		/// token is reached. For example, "// x\n" selects from the first / through the \n and
		/// colors it green.
		/// </summary>
		private void HighlightKeywordsCs(string strLine, HighlightTypes oHighlights, int nPositionOffset)
		{
			if(strLine == null || strLine.Length < 1 || oHighlights == null || oHighlights.Count < 1)
				return;
			TextPositions oPositions = FindWordsInString(strLine);

			// Colorize keywords that were found
			int i = 0;
			int nCommentStart = -1;
			bool bCommentMulti = false;
			bool bCommentSingle = false;
			bool bRegion = false;
			bool bInQuote = false;
			while(i >= 0 && i < oPositions.Count)
			{
				// Single line comment or documentation comment
				if(bRegion || bCommentSingle)
				{
					if(oPositions[i].Text == "\n")
					{
						int nStart   = oPositions[nCommentStart].Position;
						int nEnd     = oPositions[i].Position + oPositions[i].Length;
						richTextBox1.Select(nPositionOffset + nStart, nEnd - nStart);
						if(bRegion)
							richTextBox1.SelectionColor = Color.Gray;
						else if(bCommentSingle)
							richTextBox1.SelectionColor = Color.Green;
						bRegion = false;
						bCommentSingle = false;
					}
					i++;
					continue;
				}

				// Multiline comment
				if(bCommentMulti)
				{
					// A / whose previous token is * closes the block comment, which is colored
					// green from its opening /.
					if(oPositions[i].Text == "/" && i-1 >= 0 && oPositions[i-1].Text == "*")
					{
						int nStart   = oPositions[nCommentStart].Position;
						int nEnd     = oPositions[i].Position + oPositions[i].Length;
						richTextBox1.Select(nPositionOffset + nStart, nEnd - nStart);
						richTextBox1.SelectionColor = Color.Green;
						bCommentMulti = false;
					}
					i++;
					continue;
				}

				// Special symbols
				if(oPositions[i].Text == "\"")
				{
					if(!bInQuote)
					{
						nCommentStart = i;
						bInQuote = true;
						i++;
						continue;
					}
					int nStart   = oPositions[nCommentStart].Position;
					int nEnd     = oPositions[i].Position + oPositions[i].Length;
					richTextBox1.Select(nPositionOffset + nStart, nEnd - nStart);
					richTextBox1.SelectionColor = Color.Brown;
					bInQuote = false;
					i++;
					continue;
				}
				if(bInQuote)
				{
					i++;
					continue;
				}
				if(oPositions[i].Text == "/")
				{
					if(i+1 < oPositions.Count && oPositions[i+1].Text == "/")
					{
						if(i+2 < oPositions.Count && oPositions[i+2].Text == "/")
						{
							nCommentStart = i;
							bRegion = true;
							i += 3;
							continue;
						}
						nCommentStart = i;
						bCommentSingle = true;
						i += 2;
						continue;
					}
					if(i+1 < oPositions.Count && oPositions[i+1].Text == "*")
					{
						nCommentStart = i;
						bCommentMulti = true;
						i += 2;
						continue;
					}
				}

				// Keyword
				int nType = oHighlights.Find(oPositions[i].Text);
				if(nType >= 0)
				{
					richTextBox1.Select(nPositionOffset+oPositions[i].Position, oPositions[i].Length);
					if(null != oHighlights[nType].Font)
						richTextBox1.SelectionFont = oHighlights[nType].Font;
					if(Color.Transparent != oHighlights[nType].ColorFore)
						richTextBox1.SelectionColor = oHighlights[nType].ColorFore;
					if(Color.Transparent != oHighlights[nType].ColorBack)
						richTextBox1.SelectionBackColor = oHighlights[nType].ColorBack;
				}

				i++;
			}
		}

		/// <summary>
		/// Recolors one range without clearing it first, so earlier colors in it stay unless
		/// overwritten. The comment and string state starts fresh at nPosition.
		/// </summary>
		private void HighlightKeywordsCs(int nPosition, int nLength, HighlightTypes oHighlights)
		{
			string strLine = richTextBox1.Text.Substring(nPosition, nLength);
			HighlightKeywordsCs(strLine, oHighlights, nPosition);
		}

		/// <summary>
		/// Builds one HighlightType: keywords in blue, with a null Font and Transparent background
		/// so those are left unchanged. "#" is listed on its own because the tokenizer splits
		/// "#region" into "#" and "region".
		/// </summary>
		private HighlightTypes CreateHighlightsCs()
		{
			HighlightTypes oRes = new HighlightTypes();
			string[] arrCsKeywords = new string[]
                {
                    "abstract",
                    "event",
                    "new",
                    "struct",
                    "as",
                    "explicit",
                    "null",
                    "switch",
                    "base",
                    "extern",
                    "object",
                    "this",
                    "bool",
                    "false",
                    "operator",
                    "throw",
                    "break",
                    "finally",
                    "out",
                    "true",
                    "byte",
                    "fixed",
                    "override",
                    "try",
                    "case",
                    "float",
                    "params",
                    "typeof",
                    "catch",
                    "for",
                    "private",
                    "uint",
                    "char",
                    "foreach",
                    "protected",
                    "ulong",
                    "checked",
                    "goto",
                    "public",
                    "unchecked",
                    "class",
                    "if",
                    "readonly",
                    "unsafe",
                    "const",
                    "implicit",
                    "ref",
                    "ushort",
                    "continue",
                    "in",
                    "return",
                    "using",
                    "decimal",
                    "int",
                    "sbyte",
                    "virtual",
                    "default",
                    "interface",
                    "sealed",
                    "volatile",
                    "delegate",
                    "internal",
                    "short",
                    "void",
                    "do",
                    "is",
                    "sizeof",
                    "while",
                    "double",
                    "lock",
                    "stackalloc",
                    "else",
                    "long",
                    "static",
                    "enum",
                    "namespace",
                    "string",
                    "get",
                    "partial",
                    "set",
                    "value",
                    "where",
                    "yield",
                    "region",
                    "endregion",
                    "#"
                };
			HighlightType oType = new HighlightType();
			oType.AddRange(arrCsKeywords);
			// Find relies on BinarySearch, which gives correct results only on a sorted list, so
			// words added later need another Sort.
			oType.Sort();
			oType.ColorFore = Color.Blue;
			oRes.Add(oType);
			return oRes;
		}
		#endregion

		#region Rtf
		private bool IsFormatRtf(string strFullNameLow)
        {
			if(strFullNameLow.EndsWith(".rtf"))
				return true;
			return false;
        }

		/// <summary>
		/// LoadFile with only a path reads the file as RTF and throws when it is not valid RTF. The
		/// catch then empties the box and resets the type.
		/// </summary>
		private bool FromFileRtf(string strFullName)
		{
			try
			{
				richTextBox1.LoadFile(strFullName);
				m_nType = c_nTypeRtf;
				return true;
			}
			catch{}
			richTextBox1.Lines = new string[]{};
			m_nType = c_nTypeUnknown;
			return false;
		}
		#endregion

		#region Word, Excel
		/// <summary>
		/// Used by FromFileDocument to decide whether to try FromFileDoc before converting.
		/// </summary>
		private bool IsFormatDoc(string strFullNameLow)
        {
			if(	strFullNameLow.EndsWith(".doc") ||
				strFullNameLow.EndsWith(".xls") ||
				strFullNameLow.EndsWith(".ppt"))
				return true;
			return false;
        }

		private bool FromFileDoc(string strFullName)
        {
			return false;
        }

		// Any document whose extension is in the list of extensions
		// that can be converted to RTF
		private bool IsFormatDocument(string sFullNameLow)
		{
			if(	sFullNameLow.EndsWith(".doc") ||
				sFullNameLow.EndsWith(".xls") ||
				sFullNameLow.EndsWith(".ppt"))
				return true;
			// The extension is searched for as a substring of the list returned by the converter,
			// ignoring case. The length check matters because an empty string is found at index 0
			// of any string, so files without an extension would otherwise all match.
			string sExtensions = SE.Imports.ExplorerCore.Main.DocGetExtensions();
			string sExtension = Path.GetExtension(sFullNameLow);
			if(sExtension.Length > 0 && sExtensions.IndexOf(sExtension, StringComparison.InvariantCultureIgnoreCase) >= 0)
				return true;
			return false;
		}

		// Convert any document, whose extension is in the list of extensions supported,
		// to RTF format, and then load it to the text area
		private bool FromFileDocument(string sFullName)
		{
			// For .doc, .xls and .ppt, FromFileDoc is tried first. If it returns false, the file
			// falls through to the RTF conversion path.
			try
			{
				// Try to import the document as Word
				if(IsFormatDoc(sFullName.ToLower()))
				{
					if(FromFileDoc(sFullName))
					{
						m_nType = c_nTypeDocument;
						return true;
					}
				}
				// Any earlier temp file is removed before a new one is made. GetTempFileName
				// creates an empty file and returns its path, and the converter writes the RTF
				// into it. On success, the file stays while its content is shown.
				DeleteTempFile();
				m_sTempFilePath = Path.GetTempFileName();
				if(!SE.Imports.ExplorerCore.Main.DocConvertToRTF(sFullName, m_sTempFilePath))
				{
					DeleteTempFile();
					return false;
				}
				if(!FromFileRtf(m_sTempFilePath))
				{
					DeleteTempFile();
					return false;
				}
				m_nType = c_nTypeDocument;
				return true;
			}
			catch{}
			return false;
		}

		// Delete the temp file, if it was created by this object for conversion purposes
		private void DeleteTempFile()
		{
			// An empty path means no temp file is held. Delete errors are swallowed, and the path
			// is cleared in every case, so a failed delete is not retried.
			try
			{
				if(m_sTempFilePath.Length < 1)
					return;
				if(File.Exists(m_sTempFilePath))
					File.Delete(m_sTempFilePath);
			}
			catch{}
			m_sTempFilePath = "";
		}
		
		#endregion

		/// <summary>
		/// Besides the designer components, disposing removes any conversion temp file still on
		/// disk.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && null != components)
			{
				components.Dispose();
			}
			if(disposing)
				DeleteTempFile();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: creates the toolbar items, wires every handler used above, and fills the
		/// size list from 8 to 96. The box is added before the toolbar, so the toolbar docks to the
		/// top first and the box's Fill docking takes the rest.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RichText));
			this.toolStripFont = new SE.Controls.Strips.ToolStripCustom();
			this.toolComboFont = new System.Windows.Forms.ToolStripComboBox();
			this.toolComboSize = new System.Windows.Forms.ToolStripComboBox();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.richTextBox1 = new SE.Controls.RichText.RichTextBox();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.toolButtonFont = new System.Windows.Forms.ToolStripButton();
			this.toolButtonBold = new System.Windows.Forms.ToolStripButton();
			this.toolButtonItalic = new System.Windows.Forms.ToolStripButton();
			this.toolButtonUnderline = new System.Windows.Forms.ToolStripButton();
			this.toolButtonAlignLeft = new System.Windows.Forms.ToolStripButton();
			this.toolButtonAlignCenter = new System.Windows.Forms.ToolStripButton();
			this.toolButtonAlignRight = new System.Windows.Forms.ToolStripButton();
			this.toolButtonBullets = new System.Windows.Forms.ToolStripButton();
			this.toolStripFont.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripFont
			// 
			this.toolStripFont.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripFont.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolComboFont,
            this.toolComboSize,
            this.toolButtonFont,
            this.toolSeparator1,
            this.toolButtonBold,
            this.toolButtonItalic,
            this.toolButtonUnderline,
            this.toolSeparator2,
            this.toolButtonAlignLeft,
            this.toolButtonAlignCenter,
            this.toolButtonAlignRight,
            this.toolSeparator3,
            this.toolButtonBullets});
			this.toolStripFont.Location = new System.Drawing.Point(0, 0);
			this.toolStripFont.Name = "toolStripFont";
			this.toolStripFont.Padding = new System.Windows.Forms.Padding(0);
			this.toolStripFont.Size = new System.Drawing.Size(500, 25);
			this.toolStripFont.TabIndex = 1;
			this.toolStripFont.Text = "toolStrip1";
			// 
			// toolComboFont
			// 
			this.toolComboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolComboFont.Name = "toolComboFont";
			this.toolComboFont.Size = new System.Drawing.Size(121, 25);
			this.toolComboFont.SelectedIndexChanged += new System.EventHandler(this.toolComboFont_SelectedIndexChanged);
			// 
			// toolComboSize
			// 
			this.toolComboSize.AutoSize = false;
			this.toolComboSize.DropDownWidth = 50;
			this.toolComboSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72",
            "96"});
			this.toolComboSize.Name = "toolComboSize";
			this.toolComboSize.Size = new System.Drawing.Size(50, 21);
			this.toolComboSize.SelectedIndexChanged += new System.EventHandler(this.toolComboSize_SelectedIndexChanged);
			this.toolComboSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolComboSize_KeyDown);
			// 
			// toolSeparator1
			// 
			this.toolSeparator1.Name = "toolSeparator1";
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolSeparator2
			// 
			this.toolSeparator2.Name = "toolSeparator2";
			this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolSeparator3
			// 
			this.toolSeparator3.Name = "toolSeparator3";
			this.toolSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// richTextBox1
			// 
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.HideSelection = false;
			this.richTextBox1.Location = new System.Drawing.Point(0, 25);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(500, 208);
			this.richTextBox1.TabIndex = 2;
			this.richTextBox1.Text = "";
			this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
			this.richTextBox1.RequestHighlight += new SE.Controls.RichText.RichTextBox.HightlightHandler(this.richTextBox1_RequestHighlight);
			// 
			// toolButtonFont
			// 
			this.toolButtonFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonFont.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonFont.Image")));
			this.toolButtonFont.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonFont.Name = "toolButtonFont";
			this.toolButtonFont.Size = new System.Drawing.Size(45, 22);
			this.toolButtonFont.Text = "Font...";
			this.toolButtonFont.Click += new System.EventHandler(this.toolButtonFont_Click);
			// 
			// toolButtonBold
			// 
			this.toolButtonBold.CheckOnClick = true;
			this.toolButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonBold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolButtonBold.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonBold.Image")));
			this.toolButtonBold.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonBold.Name = "toolButtonBold";
			this.toolButtonBold.Size = new System.Drawing.Size(23, 22);
			this.toolButtonBold.Text = "B";
			this.toolButtonBold.Click += new System.EventHandler(this.toolButtonBold_Click);
			// 
			// toolButtonItalic
			// 
			this.toolButtonItalic.CheckOnClick = true;
			this.toolButtonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonItalic.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
			this.toolButtonItalic.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonItalic.Image")));
			this.toolButtonItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonItalic.Name = "toolButtonItalic";
			this.toolButtonItalic.Size = new System.Drawing.Size(23, 22);
			this.toolButtonItalic.Text = "I";
			this.toolButtonItalic.Click += new System.EventHandler(this.toolButtonItalic_Click);
			// 
			// toolButtonUnderline
			// 
			this.toolButtonUnderline.CheckOnClick = true;
			this.toolButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolButtonUnderline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.toolButtonUnderline.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonUnderline.Image")));
			this.toolButtonUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonUnderline.Name = "toolButtonUnderline";
			this.toolButtonUnderline.Size = new System.Drawing.Size(23, 22);
			this.toolButtonUnderline.Text = "U";
			this.toolButtonUnderline.Click += new System.EventHandler(this.toolButtonUnderline_Click);
			// 
			// toolButtonAlignLeft
			// 
			this.toolButtonAlignLeft.CheckOnClick = true;
			this.toolButtonAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonAlignLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolButtonAlignLeft.Image = global::SE.Controls.Properties.Resources.AlignLeft;
			this.toolButtonAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonAlignLeft.Name = "toolButtonAlignLeft";
			this.toolButtonAlignLeft.Size = new System.Drawing.Size(23, 22);
			this.toolButtonAlignLeft.Text = "B";
			this.toolButtonAlignLeft.Click += new System.EventHandler(this.toolButtonAlignLeft_Click);
			// 
			// toolButtonAlignCenter
			// 
			this.toolButtonAlignCenter.CheckOnClick = true;
			this.toolButtonAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonAlignCenter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolButtonAlignCenter.Image = global::SE.Controls.Properties.Resources.AlignCenter;
			this.toolButtonAlignCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonAlignCenter.Name = "toolButtonAlignCenter";
			this.toolButtonAlignCenter.Size = new System.Drawing.Size(23, 22);
			this.toolButtonAlignCenter.Text = "B";
			this.toolButtonAlignCenter.Click += new System.EventHandler(this.toolButtonAlignCenter_Click);
			// 
			// toolButtonAlignRight
			// 
			this.toolButtonAlignRight.CheckOnClick = true;
			this.toolButtonAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonAlignRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolButtonAlignRight.Image = global::SE.Controls.Properties.Resources.AlignRight;
			this.toolButtonAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonAlignRight.Name = "toolButtonAlignRight";
			this.toolButtonAlignRight.Size = new System.Drawing.Size(23, 22);
			this.toolButtonAlignRight.Text = "B";
			this.toolButtonAlignRight.Click += new System.EventHandler(this.toolButtonAlignRight_Click);
			// 
			// toolButtonBullets
			// 
			this.toolButtonBullets.CheckOnClick = true;
			this.toolButtonBullets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonBullets.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolButtonBullets.Image = global::SE.Controls.Properties.Resources.Bullets;
			this.toolButtonBullets.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolButtonBullets.Name = "toolButtonBullets";
			this.toolButtonBullets.Size = new System.Drawing.Size(23, 22);
			this.toolButtonBullets.Text = "B";
			this.toolButtonBullets.Click += new System.EventHandler(this.toolButtonBullets_Click);
			// 
			// RichText
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.toolStripFont);
			this.Name = "RichText";
			this.Size = new System.Drawing.Size(500, 233);
			this.Load += new System.EventHandler(this.RichText_Load);
			this.toolStripFont.ResumeLayout(false);
			this.toolStripFont.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Store font family information
		/// </summary>
		public class FontInfo
        {
			/// <summary>
			/// The parameterless constructor leaves Family null, and ToString then returns an empty
			/// string.
			/// </summary>
			public FontInfo(){}
			public FontInfo(FontFamily oFamily)
            {
				m_oFamily = oFamily;
            }

			/// <summary>
			/// The font combo displays this text, and it is also the name SetSelectedFont compares
			/// against.
			/// </summary>
			public override string ToString()
            {
				if(null == m_oFamily)
					return "";
				return m_oFamily.Name;
            }

			private FontFamily m_oFamily = null;
			public FontFamily Family
            {
				get{ return m_oFamily; }
				set{ m_oFamily = value; }
            }
        }

		/// <summary>
		/// Text highlight information per language type
		/// </summary>
		public class HighlightType : List<string>
        {
			public HighlightType(){}
			private Font m_oFont = null;
			public Font Font
            {
				get{ return m_oFont; }
				set{ m_oFont = value; }
            }
			/// <summary>
			/// Black by default, so a list that never sets ColorFore still recolors its matches
			/// black; only Transparent leaves the foreground alone.
			/// </summary>
			private Color m_oColorFore = Color.Black;
			public Color ColorFore
			{
				get{ return m_oColorFore; }
				set{ m_oColorFore = value; }
			}
			/// <summary>
			/// Transparent by default, which the highlighters read as leaving the background
			/// unchanged.
			/// </summary>
			private Color m_oColorBack = Color.Transparent;
			public Color ColorBack
			{
				get{ return m_oColorBack; }
				set{ m_oColorBack = value; }
			}
			/// <summary>
			/// BinarySearch returns a non-negative index when the word is present and a negative
			/// number otherwise, and it needs the list sorted with the default string comparer.
			/// </summary>
			public int Find(string strText)
            {
				return this.BinarySearch(strText);
            }
        }

		/// <summary>
		/// Collection of HighlightType
		/// </summary>
		public class HighlightTypes : List<HighlightType>
		{
			public HighlightTypes(){}
			/// <summary>
			/// Returns the index of the first list containing the word, so if a word is in several
			/// lists the earliest one decides its style. Returns -1 when no list has it.
			/// </summary>
			public int Find(string strText)
            {
				for(int i = 0; i < this.Count; i++)
				{
					if(this[i].BinarySearch(strText) < 0)
						continue;
					return i;
				}
				return -1;
            }
		}

		/// <summary>
		/// Word and its position and type
		/// </summary>
		public class TextPosition
		{
			/// <summary>
			/// Position and Length are character offsets into the string that was tokenized. A Type
			/// of -1 means no matching highlight list.
			/// </summary>
			public TextPosition(){}
			private string m_strText = "";
			private int m_nPosition = -1;
			private int m_nLength = -1;
			private int m_nType = -1;
			public string Text { get{ return m_strText; } }
			public int Position { get{ return m_nPosition; } }
			public int Length { get{ return m_nLength; } }
			public int Type
            {
				get{ return m_nType;}
				set{ m_nType = value; }
            }
			public void Create(string strText, int nPosition, int nLength)
            {
				m_strText = strText;
				m_nPosition = nPosition;
				m_nLength = nLength;
			}
			/// <summary>
			/// Looks up the type only while it is -1. Once a match is found it is not recomputed,
			/// while a word that did not match is searched again on the next call.
			/// </summary>
			public void CalcType(HighlightTypes oTypes)
            {
				if(m_nType != -1)
					return;
				m_nType = oTypes.Find(m_strText);
            }
		}

		/// <summary>
		/// List of words and their position in the source text
		/// </summary>
		public class TextPositions : List<TextPosition>
		{
			public TextPositions() {	}
			/// <summary>
			/// Gives every token its highlight-list index so callers can skip tokens whose Type is
			/// negative.
			/// </summary>
			public void CalcTypes(HighlightTypes oTypes)
            {
				for(int i = 0; i < this.Count; i++)
					this[i].CalcType(oTypes);
            }
		}
	}
}
