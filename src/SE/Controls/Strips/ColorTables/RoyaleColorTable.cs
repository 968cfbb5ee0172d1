/*
 * Supplies the Royale palette by filling the base lookup map with fixed colors and aliasing the
 * remaining gradient keys onto those entries. Keys that are neither filled nor aliased here go to
 * LunaColorTable's mapping. Each lookup passes through MapColorTable.FromKnownColor, which checks
 * this map first and then the alias.
 */
namespace SE.Controls.Strips.ColorTables
{
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using SE.Controls.Strips.ColorTables.Extended;

  public class RoyaleColorTable : LunaColorTable
  {
    #region static fields
    /// <summary>
    /// One shared instance, built with the parameterless constructor, exposed under the
    /// ProfessionalColorTable type so it can be used where that type is expected.
    /// </summary>
    public static readonly ProfessionalColorTable Default = new RoyaleColorTable();
    #endregion

    #region methods
    /// <summary>
    /// Fills the freshly created dictionary without calling the base override, so only these 30
    /// entries seed the map. Add throws on a duplicate key, so each key may appear only once in
    /// this list.
    /// </summary>
    protected override void InitializeMap(Dictionary<KnownToolStripColor, Color> colorMap)
    {
      colorMap.Add(KnownToolStripColor.ButtonCheckedGradientBegin, Color.FromArgb(226, 229, 238));
      colorMap.Add(KnownToolStripColor.ButtonPressedBorder, Color.FromArgb(51, 94, 168));
      colorMap.Add(KnownToolStripColor.ButtonPressedGradientBegin, Color.FromArgb(153, 175, 212));
      colorMap.Add(KnownToolStripColor.ButtonSelectedGradientEnd, Color.FromArgb(194, 207, 229));
      colorMap.Add(KnownToolStripColor.CheckBackground, Color.FromArgb(226, 229, 238));
      colorMap.Add(KnownToolStripColor.CheckPressedBackground, Color.FromArgb(51, 94, 168));
      colorMap.Add(KnownToolStripColor.GripDark, Color.FromArgb(189, 188, 191));
      colorMap.Add(KnownToolStripColor.GripLight, Color.White);
      colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientBegin, Color.FromArgb(247, 246, 248));
      colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientMiddle, Color.FromArgb(241, 240, 242));
      colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientEnd, Color.FromArgb(228, 226, 230));
      colorMap.Add(KnownToolStripColor.MenuBorder, Color.FromArgb(134, 133, 136));
      colorMap.Add(KnownToolStripColor.MenuItemBorder, Color.FromArgb(51, 94, 168));
      colorMap.Add(KnownToolStripColor.MenuItemPressedGradientBegin, Color.FromArgb(252, 252, 252));
      colorMap.Add(KnownToolStripColor.MenuItemPressedGradientEnd, Color.FromArgb(245, 244, 246));
      colorMap.Add(KnownToolStripColor.MenuItemSelected, Color.FromArgb(194, 207, 229));
      colorMap.Add(KnownToolStripColor.MenuStripGradientBegin, Color.FromArgb(235, 233, 237));
      colorMap.Add(KnownToolStripColor.MenuStripGradientEnd, Color.FromArgb(251, 250, 251));
      colorMap.Add(KnownToolStripColor.OverflowButtonGradientBegin, Color.FromArgb(242, 242, 242));
      colorMap.Add(KnownToolStripColor.OverflowButtonGradientMiddle, Color.FromArgb(224, 224, 225));
      colorMap.Add(KnownToolStripColor.OverflowButtonGradientEnd, Color.FromArgb(167, 166, 170));
      colorMap.Add(KnownToolStripColor.SeparatorDark, Color.FromArgb(193, 193, 196));
      colorMap.Add(KnownToolStripColor.SeparatorLight, Color.White);
      colorMap.Add(KnownToolStripColor.ToolStripBorder, Color.FromArgb(238, 237, 240));
      colorMap.Add(KnownToolStripColor.ToolStripDropDownBackground, Color.FromArgb(252, 252, 252));
      colorMap.Add(KnownToolStripColor.ToolStripGradientBegin, Color.FromArgb(252, 252, 252));
      colorMap.Add(KnownToolStripColor.ToolStripGradientMiddle, Color.FromArgb(245, 244, 246));
      colorMap.Add(KnownToolStripColor.ToolStripGradientEnd, Color.FromArgb(235, 233, 237));
      // The pressed highlight matches the pressed border and the pressed check background, all
      // (51, 94, 168).
      colorMap.Add(KnownToolStripColor.ButtonPressedHighlight, Color.FromArgb(51, 94, 168));
      colorMap.Add(KnownToolStripColor.ButtonCheckedHighlight, Color.FromArgb(220, 223, 228));
    }

    /// <summary>
    /// Only reached for keys missing from the map. Each key aliased here has no entry of its own,
    /// while each alias target does, so the second lookup in FromKnownColor succeeds.
    /// </summary>
    public override KnownToolStripColor MapKnownColor(KnownToolStripColor knownColor)
    {
      switch (knownColor)
      {
        // Example: ButtonCheckedGradientEnd has no entry, maps to ButtonCheckedGradientBegin and
        // resolves to (226, 229, 238), so the checked gradient is drawn as one flat color.
        case KnownToolStripColor.ButtonCheckedGradientEnd:
        case KnownToolStripColor.ButtonCheckedGradientMiddle:
          return KnownToolStripColor.ButtonCheckedGradientBegin;
        case KnownToolStripColor.ButtonPressedGradientEnd:
        case KnownToolStripColor.ButtonPressedGradientMiddle:
          return KnownToolStripColor.ButtonPressedGradientBegin;
        // The selected gradient starts from the checked color (226, 229, 238) instead of a color
        // of its own.
        case KnownToolStripColor.ButtonSelectedGradientBegin:
          return KnownToolStripColor.ButtonCheckedGradientBegin;
        // The selected gradient's middle takes its end color (194, 207, 229), so only the first
        // stop differs.
        case KnownToolStripColor.ButtonSelectedGradientMiddle:
          return KnownToolStripColor.ButtonSelectedGradientEnd;
        default:
          // Keys not listed here keep the aliasing defined by LunaColorTable.
          return base.MapKnownColor(knownColor);
      }
    }
    #endregion
  }
}
