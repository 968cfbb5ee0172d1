/*
 * Drawing styles a toolbar or strip renderer can be set to, from default through gradient and
 * Vista.
 */
namespace SE.Controls.Strips
{
    /// <summary>
    /// Summary description for StripExRenderStyles.
    /// </summary>
    public enum RenderStyles
    {
        Default,
        Professional,
        System,
        Flat,
        Office2007,
        Gradient,
        Vista,
    }
}
