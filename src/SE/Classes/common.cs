/*
 * Static helpers with no shared state, so the methods can be called in any order. The file-size
 * methods format byte counts with the invariant culture so the output doesn't depend on the user's
 * locale. The shorter overloads forward to fuller versions with fixed defaults. The remaining
 * helpers turn icons into bitmaps, shift colour channels by a fixed step, and sleep in slices
 * while optionally pumping Windows Forms messages.
 */
namespace SE.Classes
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Threading;

	/// <summary>
	/// Common for SE Classes
	/// </summary>
	public class Common
	{
		#region File Operations

		/// <summary>
		/// Convert file size in bytes to string format
		/// </summary>
		/// <param name="nFileSize">file size in bytes</param>
		/// <returns>size of file in str format</returns>
		public static string FileSizeToBytesString(long nFileSize)
		{
			// A negative size yields an empty string rather than a negative number.
			if (nFileSize < 0) return "";
			return nFileSize.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " Bytes";
		}

		/// <summary>
		/// Convert file size in bytes to Kb string format
		/// </summary>
		/// <param name="nFileSize">file size in bytes</param>
		/// <returns>size of file in str format</returns>
		public static string FileSizeToKbString(long nFileSize)
		{
			if (nFileSize < 0) return "";
			// Integer division truncates, so 1536 bytes gives "1 KB" and 1023 gives "0 KB".
			return (nFileSize / 1024).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " KB";
		}

		/// <summary>
		/// Convert file size in bytes to string format - size shows as Bytes if size lower than 10000
		/// </summary>
		/// <param name="nSize">file size in bytes</param>
		/// <returns>size of file in str format</returns>
		public static string FileSizeToLongString(long nSize)
		{
			// Defaults to the long "Bytes" suffix and appends the exact byte count in parentheses.
			return FileSizeToLongString(nSize, false, true);
		}

		/// <summary>
		/// Convert file size in bytes to string format - size shows as Bytes if size lower than 10000
		/// </summary>
		/// <param name="nSize">file size in bytes</param>
		/// <returns>size of file in str format</returns>
		public static string FileSizeToLongString(long nSize, bool bBytesShort, bool bShowBytes)
		{
			// Zero is handled separately because the "#,#" custom format renders zero as an empty
			// string.
			if (nSize == 0)
			{
				if (!bBytesShort) return "0 Bytes"; else return "0 B";
			}
			else
			{
				// Groups digits with commas, so 123456 becomes "123,456".
				string sBytes = nSize.ToString("#,#", System.Globalization.NumberFormatInfo.InvariantInfo);
				if (!bBytesShort) sBytes += " Bytes"; else sBytes += " B";
				// The thresholds are decimal (10000, 1000000, 1000000000) but the divisors are
				// binary. For example, 50000 bytes gives 48.83 KB, and 1000000 bytes goes to the
				// MB branch as ".95 MB", because ".##" drops the leading zero. Negative sizes are
				// below 10000, so they come back as plain bytes, such as "-5 Bytes".
				if (nSize < 10000) return sBytes;

				string sResult = "";
				if (nSize < 1000000) sResult = ((double)nSize / 1024.0).ToString(".##", System.Globalization.NumberFormatInfo.InvariantInfo) + " KB";
				else if (nSize < 1000000000) sResult = ((double)nSize / 1048576.0).ToString(".##", System.Globalization.NumberFormatInfo.InvariantInfo) + " MB";
				else sResult = ((double)nSize / 1073741824.0).ToString(".##", System.Globalization.NumberFormatInfo.InvariantInfo) + " GB";

				// When bShowBytes is true, the exact count follows, as in "48.83 KB (50,000
				// Bytes)".
				if (!bShowBytes) return sResult;
				else return sResult + " (" + sBytes + ")";
			}
		}

		/// <summary>
		/// Convert file size in bytes to string format
		/// </summary>
		/// <param name="nSize">file size in bytes</param>
		/// <param name="eSizeType">size type</param>
		/// <param name="bShowUnits">show units</param>
		/// <returns>size of file in str format</returns>
		public static string FileSizeToString(long nSize, IO.SizeTypes eSizeType, bool bShowUnits)
		{
			return FileSizeToString(nSize, eSizeType, bShowUnits, false);
		}

		/// <summary>
		/// Convert file size in bytes to string format
		/// </summary>
		/// <param name="nSize">file size in bytes</param>
		/// <param name="eSizeType">size type</param>
		/// <param name="bShowUnits">show units</param>
		/// <param name="bBytesShort">show B if Bytes</param>
		/// <returns>size of file in str format</returns>
		public static string FileSizeToString(long nSize, IO.SizeTypes eSizeType, bool bShowUnits, bool bBytesShort)
		{
			// InvariantInfo is read-only, so it is cloned before the group separator is changed to
			// a space. Format "N" gives two decimals, so 1536000 bytes as Kb becomes "1 500.00
			// Kb".
			string sFormat = "N";
			System.Globalization.NumberFormatInfo nfo = System.Globalization.NumberFormatInfo.InvariantInfo.Clone() as System.Globalization.NumberFormatInfo;
			nfo.NumberGroupSeparator = " ";

			string sResult = "";
			string sUnits = "";
			if (eSizeType == IO.SizeTypes.Kb)
			{
				sResult = ((double)nSize / 1024.0).ToString(sFormat, nfo);
				sUnits = "Kb";
			}
			else if (eSizeType == IO.SizeTypes.Mb)
			{
				sResult = ((double)nSize / 1048576.0).ToString(sFormat, nfo);
				sUnits = "Mb";
			}
			else if (eSizeType == IO.SizeTypes.Gb)
			{
				sResult = ((double)nSize / 1073741824.0).ToString(sFormat, nfo);
				sUnits = "Gb";
			}
			else  // Bytes
			{
				// Any SizeTypes value other than Kb, Mb or Gb lands here. "#,0" prints "0" for
				// zero, unlike the "#,#" used in FileSizeToLongString.
				sResult = nSize.ToString("#,0", nfo);
				if (!bBytesShort) sUnits = "Bytes"; else sUnits = "B";
			}
			if (!bShowUnits) return sResult;
			else return sResult + " " + sUnits;
		}

		#endregion

		#region GUI operations

		/// <summary>
		/// Create small icon for any bitmap
		/// </summary>
		/// <param name="oIcon">source icon</param>
		/// <returns>small bitmap 16 x 16</returns>
		public static Bitmap CreateSmallIcon(Icon oIcon)
		{
			return CreateIcon(oIcon, 16);
		}

		/// <summary>
		/// Create bitmap of the given size from an icon
		/// </summary>
		/// <param name="oIcon">source icon</param>
		/// <param name="nSize">width and height of the bitmap</param>
		/// <returns>bitmap nSize x nSize</returns>
		public static Bitmap CreateIcon(Icon oIcon, int nSize)
		{
			// Both a null icon and any exception give null, so callers must check the result.
			try
			{
				if (null == oIcon) return null;
				// The sized Icon constructor picks the closest image size available in the source
				// icon.
				Icon oIcon2 = new Icon(oIcon, nSize, nSize);
				if (null == oIcon2) return null;
				// ToBitmap returns a new bitmap that doesn't depend on the icon, so the temporary
				// icon can be disposed before the return.
				Bitmap oBmp = oIcon2.ToBitmap();
				oIcon2.Dispose();
				GC.SuppressFinalize(oIcon2);
				return oBmp;
			}
			catch { }
			return null;
		}

		#endregion

		#region Color functions

		/// <summary>
		/// Change base color using delta step
		/// </summary>
		/// <param name="oColorBase">base color</param>
		/// <param name="nDelta">delta 0..255 positive or negative</param>
		/// <returns>color</returns>
		public static Color ColorDelta(Color oColorBase, int nDelta)
		{
			// The same delta goes to alpha as well as to R, G and B, with results clamped to
			// 0..255. For example, ARGB (255,200,100,10) with -20 gives (235,180,80,0).
			if (nDelta == 0) return oColorBase;
			if (nDelta < 0) return Color.FromArgb(Math.Max(0, oColorBase.A + nDelta), Math.Max(0, oColorBase.R + nDelta), Math.Max(0, oColorBase.G + nDelta), Math.Max(0, oColorBase.B + nDelta));
			return Color.FromArgb(Math.Min(255, oColorBase.A + nDelta), Math.Min(255, oColorBase.R + nDelta), Math.Min(255, oColorBase.G + nDelta), Math.Min(255, oColorBase.B + nDelta));
		}

		/// <summary>
		/// Change base color using delta step = 20
		/// </summary>
		/// <param name="oColorBase">base color</param>
		/// <returns>color</returns>
		public static Color ColorLighter(Color oColorBase)
		{
			return ColorDelta(oColorBase, 20);
		}

		/// <summary>
		/// Change base color using delta step = -20
		/// </summary>
		/// <param name="oColorBase">base color</param>
		/// <returns>color</returns>
		public static Color ColorDarker(Color oColorBase)
		{
			return ColorDelta(oColorBase, -20);
		}

		/// <summary>
		/// Sleep thread during time in milliseconds
		/// </summary>
		/// <param name="nMilliseconds">sleep time in milliseconds</param>
		/// <param name="bDoEvents">allow do events</param>
		/// <param name="nStepMilliseconds">divide time to parts of steps in milliseconds</param>
		public static void Wait(int nMilliseconds, int nStepMilliseconds, bool bDoEvents)
		{
			if (nMilliseconds <= 0)
			{
				// A non-positive time doesn't sleep; it only pumps messages once when asked.
				if (bDoEvents) System.Windows.Forms.Application.DoEvents();
			}
			else
			{
				// A non-positive step becomes one sleep of nMilliseconds+1, after which the
				// remaining time is -1 and the loop ends.
				if (nStepMilliseconds <= 0) nStepMilliseconds = nMilliseconds + 1;
				// The loop runs while the remaining time is at least zero, so the total sleep can
				// exceed the request by up to one step. For example, 100 ms in 30 ms steps sleeps
				// four times, 120 ms in all.
				while (nMilliseconds >= 0)
				{
					if (bDoEvents) System.Windows.Forms.Application.DoEvents();
					Thread.Sleep(nStepMilliseconds);
					nMilliseconds -= nStepMilliseconds;
				}
				// A final pump handles messages that arrived during the last sleep.
				if (bDoEvents) System.Windows.Forms.Application.DoEvents();
			}
		}
		#endregion
	}
}
