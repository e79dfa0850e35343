/*
 * Renders a parsed SvgDocument into a size by size bitmap. The internal GetIcon sets the
 * document's width and height, optionally recolors its top-level elements through the ColorMap,
 * and draws it. When the drawn bitmap has another size, it is centered on a new size by size
 * bitmap. The public overloads only build the ColorMap, and the passed document is changed in
 * place.
 */
using System;
using System.Drawing;
using System.Threading;
using Svg;

namespace IS.VectorIconProvider
{
    public static partial class SvgConvertInternal
    {
        /// <summary>
        /// Returns null for a null document or on any exception during sizing, recoloring or
        /// drawing.
        /// </summary>
        internal static Image GetIcon(SvgDocument svgDocument, int size, SizeF scaleFactor, ColorMap map)
        {
            if (svgDocument == null)
                return null;

            Bitmap origBmp = null;

            try
            {
                if (scaleFactor != Size.Empty && scaleFactor != SizeF.Empty)
                {
                    // use custom scaleFactors to get the proper image size
                    svgDocument.Width = new SvgUnit((float)(int)(size * scaleFactor.Width));
                    // The product is truncated: size 16 with factor 1.3 gives 20.8 and a width of
                    // 20.
                    svgDocument.Height = new SvgUnit((float)(int)(size * scaleFactor.Height));
                }
                else
                {
                    svgDocument.Width = new SvgUnit(size);
                    svgDocument.Height = new SvgUnit(size);
                }

                // A null map, or one mapping Color.Empty to Color.Empty, leaves the colors as they
                // are in the SVG.
                if (map != null && !(map.ContainsKey(Color.Empty) && map[Color.Empty] == Color.Empty))
                {
                    foreach (SvgElement element in svgDocument.Children)
                    {
                        // A Color.Empty key takes precedence: every element gets that single fill,
                        // and any other entries are ignored.
                        if (map.ContainsKey(Color.Empty))
                        {
                            // set fill to only one color
                            SvgSetFill(element, map[Color.Empty]);
                        }
                        else
                        {
                            SvgReplaceFill(element, map);
                        }
                    }
                }

                origBmp = svgDocument.Draw();

                // Example: size 16 drawn at 24 by 24 gives offsets of (16 - 24) / 2 = -4, so 4
                // pixels are cut off on each side. A 12 by 12 drawing would instead sit 2 pixels
                // in from each edge.
                if ((origBmp.Size.Width != size) || (origBmp.Size.Height != size))
                {
                    Bitmap newBmp = new Bitmap(size, size, origBmp.PixelFormat);
                    using (Graphics gr = Graphics.FromImage(newBmp))
                    {
                        int offsetX = (size - origBmp.Width) / 2;
                        int offsetY = (size - origBmp.Height) / 2;

                        gr.DrawImageUnscaled(origBmp, new Point(offsetX, offsetY));
                    }
                    // The drawing of the other size is disposed once it has been copied, so only
                    // the size by size bitmap is returned.
                    origBmp.Dispose();
                    origBmp = null;
                    Thread.MemoryBarrier();
                    origBmp = newBmp;
                    Thread.MemoryBarrier();
                }
            }
            catch (Exception)
            {
                return null;
            }
            return origBmp;
        }

        /// <summary>
        /// These public overloads wrap the internal method; passing a null ColorMap keeps the SVG's
        /// own colors.
        /// </summary>
        public static Image GetIcon(SvgDocument svgDocument, int size)
        {
            return GetIcon(svgDocument, size, SizeF.Empty, null);
        }

        public static Image GetIcon(SvgDocument svgDocument, int size, Color color)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(Color.Empty, color);
            return GetIcon(svgDocument, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(SvgDocument svgDocument, int size, Color color, SizeF scaleSize)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(Color.Empty, color);
            return GetIcon(svgDocument, size, scaleSize, colorMap);
        }

        public static Image GetIcon(SvgDocument svgDocument, int size, Color colorFind1, Color colorReplace1)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(colorFind1, colorReplace1);
            return GetIcon(svgDocument, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(SvgDocument svgDocument, int size, Color colorFind1, Color colorReplace1, Color colorFind2, Color colorReplace2)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(colorFind1, colorReplace1);
            colorMap.Add(colorFind2, colorReplace2);
            return GetIcon(svgDocument, size, SizeF.Empty, colorMap);
        }
    }
}
