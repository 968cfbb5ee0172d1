using System.Collections.Generic;

namespace SE.Controls.TextBox
{
    /// <summary>
    /// Splits a text line into ranges, each drawn with its own brush (Tag)
    /// </summary>
    public abstract class HilighterBase
    {
        public abstract bool Parse(string strLine, out StringSplitterItems arrItems, out bool bWholeLine);
    }

    /// <summary>
    /// A range of characters in a line
    /// </summary>
    public class StringSplitterItem
    {
        public int Start = 0;
        public int Length = 0;
        public object Tag = null;
    }

    /// <summary>
    /// The ranges of one line, in their order
    /// </summary>
    public class StringSplitterItems : List<StringSplitterItem>
    {
        /// <summary>
        /// Index of the range holding the character, searched from nStartRange on; -1 if none
        /// </summary>
        public int FindRange(int nChar, int nStartRange)
        {
            for (int i = nStartRange; i < Count; i++)
                if (nChar >= this[i].Start && nChar < this[i].Start + this[i].Length)
                    return i;
            return -1;
        }
    }
}
