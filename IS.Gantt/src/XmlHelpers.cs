/*
 * Converts colors, fonts, images and time spans into strings or a plain struct that serializers
 * can store, and back again, next to the namespace constants for the XML. Each Serialize method
 * pairs with a Deserialize method that reverses it. Empty input maps to null, an empty string or a
 * default value, so absent data round-trips as absent.
 */
using System.Xml.Schema;
using System.IO.Compression;
using System.Drawing;
using System;
using System.Xml.Serialization;
using IS.Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace IS.Gantt
{
    public sealed class XmlHelpers
    {
        // -------------------------------------------------------------------------
        // Namespace constants
        // -------------------------------------------------------------------------

        /// <summary>
        /// XML core namespace prefix
        /// </summary>
        public const string XMLNameSpacePrefix = "IS.Gantt";

        /// <summary>
        /// XML core namespace
        /// </summary>
        public const string XMLNameSpace = "IS.Gantt";

        /// <summary>
        /// XML core namespace URI
        /// </summary>
        public const string XMLNameSpaceURI = "http://www.schedule-charts.example/";
        // -------------------------------------------------------------------------

        // -------------------------------------------------------------------------
        // Serialization
        // -------------------------------------------------------------------------

        /// <summary>
        /// Serialize a Color
        /// </summary>
        /// <param name="color">Color to serialize</param>
        /// <returns>String representation of a color</returns>
        public static string SerializeColor(Color color)
        {

            // Empty colors give null, named colors such as Color.Red give their name, and all
            // others give decimal "A;R;G;B". Example: alpha 255, red 10, green 20, blue 30 gives
            // "255;10;20;30". A color built with FromArgb is not named even when its values match
            // a named color, so it takes the numeric form.
            if (color.IsEmpty)
            {
                return null;
            }

            if (color.IsNamedColor)
            {
                return color.Name ?? "";
            }
            else
            {
                return string.Format("{0};{1};{2};{3}", color.A, color.R, color.G, color.B);
            }
        }

        /// <summary>
        /// Deserializes a color
        /// </summary>
        /// <param name="color">Color as string</param>
        /// <returns>Color</returns>
        public static Color DeserializeColor(string color)
        {
            if (string.IsNullOrEmpty(color))
                return Color.Empty;

            // Four parts are read as ARGB in the order SerializeColor writes them. One part is
            // taken as a color name. Any other count, such as "1;2;3", gives Color.Empty.
            var parts = color.Split(';');
            if (parts.Length == 4)
            {
                // its ARGB value
                byte a, r, g, b;
                if(!byte.TryParse(parts[0], out a))
                    a = 128;

                if (!byte.TryParse(parts[1], out r))
                    a = 128;

                if (!byte.TryParse(parts[2], out g))
                    a = 128;

                if (!byte.TryParse(parts[3], out b))
                    a = 255;

                return Color.FromArgb(a, r, g, b);
            }
            else if (parts.Length == 1)
            {
                return Color.FromName(parts[0]);
            }
            else
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// Plain struct form of a Font with public fields so it can be serialized.
        /// StringEnumConverter writes the unit and style as names rather than numbers in JSON.
        /// </summary>
        public struct XmlFont
        {
            public string FontFamily;
            [JsonConverter(typeof(StringEnumConverter))]
            public System.Drawing.GraphicsUnit GraphicsUnit;
            public float Size;
            [JsonConverter(typeof(StringEnumConverter))]
            public System.Drawing.FontStyle Style;

            /// <summary>
            /// XmlFont
            /// </summary>
            /// <param name="f"></param>
            public XmlFont(System.Drawing.Font f)
            {
                // A null font is stored with a null family, which ToFont turns back into null, so
                // a missing font round-trips.
                if (f == null)
                {
                    FontFamily = null;
                    GraphicsUnit = System.Drawing.GraphicsUnit.Pixel;
                    Size = 0;
                    Style = System.Drawing.FontStyle.Regular;
                }
                else
                {
                    FontFamily = f.FontFamily.Name;
                    GraphicsUnit = f.Unit;
                    Size = f.Size;
                    Style = f.Style;
                }
            }

            /// <summary>
            /// ToFont
            /// </summary>
            /// <returns>Font</returns>
            public System.Drawing.Font ToFont()
            {
                if (string.IsNullOrEmpty(FontFamily))
                    return null;

                return new System.Drawing.Font(FontFamily, Size, Style, GraphicsUnit);
            }
        }

        /// <summary>
        /// Serialize a Font
        /// </summary>
        /// <param name="font">Font</param>
        /// <returns>XmlFont</returns>
        public static XmlFont SerializeFont(System.Drawing.Font font)
        {
            return new XmlFont(font);
        }

        /// <summary>
        /// Deserialize a font
        /// </summary>
        /// <param name="font">XmlFont</param>
        /// <returns>Font</returns>
        public static System.Drawing.Font DeserializeFont(XmlFont font)
        {
            return font.ToFont();
        }

        /// <summary>
        /// Deserialize an image
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static System.Drawing.Image DeserializeImage(string value)
        {
            // The string holds Base64 of the bytes ImageConverter produced in SerializeImage.
            // Convert.FromBase64String ignores the line breaks inserted there but throws
            // FormatException on text that is not valid Base64.
            if (value.IsNullOrEmpty())
                return null;

            byte[] imageBytes = Convert.FromBase64String(value);
            if (imageBytes == null)
            {
                return null;
            }

            // Get the image converter
            ImageConverter ic = new ImageConverter();

            // Convert the image back to an image type
            return ic.ConvertFrom(imageBytes) as System.Drawing.Image;
        }

        /// <summary>
        /// Serialize an image
        /// </summary>
        /// <param name="value">Image</param>
        /// <returns>String</returns>
        public static string SerializeImage(System.Drawing.Image value)
        {
            // ImageConverter turns the image into bytes. These are Base64-encoded with a line
            // break every 76 characters.
            if (value == null)
            {
                return null;
            }

            // Get the image converter
            ImageConverter ic = new ImageConverter();

            // Convert the image back to a byte array
            byte[] b = (byte[])ic.ConvertTo(value, typeof(byte[]));

            // Convert the byte array to a Base64 string
            return Convert.ToBase64String(b, Base64FormattingOptions.InsertLineBreaks);
        }

        public static string SerializeTimespan(System.TimeSpan value)
        {
            // Zero is written as an empty string, and DeserializeTimespan maps an empty or
            // unparsable string back to Zero, so the pair round-trips. Other values use the
            // default format; for example, 1 hour 30 minutes gives "01:30:00".
            if (value == System.TimeSpan.Zero)
                return "";
            else
                return value.ToString();
        }

        public static System.TimeSpan DeserializeTimespan(string value)
        {
            System.TimeSpan result = TimeSpan.Zero;
            if (TimeSpan.TryParse(value, out result))
                return result;
            else
                return System.TimeSpan.Zero;
        }
        // -------------------------------------------------------------------------
    }
}
