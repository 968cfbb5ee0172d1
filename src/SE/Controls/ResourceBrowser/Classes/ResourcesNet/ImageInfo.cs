/*
 * One image found among the embedded resources of a .NET assembly, with its size.
 */
using System.Drawing;

namespace SE.Controls.ResourceBrowser.Classes.ResourcesNet
{
    public class ImageInfo
    {
        public class Details
        {
            public Size Size;
        }

        public Image Image = null;
        public Details ResourceDetails = new Details();

        public ImageInfo(Image oImage)
        {
            Image = oImage;
            ResourceDetails.Size = oImage.Size;
        }
    }
}
