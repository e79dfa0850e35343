/*
 * Maps each color to find in an icon to its replacement color.
 */
using System.Collections.Generic;
using System.Drawing;

namespace IS.VectorIconProvider
{
	public class ColorMap : 
		Dictionary<Color, Color>
	{
	}
}
