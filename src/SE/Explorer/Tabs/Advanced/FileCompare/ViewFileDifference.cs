/*
 * Draws a vertical strip that maps positions 0..Maximum onto its height, colours each added range
 * by its type and outlines the current view range. Callers fill ranges with ItemsClear and
 * ItemAdd, then set Maximum and SetViewRange. Listeners to ValueChanged receive, as the sender,
 * the position under a left-button click or drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.Advanced.FileCompare {
    public class ViewFileDifference : UserControl {
        public event EventHandler ValueChanged = null;

        /// <summary>
        /// Indexed by range type: 0 mismatch, 1 added, 2 removed, 3 match. Every type passed to
        /// ItemAdd must therefore be 0 to 3.
        /// </summary>
        private List<Brush> m_arBrushes = new List<Brush>();

        private List<Range> m_arRanges = new List<Range>();
        /// <summary>
        /// Start and End of -1 mean there is no view range yet, and OnPaint skips the highlight
        /// until both are 0 or more.
        /// </summary>
        private Range m_oRangeView = new Range(-1,-1,-1);

        public ViewFileDifference() {
            this.SetStyle(ControlStyles.ResizeRedraw,true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);

            // Mismatch 
            m_arBrushes.Add(new SolidBrush(Color.FromArgb(255,192,192)));
            // Added 
            m_arBrushes.Add(new SolidBrush(Color.FromArgb(152,255,152)));
            // Removed 
            m_arBrushes.Add(new SolidBrush(Color.FromArgb(192,192,192)));
            // Match 
            m_arBrushes.Add(new SolidBrush(Color.FromArgb(255,255,255)));
        }

        int m_nMaximum = 0;
        public int Maximum {
            get { return m_nMaximum; }
            set { m_nMaximum = value; Invalidate(); }
        }

        public int ItemCount {
            get { return m_arRanges.Count; }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            e.Graphics.Clear(this.BackColor);

            e.Graphics.DrawLine(SystemPens.ButtonShadow, 0,0,Width-1,0);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, Width-1,0, Width-1, Height-1);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, Width-1,Height-1, 0, Height-1);
            e.Graphics.DrawLine(SystemPens.ButtonShadow, 0,Height-1,0, 0);

            if (m_nMaximum<1) return;

            // Gives the pixels per unit inside the one-pixel border. With a client height of 202
            // and Maximum 100 this is 2, so range 10..14 fills y 21 to 31.
            float fst=((ClientSize.Height-2)/(float)m_nMaximum);
            float w=ClientSize.Width-2.0f;
            float p1, p2;
            int i, type;

            // Types 2 and 3 are painted first and types 0 and 1 in a second pass, so mismatches
            // and additions stay on top where ranges overlap.
            for (i=0; i<m_arRanges.Count; i++) {
                type=m_arRanges[i].Type;
                if (type<2) continue;
                p1=m_arRanges[i].Start*fst;
                p2=(1+m_arRanges[i].End)*fst;
                // When the scale squeezes a range to no height, a one-pixel bar keeps it visible.
                if (p1>=p2) e.Graphics.FillRectangle(m_arBrushes[type],1.0f,1.0f+p1,w,1.0f); else
                    e.Graphics.FillRectangle(m_arBrushes[type],1.0f,1.0f+p1,w,p2-p1);
            }
            for (i=0; i<m_arRanges.Count; i++) {
                type=m_arRanges[i].Type;
                if (type>1) continue;
                p1=m_arRanges[i].Start*fst;
                p2=(1+m_arRanges[i].End)*fst;
                if (p1>=p2) e.Graphics.FillRectangle(m_arBrushes[type],1.0f,1.0f+p1,w,1.0f); else
                    e.Graphics.FillRectangle(m_arBrushes[type],1.0f,1.0f+p1,w,p2-p1);
            }

            // Range Lines 
            if (m_oRangeView.Start<0 || m_oRangeView.End<0) return;

            // Floor keeps the outline on whole pixels, and the bottom is clamped to stay inside
            // the border. An End below Start puts p2 under p1, so only a one-pixel outline is
            // drawn.
            p1=(float)Math.Floor(m_oRangeView.Start*fst);
            p2=p1+(float)Math.Floor((m_oRangeView.End-m_oRangeView.Start)*fst);
            if (p2>=ClientSize.Height-1) p2=ClientSize.Height-1;

            using (SolidBrush brush=new SolidBrush(Color.FromArgb(64,SystemColors.MenuHighlight)))
            using (Pen pen=new Pen(Color.FromArgb(192,SystemColors.MenuHighlight),1.0f)) {
            if (p1>=p2) e.Graphics.DrawRectangle(pen,1.0f,1.0f+p1,w-1.0f,1.0f); else {
            e.Graphics.FillRectangle(brush,1.0f,1.0f+p1,w,p2-p1);
            e.Graphics.DrawRectangle(pen,1.0f,1.0f+p1,w-1.0f,p2-p1);
            }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);

            if (e.Button==MouseButtons.Left) UpdateRange(e);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);

            // Capture 
            if (e.Button==MouseButtons.Left) UpdateRange(e);
        }

        public void ItemsClear() {
            m_arRanges.Clear();
        }

        /// <summary>
        /// No repaint happens here, so new ranges show on the next Invalidate, such as one from
        /// Maximum or SetViewRange.
        /// </summary>
        public void ItemAdd(int nStart, int nEnd, int nType) {
            // Must Contain Range 
            if (nEnd<nStart) return;
            m_arRanges.Add(new Range(nStart,nEnd,nType));
        }

        /// <summary>
        /// Scans in insertion order and returns the first range holding nValue, ends included, or
        /// -1 if none does.
        /// </summary>
        public int ItemFind(int nValue) {
             for (int i=0; i<m_arRanges.Count; i++) {
                 if (m_arRanges[i].Start<=nValue && nValue<=m_arRanges[i].End) return i;
             }
            return -1;
        }

        public bool ItemGetAt(int nIndex, ref int nStart, ref int nEnd, ref int nType) {
            if (nIndex<0 || nIndex>=m_arRanges.Count) return false;
            nStart=m_arRanges[nIndex].Start;
            nEnd=m_arRanges[nIndex].End;
            nType=m_arRanges[nIndex].Type;

            return true;
        }

        /// <summary>
        /// The unchanged check compares the raw arguments before clamping, so a first call with
        /// (-1,-1) leaves the view range hidden. Other values are clamped to 0..Maximum.
        /// </summary>
        public void SetViewRange(int nStart, int nEnd) {
            // Fix values 
            if (nStart==m_oRangeView.Start && nEnd==m_oRangeView.End) return;
            if (nStart<0) nStart=0;
            if (nStart>m_nMaximum) nStart=m_nMaximum;
            if (nEnd<0) nEnd=0;
            if (nEnd>m_nMaximum) nEnd=m_nMaximum;

            m_oRangeView.Start=nStart;
            m_oRangeView.End=nEnd;

            Invalidate();
        }

        private void UpdateRange(MouseEventArgs e) {
            int v=0;
            // Scales the mouse Y to a position with integer maths: with Maximum 100 and Height
            // 200, Y 50 gives 25. Dragging past the control's edges gives values below 0 or past
            // Maximum, and these are passed on unchanged.
            v=m_nMaximum*e.Y/Height;

            // Set View Range 
            if (ValueChanged!=null) ValueChanged.Invoke(v,null);
        }

        #region Classes 

        private class Range {
            public int Start=-1;
            public int End=-1;
            public int Type=-1;

            public Range(int nStart, int nEnd, int nType) {
                Start=nStart;
                End=nEnd;
                Type=nType;
            }
        }

        #endregion 
    }
}
