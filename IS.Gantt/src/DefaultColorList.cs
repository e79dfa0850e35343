/*
 * Defines the palette named Default: 26 colors sharing one alpha, which is 180 unless another
 * value is given, in a fixed order that ColorCycler steps through.
 */
using System.Collections.Generic;
using System.Drawing;

namespace IS.Gantt {
	public class DefaultColorList : IColorList {
		/// <summary>
		/// ColorCycler's default constructor and its ColorPalette setter find this palette by this
		/// exact name.
		/// </summary>
		public string Name => "Default";
		public List<Color> Colors { get; set; }

		public DefaultColorList(byte alpha = 180) {
			Colors = new List<Color>();

			// Blue comes first, and ColorCycler.DefaultColor returns it when cycling is off,
			// matching that property's own Blue fallback at opacity 180.
			Colors.Add( Color.FromArgb( alpha, Color.Blue ) );
			Colors.Add( Color.FromArgb( alpha, Color.Red ) );
			Colors.Add( Color.FromArgb( alpha, Color.Green ) );
			Colors.Add( Color.FromArgb( alpha, Color.Orange ) );
			Colors.Add( Color.FromArgb( alpha, Color.Violet ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkCyan ) );
			Colors.Add( Color.FromArgb( alpha, Color.Magenta ) );
			Colors.Add( Color.FromArgb( alpha, Color.Indigo ) );
			Colors.Add( Color.FromArgb( alpha, Color.Crimson ) );
			Colors.Add( Color.FromArgb( alpha, Color.CornflowerBlue ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkRed ) );
			Colors.Add( Color.FromArgb( alpha, Color.Fuchsia ) );
			Colors.Add( Color.FromArgb( alpha, Color.Tomato ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkGoldenrod ) );
			// Crimson appears here a second time, at position 14 after position 8, so one cycle
			// shows it twice.
			Colors.Add( Color.FromArgb( alpha, Color.Crimson ) );
			Colors.Add( Color.FromArgb( alpha, Color.Teal ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkOrchid ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkViolet ) );
			Colors.Add( Color.FromArgb( alpha, Color.Firebrick ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkBlue ) );
			Colors.Add( Color.FromArgb( alpha, Color.DeepPink ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkMagenta ) );
			Colors.Add( Color.FromArgb( alpha, Color.SteelBlue ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkOliveGreen ) );
			Colors.Add( Color.FromArgb( alpha, Color.CadetBlue ) );
			Colors.Add( Color.FromArgb( alpha, Color.DarkSlateGray ) );
			}
		}
	}
