/*
 * An image preview control that loads one image through ImageManager, draws it scaled around a
 * stored center point, and lets the user pan by left-dragging and zoom with the wheel or the zoom
 * methods. Zoom and center are kept as scaled integers, with c_nInvalidValue meaning "not set": an
 * unset zoom means shrink-to-fit, recomputed from the control size on each paint, and unset
 * centers are replaced by the image middle on the next paint. Open resets both to unset, while
 * ZoomIn, ZoomOut and the wheel first turn the fit zoom into an explicit value before scaling it.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace SE.Controls
{
    /// <summary>Image preview control</summary>
    public class PictureBox : System.Windows.Forms.Control
    {
        //=======================================================
        // Private variables
        //=======================================================

        private string		m_strFilePath		= "";
        private Image		m_oImage			= null;

        /// <summary>
        /// Center in tenths of an image pixel; c_nInvalidValue means no center chosen yet, so
        /// OnPaint places it at the image middle.
        /// </summary>
        private int			m_nCenterX			= c_nInvalidValue;
        private int			m_nCenterY			= c_nInvalidValue;
        /// <summary>
        /// Zoom in thousandths, so 1000 means 100%; c_nInvalidValue selects shrink-to-fit mode.
        /// </summary>
        private int			m_nZoom				= c_nInvalidValue;

        private bool		m_bDragImage		= false;
        /// <summary>
        /// Last mouse position during a drag; each move replaces it, so panning works on
        /// step-by-step deltas rather than the total since the press.
        /// </summary>
        private Point		m_oDragStart		= new Point(-1000, -1000);

        private const int	c_nInvalidValue		= -1000000000;

        //=======================================================
        // Public properties
        //=======================================================

        /// <summary>Tells whether the control has focus</summary>
        public bool	IsFocused
        {
            get
            {
                return Focused;
            }
        }

        /// <summary>File path (directory plus file name)</summary>
        public string FilePath
        {
            get
            {
                return m_strFilePath;
            }
        }

        /// <summary>Image horizontal dimension (in pixels)</summary>
        public int ImageWidth
        {
            get
            {
                if (null == m_oImage) return 0;
                return m_oImage.Width;
            }
        }

        /// <summary>Image vertical dimension (in pixels)</summary>
        public int ImageHeight
        {
            get
            {
                if (null == m_oImage) return 0;
                return m_oImage.Height;
            }
        }


        /// <summary>Preview zoom</summary>
        public double Zoom
        {
            get
            {
                // While m_nZoom holds the sentinel this returns -1000000, which is why drawing and
                // panning read PreviewZoom instead.
                return m_nZoom / 1000.0;
            }
            set
            {
                m_nZoom = (int) (value * 1000.0);
                // Stored in thousandths after truncation and clamped to 50..100000, i.e. 0.05x to
                // 100x; 1.25 becomes 1250, and 0.0333 becomes 33 and then 50.
                m_nZoom = Math.Max(50, Math.Min(100000, m_nZoom));
            }
        }

        /// <summary>Image center horizontal coordinate</summary>
        public double CenterX
        {
            get
            {
                return m_nCenterX / 10.0;
            }
            set
            {
                if (null != m_oImage)
                {
                    // Clamped to 0..Width-1 only when an image is loaded, otherwise stored
                    // unchecked; the tenths storage means 12.37 reads back as 12.3.
                    if (value < 0)                  value = 0;
                    if (value >= m_oImage.Width -1)	value = m_oImage.Width -1;
                }

                m_nCenterX = (int) (10.0 * value);
            }
        }

        /// <summary>Image center vertical coordinate</summary>
        public double CenterY
        {
            get
            {
                return m_nCenterY / 10.0;
            }
            set
            {
                if (null != m_oImage)
                {
                    if (value < 0)                   value = 0;
                    if (value >= m_oImage.Height -1) value = m_oImage.Height -1;
                }

                m_nCenterY = (int) (10.0 * value);
            }
        }


        //=======================================================
        // Protected properties
        //=======================================================

        /// <summary>Internally computed zoom value used by the control when drawing</summary>
        protected double PreviewZoom
        {
            get
            {
                // With no image the sentinel comes back as a double, so callers must not divide by
                // it.
                if (null == m_oImage) return c_nInvalidValue;

                double nZoomPreview = Zoom;
                
                if (m_nZoom == c_nInvalidValue) // "Shrink to fit" zoom mode
                {
                    // Leaves one pixel per side for the border rectangle and never enlarges past
                    // 1.0; a 400x300 control and a 1000x500 image give min(398/1000, 298/500) =
                    // 0.398.
                    nZoomPreview = Math.Min(1.0, Math.Min((double) (Width  - 2) / (double) m_oImage.Width, (double) (Height - 2) / (double) m_oImage.Height));
                }

                return nZoomPreview;

            }
        }

        //=======================================================
        // UI callbacks
        //=======================================================

        /// <summary>Sets up the control rendering options</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // ResizeRedraw repaints on every resize so the fit zoom follows the control size, and
            // double buffering keeps dragging from flickering.
            SetStyle(	ControlStyles.ResizeRedraw
                        |ControlStyles.AllPaintingInWmPaint
                        |ControlStyles.DoubleBuffer
                        ,true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //--------------
            // Sanity check
            //--------------

            if (	(null == e.Graphics)	|| 
                (m_oImage == null )		||
                (Width < 1 )			|| 
                (Height < 1 )			||
                (m_oImage.Width < 1)	||
                (m_oImage.Height < 1)	)
            {
                return;
            }

            double fPreviewZoom = PreviewZoom;

            //------------------------
            // Default center setting
            //------------------------

            // Actual control size can only be know here...
            if (m_nCenterX == c_nInvalidValue) CenterX = 0.5 * m_oImage.Width;
            // Defaults go through the setters, so they are clamped to the image and rounded to
            // tenths.
            if (m_nCenterY == c_nInvalidValue) CenterY = 0.5 * m_oImage.Height;

            //------------------------
            // Draw image at position
            //------------------------

            double nPreviewWidth  = m_oImage.Width * fPreviewZoom;
            double nPreviewHeight = m_oImage.Height * fPreviewZoom;
            
            // Make sure the displayed size is sufficient, irrespective of Zoom
            nPreviewWidth  = System.Math.Max(2, nPreviewWidth);   
            // At least 2 pixels are drawn, so even the smallest zoom leaves a visible mark.
            nPreviewHeight = System.Math.Max(2, nPreviewHeight);

            // Places the center image point at the control middle; with Width 400, CenterX 500 and
            // zoom 0.398 the image starts at 200 - 199 = 1.
            double nDisplayedX = 0.5 * Width  - CenterX * fPreviewZoom;
            double nDisplayedY = 0.5 * Height - CenterY * fPreviewZoom;
            
            Rectangle oDisplayedImageRect = new Rectangle((int) nDisplayedX, (int) nDisplayedY, 	(int) nPreviewWidth, (int) nPreviewHeight);
    
            // Above 10x nearest neighbour shows source pixels as sharp blocks; at lower zooms
            // bilinear smooths them.
            if (fPreviewZoom > 10)
            {
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            }
            else
            {
                e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
            }

            e.Graphics.PixelOffsetMode   = PixelOffsetMode.Half;
            
            e.Graphics.DrawImage(m_oImage, oDisplayedImageRect);
            e.Graphics.DrawRectangle(Pens.Black, oDisplayedImageRect);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            ProcessMouseWheel(e);
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus on click lets the control receive the following wheel events.
            Focus();

            if (e.Button == MouseButtons.Left)
            {
                m_bDragImage   = true;
                m_oDragStart = e.Location;
                // Capture keeps move and up events coming while the cursor is outside the control,
                // so the drag always ends in OnMouseUp.
                Capture = true;
                Cursor.Current = Cursors.Hand;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!Focused) Focus();

            if (m_bDragImage)
            {
                // Screen delta is converted to image pixels and subtracted, so the image follows
                // the cursor: dragging 10 pixels right at zoom 2 moves the center 5 image pixels
                // left, then the setter clamps it.
                CenterX = CenterX - (e.Location.X - m_oDragStart.X) / PreviewZoom;
                CenterY = CenterY - (e.Location.Y - m_oDragStart.Y) / PreviewZoom;
                m_oDragStart = e.Location;

                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (m_bDragImage)
            {
                Capture        = false;
                m_bDragImage   = false;
                Cursor.Current = Cursors.Default;
            }
        }


        public bool Open(string strFullName)
        {
            // Reopening the same path, compared without case, returns at once and keeps the
            // current zoom and center.
            if (strFullName.ToLower() == m_strFilePath.ToLower()) return true;

            // The old image is released before loading, so a failed open leaves the control empty
            // with an empty FilePath.
            Close();

            if (!OpenFileImage(strFullName)) return false;

            m_strFilePath =  strFullName;

            // Resets zoom and center to the sentinels, so the new image is fitted and centered on
            // the next paint.
            ZoomShrinkToFit(true);

            return true;
        }


        public bool Close()
        {
            SE.Classes.ImageManager.Destroy(ref m_oImage);
            m_strFilePath = "";

            return true;
        }


        public void ZoomIn(bool bUpdate)
        {
            if (m_nZoom == c_nInvalidValue)
            {
                // The fit zoom becomes explicit first so the factor applies to what is on screen:
                // fit 0.398 gives 398, and times 1.25 gives 0.4975, stored as 497; without an
                // image or room, nothing changes.
                if (!ComputeZoomShrinkToFit()) return;
            }

            Zoom *= 1.25;

            if (bUpdate) Invalidate();
        }

        public void ZoomOut(bool bUpdate)
        {
            if (m_nZoom == c_nInvalidValue)
            {
                if (!ComputeZoomShrinkToFit()) return;
            }

            // 0.85 is not the inverse of 1.25, so one step in and one out ends at about 1.0625
            // times the start.
            Zoom *= 0.85;

            if (bUpdate) Invalidate();
        }
 
        public void ZoomActualSize(bool bUpdate)
        {
            // Only the zoom changes; the current center is kept.
            Zoom = 1.0;

            if (bUpdate) Invalidate();
        }

        public void ZoomShrinkToFit(bool bUpdate)
        {
            m_nCenterX = c_nInvalidValue;
            m_nCenterY = c_nInvalidValue;
            m_nZoom    = c_nInvalidValue;

            if (bUpdate) Invalidate();
        }


        public void ProcessMouseWheel(MouseEventArgs e)
        {
            if (e.Delta != 0)
            {
                if (m_nZoom == c_nInvalidValue)
                {
                    if (!ComputeZoomShrinkToFit()) return;
                }

                if (null == m_oImage) return;

                // Image point under the cursor before zooming; after zooming the center is
                // recomputed so that point stays under the cursor. Width 400, cursor x 300, center
                // 500, zoom 0.5 gives point 700; after ZoomIn to 0.625 the center becomes 700 -
                // 100/0.625 = 540.
                double nOriginalCenterX  = CenterX + (e.Location.X - 0.5 * Width) / PreviewZoom;
                double nOriginalCenterY  = CenterY + (e.Location.Y - 0.5 * Height) / PreviewZoom;

                if (e.Delta < 0) ZoomOut(false); else ZoomIn(false);

                // New points adjusted for original corner position point

                if (nOriginalCenterX < 0) nOriginalCenterX = 0;
                // Clamping keeps a wheel turn with the cursor beside the image from moving the
                // anchor outside the image.
                if (nOriginalCenterX > m_oImage.Width - 1) nOriginalCenterX = m_oImage.Width - 1;
            
                if (nOriginalCenterY < 0) nOriginalCenterY = 0;
                if (nOriginalCenterY > m_oImage.Height - 1) nOriginalCenterY = m_oImage.Height - 1;

                // Update
            
                CenterX = nOriginalCenterX - (e.Location.X - 0.5 * Width) / PreviewZoom;
                CenterY = nOriginalCenterY - (e.Location.Y - 0.5 * Height) / PreviewZoom;

                Invalidate();
            }
        }


        //=======================================================
        // Private functions
        //=======================================================
        
        private bool OpenFileImage(string sFullName)
        {
            try
            {
                m_oImage =  SE.Classes.ImageManager.Open(sFullName, true);
            }
            catch
            {
            }

            // Loading exceptions are swallowed; the result only says whether an image was set.
            return	(null !=  m_oImage);
        }

        private bool ComputeZoomShrinkToFit()
        {
            // Needs at least 2 pixels so Width - 2 stays positive; returning false leaves the
            // control in fit mode.
            if (m_oImage == null || Width < 2 || Height < 2  || m_oImage.Width < 1 || m_oImage.Height < 1) return false;

            Zoom = Math.Min(1.0, Math.Min((double) (Width  - 2) / (double) m_oImage.Width, (double) (Height - 2) / (double) m_oImage.Height));

            return true;

        }
    }
}
