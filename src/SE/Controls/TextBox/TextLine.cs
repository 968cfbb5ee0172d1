/*
 * Stores text lines as TextLine objects, each pairing a string with an optional Tag, in a
 * List-based collection whose helpers wrap plain strings.
 */
using System;
using System.Collections.Generic;

namespace SE.Controls.TextBox
{
    /// <summary>
    /// Simple text container
    /// </summary>
    public class TextLine
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TextLine()
        {
        }

        /// <summary>
        /// Constructor with initial text
        /// </summary>
        /// <param name="strText">Container text</param>
        public TextLine(string strText)
        {
            // A null argument is stored as is, so Text can be null even though the field starts as
            // an empty string.
            m_strText = strText;
        }

        /// <summary>
        /// Container text string
        /// </summary>
        public string Text
        {
            get { return m_strText; }
            set { m_strText = value; }
        }

        /// <summary>
        /// Container tag
        /// </summary>
        public object Tag
        {
            get { return m_oTag; }
            set { m_oTag = value; }
        }

        /// <summary>
        /// Container text member
        /// </summary>
        private string m_strText = "";

        /// <summary>
        /// Container tag member
        /// </summary>
        private object m_oTag = null;
    }

    /// <summary>
    /// Collection of TextLine objects
    /// </summary>
    public class TextLines : List<TextLine>
    {
        /// <summary>
        /// Add TextItem into the collection
        /// </summary>
        /// <param name="strLine">Text to add</param>
        public void AddLine(string strLine)
        {
            // Wraps the string in a new TextLine and appends it; null and duplicate strings are
            // accepted.
            TextLine oLine = new TextLine(strLine);
            this.Add(oLine);
        }

        /// <summary>
        /// Add multiple lines into the collection
        /// </summary>
        /// <param name="arrLines">Array of text lines to add into the collection</param>
        public void AddLines(string[] arrLines)
        {
            // A null array adds nothing; otherwise lines are appended in array order, each as its
            // own TextLine, so null elements become lines with null Text.
            if (null == arrLines) return;

            for (int i = 0; i < arrLines.Length; i++)
            {
                TextLine oLine = new TextLine(arrLines[i]);
                this.Add(oLine);
            }
        }
    }
}
