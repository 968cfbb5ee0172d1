
/*
 * Orders items by a fixed type rank: Network first, then the other types, then Drive, Folder,
 * File, and Unknown last. Items of the same type are ordered by name.
 */
namespace SE.IO.Items.Compare {
  /// <summary>
  /// Compare by name
  /// </summary>
  public class ByName: ItemBaseComparer {
    protected override int OnCompare(ItemBase oItem1, ItemBase oItem2) {
      // Each branch returns -1 when oItem1's type ranks ahead of oItem2's type and 1 when it ranks
      // behind.
      if(oItem1.ItemType == ItemTypes.Unknown) {
        if(oItem2.ItemType == ItemTypes.Unknown) return(string.Compare(oItem1.Names.Name, oItem2.Names.Name));
        return(1);
      } else if(oItem1.ItemType == ItemTypes.File) {
        if(oItem2.ItemType == ItemTypes.Unknown) return(-1);
        else if(oItem2.ItemType == ItemTypes.File) return(string.Compare(oItem1.Names.Name, oItem2.Names.Name));
        return(1);
      } else if(oItem1.ItemType == ItemTypes.Folder) {
        if(oItem2.ItemType == ItemTypes.Unknown || oItem2.ItemType == ItemTypes.File) return(-1);
        else if(oItem2.ItemType == ItemTypes.Folder) return(string.Compare(oItem1.Names.Name, oItem2.Names.Name));
        return(1);
      } else if(oItem1.ItemType == ItemTypes.Drive) {
        if(oItem2.ItemType == ItemTypes.Unknown || oItem2.ItemType == ItemTypes.File || oItem2.ItemType == ItemTypes.Folder) return(-1);
        else if(oItem2.ItemType == ItemTypes.Drive) return(string.Compare(oItem1.Names.Name, oItem2.Names.Name));
        return(1);
      } else if(oItem1.ItemType == ItemTypes.Network) {
        if(oItem2.ItemType == ItemTypes.Network) return(string.Compare(oItem1.Names.Name, oItem2.Names.Name));
        return(-1);
      }
      // Only types not tested above reach this point, and they sort after Network but before the
      // four plain types.
      if(oItem2.ItemType == ItemTypes.Network) return(1);
      if(oItem2.ItemType == ItemTypes.Unknown || oItem2.ItemType == ItemTypes.File || oItem2.ItemType == ItemTypes.Folder || oItem2.ItemType == ItemTypes.Drive) return(-1);
      // Two such items are ordered by weight, higher first; an ItemVirtualMyMobileDevice (32)
      // comes before an ItemVirtualFtpItem (20), and equal weights fall back to the name.
      int iWeight1 = ItemTypeToWeight(oItem1.ItemType, oItem1);
      int iWeight2 = ItemTypeToWeight(oItem2.ItemType, oItem2);
      int xt = iWeight2 - iWeight1;
      if(xt < 0) return(-1);
      else if(xt > 0) return(1);
        
      return(string.Compare(oItem1.Names.Name, oItem2.Names.Name));
    }
  }
}
