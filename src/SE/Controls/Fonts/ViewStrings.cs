/*
 * Quick view of a font: draws the control's Text once per size, one line each, in the family that
 * ViewBase loaded, each line headed by its size in points. Nothing is drawn while no family is
 * loaded.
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
                        string strLine = s_afSizes[i].ToString(NumberFormatInfo.InvariantInfo) + "  " + Text;
                        e.Graphics.DrawString(strLine, oFont, oBrush, 4, fTop);
                        fTop += e.Graphics.MeasureString(strLine, oFont).Height + 4;
                    }
                }
            }
        }
    }
}
