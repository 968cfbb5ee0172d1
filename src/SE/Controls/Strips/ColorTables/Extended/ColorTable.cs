using System.Drawing;
using System.Windows.Forms;

namespace SE.Controls.Strips.ColorTables.Extended
{
	/// <summary>
	/// A professional colour table whose colours all come from FromKnownColor.
	/// </summary>
	public abstract class ColorTable : ProfessionalColorTable
	{
		public abstract Color FromKnownColor(KnownToolStripColor eColor);

		// The colour that stands for another one when the table has no own value
		public virtual KnownToolStripColor MapKnownColor(KnownToolStripColor eColor)
		{
			return eColor;
		}

		// The stock professional colour
		protected Color GetKnownColor(KnownToolStripColor eColor)
		{
			switch(eColor)
			{
				case KnownToolStripColor.ButtonCheckedGradientBegin: return base.ButtonCheckedGradientBegin;
				case KnownToolStripColor.ButtonCheckedGradientEnd: return base.ButtonCheckedGradientEnd;
				case KnownToolStripColor.ButtonCheckedGradientMiddle: return base.ButtonCheckedGradientMiddle;
				case KnownToolStripColor.ButtonCheckedHighlight: return base.ButtonCheckedHighlight;
				case KnownToolStripColor.ButtonCheckedHighlightBorder: return base.ButtonCheckedHighlightBorder;
				case KnownToolStripColor.ButtonPressedBorder: return base.ButtonPressedBorder;
				case KnownToolStripColor.ButtonPressedGradientBegin: return base.ButtonPressedGradientBegin;
				case KnownToolStripColor.ButtonPressedGradientEnd: return base.ButtonPressedGradientEnd;
				case KnownToolStripColor.ButtonPressedGradientMiddle: return base.ButtonPressedGradientMiddle;
				case KnownToolStripColor.ButtonPressedHighlight: return base.ButtonPressedHighlight;
				case KnownToolStripColor.ButtonPressedHighlightBorder: return base.ButtonPressedHighlightBorder;
				case KnownToolStripColor.ButtonSelectedBorder: return base.ButtonSelectedBorder;
				case KnownToolStripColor.ButtonSelectedGradientBegin: return base.ButtonSelectedGradientBegin;
				case KnownToolStripColor.ButtonSelectedGradientEnd: return base.ButtonSelectedGradientEnd;
				case KnownToolStripColor.ButtonSelectedGradientMiddle: return base.ButtonSelectedGradientMiddle;
				case KnownToolStripColor.ButtonSelectedHighlight: return base.ButtonSelectedHighlight;
				case KnownToolStripColor.ButtonSelectedHighlightBorder: return base.ButtonSelectedHighlightBorder;
				case KnownToolStripColor.CheckBackground: return base.CheckBackground;
				case KnownToolStripColor.CheckPressedBackground: return base.CheckPressedBackground;
				case KnownToolStripColor.CheckSelectedBackground: return base.CheckSelectedBackground;
				case KnownToolStripColor.GripDark: return base.GripDark;
				case KnownToolStripColor.GripLight: return base.GripLight;
				case KnownToolStripColor.ImageMarginGradientBegin: return base.ImageMarginGradientBegin;
				case KnownToolStripColor.ImageMarginGradientEnd: return base.ImageMarginGradientEnd;
				case KnownToolStripColor.ImageMarginGradientMiddle: return base.ImageMarginGradientMiddle;
				case KnownToolStripColor.ImageMarginRevealedGradientBegin: return base.ImageMarginRevealedGradientBegin;
				case KnownToolStripColor.ImageMarginRevealedGradientEnd: return base.ImageMarginRevealedGradientEnd;
				case KnownToolStripColor.ImageMarginRevealedGradientMiddle: return base.ImageMarginRevealedGradientMiddle;
				case KnownToolStripColor.MenuBorder: return base.MenuBorder;
				case KnownToolStripColor.MenuItemBorder: return base.MenuItemBorder;
				case KnownToolStripColor.MenuItemPressedGradientBegin: return base.MenuItemPressedGradientBegin;
				case KnownToolStripColor.MenuItemPressedGradientEnd: return base.MenuItemPressedGradientEnd;
				case KnownToolStripColor.MenuItemPressedGradientMiddle: return base.MenuItemPressedGradientMiddle;
				case KnownToolStripColor.MenuItemSelected: return base.MenuItemSelected;
				case KnownToolStripColor.MenuItemSelectedGradientBegin: return base.MenuItemSelectedGradientBegin;
				case KnownToolStripColor.MenuItemSelectedGradientEnd: return base.MenuItemSelectedGradientEnd;
				case KnownToolStripColor.MenuStripGradientBegin: return base.MenuStripGradientBegin;
				case KnownToolStripColor.MenuStripGradientEnd: return base.MenuStripGradientEnd;
				case KnownToolStripColor.OverflowButtonGradientBegin: return base.OverflowButtonGradientBegin;
				case KnownToolStripColor.OverflowButtonGradientEnd: return base.OverflowButtonGradientEnd;
				case KnownToolStripColor.OverflowButtonGradientMiddle: return base.OverflowButtonGradientMiddle;
				case KnownToolStripColor.RaftingContainerGradientBegin: return base.RaftingContainerGradientBegin;
				case KnownToolStripColor.RaftingContainerGradientEnd: return base.RaftingContainerGradientEnd;
				case KnownToolStripColor.SeparatorDark: return base.SeparatorDark;
				case KnownToolStripColor.SeparatorLight: return base.SeparatorLight;
				case KnownToolStripColor.StatusStripGradientBegin: return base.StatusStripGradientBegin;
				case KnownToolStripColor.StatusStripGradientEnd: return base.StatusStripGradientEnd;
				case KnownToolStripColor.ToolStripBorder: return base.ToolStripBorder;
				case KnownToolStripColor.ToolStripContentPanelGradientBegin: return base.ToolStripContentPanelGradientBegin;
				case KnownToolStripColor.ToolStripContentPanelGradientEnd: return base.ToolStripContentPanelGradientEnd;
				case KnownToolStripColor.ToolStripDropDownBackground: return base.ToolStripDropDownBackground;
				case KnownToolStripColor.ToolStripGradientBegin: return base.ToolStripGradientBegin;
				case KnownToolStripColor.ToolStripGradientEnd: return base.ToolStripGradientEnd;
				case KnownToolStripColor.ToolStripGradientMiddle: return base.ToolStripGradientMiddle;
				case KnownToolStripColor.ToolStripPanelGradientBegin: return base.ToolStripPanelGradientBegin;
				case KnownToolStripColor.ToolStripPanelGradientEnd: return base.ToolStripPanelGradientEnd;
			}
			return Color.Empty;
		}

