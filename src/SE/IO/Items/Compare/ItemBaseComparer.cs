/*
 * A base IComparer for ItemBase: Compare delegates to the virtual OnCompare, which by default
 * orders by type weight only, and subclasses override it. ItemTypeToWeight maps each type to an
 * integer, and the comparisons return -1 when the first item's weight is higher, so heavier types
 * come first under a sort.
 */
using System;
using System.Collections.Generic;



namespace SE.IO.Items.Compare {
  /// <summary>
  /// Used for comparng items
  /// </summary>
  public class ItemBaseComparer: IComparer<ItemBase> {
    #region Method Compare
    public int Compare(ItemBase oItem1, ItemBase oItem2) {
      return(OnCompare(oItem1, oItem2));
    }
    /// <summary>
    /// Method compares items by type
    /// </summary>
    public int CompareByType(ItemBase oItem1, ItemBase oItem2) {
      int iWeight1 = ItemTypeToWeight(oItem1.ItemType, oItem1);
      int iWeight2 = ItemTypeToWeight(oItem2.ItemType, oItem2);
      // The weights range from 0 to 32, so the subtraction cannot overflow; its sign becomes -1, 0
      // or 1.
      int xt = iWeight2 - iWeight1;
      if(xt < 0) return(-1);
      else if(xt > 0) return(1);
      return(0);
    }
    #region Method OnCompare
    /// <summary>
    /// Virtual method should be overriden in child classes
    /// </summary>
    protected virtual int OnCompare(ItemBase oItem1, ItemBase oItem2) {
      // The default ordering is by type only, so items of the same type compare as equal.
      return(CompareByType(oItem1, oItem2));
    }
    #endregion
    #endregion Method Compare
    #region Protected methods ...
    #region Method ItemTypeToWeight
    protected int ItemTypeToWeight(ItemTypes eTypes, object oObject) {
      switch(eTypes) {
        // Plain types get the fixed weights 1 to 5.
        case ItemTypes.Unknown:             return(1);
        case ItemTypes.File:                return(2);
        case ItemTypes.Folder:              return(3);
        case ItemTypes.Drive:               return(4);
        case ItemTypes.Network:             return(5);
      }
      // Any other non-Virtual type, or a null object, gets 6, which ranks above every plain type.
      if(eTypes != ItemTypes.Virtual || null == oObject) return(6);
      
      // The match is on the exact runtime type, so a subclass of a listed type is not recognised
      // and falls through.
      Type oType = oObject.GetType();
      if(oType == typeof(ItemVirtualFileList)) return (10);
      else if(oType == typeof(ItemVirtualFileLists)) return (11);
      else if(oType == typeof(ItemVirtualFtpItem)) return (20);
      else if(oType == typeof(ItemVirtualFtpServer)) return (21);
      else if(oType == typeof(ItemVirtualMyFtpServers)) return (22);
      else if(oType == typeof(ItemVirtualRapiFile)) return (30);
      else if(oType == typeof(ItemVirtualRapiFolder)) return (31);
      else if(oType == typeof(ItemVirtualMyMobileDevice)) return (32);
      // Virtual items of an unrecognised type get 0, the lowest weight, so they sort after
      // everything else.
      return(0);
    }
    #endregion Method ItemTypeToWeight
    #endregion Protected methods ...
  }
}
