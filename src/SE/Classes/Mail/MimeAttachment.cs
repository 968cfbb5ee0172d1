/*
 * Wraps a MIME body part accepted as an attachment, giving it a display name and a selection flag
 * that starts true.
 */
namespace SE.Classes.Mail
{
    public class MimeAttachment
    {
        public bool Selected { get { return m_bSelected; } set { m_bSelected = value; } }
        public string Name { get { return m_strName; } }
        public MimeBody Body { get { return m_oBody; } }

        public bool FromBody(MimeBody oBody, int nAttachmentIndex)
        {
            if (null == oBody)
                return false;

            if (!oBody.IsAttachment)
                return false;

            m_oBody = oBody;

            // The name falls back from Filename to Name and then to a 1-based label, so index 2
            // gives File-3 and a negative index gives Attached File.
            string sName = oBody.Filename;
            if (null == sName || sName.Length < 1)
                sName = oBody.Name;
            if (null == sName || sName.Length < 1)
            {
                if (nAttachmentIndex >= 0)
                    sName = "File-" + (nAttachmentIndex + 1).ToString();
                else
                    sName = "Attached File";
            }

            m_strName = sName;

            return true;
        }

        private bool m_bSelected = true;
        private string m_strName = "";
        private MimeBody m_oBody = null;
    }
}
