/*
 * Renders an SVG given as markup text into a square bitmap. Each overload builds a ColorMap and
 * calls the four-argument GetIcon. That method parses the text with SvgDocument.FromSvg and passes
 * the document to SvgConvertInternal.GetIcon, leaving the calling thread's culture as it was.
 */
using System.Drawing;
using Svg;

namespace IS.VectorIconProvider
{
    public static class SvgConvert
    {
        public static Image GetIcon(string svgString, int size, SizeF scaleFactor, ColorMap map)
        {
            var cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // FromSvg runs before the try in SvgConvertInternal, so markup that fails to parse
                // throws to the caller, whereas rendering errors come back as null.
                return SvgConvertInternal.GetIcon(SvgDocument.FromSvg<SvgDocument>(svgString), size, scaleFactor, map);
            }
            finally
            {
                // The culture captured above is put back on both the normal and the exception
                // path.
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            }
        }

        public static Image GetIcon(string svgString, int size)
        {
            return GetIcon(svgString, size, SizeF.Empty, null);
        }

        public static Image GetIcon(string svgString, int size, Color color)
        {
            ColorMap colorMap = new ColorMap();
            // Using Color.Empty as the key recolors every fill with color.
            colorMap.Add(Color.Empty, color);
            return GetIcon(svgString, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(string svgString, int size, Color color, SizeF scaleSize)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(Color.Empty, color);
            return GetIcon(svgString, size, scaleSize, colorMap);
        }

        public static Image GetIcon(string svgString, int size, Color colorFind1, Color colorReplace1)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(colorFind1, colorReplace1);
            return GetIcon(svgString, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(string svgString, int size, Color colorFind1, Color colorReplace1, Color colorFind2, Color colorReplace2)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(colorFind1, colorReplace1);
            colorMap.Add(colorFind2, colorReplace2);
            return GetIcon(svgString, size, SizeF.Empty, colorMap);
        }
    }
}
