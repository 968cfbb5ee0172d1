/*
 * Reads the current desktop wallpaper path from the per-user registry, and sets a new wallpaper in
 * three steps: it saves the image as a BMP in a temporary folder, writes the style values to the
 * same registry key, then applies the change with SystemParametersInfo. Only the Shrink style
 * changes the pixels, scaling the image down to fit the primary screen; the other styles differ
 * only in the registry values written. Both methods catch every exception and report failure
 * through the return value, "" or false.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace SE.Classes {
  public class Wallpapers {
    public enum Style {Shrink, Tiled, Centered, Stretched};

    public static string GetCurrentWallpaper() {
      // find registry key which stores pointer to desktop wallpaper image file
      try {
        // The key is opened read-only; a missing key or missing value ends in the catch below and
        // yields "".
        RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", false);
        object oValue = key.GetValue("WallPaper");
        key.Close();
        // When the WallPaper value is absent oValue is null, so ToString throws and the method
        // returns "".
        string wallpaperRegKey = oValue.ToString();
        return(wallpaperRegKey);
      }
      catch {
        return("");
      }
    }

    public static bool SetWallpaper(string strFilePath, Style eStyle) {
      Image image = null;
      try {
        // load image
        image = SE.Classes.ImageManager.Open(strFilePath, false);

        // create temporary folder
        System.IO.Directory.CreateDirectory(SE.Explorer.Classes.Common.TemporaryPathViewImages);

        // building path for temporary bitmap
        string tempPath = System.IO.Path.Combine(SE.Explorer.Classes.Common.TemporaryPathViewImages, "seExplorerWallpaper.bmp");

        // shrink if needed
        if(eStyle == Style.Shrink) {
          // The scale is the smaller of the width and height ratios, capped at 1.0 so the image is
          // never enlarged; a 3840x2160 image on a 1920x1080 screen gives min(0.5, 0.5) = 0.5.
          double maxScreen = Math.Min(1.0, Math.Min(((double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/(double)image.Width), ((double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height/(double)image.Height)));
          // This limits the longer side to 3000 px, which only matters on screens wider or taller
          // than 3000 px.
          maxScreen = Math.Min(maxScreen, 3000.0/Math.Max(image.Width, image.Height));
          // The int casts truncate, and each side is clamped to 3000 again as a second bound.
          int scaledW = Math.Min(3000, (int)(maxScreen*(double)image.Width));
          int scaledH = Math.Min(3000, (int)(maxScreen*(double)image.Height));

          Image newBitmap = new Bitmap(scaledW, scaledH);
          Graphics g = Graphics.FromImage(newBitmap);
          g.DrawImage(image, 0,0, scaledW, scaledH);
          // The original is released before the variable is pointed at the scaled copy, so the
          // catch below releases only the image currently held.
          SE.Classes.ImageManager.Destroy(ref image);
          image = newBitmap;
        }

        // save image as bitmap
        image.Save(tempPath, System.Drawing.Imaging.ImageFormat.Bmp);
        SE.Classes.ImageManager.Destroy(ref image);

        // set registry keys
        RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);
        // Shrink and Centered write the same values, so they differ only by the scaling done
        // above; Stretched writes WallpaperStyle 2 and Tiled writes TileWallpaper 1.
        if(eStyle == Style.Shrink) {
          key.SetValue(@"WallpaperStyle", "1"); 
          key.SetValue(@"TileWallpaper", "0");
        } else if(eStyle == Style.Stretched) {
          key.SetValue(@"WallpaperStyle", "2"); 
          key.SetValue(@"TileWallpaper", "0");
        } else if(eStyle == Style.Centered) {
          key.SetValue(@"WallpaperStyle", "1"); 
          key.SetValue(@"TileWallpaper", "0");
        } else if(eStyle == Style.Tiled) {
          key.SetValue(@"WallpaperStyle", "1"); 
          key.SetValue(@"TileWallpaper", "1");
        }
        key.Close();
        
        // apply changes
        SE.Imports.User32.SystemParametersInfo(SE.Imports.User32.SPI_SETDESKWALLPAPER, 0, tempPath, SE.Imports.User32.SPIF_UPDATEINIFILE | SE.Imports.User32.SPIF_SENDWININICHANGE);
      }
      catch {
        // This releases whichever image is held at the moment of failure, either the loaded
        // original or the scaled bitmap.
        SE.Classes.ImageManager.Destroy(ref image);
        return(false);
      }
      return(true);
    }
    #region Constructor
    public Wallpapers() {
    }
    #endregion
  }
}
