namespace SE.Explorer.Tabs.Management.FileManager.Panels.Sorting
{
    /// <summary>
    /// Sort keys of a panel; ItemsSorter keeps the item types grouped whatever the key.
    /// </summary>
    public enum SortTypes
    {
        None = 0,
        NameAsc,
        NameDesc,
        ExtensionAsc,
        ExtensionDesc,
        SizeAsc,
        SizeDesc,
        DateModifiedAsc,
        DateModifiedDesc
    }
}
