/*
 * One MIME entity: its header fields and its body (RFC 2045/2046). Load reads a message or part:
 * the header lines up to the first empty line (folded lines joined), then the body; a multipart
 * body is split at its boundary lines into child parts, each loaded the same way. The body is kept
 * as it came; GetContent undoes the transfer encoding (base64, quoted-printable, else as is) and
 * GetText also the charset. Header values are read decoded and written encoded through a field
 * coder: parameter fields (Content-*) fold at ';' and keep their delimiters plain.
 * Bytes and text are mapped one to one through ISO-8859-1 while parsing, so 8-bit bodies survive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SE.Classes.Mail
{
    public class MimeBody
    {
        private static readonly Encoding s_oRaw = Encoding.GetEncoding("iso-8859-1");

        private List<string[]> m_oFields = new List<string[]>();
        private string m_strContent = "";
        private List<MimeBody> m_oParts = new List<MimeBody>();

        public string ContentType
        {
            get
            {
                string strType = GetMainValue(MimeConst.ContentType).ToLowerInvariant();
                return strType.Length > 0 ? strType : "text/plain";
            }
        }

        public bool IsMultiPart
        {
            get { return ContentType.StartsWith(MimeConst.MultiPart, StringComparison.Ordinal); }
        }

        public bool IsText
        {
            get { return ContentType.StartsWith("text/", StringComparison.Ordinal); }
        }

        public bool IsAttachment
        {
            get
            {
                if (IsMultiPart) return false;
                return string.Compare(GetMainValue(MimeConst.ContentDisposition), MimeConst.Attachment, true) == 0
                    || Filename.Length > 0 || Name.Length > 0;
            }
        }

        public string Filename
        {
            get { return GetParameter(MimeConst.ContentDisposition, "filename"); }
        }

        public string Name
        {
            get { return GetParameter(MimeConst.ContentType, "name"); }
        }

        public string Charset
        {
            get { return GetParameter(MimeConst.ContentType, "charset"); }
        }

        public List<MimeBody> Parts
        {
            get { return m_oParts; }
        }

        public bool LoadFromFile(string strFilePath)
        {
            try
            {
                return Load(File.ReadAllBytes(strFilePath));
            }
            catch {}
            return false;
        }

        public bool Load(byte[] arrData)
        {
            if (null == arrData) return false;

            m_oFields.Clear();
            m_oParts.Clear();

            string strData = s_oRaw.GetString(arrData);
            int nBody = strData.IndexOf("\n\n", StringComparison.Ordinal);
            int nBodyCRLF = strData.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string strHeader;
            if (nBodyCRLF >= 0 && (nBody < 0 || nBodyCRLF < nBody))
            {
                strHeader = strData.Substring(0, nBodyCRLF);
                m_strContent = strData.Substring(nBodyCRLF + 4);
            }
            else if (nBody >= 0)
            {
                strHeader = strData.Substring(0, nBody);
                m_strContent = strData.Substring(nBody + 2);
            }
            else
            {
                strHeader = strData;
                m_strContent = "";
            }

            foreach (string strLine in strHeader.Replace("\r\n", "\n").Split('\n'))
            {
                if ((strLine.StartsWith(" ") || strLine.StartsWith("\t")) && m_oFields.Count > 0)
                {
                    m_oFields[m_oFields.Count - 1][1] += " " + strLine.Trim();
                    continue;
                }

                int nColon = strLine.IndexOf(':');
                if (nColon > 0)
                    m_oFields.Add(new string[] { strLine.Substring(0, nColon).Trim(), strLine.Substring(nColon + 1).Trim() });
            }

            if (IsMultiPart) LoadParts();

            return m_oFields.Count > 0;
        }

        public string GetFieldValue(string strName)
        {
            string[] arrField = FindField(strName);
            if (null == arrField) return "";
            return GetCoder(strName).Decode(ToText(arrField[1]));
        }

        public void SetFieldValue(string strName, string strValue, string strCharset)
        {
            string strEncoded = GetCoder(strName).Encode(strValue, strCharset);
            string[] arrField = FindField(strName);
            if (null == arrField) m_oFields.Add(new string[] { strName, strEncoded });
            else arrField[1] = strEncoded;
        }

        /// <summary>
        /// Adds this body and every part below it, depth first.
        /// </summary>
        public void GetBodyPartList(ArrayList oList)
        {
            oList.Add(this);
            foreach (MimeBody oPart in m_oParts) oPart.GetBodyPartList(oList);
        }

        public byte[] GetContent()
        {
            string strEncoding = GetMainValue(MimeConst.ContentTransferEncoding).ToLowerInvariant();
            if (strEncoding == MimeConst.Base64)
            {
                StringBuilder oClean = new StringBuilder();
                foreach (char c in m_strContent)
                    if (!char.IsWhiteSpace(c)) oClean.Append(c);
                return Convert.FromBase64String(oClean.ToString());
            }
            if (strEncoding == MimeConst.QuotedPrintable) return DecodeQuotedPrintable(m_strContent);

            return s_oRaw.GetBytes(m_strContent);
        }

        public string GetText()
        {
            return GetEncoding(Charset).GetString(GetContent());
        }

        public bool WriteToFile(string strFilePath)
        {
            try
            {
                File.WriteAllBytes(strFilePath, GetContent());
                return true;
            }
            catch {}
            return false;
        }

        /// <summary>
        /// The value of a field without its parameters, e.g. "text/plain" of
        /// "text/plain; charset=utf-8".
        /// </summary>
        public string GetMainValue(string strField)
        {
            return SplitParameters(GetFieldValue(strField))[0].Trim();
        }

        public string GetParameter(string strField, string strParameter)
        {
            List<string> oParameters = SplitParameters(GetFieldValue(strField));
            for (int i = 1; i < oParameters.Count; i++)
            {
                int nEqual = oParameters[i].IndexOf('=');
                if (nEqual < 0 || string.Compare(oParameters[i].Substring(0, nEqual).Trim(), strParameter, true) != 0)
                    continue;

                return oParameters[i].Substring(nEqual + 1).Trim().Trim('"');
            }
            return "";
        }

        public static Encoding GetEncoding(string strCharset)
        {
            try
            {
                if (null != strCharset && strCharset.Length > 0) return Encoding.GetEncoding(strCharset);
            }
            catch {}
            return Encoding.UTF8;
        }

        public static byte[] DecodeQuotedPrintable(string strText)
        {
            MemoryStream oResult = new MemoryStream();
            for (int i = 0; i < strText.Length; i++)
            {
                if (strText[i] != '=')
                {
                    oResult.WriteByte((byte)strText[i]);
                    continue;
                }

                // "=" at a line end is a soft line break; "=XX" is one byte.
                if (i + 1 < strText.Length && strText[i + 1] == '\n') { i += 1; continue; }
                if (i + 2 < strText.Length && strText[i + 1] == '\r' && strText[i + 2] == '\n') { i += 2; continue; }

                int nByte;
                if (i + 2 < strText.Length && int.TryParse(strText.Substring(i + 1, 2),
                    System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out nByte))
                {
                    oResult.WriteByte((byte)nByte);
                    i += 2;
                }
                else
                    oResult.WriteByte((byte)'=');
            }
            return oResult.ToArray();
        }

        private void LoadParts()
        {
            string strBoundary = GetParameter(MimeConst.ContentType, "boundary");
            if (strBoundary.Length < 1) return;

            string strDelimiter = "--" + strBoundary;
            string[] arrLines = m_strContent.Split('\n');
            StringBuilder oPart = null;

            foreach (string strLineRaw in arrLines)
            {
                string strLine = strLineRaw.TrimEnd('\r');
                if (strLine == strDelimiter || strLine == strDelimiter + "--")
                {
                    if (null != oPart)
                    {
                        // The line break before a boundary belongs to the boundary.
                        string strText = oPart.ToString();
                        if (strText.EndsWith("\r\n")) strText = strText.Substring(0, strText.Length - 2);
                        else if (strText.EndsWith("\n")) strText = strText.Substring(0, strText.Length - 1);

                        MimeBody oBody = new MimeBody();
                        if (oBody.Load(s_oRaw.GetBytes(strText))) m_oParts.Add(oBody);
                    }

                    if (strLine != strDelimiter) break;
                    oPart = new StringBuilder();
                    continue;
                }

                if (null != oPart) oPart.Append(strLineRaw).Append('\n');
            }
        }

        private string[] FindField(string strName)
        {
            foreach (string[] arrField in m_oFields)
                if (string.Compare(arrField[0], strName, true) == 0) return arrField;
            return null;
        }

        private static MimeFieldCodeBase GetCoder(string strName)
        {
            if (strName.StartsWith("Content-", StringComparison.OrdinalIgnoreCase)) return new MimeFieldCodeParameter();
            return new MimeFieldCodeBase();
        }

        /// <summary>
        /// Header bytes outside ASCII are read as UTF-8 where they form it.
        /// </summary>
        private static string ToText(string strRaw)
        {
            byte[] arrBytes = s_oRaw.GetBytes(strRaw);
            try
            {
                return new UTF8Encoding(false, true).GetString(arrBytes);
            }
            catch {}
            return strRaw;
        }

        private static List<string> SplitParameters(string strValue)
        {
            List<string> oResult = new List<string>();
            StringBuilder oCurrent = new StringBuilder();
            bool bQuoted = false;

            foreach (char c in strValue)
            {
                if (c == '"') bQuoted = !bQuoted;
                if (c == ';' && !bQuoted)
                {
                    oResult.Add(oCurrent.ToString());
                    oCurrent.Length = 0;
                    continue;
                }
                oCurrent.Append(c);
            }
            oResult.Add(oCurrent.ToString());
            return oResult;
        }
    }
}
