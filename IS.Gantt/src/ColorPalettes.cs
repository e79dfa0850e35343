/*
 * Registers the built-in palettes once, Default first; ColorCycler falls back to that first entry
 * when a name is not found.
 */
using System.Collections.Generic;
using Drawing = System.Drawing;


namespace IS.Gantt {
	public static class ColorPalettes {
		static List<IColorList> m_Palettes;
		public static List<IColorList> Palettes => m_Palettes;

		static ColorPalettes() {
			m_Palettes = new List<IColorList>();
			m_Palettes.Add( new DefaultColorList() );
			m_Palettes.Add( new MetroColorList( 255 ) );
			}
		}
	}