		public override Color ButtonCheckedGradientBegin { get { return FromKnownColor(KnownToolStripColor.ButtonCheckedGradientBegin); } }
		public override Color ButtonCheckedGradientEnd { get { return FromKnownColor(KnownToolStripColor.ButtonCheckedGradientEnd); } }
		public override Color ButtonCheckedGradientMiddle { get { return FromKnownColor(KnownToolStripColor.ButtonCheckedGradientMiddle); } }
		public override Color ButtonCheckedHighlight { get { return FromKnownColor(KnownToolStripColor.ButtonCheckedHighlight); } }
		public override Color ButtonCheckedHighlightBorder { get { return FromKnownColor(KnownToolStripColor.ButtonCheckedHighlightBorder); } }
		public override Color ButtonPressedBorder { get { return FromKnownColor(KnownToolStripColor.ButtonPressedBorder); } }
		public override Color ButtonPressedGradientBegin { get { return FromKnownColor(KnownToolStripColor.ButtonPressedGradientBegin); } }
		public override Color ButtonPressedGradientEnd { get { return FromKnownColor(KnownToolStripColor.ButtonPressedGradientEnd); } }
		public override Color ButtonPressedGradientMiddle { get { return FromKnownColor(KnownToolStripColor.ButtonPressedGradientMiddle); } }
		public override Color ButtonPressedHighlight { get { return FromKnownColor(KnownToolStripColor.ButtonPressedHighlight); } }
		public override Color ButtonPressedHighlightBorder { get { return FromKnownColor(KnownToolStripColor.ButtonPressedHighlightBorder); } }
		public override Color ButtonSelectedBorder { get { return FromKnownColor(KnownToolStripColor.ButtonSelectedBorder); } }
		public override Color ButtonSelectedGradientBegin { get { return FromKnownColor(KnownToolStripColor.ButtonSelectedGradientBegin); } }
		public override Color ButtonSelectedGradientEnd { get { return FromKnownColor(KnownToolStripColor.ButtonSelectedGradientEnd); } }
		public override Color ButtonSelectedGradientMiddle { get { return FromKnownColor(KnownToolStripColor.ButtonSelectedGradientMiddle); } }
		public override Color ButtonSelectedHighlight { get { return FromKnownColor(KnownToolStripColor.ButtonSelectedHighlight); } }
		public override Color ButtonSelectedHighlightBorder { get { return FromKnownColor(KnownToolStripColor.ButtonSelectedHighlightBorder); } }
		public override Color CheckBackground { get { return FromKnownColor(KnownToolStripColor.CheckBackground); } }
		public override Color CheckPressedBackground { get { return FromKnownColor(KnownToolStripColor.CheckPressedBackground); } }
		public override Color CheckSelectedBackground { get { return FromKnownColor(KnownToolStripColor.CheckSelectedBackground); } }
		public override Color GripDark { get { return FromKnownColor(KnownToolStripColor.GripDark); } }
		public override Color GripLight { get { return FromKnownColor(KnownToolStripColor.GripLight); } }
		public override Color ImageMarginGradientBegin { get { return FromKnownColor(KnownToolStripColor.ImageMarginGradientBegin); } }
		public override Color ImageMarginGradientEnd { get { return FromKnownColor(KnownToolStripColor.ImageMarginGradientEnd); } }
		public override Color ImageMarginGradientMiddle { get { return FromKnownColor(KnownToolStripColor.ImageMarginGradientMiddle); } }
		public override Color ImageMarginRevealedGradientBegin { get { return FromKnownColor(KnownToolStripColor.ImageMarginRevealedGradientBegin); } }
		public override Color ImageMarginRevealedGradientEnd { get { return FromKnownColor(KnownToolStripColor.ImageMarginRevealedGradientEnd); } }
		public override Color ImageMarginRevealedGradientMiddle { get { return FromKnownColor(KnownToolStripColor.ImageMarginRevealedGradientMiddle); } }
		public override Color MenuBorder { get { return FromKnownColor(KnownToolStripColor.MenuBorder); } }
		public override Color MenuItemBorder { get { return FromKnownColor(KnownToolStripColor.MenuItemBorder); } }
		public override Color MenuItemPressedGradientBegin { get { return FromKnownColor(KnownToolStripColor.MenuItemPressedGradientBegin); } }
		public override Color MenuItemPressedGradientEnd { get { return FromKnownColor(KnownToolStripColor.MenuItemPressedGradientEnd); } }
		public override Color MenuItemPressedGradientMiddle { get { return FromKnownColor(KnownToolStripColor.MenuItemPressedGradientMiddle); } }
		public override Color MenuItemSelected { get { return FromKnownColor(KnownToolStripColor.MenuItemSelected); } }
		public override Color MenuItemSelectedGradientBegin { get { return FromKnownColor(KnownToolStripColor.MenuItemSelectedGradientBegin); } }
		public override Color MenuItemSelectedGradientEnd { get { return FromKnownColor(KnownToolStripColor.MenuItemSelectedGradientEnd); } }
		public override Color MenuStripGradientBegin { get { return FromKnownColor(KnownToolStripColor.MenuStripGradientBegin); } }
		public override Color MenuStripGradientEnd { get { return FromKnownColor(KnownToolStripColor.MenuStripGradientEnd); } }
		public override Color OverflowButtonGradientBegin { get { return FromKnownColor(KnownToolStripColor.OverflowButtonGradientBegin); } }
		public override Color OverflowButtonGradientEnd { get { return FromKnownColor(KnownToolStripColor.OverflowButtonGradientEnd); } }
		public override Color OverflowButtonGradientMiddle { get { return FromKnownColor(KnownToolStripColor.OverflowButtonGradientMiddle); } }
		public override Color RaftingContainerGradientBegin { get { return FromKnownColor(KnownToolStripColor.RaftingContainerGradientBegin); } }
		public override Color RaftingContainerGradientEnd { get { return FromKnownColor(KnownToolStripColor.RaftingContainerGradientEnd); } }
		public override Color SeparatorDark { get { return FromKnownColor(KnownToolStripColor.SeparatorDark); } }
		public override Color SeparatorLight { get { return FromKnownColor(KnownToolStripColor.SeparatorLight); } }
		public override Color StatusStripGradientBegin { get { return FromKnownColor(KnownToolStripColor.StatusStripGradientBegin); } }
		public override Color StatusStripGradientEnd { get { return FromKnownColor(KnownToolStripColor.StatusStripGradientEnd); } }
		public override Color ToolStripBorder { get { return FromKnownColor(KnownToolStripColor.ToolStripBorder); } }
		public override Color ToolStripContentPanelGradientBegin { get { return FromKnownColor(KnownToolStripColor.ToolStripContentPanelGradientBegin); } }
		public override Color ToolStripContentPanelGradientEnd { get { return FromKnownColor(KnownToolStripColor.ToolStripContentPanelGradientEnd); } }
		public override Color ToolStripDropDownBackground { get { return FromKnownColor(KnownToolStripColor.ToolStripDropDownBackground); } }
		public override Color ToolStripGradientBegin { get { return FromKnownColor(KnownToolStripColor.ToolStripGradientBegin); } }
		public override Color ToolStripGradientEnd { get { return FromKnownColor(KnownToolStripColor.ToolStripGradientEnd); } }
		public override Color ToolStripGradientMiddle { get { return FromKnownColor(KnownToolStripColor.ToolStripGradientMiddle); } }
		public override Color ToolStripPanelGradientBegin { get { return FromKnownColor(KnownToolStripColor.ToolStripPanelGradientBegin); } }
		public override Color ToolStripPanelGradientEnd { get { return FromKnownColor(KnownToolStripColor.ToolStripPanelGradientEnd); } }
	}
}
