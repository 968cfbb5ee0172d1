/*
 * Supplies a color table that starts from the RoyaleColorTable map and replaces a set of button,
 * menu, separator and drop-down colors with lighter blue and grey tones, several of them partly
 * transparent. InitializeMap fills the map, and FromKnownColor answers lookups after first
 * redirecting the button border colors to one shared entry.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SE.Controls.Strips.ColorTables
{
  public class VistaColorTable : RoyaleColorTable
  {
    public override Color FromKnownColor(SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor knownColor)
    {
      switch (knownColor)
      {
        // Each button border state listed here, whether checked, pressed, selected or a highlight
        // variant, is answered with the MenuItemBorder entry, so buttons and menu items share one
        // border color, a blue with alpha 0xA0 (160 of 255).
        case Extended.KnownToolStripColor.ButtonCheckedHighlightBorder:
        case Extended.KnownToolStripColor.ButtonPressedBorder:
        case Extended.KnownToolStripColor.ButtonPressedHighlightBorder:
        case Extended.KnownToolStripColor.ButtonSelectedBorder:
        case Extended.KnownToolStripColor.ButtonSelectedHighlightBorder:
          knownColor = Extended.KnownToolStripColor.MenuItemBorder;
          break;
      }
      // Colors not redirected above reach the base lookup unchanged.
      return base.FromKnownColor(knownColor);
    }

    protected override void InitializeMap(Dictionary<Extended.KnownToolStripColor, Color> colorMap)
    {
      // The base map is filled first, and the assignments below then overwrite only the keys they
      // name, keeping every other base color.
      base.InitializeMap(colorMap);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.ButtonCheckedHighlightBorder] = Color.FromArgb(255, 201, 210, 229);
      // Begin and end are the same color, so a pressed button fills flat rather than as a
      // gradient.
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.ButtonPressedGradientBegin] = Color.FromArgb(255, 51, 94, 168);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.ButtonPressedGradientEnd] = Color.FromArgb(255, 51, 94, 168);
      // Alpha 0x80 (128) and 0xA0 (160) make the selected fill partly transparent, about half and
      // about two thirds opaque; menu items below use the same pair.
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.ButtonSelectedGradientBegin] = Color.FromArgb((int)0x80, 230, 245, 253);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.ButtonSelectedGradientEnd] = Color.FromArgb((int)0xA0, 193, 226, 243);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.MenuItemSelectedGradientBegin] = Color.FromArgb((int)0x80, 230, 245, 253);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.MenuItemSelectedGradientEnd] = Color.FromArgb((int)0xA0, 193, 226, 243);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.CheckBackground] = Color.FromArgb(0xFF, 230, 239, 244);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.MenuBorder] = Color.FromArgb(0xFF, 151, 151, 151);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.MenuItemBorder] = Color.FromArgb((int)0xA0, 133, 204, 231);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.SeparatorDark] = Color.FromArgb(255, 226, 227, 227);
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.SeparatorLight] = Color.White;
      colorMap[SE.Controls.Strips.ColorTables.Extended.KnownToolStripColor.ToolStripDropDownBackground] = Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0);
    }

  }
}
