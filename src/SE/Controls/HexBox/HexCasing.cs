/*
 * Selects upper- or lower-case letters for hexadecimal digits in the hex view.
 */
namespace SE.Controls.HexBox
{
    /// <summary>
    /// Enumeration for char casing
    /// </summary>
    public enum HexCasing
    {
        Upper,
        Lower,
    }
}
