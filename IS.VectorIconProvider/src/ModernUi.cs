/*
 * Loads icons stored as embedded SVG resources and renders them as bitmaps. Each public GetIcon
 * overload packs its colors into a ColorMap and forwards to the four-argument GetIcon. That method
 * turns the enum name into a resource name through FixTag, opens the resource stream and
 * multiplies the scale factor by 1.5. It then hands the parsed document to
 * SvgConvertInternal.GetIcon.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Svg;

namespace IS.VectorIconProvider
{
    public static class ModernUi
    {
        /// <summary>
        /// replaces underscore '_' with dots '.'
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static string FixTag(string tag)
        {
            return tag.Replace("_", ".");
        }

        /// <summary>
        /// the ModernUi icons as strings
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Image GetIcon(ModernUiIcons tag, int size)
        {
            // With no ColorMap the icon keeps the fill colors of its SVG.
            return GetIcon(tag, size, SizeF.Empty, null);
        }

        public static Image GetIcon(ModernUiIcons tag, int size, Color color)
        {
            ColorMap colorMap = new ColorMap();
            // A Color.Empty key asks SvgConvertInternal to paint every fill in this one color
            // instead of replacing matching colors.
            colorMap.Add(Color.Empty, color);
            return GetIcon(tag, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(ModernUiIcons tag, int size, Color color, SizeF scaleSize)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(Color.Empty, color);
            return GetIcon(tag, size, scaleSize, colorMap);
        }

        public static Image GetIcon(ModernUiIcons tag, int size, Color colorFind1, Color colorReplace1)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(colorFind1, colorReplace1);
            return GetIcon(tag, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(ModernUiIcons tag, int size, Color colorFind1, Color colorReplace1, Color colorFind2, Color colorReplace2)
        {
            ColorMap colorMap = new ColorMap();
            colorMap.Add(colorFind1, colorReplace1);
            colorMap.Add(colorFind2, colorReplace2);
            return GetIcon(tag, size, SizeF.Empty, colorMap);
        }

        public static Image GetIcon(ModernUiIcons tag, int size, SizeF scaleFactor, ColorMap map)
        {
            // the ModernUi icon name
            string tagName = FixTag(tag.ToString());
            // For appbar_list_gear, FixTag gives appbar.list.gear, so the resource read is
            // IS.VectorIconProvider.modernui.appbar.list.gear.svg.
            string fontAwesomeTag = $"IS.VectorIconProvider.modernui.{tagName}.svg";

            // Resources are looked up in the assembly that defines FontAwesome.
            Assembly currentAssemblly = Assembly.GetAssembly(typeof(FontAwesome));

            Stream resStream = null;
            try
            {
                resStream = currentAssemblly.GetManifestResourceStream(fontAwesomeTag);

                if (resStream == null)
                {
                    // An enum value with no matching resource returns null; the finally block
                    // still runs but has no stream to dispose.
                    return null;
                }

                // fix for ms
                var fix = 1.5f;
                // The factor is always multiplied by 1.5: an empty factor becomes 1.5 by 1.5, and
                // 2 by 1 becomes 3 by 1.5. With size 16 and no factor, the document is set to 24
                // by 24 before drawing.
                scaleFactor = scaleFactor == SizeF.Empty ? new SizeF(fix, fix) : new SizeF(scaleFactor.Width * fix, scaleFactor.Height * fix);

                var svgDocument = SvgDocument.Open<SvgDocument>(resStream);

                return SvgConvertInternal.GetIcon(svgDocument, size, scaleFactor, map);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (resStream != null)
                {
                    resStream.Dispose();
                    resStream = null;
                }
            }
            // Reached only when parsing or rendering threw; the exception is swallowed and null is
            // returned.
            return null;
        }

        public enum ModernUiIcons
        {
            /// <summary>
            /// FixTag turns these names into resource names, so renaming a member changes the file
            /// it loads, while reordering members does not.
            /// </summary>
            appbar_border_horizontal,
            appbar_border_none,
            appbar_border_vertical,
            appbar_calculator,
            appbar_contrast,
            appbar_database,
            appbar_list_gear,
            appbar_magnify_browse,
            appbar_people_multiple,
            appbar_people,
            appbar_section_collapse_all,
            appbar_section_expand_all,
            /// <summary>
            /// Names without an underscore, like avatar, pass through FixTag unchanged.
            /// </summary>
            avatar,
            avatar1,
            cloud_download,
            collapse1,
            expand1,
            night,
            settings,
            /// <summary>
            /// splittal_00 is loaded from modernui.splittal.00.svg.
            /// </summary>
            splittal_00,
            splittal_01,
            splittal_02,
        }
    }
}
