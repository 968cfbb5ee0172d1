/*
 * A button that shows and edits a colour: clicking opens a colour dialog seeded with the current
 * BackColor and stores the picked colour back, and painting fills the face with that colour inside
 * a 3D border that looks sunken while the cursor is over the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection.Emit;

namespace SE.Controls
{
    public class ColorButton : Button
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Double buffering, all painting in WM_PAINT and redraw on resize together let OnPaint
            // alone draw the whole face.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            ColorDialog oColorDialog = new ColorDialog();

            oColorDialog.Color = BackColor;
            if (DialogResult.OK != oColorDialog.ShowDialog())
                return;

            BackColor = oColorDialog.Color;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Point pCursor = Cursor.Position;
            // The client area is converted to screen coordinates because Cursor.Position is in
            // screen space.
            Rectangle rClientBounds = RectangleToScreen(ClientRectangle);
            using (SolidBrush oBrush = new SolidBrush(BackColor))
                pevent.Graphics.FillRectangle(oBrush, 1, 1, Width - 2, Height - 2);
            if (rClientBounds.Contains(pCursor))
                ControlPaint.DrawBorder3D(pevent.Graphics, 0, 0, Width, Height, Border3DStyle.SunkenInner); 
            else
                ControlPaint.DrawBorder3D(pevent.Graphics, 0, 0, Width, Height, Border3DStyle.Flat); 
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {

        }
    }
}
