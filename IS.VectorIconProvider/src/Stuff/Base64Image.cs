using System;
using System.Drawing;

namespace IS.VectorIconProvider.Stuff
{
    /// <summary>
    /// Turns images into base64 strings and back; both directions return null instead of throwing.
    /// </summary>
    public static class Base64Image
    {
        /// <summary [FUNCTIONNAME]="ToBase64">
        /// 
        /// Opposite of FromString. Converts an image to a base64 string
        /// 
        /// </summary>
        /// <param name="image">
        /// Image to convert
        /// </param>
        /// <returns>
        /// Image from String
        /// </returns>
        public static string ToBase64(this Image image, Base64FormattingOptions options = Base64FormattingOptions.None)
        {
            if (image == null)
            {
                return null;
            }

            try
            {
                // Allows translation from Image to byte[]
                ImageConverter converter = new ImageConverter();

                // ImageConverter serialises the image in its stored format, so the string holds
                // encoded file bytes, not raw pixels.
                var imgBytes = (byte[])converter.ConvertTo(image, typeof(byte[]));

                return Convert.ToBase64String(imgBytes, options);
            }
            catch (Exception)
            {
                return null;
            }            
        }

        /// <summary [FUNCTIONNAME]="FromString">
        /// 
        /// Creates an image from a base64-string
        /// 
        /// </summary>
        /// <param name="base64String">
        /// Base64-string to convert
        /// </param>
        /// <returns>
        /// Image from String
        /// </returns>
        public static Image FromString(string base64String)
        {
            // Null or empty input yields null without calling the decoder.
            if (string.IsNullOrEmpty(base64String))
            {
                return null;
            }

            try
            {
                // Text that is not valid base64 throws here and ends up in the catch as null.
                byte[] imgBytes = Convert.FromBase64String(base64String);

                if (imgBytes == null)
                {
                    return null;
                }

                // Bytes that are valid base64 but not an image give null through the cast or the
                // catch.
                ImageConverter converter = new ImageConverter();

                // We just discard whether it is an valid image or not, and we return null
                return converter.ConvertFrom(imgBytes) as Image;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
