namespace SE.Controls.TextBox
{
    /// <summary>
    /// Kind of a character, for word jumps
    /// </summary>
    public enum CharTypes
    {
        Unknown,
        Spaces,
        Letter,
        Number,
        Special
    }
}
