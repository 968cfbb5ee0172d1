/*
 * Classifies a resource image as a cursor, an icon or a plain image.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace SE.Controls.ResourceBrowser.Classes.ResourcesNet
{
    public enum ImageType { Cursor, Icon, Image };
}
