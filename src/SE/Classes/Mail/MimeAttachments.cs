/*
 * Rebuilds the list from a message's body parts, keeping each part that MimeAttachment.FromBody
 * accepts.
 */
using System.Collections;
using System.Collections.Generic;

namespace SE.Classes.Mail
{
    public class MimeAttachments : List<MimeAttachment>
    {
        public void FromMessage(MimeMessage oMessage)
        {
            // The list is cleared first, so a null message leaves it empty and a failure leaves
            // only the parts added so far.
            Clear();
            if (null == oMessage)
                return;

            try
            {
                System.Collections.ArrayList oMimeBodyList = new System.Collections.ArrayList();
                oMessage.GetBodyPartList(oMimeBodyList);

                if (null != oMimeBodyList && oMimeBodyList.Count > 0)
                {
                    for (int n = 0; n < oMimeBodyList.Count; n++)
                    {
                        try
                        {
                            MimeBody oMimeBody = oMimeBodyList[n] as MimeBody;
                            MimeAttachment oMimeAttachment = new MimeAttachment();
                            // Passing Count numbers unnamed attachments by accepted parts only, so
                            // rejected parts leave no gaps in File-1, File-2 and so on.
                            if (oMimeAttachment.FromBody(oMimeBody, Count))
                                Add(oMimeAttachment);
                        }
                        catch {}
                    }
                }
            }
            catch {}
        }
    }
}
