using System;
using System.Collections;
using System.Text;
using SE.Classes.Mail;
using Xunit;

public class MailTests
{
    static MimeMessage Load(string strText)
    {
        MimeMessage oMessage = new MimeMessage();
        Assert.True(oMessage.Load(Encoding.GetEncoding("iso-8859-1").GetBytes(strText)));
        return oMessage;
    }

    [Fact]
    public void MultipartPartsDecodeQuotedPrintableAndBase64()
    {
        MimeMessage oMessage = Load(
            "Subject: =?iso-8859-1?Q?Caf=E9?= =?utf-8?B?IOKCrA==?=\n" +
            "Content-Type: multipart/mixed;\n boundary=\"b1\"\n\n" +
            "preamble\n--b1\nContent-Type: text/plain; charset=utf-8\nContent-Transfer-Encoding: quoted-printable\n\n" +
            "=C3=A9t=C3=A9 soft=\nbreak\n" +
            "--b1\nContent-Type: text/plain; charset=utf-8\nContent-Transfer-Encoding: base64\n\n4oKsIDU=\n--b1--\nepilogue\n");

        Assert.Equal("Café €", oMessage.Subject);
        ArrayList oParts = new ArrayList();
        oMessage.GetBodyPartList(oParts);
        Assert.Equal(3, oParts.Count);
        Assert.Equal("été softbreak", ((MimeBody)oParts[1]).GetText());
        Assert.Equal("€ 5", ((MimeBody)oParts[2]).GetText());
    }

    [Fact]
    public void AttachmentsAreNamedByFilenameThenNameThenIndex()
    {
        MimeMessage oMessage = Load(
            "Content-Type: multipart/mixed; boundary=x\r\n\r\n" +
            "--x\r\nContent-Type: text/plain\r\n\r\nbody\r\n" +
            "--x\r\nContent-Type: application/pdf; name=\"n.pdf\"\r\nContent-Disposition: attachment; filename=\"f.pdf\"\r\n\r\n%PDF\r\n" +
            "--x\r\nContent-Type: image/png; name=\"n.png\"\r\n\r\nPNG\r\n" +
            "--x\r\nContent-Type: application/octet-stream\r\nContent-Disposition: attachment\r\n\r\nraw\r\n--x--\r\n");

        MimeAttachments oAttachments = new MimeAttachments();
        oAttachments.FromMessage(oMessage);

        Assert.Equal(3, oAttachments.Count);
        Assert.Equal("f.pdf", oAttachments[0].Name);
        Assert.Equal("n.png", oAttachments[1].Name);
        Assert.Equal("File-3", oAttachments[2].Name);
        Assert.Equal("%PDF", Encoding.ASCII.GetString(oAttachments[0].Body.GetContent()));
    }

    [Fact]
    public void SetFieldValueEncodesWhatGetFieldValueDecodes()
    {
        MimeMessage oMessage = new MimeMessage();
        oMessage.SetSubject("Grüße aus Köln", "utf-8");
        oMessage.SetFieldValue("Content-Type", "text/plain; name=\"Übersicht.txt\"; charset=utf-8", "utf-8");
        oMessage.Setversion();

        Assert.Equal("Grüße aus Köln", oMessage.Subject);
        Assert.Equal("Übersicht.txt", oMessage.GetParameter("Content-Type", "name"));
        Assert.Equal("text/plain", oMessage.ContentType);
        Assert.Equal("1.0", oMessage.GetFieldValue(MimeConst.MimeVersion));
    }
}
