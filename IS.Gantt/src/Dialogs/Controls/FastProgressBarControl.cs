/*
 * Draws a thin gray bar whose filled part is split into colored segments, one for each full tenth
 * of Progress, with colors running from dark blue through green and yellow to red. Setting
 * Progress caps the value at 1 and recomputes the segment count. A repaint is requested only when
 * that count changes, and OnPaint clips the segments to the filled fraction of the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using IS.Foundation;

namespace IS.Gantt.Dialogs.Controls {
    public class FastProgressBarControl : Control {
        private Color[] m_PanelColors;
        private int m_NumBars;
        /// <summary>
        /// -1 marks "no progress yet"; OnPaint draws only the gray border while the value is zero
        /// or less.
        /// </summary>
        private float m_Progress = -1;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public float Progress {
            get {
                return m_Progress;
            }
            set {
                if (m_Progress != value) {
                    // Only the upper bound is capped, so negative values are stored as given.
                    m_Progress = Math.Min(1, value);
                    UpdateProgress();
                }
            }
        }
        public FastProgressBarControl() {
            Width = 36;
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.FixedWidth | ControlStyles.AllPaintingInWmPaint, true);
            InitColors();
        }
        protected void InitColors() {
            m_PanelColors = new Color[] {
                    Color.DarkBlue,
                    Color.Blue,
                    Color.DarkGreen,
                    Color.Green,
                    Color.GreenYellow,
                    Color.Yellow,
                    Color.Orange,
                    Color.OrangeRed,
                    Color.Red,
                    Color.DarkRed,
                    Color.Violet
                };
        }
        private void UpdateProgress() {
            // For example, 0.37 gives 37 and then 3 segments, and 1.0 gives 10.
            int n = (int)(m_Progress * 100) / 10;

            // Progress changes that stay within the same tenth skip the repaint.
            if (n == m_NumBars) return;

            // Caps the count to the last color index so that m_PanelColors is never read past its
            // end.
            m_NumBars = Math.Min(m_PanelColors.Length - 1, n);

            this.SafeInvoke(pb => {
                pb.Refresh();
            });
        }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            int height = 14;
            // The 14-pixel bar is centered vertically; despite its name, this value is the top
            // offset. A client height of 17 gives (17-14)/2-1 = 0, so nothing is drawn at all.
            int left = (ClientRectangle.Height - height) / 2 - 1;
            if (left <= 0) return;

            Rectangle border = new Rectangle(0, left, ClientRectangle.Width, height);
            e.Graphics.FillRectangle(Brushes.DimGray, border);
            // At the default width of 36 this gives 3-pixel segments; below a width of 30 it is 2
            // or less and no segments are drawn.
            int barWidth = this.Width / 10;
            if (barWidth <= 2 || m_Progress <= 0) return;

            Rectangle backBounds = border;
            // The clip covers the progress fraction inside a one-pixel border. For example, a
            // width of 36 at 0.5 gives 18, which is inset to 16.
            backBounds.Width = (int)(ClientRectangle.Width * m_Progress);
            backBounds.Inflate(-1, -1);
            e.Graphics.SetClip(backBounds);

            Rectangle itemBounds = new Rectangle(1, 0, barWidth, ClientRectangle.Height);

            for (int i = 0; i < m_NumBars; i++) {
                using (var brush = new SolidBrush(m_PanelColors[i]))
                    e.Graphics.FillRectangle(brush, itemBounds);

                // The extra pixel leaves a gray gap between segments, and the loop ends as soon as
                // a segment falls outside the filled part.
                itemBounds.Offset(barWidth + 1, 0);
                if (!itemBounds.IntersectsWith(backBounds))
                    break;
            }
            e.Graphics.ResetClip();
        }
    }
}
