/*
 * Turns an image into a stencil-style icon. The receiver is flattened onto white, and a second
 * image is scaled into a square as wide as the receiver with its white made transparent. The
 * flattened copy is then drawn over that square, and ImageProcessingHelpers.ApplyAlphaMask is
 * called with the flattened copy. DumpBitmap runs between the steps but writes nothing while
 * DumpingEnabled is false.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace IS.VectorIconProvider.ImageProcessing
{
    public static class BitmapButtonExtensions
    {
        /// <summary>
        /// When set to true, every DumpBitmap call saves its bitmap as a PNG, named after the
        /// title, into a fixed folder.
        /// </summary>
        private static bool DumpingEnabled = false;

        private static void DumpBitmap(Bitmap bmp, string title)
        {
            if (DumpingEnabled)
            {
                var path = @"d:\test\";
                bmp.Save(path + title + ".png");
            }
        }

        /// <summary>
        /// Takes ownership of the receiver: it is disposed once it has been copied onto the white
        /// background, so callers must not use it afterwards. Any exception yields null.
        /// </summary>
        public static Image StencilCutOut(this Image bitmap, Image imgToStencil)
        {
            var width = bitmap.Width;
            try
            {

                DumpBitmap(bitmap as Bitmap, "bitmap org");

                // create a new bitmap with a white background and draw the image into that one
                Bitmap bmp = new Bitmap(bitmap.Size.Width, bitmap.Size.Height);

                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    ImageProcessing.SetHighQuality(gr);
                    // draw a white backround, so the 'alpha' is gone. 
                    gr.FillRectangle(Brushes.White, new Rectangle(Point.Empty, bitmap.Size));
                    // now draw the image (like a copy constructor)
                    gr.DrawImageUnscaled(bitmap, Point.Empty);
                }

                // set vars
                bitmap.Dispose();
                bitmap = null;
                bitmap = bmp;

                DumpBitmap(bitmap as Bitmap, "bitmap 0");

                // Only the width is used for both sides, so a 32 by 24 receiver gives a 32 by 32
                // icon.
                var iconsize = new Size(width, width);
                var bmFinal = new Bitmap(imgToStencil, iconsize);

                DumpBitmap(bmFinal, "bmFinal 1");

                bmFinal.MakeTransparent(Color.White);
                using (Graphics gr = Graphics.FromImage(bmFinal))
                {
                    ImageProcessing.SetHighQuality(gr);
                    gr.DrawImageUnscaled(bitmap, Point.Empty);
                }

                DumpBitmap(bmFinal, "bmFinal 2");

                // restore alpha channel
                ImageProcessingHelpers.ApplyAlphaMask(bmFinal, bitmap as Bitmap);
                bitmap.Dispose();

                DumpBitmap(bmFinal, "bmFinal 3");

                return bmFinal;
            }
            catch (Exception)
            {
                return null;
            }

        }
    }
}
