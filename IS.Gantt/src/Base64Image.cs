/*
 * Converts an Image to and from Base64 text through ImageConverter's byte array form. Both
 * directions return null instead of throwing when the input is null or empty, or when conversion
 * fails.
 */
using System;
using System.Drawing;

using IS.Foundation;

namespace IS.Gantt
	{
	public static class Base64Image
		{
		public static string ToBase64( this System.Drawing.Image image, Base64FormattingOptions options = Base64FormattingOptions.None )
			{
			if(image == null)
				{
				return null;
				}
			else
				{
				try
					{
					ImageConverter converter = new ImageConverter();
					byte[] data = (byte[])converter.ConvertTo( image, typeof( byte[] ) );
					return Convert.ToBase64String( data, options );
					}
				catch(Exception)
					{
					return null;
					}
				}
			}

		public static System.Drawing.Image FromString( string base64String )
			{
			if(base64String.IsNullOrEmpty())
				{
				return null;
				}
			else
				{
				try
					{
					// Malformed Base64 throws a FormatException here, and bytes that are not an
					// image fail in ConvertFrom or come back as a non-Image; both cases end as
					// null.
					byte[] bitmapArray = Convert.FromBase64String( base64String );
					if(bitmapArray == null)
						{
						return null;
						}

					ImageConverter converter = new ImageConverter();
					return converter.ConvertFrom( bitmapArray ) as Image;
					}
				catch(Exception)
					{
					return null;
					}
				}
			}
		}
	}
