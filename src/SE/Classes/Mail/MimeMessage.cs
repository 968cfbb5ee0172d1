/*
 * Adds typed access to common message headers on top of MimeBody, reading and writing them by
 * field name through GetFieldValue and SetFieldValue.
 */
using System;
using System.Globalization;

namespace SE.Classes.Mail
{
    public class MimeMessage : MimeBody
    {
        public string From { get { return GetFieldValue("From"); } }
        public string To { get { return GetFieldValue("To"); } }
        public string CC { get { return GetFieldValue("CC"); } } 
        public string BCC { get { return GetFieldValue("BCC"); } }
        public string Subject { get { return GetFieldValue("Subject"); } }
        public string Date { get { return GetFieldValue("Date"); } }

        public void SetFrom(string from, string charset)
        {
            SetFieldValue("From", from, charset);
        }

        public void SetTo(string to, string charset)
        {
            SetFieldValue("To", to, charset);
        }

        public void SetCC(string cc, string charset)
        {
            SetFieldValue("CC", cc, charset);
        }

        public void SetBCC(string bcc, string charset)
        {
            SetFieldValue("BCC", bcc, charset);
        }

        public void SetSubject(string subject, string charset)
        {
            SetFieldValue("Subject", subject, charset);
        }

        public void SetDate(string date, string charset)
        {
            SetFieldValue("Date", date, charset);
        }

        public void SetDate()
        {
            string date = DateTime.Now.ToString("r", DateTimeFormatInfo.InvariantInfo);
            // The "r" pattern prints local time with a literal GMT label, since a DateTime isn't
            // converted to UTC. Replacing GMT with the zzz offset stripped of its colon (+05:30
            // becomes +0530) labels that local time correctly.
            date = date.Replace("GMT", DateTime.Now.ToString("zzz", DateTimeFormatInfo.InvariantInfo).Replace(":", ""));
            SetFieldValue("Date", date, null);
        }

        /// <summary>
        /// Sets the field named by MimeConst.MimeVersion to 1.0, with no charset.
        /// </summary>
        public void Setversion()
        {
            SetFieldValue(MimeConst.MimeVersion, "1.0", null);
        }
    }
}
