namespace SE.Classes.Mail
{
    /// <summary>
    /// Names and values of the MIME header fields the mail classes read and write.
    /// </summary>
    public class MimeConst
    {
        public const string MimeVersion = "MIME-Version";
        public const string ContentType = "Content-Type";
        public const string ContentTransferEncoding = "Content-Transfer-Encoding";
        public const string ContentDisposition = "Content-Disposition";

        public const string Base64 = "base64";
        public const string QuotedPrintable = "quoted-printable";
        public const string Attachment = "attachment";
        public const string MultiPart = "multipart/";
    }
}
