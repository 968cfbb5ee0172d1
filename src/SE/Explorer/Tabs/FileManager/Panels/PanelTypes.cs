/*
 * Panel display modes, numbered by family in tens; Unknown is zero and TreeFolders stands apart at
 * 101.
 */
namespace SE.Explorer.Tabs.FileManager.Panels
{
    public enum PanelTypes
    {
        Unknown = 0,
        ListNoIcons = 1,
        ListWithIcons = 2,
        ThumbnailsSmall = 11,
        ThumbnailsLarge = 12,
        DetailsSize = 21,
        DetailsSizeAndAttributes = 22,
        TreeSimple = 31,
        TreeFolders = 101
    }
}
