/*
 * Two concrete palettes, olive and blue, derive from LunaColorTable and differ only in the colour
 * values their InitializeMap override writes into the map it receives, keyed by
 * KnownToolStripColor. Each class exposes one shared instance, typed as ProfessionalColorTable,
 * that callers can pass wherever a WinForms professional colour table is expected. Both overrides
 * add the same 36 keys, so a lookup of any of those keys finds a value in either table.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using SE.Controls.Strips.ColorTables.Extended;

namespace SE.Controls.Strips.ColorTables
{
	/// <summary>
	/// Olive variant: green and khaki tones for borders, grips, margins, strips and separators,
	/// with the warm orange button states it shares with the blue table.
	/// </summary>
	public class LunaOliveColorTable : LunaColorTable
	{
		/// <summary>
		/// Created once, when the type is first used, and shared by every caller that reads
		/// Default.
		/// </summary>
		public static readonly ProfessionalColorTable Default = new LunaOliveColorTable();

		/// <summary>
		/// Dictionary.Add throws ArgumentException on a key already present, so the map handed in
		/// must not already hold any of these keys, and each key may appear only once in this list.
		/// Color.FromArgb with three arguments gives fully opaque colours.
		/// </summary>
		protected override void InitializeMap(Dictionary<KnownToolStripColor, Color> colorMap)
		{
			// The button checked, pressed and selected gradients, CheckBackground,
			// CheckPressedBackground and MenuItemSelected use the same values in both tables, so
			// only the remaining keys give each palette its tint.
			colorMap.Add(KnownToolStripColor.ButtonCheckedGradientBegin, Color.FromArgb(255, 223, 154));
			colorMap.Add(KnownToolStripColor.ButtonCheckedGradientMiddle, Color.FromArgb(255, 195, 116));
			colorMap.Add(KnownToolStripColor.ButtonCheckedGradientEnd, Color.FromArgb(255, 166, 76));
			colorMap.Add(KnownToolStripColor.ButtonPressedBorder, Color.FromArgb(63, 93, 56));
			// The pressed gradient runs from (254, 128, 62) to (255, 223, 154), ending on the
			// colour the checked gradient begins with; its start equals CheckPressedBackground
			// below.
			colorMap.Add(KnownToolStripColor.ButtonPressedGradientBegin, Color.FromArgb(254, 128, 62));
			colorMap.Add(KnownToolStripColor.ButtonPressedGradientMiddle, Color.FromArgb(255, 177, 109));
			colorMap.Add(KnownToolStripColor.ButtonPressedGradientEnd, Color.FromArgb(255, 223, 154));
			colorMap.Add(KnownToolStripColor.ButtonSelectedGradientBegin, Color.FromArgb(255, 255, 222));
			colorMap.Add(KnownToolStripColor.ButtonSelectedGradientMiddle, Color.FromArgb(255, 225, 172));
			colorMap.Add(KnownToolStripColor.ButtonSelectedGradientEnd, Color.FromArgb(255, 203, 136));
			colorMap.Add(KnownToolStripColor.CheckBackground, Color.FromArgb(255, 192, 111));
			colorMap.Add(KnownToolStripColor.CheckPressedBackground, Color.FromArgb(254, 128, 62));
			colorMap.Add(KnownToolStripColor.GripDark, Color.FromArgb(81, 94, 51));
			colorMap.Add(KnownToolStripColor.GripLight, Color.White);
			// Image margin gradient goes from light to dark, here from (230, 230, 209) through
			// (186, 201, 143) to (160, 177, 116).
			colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientBegin, Color.FromArgb(230, 230, 209));
			colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientMiddle, Color.FromArgb(186, 201, 143));
			colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientEnd, Color.FromArgb(160, 177, 116));
			colorMap.Add(KnownToolStripColor.MenuBorder, Color.FromArgb(117, 141, 94));
			colorMap.Add(KnownToolStripColor.MenuItemBorder, Color.FromArgb(63, 93, 56));
			colorMap.Add(KnownToolStripColor.MenuItemPressedGradientBegin, Color.FromArgb(237, 240, 214));
			colorMap.Add(KnownToolStripColor.MenuItemPressedGradientEnd, Color.FromArgb(181, 196, 143));
			colorMap.Add(KnownToolStripColor.MenuItemSelected, Color.FromArgb(255, 238, 194));
			colorMap.Add(KnownToolStripColor.MenuStripGradientBegin, Color.FromArgb(217, 217, 167));
			colorMap.Add(KnownToolStripColor.MenuStripGradientEnd, Color.FromArgb(242, 241, 228));
			colorMap.Add(KnownToolStripColor.OverflowButtonGradientBegin, Color.FromArgb(186, 204, 150));
			colorMap.Add(KnownToolStripColor.OverflowButtonGradientMiddle, Color.FromArgb(141, 160, 107));
			colorMap.Add(KnownToolStripColor.OverflowButtonGradientEnd, Color.FromArgb(96, 119, 107));
			colorMap.Add(KnownToolStripColor.SeparatorDark, Color.FromArgb(96, 128, 88));
			colorMap.Add(KnownToolStripColor.SeparatorLight, Color.FromArgb(244, 247, 222));
			colorMap.Add(KnownToolStripColor.ToolStripBorder, Color.FromArgb(96, 128, 88));
			colorMap.Add(KnownToolStripColor.ToolStripDropDownBackground, Color.FromArgb(244, 244, 238));
			colorMap.Add(KnownToolStripColor.ToolStripGradientBegin, Color.FromArgb(255, 255, 237));
			colorMap.Add(KnownToolStripColor.ToolStripGradientMiddle, Color.FromArgb(206, 220, 167));
			colorMap.Add(KnownToolStripColor.ToolStripGradientEnd, Color.FromArgb(181, 196, 143));
			// Both highlights are plain white in this table, while the blue table gives them two
			// distinct colours.
			colorMap.Add(KnownToolStripColor.ButtonPressedHighlight, Color.White);
            colorMap.Add(KnownToolStripColor.ButtonCheckedHighlight, Color.White);
		}
	}

	/// <summary>
	/// Blue variant: navy and sky-blue tones for the same keys; its button state gradients match
	/// the olive table.
	/// </summary>
	public class LunaBlueColorTable : LunaColorTable
	{
		/// <summary>
		/// The same single shared instance as LunaOliveColorTable.Default, built on first use of
		/// this type.
		/// </summary>
		public static readonly ProfessionalColorTable Default = new LunaBlueColorTable();

		/// <summary>
		/// Keeps the same 36 keys as the olive override; a key added in one override but not the
		/// other would make the two palettes differ in what they define, not just in colour.
		/// </summary>
		protected override void InitializeMap(Dictionary<KnownToolStripColor, Color> colorMap)
		{
			colorMap.Add(KnownToolStripColor.ButtonCheckedGradientBegin, Color.FromArgb(255, 223, 154));
			colorMap.Add(KnownToolStripColor.ButtonCheckedGradientMiddle, Color.FromArgb(255, 195, 116));
			colorMap.Add(KnownToolStripColor.ButtonCheckedGradientEnd, Color.FromArgb(255, 166, 76));
			// ButtonPressedBorder and MenuItemBorder share (0, 0, 128) here, as they share (63,
			// 93, 56) in the olive table.
			colorMap.Add(KnownToolStripColor.ButtonPressedBorder, Color.FromArgb(0, 0, 128));
			colorMap.Add(KnownToolStripColor.ButtonPressedGradientBegin, Color.FromArgb(254, 128, 62));
			colorMap.Add(KnownToolStripColor.ButtonPressedGradientMiddle, Color.FromArgb(255, 177, 109));
			colorMap.Add(KnownToolStripColor.ButtonPressedGradientEnd, Color.FromArgb(255, 223, 154));
			colorMap.Add(KnownToolStripColor.ButtonSelectedGradientBegin, Color.FromArgb(255, 255, 222));
			colorMap.Add(KnownToolStripColor.ButtonSelectedGradientMiddle, Color.FromArgb(255, 225, 172));
			colorMap.Add(KnownToolStripColor.ButtonSelectedGradientEnd, Color.FromArgb(255, 203, 136));
			colorMap.Add(KnownToolStripColor.CheckBackground, Color.FromArgb(255, 192, 111));
			colorMap.Add(KnownToolStripColor.CheckPressedBackground, Color.FromArgb(254, 128, 62));
			colorMap.Add(KnownToolStripColor.GripDark, Color.FromArgb(39, 65, 118));
			colorMap.Add(KnownToolStripColor.GripLight, Color.White);
			colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientBegin, Color.FromArgb(203, 221, 246));
			colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientMiddle, Color.FromArgb(161, 197, 249));
			colorMap.Add(KnownToolStripColor.ImageMarginRevealedGradientEnd, Color.FromArgb(114, 155, 215));
			colorMap.Add(KnownToolStripColor.MenuBorder, Color.FromArgb(0, 45, 150));
			colorMap.Add(KnownToolStripColor.MenuItemBorder, Color.FromArgb(0, 0, 128));
			colorMap.Add(KnownToolStripColor.MenuItemPressedGradientBegin, Color.FromArgb(227, 239, 255));
			colorMap.Add(KnownToolStripColor.MenuItemPressedGradientEnd, Color.FromArgb(123, 164, 224));
			colorMap.Add(KnownToolStripColor.MenuItemSelected, Color.FromArgb(255, 238, 194));
			colorMap.Add(KnownToolStripColor.MenuStripGradientBegin, Color.FromArgb(158, 190, 245));
			colorMap.Add(KnownToolStripColor.MenuStripGradientEnd, Color.FromArgb(196, 218, 250));
			colorMap.Add(KnownToolStripColor.OverflowButtonGradientBegin, Color.FromArgb(127, 177, 250));
			colorMap.Add(KnownToolStripColor.OverflowButtonGradientMiddle, Color.FromArgb(82, 127, 208));
			colorMap.Add(KnownToolStripColor.OverflowButtonGradientEnd, Color.FromArgb(0, 53, 145));
			colorMap.Add(KnownToolStripColor.SeparatorDark, Color.FromArgb(106, 140, 203));
			colorMap.Add(KnownToolStripColor.SeparatorLight, Color.FromArgb(241, 249, 255));
			colorMap.Add(KnownToolStripColor.ToolStripBorder, Color.FromArgb(59, 97, 156));
			colorMap.Add(KnownToolStripColor.ToolStripDropDownBackground, Color.FromArgb(246, 246, 246));
			colorMap.Add(KnownToolStripColor.ToolStripGradientBegin, Color.FromArgb(227, 239, 255));
			colorMap.Add(KnownToolStripColor.ToolStripGradientMiddle, Color.FromArgb(203, 225, 252));
			colorMap.Add(KnownToolStripColor.ToolStripGradientEnd, Color.FromArgb(123, 164, 224));
			// Unlike the olive table, the pressed and checked highlights differ from each other
			// here: a mid blue (49, 106, 197) and a pale near-white (241, 239, 226).
			colorMap.Add(KnownToolStripColor.ButtonPressedHighlight, Color.FromArgb(49, 106, 197));
			colorMap.Add(KnownToolStripColor.ButtonCheckedHighlight, Color.FromArgb(241, 239, 226));
		}
	}
}
