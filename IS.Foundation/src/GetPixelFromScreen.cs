using System;
using System.Drawing;
using System.Windows.Forms;

namespace IS.Foundation
{
    /// <summary>
    /// Reads the colour that a window shows at one of its client points, as drawn on the screen.
    /// </summary>
    public static class GetPixelFromScreen
    {
        #region Methods

        public static Color GetColorAt(IntPtr handle, Point clientPoint)
        {
            Control control = Control.FromHandle(handle);
            Point screenPoint = control != null ? control.PointToScreen(clientPoint) : clientPoint;
            using (var bitmap = new Bitmap(1, 1))
            {
                using (Graphics gfx = Graphics.FromImage(bitmap))
                {
                    gfx.CopyFromScreen(screenPoint, Point.Empty, new Size(1, 1));
                }
                return bitmap.GetPixel(0, 0);
            }
        }

        #endregion
    }
}
