/*
 * Reads the state of the Ctrl, Shift and Alt modifier keys once, when an instance is created, and
 * answers each property by testing that key's flag bit in the snapshot.
 */
using System.Windows.Forms;

namespace SE.Controls.TextBox
{
    /// <summary>
    /// Pressed buttons cheker (currently only CTRL, SHIFT and ALT)
    /// </summary>
    public class PressedButtons
    {
        // Predefined constants
        private int m_nKeyControl = (int)Keys.Control;
        private int m_nKeyShift = (int)Keys.Shift;
        private int m_nKeyAlt = (int)Keys.Alt;

        // Instance of Control.ModifierKeys to ckeck what keys was pressed
        private int m_nPressedKeys = (int)System.Windows.Forms.Control.ModifierKeys;

        /// <summary>
        /// Is CTRL pressed
        /// </summary>
        public bool Control
        {
            // Masking keeps only this key's bit, so other held modifiers don't change the answer;
            // a later key state needs a new instance.
            get { return ((m_nPressedKeys & m_nKeyControl) == m_nKeyControl); }
        }

        /// <summary>
        /// Is SHIFT pressed
        /// </summary>
        public bool Shift
        {
            get { return ((m_nPressedKeys & m_nKeyShift) == m_nKeyShift); }
        }

        /// <summary>
        /// Is ALT pressed
        /// </summary>
        public bool Alt
        {
            get { return ((m_nPressedKeys & m_nKeyAlt) == m_nKeyAlt); }
        }
    }
}
