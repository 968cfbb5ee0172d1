/*
 * Orders items by type weight, higher weight first, then by extension using culture-sensitive
 * string.Compare; a folder (3) therefore sorts before a file (2).
 */
using System.IO;


namespace SE.IO.Items.Compare {
  /// <summary>
  /// Compare by extension
  /// </summary>
  public class ByExtension: ItemBaseComparer {
    protected override int OnCompare(ItemBase oItem1, ItemBase oItem2) {
      int iWeight1 = ItemTypeToWeight(oItem1.ItemType, oItem1);
      int iWeight2 = ItemTypeToWeight(oItem2.ItemType, oItem2);
      int xt = iWeight2 - iWeight1;
      if(xt < 0) return(-1);
      else if(xt > 0) return(1);
        
      string strExt1 = Path.GetExtension(oItem1.Names.FullName);
      string strExt2 = Path.GetExtension(oItem2.Names.FullName);
      return(string.Compare(strExt1, strExt2));
    }
  }
}
