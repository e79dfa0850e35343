using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace System.Drawing.PieChart
{
    /// <summary>
    /// A pie chart drawn as a tilted disk: one slice per value, in the colour of the same index,
    /// pushed out from the centre by its relative displacement and labelled with its text. The
    /// slices start at InitialAngle (degrees, clockwise), so changing it turns the pie.
    /// </summary>
    public class PieChartControl : Control
    {
        private decimal[] m_Values = new decimal[0];
        private Color[] m_Colors = new Color[0];
        private string[] m_Texts;
        private float[] m_SliceRelativeDisplacements;
        private float m_InitialAngle;
        private float m_SliceRelativeHeight;
        private float m_EdgeLineWidth = 1f;
        private bool m_FitChart;
        private ShadowStyle m_ShadowStyle = ShadowStyle.NoShadow;
        private EdgeColorType m_EdgeColorType = EdgeColorType.SystemColor;
        private int m_LeftMargin, m_RightMargin, m_TopMargin, m_BottomMargin;

        public PieChartControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal[] Values
        {
            get { return m_Values; }
            set { m_Values = value ?? new decimal[0]; Invalidate(); }
        }

        /// <summary>
        /// Slice colours by index; missing colours repeat from the start.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color[] Colors
        {
            get { return m_Colors; }
            set { m_Colors = value ?? new Color[0]; Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] Texts
        {
            get { return m_Texts; }
            set { m_Texts = value; Invalidate(); }
        }

        /// <summary>
        /// Slice tool tips; the settings page sets none (null), so the pie shows none.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] ToolTips { get; set; }

        /// <summary>
        /// How far each slice is pushed out, as a fraction of the radius.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float[] SliceRelativeDisplacements
        {
            get { return m_SliceRelativeDisplacements; }
            set { m_SliceRelativeDisplacements = value; Invalidate(); }
        }

        public float InitialAngle
        {
            get { return m_InitialAngle; }
            set { m_InitialAngle = value % 360f; Invalidate(); }
        }

        /// <summary>
        /// Thickness of the disk as a fraction of the chart height; 0 draws a flat pie.
        /// </summary>
        public float SliceRelativeHeight
        {
            get { return m_SliceRelativeHeight; }
            set { m_SliceRelativeHeight = Math.Max(0f, value); Invalidate(); }
        }

        public ShadowStyle ShadowStyle
        {
            get { return m_ShadowStyle; }
            set { m_ShadowStyle = value; Invalidate(); }
        }

        public EdgeColorType EdgeColorType
        {
            get { return m_EdgeColorType; }
            set { m_EdgeColorType = value; Invalidate(); }
        }

        public float EdgeLineWidth
        {
            get { return m_EdgeLineWidth; }
            set { m_EdgeLineWidth = value; Invalidate(); }
        }

        /// <summary>
        /// Scales the pie so that it fills the area inside the margins; otherwise the pie keeps
        /// the proportions of a circle seen from above at an angle.
        /// </summary>
        public bool FitChart
        {
            get { return m_FitChart; }
            set { m_FitChart = value; Invalidate(); }
        }

        public int LeftMargin { get { return m_LeftMargin; } set { m_LeftMargin = value; Invalidate(); } }
        public int RightMargin { get { return m_RightMargin; } set { m_RightMargin = value; Invalidate(); } }
        public int TopMargin { get { return m_TopMargin; } set { m_TopMargin = value; Invalidate(); } }
        public int BottomMargin { get { return m_BottomMargin; } set { m_BottomMargin = value; Invalidate(); } }

        #endregion

        #region Geometry

        private Color SliceColor(int i)
        {
            return m_Colors.Length == 0 ? ForeColor : m_Colors[i % m_Colors.Length];
        }

        private float Displacement(int i)
        {
            return m_SliceRelativeDisplacements != null && i < m_SliceRelativeDisplacements.Length ? Math.Max(0f, m_SliceRelativeDisplacements[i]) : 0f;
        }

        /// <summary>
        /// Start and sweep angle of each slice in degrees.
        /// </summary>
        private PointF[] SliceAngles()
        {
            decimal total = 0;
            foreach (decimal v in m_Values)
                total += Math.Max(0, v);
            PointF[] angles = new PointF[m_Values.Length];
            float start = m_InitialAngle;
            for (int i = 0; i < m_Values.Length; i++)
            {
                float sweep = total > 0 ? (float)(Math.Max(0, m_Values[i]) / total) * 360f : 0f;
                angles[i] = new PointF(start, sweep);
                start += sweep;
            }
            return angles;
        }

        /// <summary>
        /// The ellipse of the undisplaced top surface and the disk thickness in pixels.
        /// </summary>
        private RectangleF PieBounds(out float depth)
        {
            RectangleF area = new RectangleF(m_LeftMargin, m_TopMargin,
                Math.Max(1, ClientSize.Width - m_LeftMargin - m_RightMargin),
                Math.Max(1, ClientSize.Height - m_TopMargin - m_BottomMargin));

            float maxDisplacement = 0f;
            for (int i = 0; i < m_Values.Length; i++)
                maxDisplacement = Math.Max(maxDisplacement, Displacement(i));

            // The pie with its displaced slices and its thickness must fit into the area.
            const float tilt = 0.5f;
            float width = area.Width / (1f + maxDisplacement);
            float height = area.Height / (1f + maxDisplacement);
            depth = height * m_SliceRelativeHeight;
            height -= depth;
            if (!m_FitChart)
            {
                width = Math.Min(width, height / tilt);
                height = width * tilt;
            }
            return new RectangleF(area.X + (area.Width - width) / 2f, area.Y + (area.Height - height - depth) / 2f, width, height);
        }

        private static PointF Offset(RectangleF ellipse, float angle, float displacement)
        {
            double rad = angle * Math.PI / 180d;
            return new PointF((float)(Math.Cos(rad) * ellipse.Width / 2f * displacement),
                              (float)(Math.Sin(rad) * ellipse.Height / 2f * displacement));
        }

        #endregion

        #region Painting

        private Color EdgeColor(Color surface)
        {
            switch (m_EdgeColorType)
            {
                case EdgeColorType.SystemColor: return SystemColors.WindowText;
                case EdgeColorType.SurfaceColor: return surface;
                case EdgeColorType.DarkerThanSurface: return ControlPaint.Dark(surface, 0.1f);
                case EdgeColorType.DarkerDarkerThanSurface: return ControlPaint.Dark(surface, 0.5f);
                case EdgeColorType.LighterThanSurface: return ControlPaint.Light(surface, 0.3f);
                case EdgeColorType.LighterLighterThanSurface: return ControlPaint.Light(surface, 0.8f);
                case EdgeColorType.Contrast: return surface.GetBrightness() > 0.5f ? ControlPaint.Dark(surface, 0.5f) : ControlPaint.Light(surface, 0.5f);
                case EdgeColorType.EnhancedContrast: return surface.GetBrightness() > 0.5f ? ControlPaint.DarkDark(surface) : ControlPaint.LightLight(surface);
                case EdgeColorType.FullContrast: return surface.GetBrightness() > 0.5f ? Color.Black : Color.White;
                default: return Color.Transparent;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Values.Length == 0)
                return;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float depth;
            RectangleF pie = PieBounds(out depth);
            PointF[] angles = SliceAngles();

            // Sides first, from the back to the front, then the top surfaces over them.
            for (int step = (int)Math.Ceiling(depth); step > 0; step--)
            {
                for (int i = 0; i < angles.Length; i++)
                {
                    if (angles[i].Y <= 0f)
                        continue;
                    PointF off = Offset(pie, angles[i].X + angles[i].Y / 2f, Displacement(i));
                    RectangleF r = new RectangleF(pie.X + off.X, pie.Y + off.Y + step, pie.Width, pie.Height);
                    Color side = SideColor(SliceColor(i), step / Math.Max(1f, depth));
                    using (Brush b = new SolidBrush(side))
                        g.FillPie(b, r.X, r.Y, r.Width, r.Height, angles[i].X, angles[i].Y);
                }
            }

            for (int i = 0; i < angles.Length; i++)
            {
                if (angles[i].Y <= 0f)
                    continue;
                Color color = SliceColor(i);
                PointF off = Offset(pie, angles[i].X + angles[i].Y / 2f, Displacement(i));
                RectangleF r = new RectangleF(pie.X + off.X, pie.Y + off.Y, pie.Width, pie.Height);
                using (Brush b = new SolidBrush(color))
                    g.FillPie(b, r.X, r.Y, r.Width, r.Height, angles[i].X, angles[i].Y);
                if (m_EdgeColorType != EdgeColorType.NoEdge && m_EdgeLineWidth > 0f)
                {
                    using (Pen p = new Pen(EdgeColor(color), m_EdgeLineWidth))
                        g.DrawPie(p, r.X, r.Y, r.Width, r.Height, angles[i].X, angles[i].Y);
                }
            }

            if (m_Texts == null)
                return;
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Brush text = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < angles.Length && i < m_Texts.Length; i++)
                {
                    if (angles[i].Y <= 0f || string.IsNullOrEmpty(m_Texts[i]))
                        continue;
                    // Labels sit at two thirds of the radius in the middle of their slice.
                    float mid = angles[i].X + angles[i].Y / 2f;
                    PointF off = Offset(pie, mid, Displacement(i) + 0.66f);
                    g.DrawString(m_Texts[i], Font, text, pie.X + pie.Width / 2f + off.X, pie.Y + pie.Height / 2f + off.Y, sf);
                }
            }
        }

        /// <summary>
        /// Colour of the disk side at the given depth (0 top, 1 bottom).
        /// </summary>
        private Color SideColor(Color surface, float depthFraction)
        {
            switch (m_ShadowStyle)
            {
                case ShadowStyle.UniformShadow: return ControlPaint.Dark(surface, 0.2f);
                case ShadowStyle.GradualShadow: return ControlPaint.Dark(surface, 0.1f + 0.4f * depthFraction);
                default: return surface;
            }
        }

        #endregion
    }
}
