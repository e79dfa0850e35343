/*
 * Extension methods that combine two Colors channel by channel, alpha included, in three ways: a
 * capped sum, an average, and an average taken after inverting the first color.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

using IS.Foundation;

namespace IS.Gantt
{
    public static class GanttExtensions
    {
        public static Color MixAdd(this Color c1, Color c2)
        {
            // Each sum is capped at 255, for example R 200 + 100 gives 255, so the byte cast below
            // never wraps around.
            int a = Math.Min(c1.A + c2.A, 255);
            int r = Math.Min(c1.R + c2.R, 255);
            int g = Math.Min(c1.G + c2.G, 255);
            int b = Math.Min(c1.B + c2.B, 255);
            return Color.FromArgb(unchecked((byte)a), unchecked((byte)r), unchecked((byte)g), unchecked((byte)b));
        }

        public static Color MixMid(this Color c1, Color c2)
        {
            // The average of two bytes is at most 255, for example (255 + 254) / 2 = 254 using
            // integer division.
            int a = (c1.A + c2.A) / 2;
            int r = (c1.R + c2.R) / 2;
            int g = (c1.G + c2.G) / 2;
            int b = (c1.B + c2.B) / 2;
            return Color.FromArgb(unchecked((byte)a), unchecked((byte)r), unchecked((byte)g), unchecked((byte)b));
        }

        public static Color MixInv(this Color c1, Color c2)
        {
            // Inverts the first channel before averaging. With c1.R 55 and c2.R 100 this gives
            // (255 - 55 + 100) / 2 = 150. The result always stays within 0 to 255.
            int a = (255 - c1.A + c2.A) / 2;
            int r = (255 - c1.R + c2.R) / 2;
            int g = (255 - c1.G + c2.G) / 2;
            int b = (255 - c1.B + c2.B) / 2;
            return Color.FromArgb(unchecked((byte)a), unchecked((byte)r), unchecked((byte)g), unchecked((byte)b));
        }
    }
}
