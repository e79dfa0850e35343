using System;
using System.Drawing;

namespace IS.Gantt.Renderer
{
    /// <summary>
    /// Draws the head of an arrow at the end of a line: a triangle Width pixels long whose base is
    /// Width * Aspect pixels wide, pointing along the line.
    /// </summary>
    public class ArrowRenderer
    {
        /// <summary>
        /// Length of the head in pixels.
        /// </summary>
        public float Width { get; set; }

        /// <summary>
        /// Width of the head's base relative to its length.
        /// </summary>
        public float Aspect { get; set; }

        /// <summary>
        /// True for a filled head; false draws only its two sides.
        /// </summary>
        public bool Filled { get; set; }

        /// <summary>
        /// Pixels by which the tip stops short of the line's end point.
        /// </summary>
        public int Inset { get; set; }

        public ArrowRenderer(float width, float aspect, bool bLeft, int inset)
        {
            Width = width;
            Aspect = aspect;
            Filled = bLeft;
            Inset = inset;
        }

        /// <summary>
        /// Draws the head at 'to', pointing in the direction from 'from' to 'to'. Nothing is drawn
        /// when the two points are the same.
        /// </summary>
        public void DrawArrow(Graphics gfx, Pen pen, Brush brush, PointF from, PointF to)
        {
            float dx = to.X - from.X;
            float dy = to.Y - from.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            if (length <= 0f)
                return;
            // unit vector along the line and its normal
            float ux = dx / length, uy = dy / length;
            float nx = -uy, ny = ux;

            var tip = new PointF(to.X - ux * Inset, to.Y - uy * Inset);
            var basePoint = new PointF(tip.X - ux * Width, tip.Y - uy * Width);
            float half = Width * Aspect / 2f;
            var head = new[]
            {
                tip,
                new PointF(basePoint.X + nx * half, basePoint.Y + ny * half),
                new PointF(basePoint.X - nx * half, basePoint.Y - ny * half)
            };

            if (Filled)
            {
                gfx.FillPolygon(brush, head);
                gfx.DrawPolygon(pen, head);
            }
            else
            {
                gfx.DrawLine(pen, tip, head[1]);
                gfx.DrawLine(pen, tip, head[2]);
            }
        }
    }
}
