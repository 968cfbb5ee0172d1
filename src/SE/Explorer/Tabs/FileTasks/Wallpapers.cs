/*
 * A static helper reads the wallpaper path from the current user's registry, and sets a new one by
 * saving a bitmap to the temp folder, writing style values and calling the system.
 */
namespace SE.Explorer.Classes
{
    /// <summary>
    /// Static helpers that work on the current user's desktop registry key and the user32
    /// SystemParametersInfo call.
    /// </summary>
    public class Wallpapers
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);

        public enum Style : int
        {
            Shrink,
            Tiled,
            Centered,
            Stretched
        }

        public static string GetCurrentWallpaper()
        {
            // Any failure, including a missing key or value, makes this return an empty string.
            try
            {
                Microsoft.Win32.RegistryKey rkKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", false);
                object oValue = rkKey.GetValue("WallPaper");
                rkKey.Close();
                string strValue = oValue.ToString();
                return strValue;
            }
            catch { }
            return "";
        }

        public static bool SetWallpaper(string strFilePath, Style eStyle)
        {
            // Loads the image and rescales it if needed. It then saves a bitmap to a fixed temp
            // path that each call overwrites, writes the style values and passes the bitmap to the
            // system. Any exception returns false, and steps already done stay done.
            System.Drawing.Image img = null;
            try
            {
                img = System.Drawing.Image.FromFile(strFilePath);
                string strTempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"seExplorerWallpaper.bmp");

                if (Style.Shrink == eStyle)
                {
                    // The scale factor is the smaller of the screen-to-image width and height
                    // ratios, at most 1, so the result fits the screen and is never enlarged. A
                    // 1920x1080 screen and a 3840x1600 image give min(0.5, 0.675) = 0.5, so the
                    // result is 1920x800; a 960x540 image stays as it is.
                    double extrenity = System.Math.Min(1.0, System.Math.Min((double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / (double)img.Width, (double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / (double)img.Height));
                    // The 3000 cap on the longer side goes into the factor, so both sides keep
                    // the source aspect ratio.
                    extrenity = System.Math.Min(extrenity, 3000.0 / System.Math.Max(img.Width, img.Height));
                    int nNewWidth = System.Math.Min(3000, (int)(extrenity * img.Width));
                    int nNewHeight = System.Math.Min(3000, (int)(extrenity * img.Height));
                    System.Drawing.Image resized = img.GetThumbnailImage(nNewWidth, nNewHeight, null, System.IntPtr.Zero);
                    img.Dispose();
                    System.GC.SuppressFinalize(img);
                    img = null;
                    img = resized;
                }

                img.Save(strTempPath, System.Drawing.Imaging.ImageFormat.Bmp);
                // An image loaded with FromFile keeps its source file open until disposed, so both
                // the resized and the unresized paths dispose before continuing.
                img.Dispose();
                System.GC.SuppressFinalize(img);
                img = null;

                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", true);
                // Shrink and Centered write the same pair of values; Shrink differs only by the
                // resize done earlier.
                if (Style.Shrink == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "0");
                }
                else if (Style.Stretched == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "2");
                    key.SetValue(@"TileWallpaper", "0");
                }
                else if (Style.Centered == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "0");
                }
                else if (Style.Tiled == eStyle)
                {
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "1");
                }
                key.Close();

                // Runs only after the registry values are written and the key is closed. It
                // receives the temp bitmap path rather than the caller's file, with flags 0x01 |
                // 0x02.
                SystemParametersInfo(20, 0, strTempPath, 0x01 | 0x02);
                return true;
            }
            catch
            {
                if (null != img)
                    img.Dispose();
            }
            return false;
        }
    }
}
