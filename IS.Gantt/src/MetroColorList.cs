/*
 * Provides a palette named "Metro" of twelve colors that share one alpha value, built from fixed
 * RGB values that MetroColors exposes as static properties. ApplyAlpha later rewrites the alpha of
 * every color in the list while keeping its RGB part. MetroColors also defines Black and White,
 * which the palette does not include.
 */
using IS.Gantt;
using System.Collections.Generic;
using System.Drawing;

namespace IS.Gantt
{
    public class MetroColorList : IS.Gantt.IColorList
    {
        public string Name
        {
            get { return "Metro"; }
        }
        /// <summary>
        /// Publicly settable, so ApplyAlpha works on whatever list is assigned here.
        /// </summary>
        public List<Color> Colors { get; set; }

        /// <summary>
        /// Alpha defaults to 255 (opaque); passing 128, for example, makes every entry about half
        /// transparent. The order of the calls below fixes each color's index, from Silver at 0 to
        /// Yellow at 11.
        /// </summary>
        public MetroColorList(byte alpha = 255)
        {
            Colors = new List<Color>();
            Colors.Add(Color.FromArgb(alpha, MetroColors.Silver));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Blue));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Green));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Lime));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Teal));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Orange));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Brown));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Pink));            
            Colors.Add(Color.FromArgb(alpha, MetroColors.Magenta));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Purple));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Red));
            Colors.Add(Color.FromArgb(alpha, MetroColors.Yellow));
        }

        public void ApplyAlpha(byte alpha)
        {
            for (int i = 0; i < Colors.Count; i++)
            {
                // FromArgb(alpha, color) keeps the red, green and blue of the existing entry and
                // replaces only its alpha, so repeated calls do not compound.
                Colors[i] = Color.FromArgb(alpha, Colors[i]);
            }
        }
    }

    /// <summary>
    /// Each getter builds a new Color from fixed red, green and blue values; the three-argument
    /// FromArgb makes every one fully opaque.
    /// </summary>
    public sealed class MetroColors
    {
        #region Metro Colors

        public static Color Black
        {
            get { return Color.FromArgb(0,0,0); }
        }

        public static Color White
        {
            get { return Color.FromArgb(255, 255, 255); }
        }
        
        public static Color Silver
        {
            get { return Color.FromArgb(85,85,85); }
        }
        
        public static Color Blue
        {
            get { return Color.FromArgb(0, 174, 219); }
        }
        
        public static Color Green
        {
            get {  return Color.FromArgb(0, 177, 89); }
        }
        public static Color Lime
        {
            get { return Color.FromArgb(142, 188, 0); }
        }
        public static Color Teal
        {
            get { return Color.FromArgb(0, 170, 173); }
        }
        public static Color Orange
        {
            get { return Color.FromArgb(243, 119, 53); }
        }
        public static Color Brown
        {
            get { return Color.FromArgb(165, 81, 0); }
        }
        public static Color Pink
        {
            get { return Color.FromArgb(231, 113, 189); }
        }
        public static Color Magenta
        {
            get { return Color.FromArgb(255, 0, 148); }
        }
        public static Color Purple
        {
            get { return Color.FromArgb(124, 65, 153); }
        }
        public static Color Red
        {
            get { return Color.FromArgb(209,17,65); }
        }
        public static Color Yellow
        {
            get { return Color.FromArgb(255, 196, 37); }
        }

        #endregion
        public MetroColors()
        {
        }
    }

}
