/*
 * Quick view of a font: draws the control's Text once per size, one line each, in the family that
 * ViewBase loaded, each line headed by its size in points (in the control's own font). Nothing is
 * drawn while no family is loaded.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SE.Controls.Fonts
{
    public class ViewStrings : ViewBase
    {
        private static readonly float[] s_afSizes = new float[] { 8, 10, 12, 14, 18, 24, 36, 48, 72 };

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.Clear(BackColor);
            if (null == m_oFontFamily)
                return;

            float fTop = 4;
            using (SolidBrush oBrush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < s_afSizes.Length && fTop < ClientSize.Height; i++)
                {
                    using (System.Drawing.Font oFont = new System.Drawing.Font(m_oFontFamily, s_afSizes[i], m_eFontStyle))
                    {
                        e.Graphics.DrawString(s_afSizes[i].ToString(NumberFormatInfo.InvariantInfo), Font, oBrush, 4, fTop);
                        e.Graphics.DrawString(Text, oFont, oBrush, 28, fTop);
                        fTop += oFont.SizeInPoints * e.Graphics.DpiY / 72 * 1.25f + 4;
                    }
                }
            }
        }
    }
}
