/*
 * The children of an item, with the sorts and look-ups the tree uses.
 */
using System.Collections.Generic;

namespace SE.IO.Items
{
	public class Items : List<ItemBase>
	{
		public void SortByName()
		{
			Sort(new Compare.ByName());
		}

		public void SortBySubitems()
		{
			Sort(new Compare.BySubitems());
		}

		/// <summary>
		/// Index of the child with this name, ignoring case; -1 if there is none.
		/// </summary>
		public int FindByName(string strName)
		{
			for (int i = 0; i < Count; i++)
				if (string.Compare(this[i].Names.Name, strName, true) == 0)
					return i;

			return -1;
		}

		/// <summary>
		/// Index of the child that stands for the same object as oItem (same type and full name,
		/// ignoring case), so a freshly created item finds its existing node; -1 if there is none.
		/// </summary>
		public int FindByItem(ItemBase oItem)
		{
			for (int i = 0; i < Count; i++)
				if (this[i].ItemType == oItem.ItemType && string.Compare(this[i].Names.FullName, oItem.Names.FullName, true) == 0)
					return i;

			return -1;
		}
	}
}
