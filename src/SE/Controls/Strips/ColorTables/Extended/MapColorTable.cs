/*
 * Resolves toolstrip colors from a per-instance dictionary, with a fallback. The dictionary is
 * filled first by the virtual InitializeMap hook and then by caller-supplied entries.
 * FromKnownColor tries the requested key, then the key returned by MapKnownColor, and finally
 * GetKnownColor for that mapped key.
 */
namespace SE.Controls.Strips.ColorTables.Extended
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;

  public class MapColorTable : ColorTable
  {
    #region fields
    /// <summary>
    /// Null when neither the hook nor the caller supplied any entry, so lookups go straight to the
    /// fallback path.
    /// </summary>
    private Dictionary<KnownToolStripColor, Color> FColorMap;
    #endregion

    #region constructors
    public MapColorTable()
    {
      // Passing null leaves only the entries that InitializeMap adds.
      InitializeColorMap(null);
    }

    public MapColorTable(IDictionary<KnownToolStripColor, Color> colorMap)
    {
      if (colorMap == null)
      {
        throw new System.ArgumentNullException();
      }
      InitializeColorMap(colorMap);
    }
    #endregion

    #region methods
    public override Color FromKnownColor(KnownToolStripColor knownColor)
    {
      Color Result;
      // A direct hit wins over any mapping, so a subclass entry always overrides the alias for
      // that key.
      if (FColorMap == null || !FColorMap.TryGetValue(knownColor, out Result))
      {
        // The mapped key replaces the requested one, so the next lookup and the GetKnownColor
        // fallback both use it.
        knownColor = MapKnownColor(knownColor);
        if (!(FColorMap == null || !FColorMap.TryGetValue(knownColor, out Result)))
        {
          return Result;
        }
        Result = GetKnownColor(knownColor);
        // Color.Empty from the fallback is treated as an unknown key.
        if (Result == Color.Empty)
        {
          throw new InvalidEnumArgumentException();
        }
      }
      return Result;
    }

    private void InitializeColorMap(IDictionary<KnownToolStripColor, Color> colorMap)
    {
      FColorMap = new Dictionary<KnownToolStripColor, Color>();
      // Runs while the base constructor is executing, before any subclass constructor body, so
      // overrides must not depend on subclass instance fields.
      InitializeMap(FColorMap);
      if (colorMap != null)
      {
        foreach (KeyValuePair<KnownToolStripColor, Color> Item in colorMap)
        {
          // The indexer overwrites, so caller entries replace hook entries with the same key
          // instead of throwing.
          FColorMap[Item.Key] = Item.Value;
        }
      }
      if (FColorMap.Count == 0)
      {
        FColorMap = null;
      }
    }

    protected virtual void InitializeMap(Dictionary<KnownToolStripColor, Color> colorMap)
    {}
    #endregion
  }
}
