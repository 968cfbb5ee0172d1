using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SE.Controls.HtmlView
{
	/// <summary>
	/// A read-only view of a short HTML text: bold runs (&lt;b&gt;) and line breaks (&lt;br&gt;) are shown, white space collapses,
	/// other tags are dropped.
	/// </summary>
	public class HtmlView : RichTextBox
	{
		public HtmlView()
		{
			ReadOnly = true;
			BackColor = Color.White;
			BorderStyle = BorderStyle.None;
		}

		public void SetText(string sText)
		{
			Clear();
			Text = sText;
		}

		public void SetHtml(string sHtml)
		{
			Clear();
			bool bBold = false;
			foreach (string sPart in Regex.Split(sHtml, "(<[^>]*>)"))
			{
				string sTag = sPart.ToLowerInvariant();
				if (sTag == "<b>" || sTag == "</b>")
					bBold = (sTag == "<b>");
				else if (sTag.StartsWith("<br"))
					AppendText("\n");
				else if (!sTag.StartsWith("<") && sPart.Length > 0)
				{
					SelectionStart = TextLength;
					SelectionFont = new Font(Font, bBold ? FontStyle.Bold : FontStyle.Regular);
					AppendText(WebUtility.HtmlDecode(Regex.Replace(sPart, @"\s+", " ")));
				}
			}
		}
	}
}
