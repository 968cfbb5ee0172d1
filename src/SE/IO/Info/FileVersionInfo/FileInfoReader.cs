/*
 * Reads the version resource of a file (product, company, copyright, file version and the like)
 * through System.Diagnostics.FileVersionInfo into one "Version" group of a FileInformation. Empty
 * fields are left out; a file without a version resource gives an empty result.
 */
using System;

namespace SE.IO.Info.FileVersionInfo
{
    public class FileInfoReader
    {
        /// <summary>
        /// Returns null when the file cannot be read.
        /// </summary>
        public static FileInformation GetFileInfo(string sFilePath)
        {
            try
            {
                System.Diagnostics.FileVersionInfo oVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(sFilePath);

                FileInformation fi = new FileInformation();
                fi.Add("Product Name", oVersion.ProductName, "Version", false);
                fi.Add("Product Version", oVersion.ProductVersion, "Version", false);
                fi.Add("Company", oVersion.CompanyName, "Version", false);
                fi.Add("Copyright", oVersion.LegalCopyright, "Version", false);
                fi.Add("Trademarks", oVersion.LegalTrademarks, "Version", false);
                fi.Add("File Description", oVersion.FileDescription, "Version", false);
                fi.Add("File Version", oVersion.FileVersion, "Version", false);
                fi.Add("Internal Name", oVersion.InternalName, "Version", false);
                fi.Add("Original Filename", oVersion.OriginalFilename, "Version", false);
                fi.Add("Language", oVersion.Language, "Version", false);
                fi.Add("Comments", oVersion.Comments, "Version", false);
                return fi;
            }
            catch {}

            return null;
        }
    }
}
