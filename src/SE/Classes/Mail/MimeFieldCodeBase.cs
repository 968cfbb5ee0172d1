/*
 * Encodes and decodes the value of one header field (RFC 2047). Decode turns every encoded word
 * (=?charset?B?...?= or =?charset?Q?...?=) back into text; blanks between two encoded words are
 * dropped. Encode writes each stretch of text that holds a non-ASCII character as one base64
 * encoded word in the given charset; where the field needs delimiters, the delimiter characters
 * stay plain and split the stretches, and an auto-folding field is folded after its fold
 * characters once a line passes 76 characters. Derived classes set these rules per field kind.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace SE.Classes.Mail
{
    public class MimeFieldCodeBase
    {
        private const int c_nMaxLine = 76;

        private static readonly Regex s_oEncodedWord = new Regex(
            @"=\?([^?\s]+)\?([BbQq])\?([^?\s]*)\?=(\s+(?==\?[^?\s]+\?[BbQq]\?))?");

        public string Decode(string strField)
        {
            if (null == strField) return "";

            return s_oEncodedWord.Replace(strField, delegate(Match oMatch)
            {
                try
                {
                    Encoding oEncoding = MimeBody.GetEncoding(oMatch.Groups[1].Value);
                    string strText = oMatch.Groups[3].Value;
                    if (oMatch.Groups[2].Value.ToUpperInvariant() == "B")
                        return oEncoding.GetString(Convert.FromBase64String(strText));

                    return oEncoding.GetString(MimeBody.DecodeQuotedPrintable(strText.Replace('_', ' ')));
                }
                catch
                {
                    return oMatch.Value;
                }
            });
        }

        public string Encode(string strValue, string strCharset)
        {
            if (null == strValue) return "";
            if (null == strCharset || strCharset.Length < 1) strCharset = "utf-8";

            char[] arrDelimeters = IsNeedDelimeter() ? GetDelimeterChars() : new char[0];
            Encoding oEncoding = MimeBody.GetEncoding(strCharset);
            StringBuilder oResult = new StringBuilder();

            int nStart = 0;
            while (nStart <= strValue.Length)
            {
                int nEnd = strValue.IndexOfAny(arrDelimeters, nStart);
                if (nEnd < 0) nEnd = strValue.Length;

                string strPart = strValue.Substring(nStart, nEnd - nStart);
                if (IsAscii(strPart))
                    oResult.Append(strPart);
                else
                {
                    string strTrimmed = strPart.Trim();
                    int nLead = strPart.IndexOf(strTrimmed, StringComparison.Ordinal);
                    oResult.Append(strPart.Substring(0, nLead));
                    oResult.Append("=?" + strCharset + "?B?" + Convert.ToBase64String(oEncoding.GetBytes(strTrimmed)) + "?=");
                    oResult.Append(strPart.Substring(nLead + strTrimmed.Length));
                }

                if (nEnd < strValue.Length) oResult.Append(strValue[nEnd]);
                nStart = nEnd + 1;
            }

            return IsAutoFold() ? Fold(oResult.ToString()) : oResult.ToString();
        }

        protected virtual char[] GetFoldChars()
        {
            return new char[] { ' ' };
        }

        protected virtual bool IsAutoFold()
        {
            return false;
        }

        protected virtual bool IsNeedDelimeter()
        {
            return false;
        }

        protected virtual char[] GetDelimeterChars()
        {
            return new char[0];
        }

        private string Fold(string strValue)
        {
            char[] arrFold = GetFoldChars();
            StringBuilder oResult = new StringBuilder();
            int nLineStart = 0;
            int nLastFold = -1;

            for (int i = 0; i < strValue.Length; i++)
            {
                if (Array.IndexOf(arrFold, strValue[i]) >= 0) nLastFold = i;

                if (i - nLineStart >= c_nMaxLine && nLastFold > nLineStart)
                {
                    oResult.Append(strValue, nLineStart, nLastFold + 1 - nLineStart);
                    oResult.Append("\r\n\t");
                    nLineStart = nLastFold + 1;
                    while (nLineStart < strValue.Length && strValue[nLineStart] == ' ') nLineStart++;
                }
            }

            oResult.Append(strValue.Substring(Math.Min(nLineStart, strValue.Length)));
            return oResult.ToString();
        }

        private static bool IsAscii(string strText)
        {
            for (int i = 0; i < strText.Length; i++)
                if (strText[i] > 127) return false;
            return true;
        }
    }
}
