namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
    /// <summary>
    /// Values match those of PanelTypes with the same names.
    /// </summary>
    public enum ViewTypes
    {
        Unknown = 0,
        ListNoIcons = 1,
        ListWithIcons = 2,
        ThumbnailsSmall = 11,
        ThumbnailsLarge = 12,
        DetailsSize = 21,
        DetailsSizeAndAttributes = 22,
        TreeSimple = 31
    }
}
