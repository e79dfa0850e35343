using System.Drawing;

using IS.Foundation;

#pragma warning disable CA1305 // Specify IFormatProvider

namespace IS.Gantt.Imaging
{
	public class PngProvider : DisposableObject, IImageProvider
	{
		private Image m_Png;

		/// <summary>
		/// Gets Image instance.
		/// </summary>
		public Image Image { get { return m_Png; } }

		/// <summary>
		/// Constructs PngProvider.
		/// </summary>
		/// <param name="width">Output width.</param>
		/// <param name="height">Output height.</param>
		public PngProvider(int width, int height)
		{
			m_Png = new Bitmap(width, height);
		}

		/// <summary>
		/// Constructs PngProvider.
		/// </summary>
		/// <param name="width">Output width.</param>
		/// <param name="height">Output height.</param>
		/// <param name="dpi">DPI.</param>
		public PngProvider(int width, int height, float dpi)
		{
			// The same as the two-argument constructor, except that the resolution is set in the
			// image metadata.
			m_Png = new Bitmap(width, height);
			(m_Png as Bitmap).SetResolution(dpi, dpi);
		}

		/// <summary>
		/// 儲存成 PNG 格式檔案。
		/// </summary>
		/// <param name="fname">全名。</param>
		public void SaveToFile(string fname)
		{
			// Save(string) with no format argument writes PNG for a bitmap created in memory.
			m_Png.Save(fname);
		}

        protected override void CleanupManagedResources()
        {
			if (m_Png != null)
				m_Png.Dispose();
            base.CleanupManagedResources();
        }
	}
}
