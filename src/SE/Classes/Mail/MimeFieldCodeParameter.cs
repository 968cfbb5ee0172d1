/*
 * Configures MimeFieldCodeBase for parameter-style values: fold points are semicolons, folding is
 * automatic, and parentheses, angle brackets and double quotes are delimiters.
 */
namespace SE.Classes.Mail
{
    public class MimeFieldCodeParameter : MimeFieldCodeBase
    {
        protected override char[] GetFoldChars()
        {
            return new char[] { ';' };
        }

        protected override bool IsAutoFold()
        {
            return true;
        }

        protected override bool IsNeedDelimeter()
        {
            return true;
        }

        protected override char[] GetDelimeterChars()
        {
            return new char[] { '(', ')', '<', '>', '"' };
        }
    }
}
