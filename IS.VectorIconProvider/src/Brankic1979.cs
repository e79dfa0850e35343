/*
 * Loads an icon that is embedded as an SVG resource in the assembly and renders it to a
 * System.Drawing image. Each public overload builds an optional ColorMap and forwards to the
 * four-argument GetIcon. That method turns the enum name into a resource name, parses the resource
 * stream and hands the document, size, scale and map to SvgConvertInternal. A missing resource, or
 * any exception while opening or converting, gives null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

using Svg;

namespace IS.VectorIconProvider
{
	public static class Brankic1979
	{
		private static string FixTag(string tag)
		{
			// Drops the text from the last underscore on, then swaps underscores for hyphens, so
			// left_circled_icon becomes left-circled and calendar2_icon becomes calendar2.
			tag = tag.Substring(0, tag.LastIndexOf('_'));
			return tag.Replace('_', '-');
		}

		public enum Brankic1979Icons
		{
			calculator_icon,
			calendar2_icon,
			chart_bar_icon,
			clock_icon,
			dollar_icon,
			download3_icon,
			forward_icon,
			graduation_icon,
			left_circled_icon,
			pin2_icon,
			refresh_icon,
			reply_icon,
			resize3_icon,
			right_circled_icon,
			target_icon,
			tools_icon,
		}

		#region Normal Methods
		public static System.Drawing.Image GetIcon(Brankic1979Icons tag, int size)
		{
			return GetIcon(tag, size, SizeF.Empty, null);
		}

		public static System.Drawing.Image GetIcon(Brankic1979Icons tag, int size, Color color)
		{
			ColorMap map = new ColorMap();
			map.Add(Color.Empty, color);
			return GetIcon(tag, size, SizeF.Empty, map);
		}

		public static System.Drawing.Image GetIcon(Brankic1979Icons tag, int size, Color color, SizeF scaleSize)
		{
			ColorMap map = new ColorMap();
			map.Add(Color.Empty, color);
			return GetIcon(tag, size, scaleSize, map);
		}

		public static System.Drawing.Image GetIcon(Brankic1979Icons tag, int size, Color colorFind1, Color colorReplace1)
		{
			ColorMap map = new ColorMap();
			map.Add(colorFind1, colorReplace1);
			return GetIcon(tag, size, SizeF.Empty, map);
		}

		public static System.Drawing.Image GetIcon(Brankic1979Icons tag, int size, Color colorFind1, Color colorReplace1, Color colorFind2, Color colorReplace2)
		{
			ColorMap map = new ColorMap();
			map.Add(colorFind1, colorReplace1);
			// Dictionary.Add throws ArgumentException if both find colors are equal, before any
			// resource is read.
			map.Add(colorFind2, colorReplace2);
			return GetIcon(tag, size, SizeF.Empty, map);
		}
		#endregion

		public static System.Drawing.Image GetIcon(Brankic1979Icons tag, int size, SizeF scaleFactor, ColorMap map)
		{
			string fixedTag = FixTag(tag.ToString());
			string name = "IS.VectorIconProvider.Brankic1979." + fixedTag + ".svg";
			// Resources are read from the assembly that defines FontAwesome, so the Brankic1979
			// .svg files must be embedded there too.
			System.Reflection.Assembly a = System.Reflection.Assembly.GetAssembly(typeof(FontAwesome));
			Stream s = null;
			try
			{
				s = a.GetManifestResourceStream(name);
				// No embedded resource has this name, so the caller gets null.
				if (s == null)
					return null;

				SvgDocument svgDocument = SvgDocument.Open<SvgDocument>(s);
				return SvgConvertInternal.GetIcon(svgDocument, size, scaleFactor, map);
			}
			catch (Exception)
			{
			}
			finally
			{
				if (s != null)
				{
					s.Dispose();
					s = null;
				}
			}
			return null;
		}
	}
}
