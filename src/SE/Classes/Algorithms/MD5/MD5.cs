/*
 * Computes the MD5 digest of a whole file and returns it as text. The file is read through a
 * read-only stream that still lets others read it, using an 8192-byte buffer, and the 16-byte
 * digest becomes 32 uppercase hexadecimal characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace SE.Classes.Algorithms.MD5
{
    public class MD5
    {
        /// <summary>
        /// Générer la valeur de hashage MD5 pour un fichier (prend un chemin absolu en argument)
        /// </summary>
        public static string GetFilesMD5Hash(string file)
        {
            MD5CryptoServiceProvider mgMD5 = new MD5CryptoServiceProvider();
            byte[] hash;
            try
            {

            //instantiate the FileStream object.
            FileStream fileStream = new FileStream(file,
                                                   FileMode.Open,
                                                   FileAccess.Read,
                                                   FileShare.Read,
                                                   8192);

            //compute the MD5 hash

            try
            {
                mgMD5.ComputeHash(fileStream);
            }
            finally
            {
                fileStream.Close();
            }

            // store it into a Byte() for output
            hash = mgMD5.Hash;
            }
            finally
            {
                mgMD5.Clear();
            }

            //get a StringBuilder for output.
            StringBuilder strOutput = new StringBuilder();

            //convert the Byte() hash to a string.
            foreach (byte b in hash)
            {
                // X2 writes two digits for each byte with a leading zero, so byte 10 becomes 0A
                // and byte 255 becomes FF.
                strOutput.Append(String.Format("{0:X2}", b));
            }
            return strOutput.ToString();
        }
    }
}
