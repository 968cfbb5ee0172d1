/*
 * The kinds of node in the item tree, the units a size is shown in and the states of a node's
 * update, shared by the item model, the enumerators and the views.
 */
namespace SE.IO
{
	public enum ItemTypes
	{
		Unknown,
		File,
		Folder,
		Drive,
		Network,
		Virtual
	}

	/// <summary>
	/// Stored by value in the options ("1" is Kb), so the numbers are fixed.
	/// </summary>
	public enum SizeTypes
	{
		Bytes	= 0,
		Kb		= 1,
		Mb		= 2,
		Gb		= 3
	}

	public enum UpdateTypes
	{
		None,
		Started,
		Updating,
		Completed
	}
}
