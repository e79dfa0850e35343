using System.Drawing;

namespace IS.VectorIconProvider.ImageProcessing
{
    public static class ImageProcessingHelpers
    {
        /// <summary>
        /// Takes the alpha channel of bitmap from mask, a dark shape on white: black pixels keep
        /// bitmap's pixel, white ones make it transparent, grays in between give partial
        /// transparency. Any alpha that bitmap already had is kept on top of that.
        /// </summary>
        public static void ApplyAlphaMask(Bitmap bitmap, Bitmap mask)
        {
            int width = System.Math.Min(bitmap.Width, mask.Width);
            int height = System.Math.Min(bitmap.Height, mask.Height);

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color m = mask.GetPixel(x, y);
                    Color pixel = bitmap.GetPixel(x, y);
                    int coverage = (255 - (m.R + m.G + m.B) / 3) * m.A / 255;
                    bitmap.SetPixel(x, y, Color.FromArgb(pixel.A * coverage / 255, pixel.R, pixel.G, pixel.B));
                }
            }
        }
    }
}
