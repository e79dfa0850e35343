using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace IS.VectorIconProvider.ImageProcessing
{
    /// <summary>
    /// Composes icons: a badge laid over a base image, a shifted copy, and glyphs whose enclosed
    /// inner area is filled. Every method returns a new bitmap and leaves its inputs as they are.
    /// </summary>
    public static class ImageProcessing
    {
        #region public methods

        public static void SetHighQuality(Graphics gr)
        {
            gr.SmoothingMode = SmoothingMode.HighQuality;
            gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
            gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
            gr.CompositingQuality = CompositingQuality.HighQuality;
        }

        /// <summary>
        /// Draws overlay unscaled over image at the given corner or side; the result has the size
        /// of image. When one of the two is null the other is returned.
        /// </summary>
        public static Image CombineImage(Image image, Image overlay, ContentAlignment alignment)
        {
            return CombineImage(image, overlay, alignment, Point.Empty);
        }

        /// <summary>
        /// Like the overload above, but the overlay is shifted by offset and its inner area (what
        /// its outline in color encloses) is filled with innerColor first, so the base image does
        /// not show through the badge.
        /// </summary>
        public static Image CombineImage(Image image, Image overlay, ContentAlignment alignment, Point offset, Color color, Color innerColor)
        {
            return CombineImage(image, ColorizeInner(overlay, color, innerColor), alignment, offset);
        }

        /// <summary>
        /// Returns a copy of image of the same size with its content moved by offset; what moves
        /// past the edge is cut off.
        /// </summary>
        public static Image OffsetImage(Image image, Point offset)
        {
            if (image == null)
                return null;

            Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                SetHighQuality(gr);
                gr.DrawImage(image, new Rectangle(offset, image.Size));
            }
            return bmp;
        }

        /// <summary>
        /// Fills the transparent area that the pixels drawn in color enclose (for example the
        /// inside of a printer or a moon outline) with innerColor. Areas reachable from the edge
        /// of the image without crossing such a pixel stay as they are.
        /// </summary>
        public static Image ColorizeInner(Image image, Color color, Color innerColor)
        {
            if (image == null)
                return null;

            Bitmap bmp = new Bitmap(image);
            int width = bmp.Width;
            int height = bmp.Height;
            bool[,] outside = new bool[width, height];
            Stack<Point> stack = new Stack<Point>();

            for (int x = 0; x < width; x++)
            {
                stack.Push(new Point(x, 0));
                stack.Push(new Point(x, height - 1));
            }
            for (int y = 0; y < height; y++)
            {
                stack.Push(new Point(0, y));
                stack.Push(new Point(width - 1, y));
            }

            // flood fill from the edge through every pixel that is not part of the outline
            while (stack.Count > 0)
            {
                Point p = stack.Pop();
                if (p.X < 0 || p.Y < 0 || p.X >= width || p.Y >= height || outside[p.X, p.Y] || IsOutline(bmp.GetPixel(p.X, p.Y), color))
                    continue;

                outside[p.X, p.Y] = true;
                stack.Push(new Point(p.X + 1, p.Y));
                stack.Push(new Point(p.X - 1, p.Y));
                stack.Push(new Point(p.X, p.Y + 1));
                stack.Push(new Point(p.X, p.Y - 1));
            }

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = bmp.GetPixel(x, y);
                    if (outside[x, y] == false && IsOutline(pixel, color) == false)
                        bmp.SetPixel(x, y, Over(pixel, innerColor));
                }
            }
            return bmp;
        }

        #endregion
        #region private methods

        private static Image CombineImage(Image image, Image overlay, ContentAlignment alignment, Point offset)
        {
            if (image == null || overlay == null)
                return image ?? overlay;

            int x = 0;
            int y = 0;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                x = (image.Width - overlay.Width) / 2;
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                x = image.Width - overlay.Width;
            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                y = (image.Height - overlay.Height) / 2;
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                y = image.Height - overlay.Height;

            Bitmap bmp = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                SetHighQuality(gr);
                gr.DrawImage(image, new Rectangle(Point.Empty, image.Size));
                gr.DrawImage(overlay, new Rectangle(new Point(x + offset.X, y + offset.Y), overlay.Size));
            }
            return bmp;
        }

        /// <summary>
        /// A pixel belongs to the outline when it is at least half opaque and close to color.
        /// </summary>
        private static bool IsOutline(Color pixel, Color color)
        {
            return pixel.A >= 128 && System.Math.Abs(pixel.R - color.R) + System.Math.Abs(pixel.G - color.G) + System.Math.Abs(pixel.B - color.B) < 48;
        }

        /// <summary>
        /// Composes top over bottom (both with straight, not premultiplied alpha).
        /// </summary>
        private static Color Over(Color top, Color bottom)
        {
            float ta = top.A / 255f;
            float ba = bottom.A / 255f * (1 - ta);
            float a = ta + ba;
            if (a <= 0)
                return Color.Transparent;

            return Color.FromArgb((int)(a * 255 + 0.5f),
                (int)((top.R * ta + bottom.R * ba) / a + 0.5f),
                (int)((top.G * ta + bottom.G * ba) / a + 0.5f),
                (int)((top.B * ta + bottom.B * ba) / a + 0.5f));
        }

        #endregion
    }
}
