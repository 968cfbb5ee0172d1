/*
 * Loads an image file into a GDI+ Image and picks the loader from the file extension, compared
 * without regard to case. Icons, animated cursors and cursors go to the icon reader, several other
 * formats go to an external loader, and everything else goes to Image.FromFile. Destroy releases
 * an image together with any GDI handle kept in its Tag. Any failure while opening returns null
 * instead of throwing an exception.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SE.Classes
{
    public class ImageManager
    {
		#region Public routines

		/// <summary>
		/// Returns the supported extensions joined by '|', each with its leading dot;
		/// IsExtensionSupported searches inside this string.
		/// </summary>
		public static string GetStringFilter()
		{
			return ".bmp|" +
				".jpeg|" +
				".jpg|" +
				".gif|" +
				".tiff|" +
				".tif|" +
				".thm|" +
				".emf|" +
				".wmf|" +
				".png|" +
				".ani|" +
				".cur|" +
				".ico|" +
				".psd|" +
				".pcx|" +
				".tga|" +
				".ras|" +
				".ppm|" +
				".pbm|" +
				".pgm";
		}

		public static bool IsExtensionSupported(string sExtension)
		{
			// The input is lowercased because every entry in the filter is lowercase.
			string sTest = sExtension.ToLower();
			return Array.IndexOf(GetStringFilter().Split('|'), sTest) >= 0;
		}

		public static Image Open(string sFilePath, bool bCreateCopy)
		{
			try
			{
				// Custom Extensions
				string sExtension = Path.GetExtension(sFilePath);
				if (string.Compare(sExtension, ".ico", true) == 0 || 
					string.Compare(sExtension, ".ani", true) == 0 ||
					string.Compare(sExtension, ".cur", true) == 0)
				{
					return ImageManager.OpenIco(sFilePath);
				}
				else if (string.Compare(sExtension, ".psd", true) == 0)
				{
					return ImageManager.OpenPsd(sFilePath);
				}
				else if (string.Compare(sExtension, ".pcx", true) == 0)
				{
					return ImageManager.OpenPcx(sFilePath);
				}
				else if (string.Compare(sExtension, ".tga", true) == 0)
				{
					return ImageManager.OpenTga(sFilePath);
				}
				else if (string.Compare(sExtension, ".ras", true) == 0)
				{
					return ImageManager.OpenRas(sFilePath);
				}
				else if (
					string.Compare(sExtension, ".ppm", true) == 0 ||
					string.Compare(sExtension, ".pgm", true) == 0 ||
					string.Compare(sExtension, ".pbm", true) == 0)
				{
					return ImageManager.OpenPpm(sFilePath);
				}
				else
				{
					Image oTemp = Image.FromFile(sFilePath);
					// bCreateCopy matters only on this branch; when it is set, the caller receives
					// a clone and the image loaded from the file is destroyed.
					if (!bCreateCopy) return oTemp;
					if (null != oTemp)
					{
						Image oResult = (Image) oTemp.Clone();
						Destroy(ref oTemp);
						return oResult;
					}
				}
			}
			catch {}

			return null;
		}

        /// <summary>
        /// Deletes a GDI object handle stored as an IntPtr in Tag, then disposes the image and
        /// suppresses its finalizer; all errors are swallowed. The caller's variable still refers
        /// to the disposed image afterwards.
        /// </summary>
        public static void Destroy(ref Image oImage)
        {
            try
            {
                if (null == oImage) return;

                if (null != oImage.Tag)
                {
                    if (oImage.Tag.GetType() == typeof(IntPtr))
                    {
                        try { SE.Imports.Gdi32.DeleteObject((IntPtr)oImage.Tag); }
                        catch { }
                        // Clearing Tag keeps a second Destroy call from deleting the same handle
                        // again.
                        oImage.Tag = null;
                    }
                }

                oImage.Dispose();
                GC.SuppressFinalize(oImage);
            }
            catch { }
        }

		#endregion // Public routines

		#region Private routines

		private static Image OpenIco(string sFilePath)
		{
			return SE.IO.Icons.IconReader.GetFileBitmap(sFilePath,
				SE.IO.Icons.IconReader.IconSize.Large);
		}

		private static Image OpenPsd(string sFilePath)
		{
			return Imports.ExplorerCore.Main.LoadImage(
				sFilePath, Imports.ExplorerCore.FileTypes.PSD);
		}

		private static Image OpenPcx(string sFilePath)
		{
			return Imports.ExplorerCore.Main.LoadImage(
				sFilePath, Imports.ExplorerCore.FileTypes.PCX);
		}

		private static Image OpenTga(string sFilePath)
		{
			return Imports.ExplorerCore.Main.LoadImage(
				sFilePath, Imports.ExplorerCore.FileTypes.TGA);
		}

		private static Image OpenRas(string sFilePath)
		{
			return Imports.ExplorerCore.Main.LoadImage(
				sFilePath, Imports.ExplorerCore.FileTypes.RAS);
		}

		/// <summary>
		/// Open also routes .pgm and .pbm files here, and they are loaded with the PPM file type.
		/// </summary>
		private static Image OpenPpm(string sFilePath)
		{
			return Imports.ExplorerCore.Main.LoadImage(
				sFilePath, Imports.ExplorerCore.FileTypes.PPM);
		}

		#endregion // Private routines
	}
}
