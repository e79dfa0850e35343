/*
 * Builds a GraphicsPath for an axis-aligned rectangle with rounded corners, which the caller owns
 * and must dispose. A zero or negative size gives null. A zero or negative radius gives a plain
 * rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IS.Gantt
{
    public static class FormatStyleExtensions
    {
        public static GraphicsPath GetRoundedRect(this Rectangle r, float radiusX, float radiusY)
        {
            return GetRoundedRect((RectangleF)r, radiusX, radiusY);
        }
        public static GraphicsPath GetRoundedRect(this RectangleF r, float radiusX, float radiusY)
        {
            if (r.Width <= 0 || r.Height <= 0) return null;

            var rectPath = new GraphicsPath();
            rectPath.StartFigure();

            if (radiusX <= 0 || radiusY <= 0)
            {
                rectPath.AddRectangle(r);
            }
            else
            {
                // Corner ovals are clamped to the rectangle. Example: 100 by 20 with radii 15 and
                // 15 gives a 30 by 20 oval, so the ends become full semicircles.
                var oval = new PointF(Math.Min(radiusX*2, r.Width), Math.Min(radiusY*2, r.Height));
                // The arcs run clockwise from the top-left corner. Within one figure, GraphicsPath
                // joins each arc to the next with a straight edge.
                rectPath.AddArc(r.X, r.Y, oval.X, oval.Y, 180, 90); // top left
                rectPath.AddArc(r.Right - oval.X, r.Y, oval.X, oval.Y, 270, 90); // top-right
                rectPath.AddArc(r.Right - oval.X, r.Bottom - oval.Y, oval.X, oval.Y, 0, 90); // bottom-right
                rectPath.AddArc(r.X, r.Bottom - oval.Y, oval.X, oval.Y, 90, 90); // bottom-left
            }
            // Closing adds the left edge back to the first arc.
            rectPath.CloseFigure();
            return rectPath;
        }
    }
}
