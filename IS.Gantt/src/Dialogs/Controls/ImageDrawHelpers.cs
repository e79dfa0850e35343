/*
 * Makes greyed, partly transparent copies of images for disabled display. A desaturating matrix is
 * combined with an alpha-scaling matrix once, cached in a static field, and applied through
 * ImageAttributes while the image is redrawn into a new bitmap of the same size.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace IS.Gantt.Dialogs.Controls
{
	public static class ImageDrawHelpers
	{
		private static ColorMatrix _disabledImageColorMatrix;
		private static ColorMatrix DisabledImageColorMatrix
		{
			get
			{
				if (_disabledImageColorMatrix == null)
				{
					// Every output colour channel gets the same weighted mix of input red, green
					// and blue, so the result is grey; the last row adds a constant offset to each
					// channel.
					float[][] desaturateMatrix = new float[][]
					{	
						new float[] { 0.2125f, 0.2125f, 0.2125f, 0, 0 },
						new float[] { 0.2577f, 0.2577f, 0.2577f, 0, 0 },
						new float[] { 0.0361f, 0.0361f, 0.0361f, 0, 0 },
						new float[] { 0, 0, 0, 1, 0 },
						new float[] { 0.38f, 0.38f, 0.38f, 0, 1}
					};

					// Identity except alpha is scaled by 0.7, so a fully opaque pixel ends at 70%
					// opacity.
					float[][] alphaMatrix = new float[][]
					{	
						new float[] { 1, 0, 0, 0, 0 },
						new float[] { 0, 1, 0, 0, 0 },
						new float[] { 0, 0, 1, 0, 0 },
						new float[] { 0, 0, 0, 0.7f, 0 }, 
						new float[5]
					};

					_disabledImageColorMatrix = MultiplyColorMatrix(alphaMatrix, desaturateMatrix);
				}
				return _disabledImageColorMatrix;
			}
		}

		/// <summary>
		/// Returns matrix2 × matrix1 for 5×5 arrays: each column of matrix1 is copied out once and
		/// dotted with every row of matrix2, giving result[i][j] = Σ matrix2[i][k]·matrix1[k][j].
		/// With GDI+'s row-vector colours this applies matrix2 first, so desaturation precedes the
		/// alpha scaling.
		/// </summary>
		internal static ColorMatrix MultiplyColorMatrix(float[][] matrix1, float[][] matrix2)
		{
			int size = 5;
			float[][] result = new float[size][];
			for (int i = 0; i < size; i++)
			{
				result[i] = new float[size];
			}

			float[] column = new float[size];

			for (int j = 0; j < size; j++)
			{
				for (int k = 0; k < size; k++)
				{
					column[k] = matrix1[k][j];
				}
				for (int i = 0; i < size; i++)
				{
					float[] row = matrix2[i];
					float s = 0;
					for (int k = 0; k < size; k++)
					{
						s += row[k] * column[k];
					}
					result[i][j] = s;
				}
			}

			return new ColorMatrix(result);
		}

		/// <summary>
		/// Returns a new bitmap the caller owns and should dispose; the source image is only read.
		/// </summary>
		public static Image CreateDisabledImage(Image normalImage)
		{
			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.ClearColorKey();
			imageAttributes.SetColorMatrix(ImageDrawHelpers.DisabledImageColorMatrix);

			var imgsize = normalImage.Size;
			var destImage = new Bitmap(imgsize.Width, imgsize.Height);
			using (Graphics graphics = Graphics.FromImage(destImage))
			{
				graphics.DrawImage(normalImage, new Rectangle(0, 0, imgsize.Width, imgsize.Height), 0, 0, imgsize.Width, imgsize.Height, GraphicsUnit.Pixel, imageAttributes);
				return destImage;
			}
		}
	}
}
