namespace SE.Explorer.Tabs.Management.FileManager.Panels.List
{
    /// <summary>
    /// Values are grouped by tens per family: lists, thumbnails, details, trees.
    /// </summary>
    public enum ViewTypes
    {
        Unknown = 0,
        ListNoIcons = 1,
        ListWithIcons = 2,
        ThumbnailsSmall = 11,
        ThumbnailsLarge = 12,
        DetailsNameAndIconOnly = 20,
        DetailsSize = 21,
        DetailsSizeAndAttributes = 22,
        DetailsSizeAndAttributesAndModified = 23,
        DetailsFull = 29,
        TreeSimple = 31,
        Standard = 41
    }
}
