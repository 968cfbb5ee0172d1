/*
 * Puts items that have at least one subitem before empty ones, then orders by name; the item type
 * is never considered.
 */
using System;


namespace SE.IO.Items.Compare {
  /// <summary>
  /// Compare by subitems
  /// </summary>
  public class BySubitems: ItemBaseComparer {
    protected override int OnCompare(ItemBase oItem1, ItemBase oItem2) {
      if(oItem1.Items.Count < 1 && oItem2.Items.Count >= 1) {
        return(1);
      } else if(oItem1.Items.Count >= 1 && oItem2.Items.Count < 1) {
        return(-1);
      }  
      return(string.Compare(oItem1.Names.Name, oItem2.Names.Name));
    }
  }
}
