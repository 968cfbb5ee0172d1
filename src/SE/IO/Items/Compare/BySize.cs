
namespace SE.IO.Items.Compare {
  /// <summary>
  /// Compare by size
  /// </summary>
  public class BySize: ItemBaseComparer {
    /// <summary>
    /// Orders items by type weight, higher first, then by Attributes.Size, largest first, so a 10
    /// MB file comes before a 1 KB file; equal sizes return 0.
    /// </summary>
    protected override int OnCompare(ItemBase oItem1, ItemBase oItem2) {
      int iWeight1 = ItemTypeToWeight(oItem1.ItemType, oItem1);
      int iWeight2 = ItemTypeToWeight(oItem2.ItemType, oItem2);
      int xt = iWeight2 - iWeight1;
      if(xt < 0) return(-1);
      else if(xt > 0) return(1);
        
      if(oItem2.Attributes.Size < oItem1.Attributes.Size) {
        return(-1);
      } else if(oItem2.Attributes.Size > oItem1.Attributes.Size) {
        return(1);
      }
      return(0);
    }
  }
}
