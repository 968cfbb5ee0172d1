namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
	/// <summary>
	/// Default view of a new list: the stock ListView painting.
	/// </summary>
	public class ViewStandard : ViewBase
	{
	}
}
