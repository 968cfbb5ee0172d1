/*
 * Measures and caches per-character layout for one font: how far a glyph's ink sits from its draw
 * point, how wide the ink is, and whether it has any ink at all. Create must run first. It clears
 * the cache and measures 'w'. If '.' and 'W' measure nearly the same, the font is treated as fixed
 * width, and every later character reuses the width and offset of 'w'. The indexer fills the cache
 * lazily through AddChar, which either applies that fixed width or renders the glyph to a bitmap
 * and scans for its outer dark columns. GetCharType classifies characters by digit and punctuation
 * ranges and the cached emptiness.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;

namespace SE.Controls.TextBox
{
    /// <summary>
    /// Manager of font settings and measurements for a character
    /// </summary>
    public class FontManager
    {
        /// <summary>
        /// Constant of TAB spaces
        /// </summary>
        public const int c_nTabSpaces = 4;

        /// <summary>
        /// Structure for letter symbol info
        /// </summary>
        public class LetterInfo
        {
            /// <summary>
            /// Is letter empty
            /// </summary>
            public bool IsEmpty
            {
                get { return m_bIsEmpty; }
                set { m_bIsEmpty = value; }
            }

            /// <summary>
            /// Draw offset
            /// </summary>
            public float DrawOffset
            {
                get { return m_fDrawOffset; }
                set { m_fDrawOffset = value; }
            }

            /// <summary>
            /// Total width
            /// </summary>
            public float TotalWidth
            {
                get { return m_fTotalWidth; }
                set { m_fTotalWidth = value; }
            }

            // Default values
            private bool m_bIsEmpty = true;
            private float m_fDrawOffset = 0;
            private float m_fTotalWidth = 0;
        }

        /// <summary>
        /// Hashtable of letters
        /// </summary>
        public class LetterInfos : Hashtable { }

        /// <summary>
        /// Checks if the instance of this class is valid
        /// </summary>
        public bool IsValid
        {
            // True only after Create has run with a non-null font, since a null font adds no
            // entries and leaves the cache empty.
            get { return m_nTextHeight > 0 && m_oLetterInfo.Count > 0; }
        }

        /// <summary>
        /// Text height
        /// by default is 16, and is updated by Create function
        /// </summary>
        public int TextHeight
        {
            get { return m_nTextHeight; }
        }

        /// <summary>
        /// Get info about the letter into the instance of this class
        /// </summary>
        /// <param name="chChar">Symbol to get info about</param>
        public LetterInfo this[char chChar]
        {
            get
            {
                // Add the char into the instance collection
                if (false == m_oLetterInfo.ContainsKey(chChar))
                    AddChar(chChar);

                // Get empty char setting, if requested character is not found
                object oValue = m_oLetterInfo[chChar];
                // With a font set, AddChar always stores an entry, so the fallback below is
                // reached only when the font is null; it then finds nothing and also yields null.
                if (null != oValue)
                    return (oValue as LetterInfo);

                return (m_oLetterInfo[(char)0] as LetterInfo);
            }
        }

        /// <summary>
        /// Create instance of this object with specified font
        /// </summary>
        /// <param name="oFont">Font to create instance with</param>
        public void Create(Font oFont)
        {
            // Resetting width and offset to -1 sends the AddChar('w') call below through the pixel
            // scan, because the fixed-width shortcut runs only when m_fTextWidth is at least 0.
            m_oLetterInfo.Clear();
            m_oFont = oFont;

            // Set default values of letter width and draw offset
            m_fTextWidth = -1;
            m_fTextOffset = -1;

            // With no font, height and width become 10 and the cache stays empty, so IsValid
            // reports false.
            if (null == m_oFont)
            {
                m_nTextHeight = 10;
                m_fTextWidth = 10;
                return;
            }

            // Add letter 'w' into the instance and retrieve its draw offset and total width
            AddChar('w');

            // Check if the font is fixed size
            Bitmap oBitmap = new Bitmap(1, 1);
            // A 1x1 bitmap is enough because MeasureString needs only a Graphics to compute
            // extents, not a surface of that size.
            Graphics oGraphics = Graphics.FromImage(oBitmap);
            float fWidthP = oGraphics.MeasureString(".", m_oFont).Width;
            float fWidthW = oGraphics.MeasureString("W", m_oFont).Width;
            oGraphics.Dispose();
            oBitmap.Dispose();

            // When '.' and 'W' measure within 0.1 pixel of each other, the font counts as fixed
            // width, and later characters copy the scanned width and offset of 'w' instead of
            // being scanned.
            if (Math.Abs(fWidthP - fWidthW) < 0.1)
            {
                m_fTextWidth = this['w'].TotalWidth;
                m_fTextOffset = this['w'].DrawOffset;
            }

            // One more than the font's line spacing, truncated: a GetHeight of 13.58 gives 14.
            m_nTextHeight = (int)(1 + oFont.GetHeight());
        }

        /// <summary>
        /// Get character type
        /// </summary>
        /// <param name="chChar">Character to get type</param>
        /// <returns></returns>
        public CharTypes GetCharType(char chChar)
        {
            if (chChar >= '0' && chChar <= '9') return CharTypes.Number;
            // && binds tighter than ||, so this tests two ranges, '!' to '/' and ':' to '@';
            // characters such as '[' or '{' fall through to the glyph check and count as letters
            // when they have ink.
            if (chChar > ' ' && chChar < '0' || chChar >= ':' && chChar <= '@') return CharTypes.Special;

            // Space, tab and any character that renders no ink report Spaces; null comes back only
            // when no font is set.
            LetterInfo oInfo = this[chChar];
            if (null == oInfo)
                return CharTypes.Unknown;
            if (oInfo.IsEmpty)
                return CharTypes.Spaces;

            return CharTypes.Letter;
        }

        /// <summary>
        /// Builds and stores the LetterInfo for one character: the shortcut branch runs once Create
        /// has found a fixed-width font, and the pixel scan runs otherwise.
        /// </summary>
        protected void AddChar(char chChar)
        {
            if (null == m_oFont)
                return;

            LetterInfo oInfo = new LetterInfo();
            string sChar = chChar.ToString();

            // Default letter settings
            if (m_fTextWidth >= 0)
            {
                oInfo.DrawOffset = m_fTextOffset;
                oInfo.TotalWidth = m_fTextWidth;

                // Tab takes four character widths, so 7.5 pixels per character gives a tab 30
                // wide.
                if (chChar == '\t') oInfo.TotalWidth = c_nTabSpaces * m_fTextWidth;

                try
                {
                    // Emptiness comes from the character's outline in this font; a glyph with no
                    // outline, such as a space, has empty bounds.
                    using (System.Drawing.Drawing2D.GraphicsPath oPath = new System.Drawing.Drawing2D.GraphicsPath())
                    using (StringFormat oFormat = new StringFormat())
                    {
                        oPath.AddString(
                            sChar,
                            m_oFont.FontFamily,
                            (int)m_oFont.Style,
                            m_oFont.Size,
                            new Point(0, 0),
                            oFormat
                            );
                        oInfo.IsEmpty = (true == oPath.GetBounds().IsEmpty);
                    }
                }
                catch
                {
                    // If building the outline throws, only space and tab are treated as empty.
                    oInfo.IsEmpty = (chChar == ' ' || chChar == '\t');
                }

                // Overwrites an existing key instead of letting Hashtable.Add throw on a
                // duplicate.
                if (false == m_oLetterInfo.ContainsKey(chChar))
                    m_oLetterInfo.Add(chChar, oInfo);
                else
                    m_oLetterInfo[chChar] = oInfo;

                return;
            }

            // Calculate character offset and width
            Bitmap oBitmap = null;
            Graphics oGraphics = null;
            try
            {
                // Init setting variables
                int nMinX = 100; int nMaxX = 0;
                // nMinX starts above nMaxX, so a glyph with no dark pixel keeps them crossed and
                // is marked empty below. nMinR3 stays 255, so any pixel that is not pure white
                // counts as ink.
                int nMinR = 255; int nMinR2 = 255; int nMinR3 = 255;
                Color pixel;

                // Calculate first non-white pixel posiion
                oBitmap = new Bitmap(10 + m_oFont.Height, 10 + m_oFont.Height);
                oGraphics = Graphics.FromImage(oBitmap);

                // Fill the graphics and draw specified text
                oGraphics.Clear(Color.White);
                // The bitmap is 10 pixels larger than the font height each way to leave room for
                // overhang; black on white makes the darkest channel a measure of coverage.
                oGraphics.DrawString(sChar, m_oFont, Brushes.Black, 0, 0);

                // Retrieve response
                for (int a = 0; a < oBitmap.Width; a++)
                {
                    bool bFound = false;

                    for (int b = 0; b < oBitmap.Height; b++)
                    {
                        pixel = oBitmap.GetPixel(a, b);

                        // Columns are scanned from the left; the first one with any non-white
                        // pixel becomes nMinX, and nMinR keeps the darkest value found in it.
                        int nMin = Math.Min(pixel.B, Math.Min(pixel.G, pixel.R));
                        if (nMin < nMinR3)
                        {
                            nMinR = Math.Min(nMinR, nMin);
                            bFound = true;
                        }
                    }

                    if (true == bFound)
                    {
                        nMinX = a;
                        break;
                    }
                }

                // Calculate last non-white pixel posiion
                for (int a = (oBitmap.Width - 1); a >= 0; a--)
                {
                    // The same scan from the right finds nMaxX, with the darkest value of that
                    // column in nMinR2.
                    bool bFound = false;

                    for (int b = 0; b < oBitmap.Height; b++)
                    {
                        pixel = oBitmap.GetPixel(a, b);

                        int nMin = Math.Min(pixel.B, Math.Min(pixel.G, pixel.R));
                        if (nMin < nMinR3)
                        {
                            nMinR2 = Math.Min(nMinR2, nMin);
                            bFound = true;
                        }
                    }

                    if (true == bFound)
                    {
                        nMaxX = a;
                        break;
                    }
                }

                // No ink was found, so the character is empty and its width comes from
                // MeasureString.
                if (nMinX > nMaxX)
                {
                    oInfo.IsEmpty = true;
                    oInfo.DrawOffset = 0;
                    oInfo.TotalWidth = oGraphics.MeasureString(sChar, m_oFont).Width;
                }
                else
                {
                    // Lighter edge pixels move each edge inward by a fraction of a column.
                    // Example: nMinX 2 with darkest 51 gives 2.2, and nMaxX 7 with darkest 102
                    // gives 6.6. That yields width 6.6 - 2.2 + 1 = 5.4 and DrawOffset -2.2.
                    float fDrawOffset = (nMinX + (nMinR / 255.0f));
                    float fMaxX = (nMaxX - (nMinR2 / 255.0f));

                    oInfo.IsEmpty = false;
                    oInfo.DrawOffset = -fDrawOffset;
                    oInfo.TotalWidth = fMaxX - fDrawOffset + 1;

                    // Fractional shifts can shrink thin glyphs below zero, so whole-column bounds
                    // are used under 2 pixels. Example: nMinX = nMaxX = 3 with both darkest values
                    // 200 gives 3.78 and 2.22 and a width of -0.57, so the result becomes offset
                    // -3, width 1.
                    if (oInfo.TotalWidth < 2)
                    {
                        oInfo.DrawOffset = -nMinX;
                        oInfo.TotalWidth = nMaxX - nMinX + 1;
                    }
                }
            }
            catch
            {
                // Any failure while drawing or scanning stores an empty, zero-width entry, so the
                // indexer finds it and does not retry that character.
                oInfo.IsEmpty = true;
                oInfo.DrawOffset = 0;
                oInfo.TotalWidth = 0;
            }
            finally
            {
                // Release used resources
                if (null != oGraphics) oGraphics.Dispose();
                if (null != oBitmap)
                {
                    oBitmap.Dispose();
                    GC.SuppressFinalize(oBitmap);
                }
            }

            if (false == m_oLetterInfo.ContainsKey(chChar))
                m_oLetterInfo.Add(chChar, oInfo);
            else
                m_oLetterInfo[chChar] = oInfo;
        }

        /// <summary>
        /// Font to work with
        /// </summary>
        protected Font m_oFont = null;

        /// <summary>
        /// Letter information container
        /// </summary>
        protected LetterInfos m_oLetterInfo = new LetterInfos();

        /// <summary>
        /// Text height
        /// </summary>
        protected int m_nTextHeight = 16;

        /// <summary>
        /// Letter width, if font is fixed size, defualt is -1
        /// </summary>
        protected float m_fTextWidth = -1;

        /// <summary>
        /// Letter draw offset, if font is fixed size, default is -1
        /// </summary>
        protected float m_fTextOffset = -1;
    }
}
