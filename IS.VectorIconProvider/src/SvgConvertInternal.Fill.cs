using System.Drawing;
using Svg;

namespace IS.VectorIconProvider
{
    public static partial class SvgConvertInternal
    {
        /// <summary>
        /// Paints element and everything below it in color; parts whose fill is "none" stay
        /// unfilled.
        /// </summary>
        private static void SvgSetFill(SvgElement element, Color color)
        {
            SvgVisualElement visual = element as SvgVisualElement;
            if (visual != null && visual.Fill != SvgPaintServer.None)
                visual.Fill = new SvgColourServer(color);

            foreach (SvgElement child in element.Children)
                SvgSetFill(child, color);
        }

        /// <summary>
        /// Replaces each fill colour of element and everything below it that the map lists (matched
        /// by ARGB value) with its replacement; other fills stay as drawn.
        /// </summary>
        private static void SvgReplaceFill(SvgElement element, ColorMap map)
        {
            SvgVisualElement visual = element as SvgVisualElement;
            SvgColourServer fill = visual == null ? null : visual.Fill as SvgColourServer;
            if (fill != null && fill != SvgPaintServer.None)
            {
                foreach (var pair in map)
                {
                    if (pair.Key.ToArgb() == fill.Colour.ToArgb())
                    {
                        visual.Fill = new SvgColourServer(pair.Value);
                        break;
                    }
                }
            }

            foreach (SvgElement child in element.Children)
                SvgReplaceFill(child, map);
        }
    }
}
