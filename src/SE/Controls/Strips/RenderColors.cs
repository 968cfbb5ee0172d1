/*
 * Colour schemes a strip renderer can use, from the default and professional palettes to named
 * themes.
 */
namespace SE.Controls.Strips
{
    /// <summary>
    /// Summary description for StripExRenderColors.
    /// </summary>
    public enum RenderColors
    {
        Default,
        Professional,
        Office2007,
        Royale,
        Vista,
        LunaBlue,
        LunaOlive,
        LunaSilver,
        LunaTan
    }
}
