/*
 * Header of a thumbnail catalog, in sequential layout taking 16 bytes: two shorts, then the
 * thumbnail count, width and height.
 */
namespace SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.Structure
{
    public struct CatalogHeader
    {
        public short num1;
        public short num2;
        public int thumbCount;
        public int thumbWidth;
        public int thumbHeight;
    };
}
