/*
 * Hands out bar colors from a named palette in a repeating cycle. The palette is picked by name
 * from ColorPalettes. An index of -1 means no color has been taken yet, so PopColor advances
 * before reading and wraps past the end, and StepBack and Reset move that index back.
 */
using System;
using System.Linq;
using IS.Foundation;

namespace IS.Gantt  {
	public class ColorCycler {
		int m_CurrentIndex = -1;

		protected IColorList m_ColorPalette;
		public bool RandomBarColors { get; set; }
		public byte DefaultOpacity { get; set; }

		public System.Drawing.Color DefaultColor {
			get {
				if(m_ColorPalette == null || m_ColorPalette.Colors.Count == 0) {
					return System.Drawing.Color.FromArgb( DefaultOpacity, System.Drawing.Color.Blue );
					}
				else
					return m_ColorPalette.Colors[0];
				}
			}

		/// <summary>
		/// Name of the current color palette
		/// </summary>
		public string ColorPalette {
			get {
				if(m_ColorPalette != null)
					return m_ColorPalette.Name;
				else
					return string.Empty;
				}
			set {
				// An unknown name falls back to the first palette, Default. The palette object
				// comes from the shared static list, so changes to its colors are seen by every
				// cycler holding it.
				if(m_ColorPalette == null || m_ColorPalette.Name != value) {
					m_ColorPalette = ColorPalettes.Palettes.Find( p => p.Name == value );
					if(m_ColorPalette == null) {
						m_ColorPalette = ColorPalettes.Palettes.First();
						}
					}
				}
			}

		public int CurrentIndex {
			get {
				return m_CurrentIndex;
				}
			set {
				if(m_ColorPalette == null || m_CurrentIndex == value) {
					return;
					}
				try {
					// Values past the end wrap: with 26 colors, 30 becomes 4. With an empty
					// palette the modulo divides by zero, and the catch logs it and leaves the
					// index unchanged. Negative values restart at -1.
					int c = m_ColorPalette.Colors.Count;
					// If the value is too large, then ...
					if(value >= c) {
						// its a bit of protection
						m_CurrentIndex = value % c;
						}
					else if(value < 0) {
						// this will start from the top next
						m_CurrentIndex = -1;
						}
					else {
						m_CurrentIndex = value;
						}
					}
				catch(Exception ex) {
					Logging.LogError( ex );
					}
				}
			}


		/// <summary>Shuffle the colors</summary>
		/// <returns>this</returns>
		public ColorCycler Shuffle() {
			m_ColorPalette.Colors.Shuffle<System.Drawing.Color>();
			return this;
			}

		public ColorCycler()
			: this( "Default" ) {
			}

		public ColorCycler( string palette ) {
			ColorPalette = palette;
			RandomBarColors = true;
			DefaultOpacity = 180;
			}

		public System.Drawing.Color PopColor() {
			// With RandomBarColors off, the index is not advanced.
			if(RandomBarColors == false)
				return DefaultColor;

			m_CurrentIndex += 1;

			if(m_CurrentIndex >= m_ColorPalette.Colors.Count) {
				m_CurrentIndex = 0;
				}
			return m_ColorPalette.Colors[this.m_CurrentIndex];
			}

		public void StepBack() {
			// Undoes one pop. After a pop that returned index 0, the index wraps to the last
			// position, so the next pop wraps back to 0 and repeats that color.
			m_CurrentIndex--;
			if(m_CurrentIndex < 0) {
				m_CurrentIndex = (m_ColorPalette.Colors.Count - 1);
				}
			}

		public void Reset() {
			m_CurrentIndex = -1;
			}
		}
	}
