/*
 * Holds one shared, mutable set of export options, created once with TIFF at 300 DPI, and maps
 * export types to file extensions and back.
 */
using System;

namespace IS.Gantt.Imaging
{
	public static class ImageExportOptionsGlobal
	{
		private static ImageExportOptions m_ImageExportOptions;
		public static ImageExportOptions ImageExportOptions
		{
			get { return m_ImageExportOptions; }
		}

		static ImageExportOptionsGlobal()
		{
			m_ImageExportOptions = new ImageExportOptions();
			m_ImageExportOptions.ExportType = ImageExportTypes.TIFF;
			m_ImageExportOptions.Dpi = 300.0f;
		}

		/// <summary>
		/// Returns the extension without a leading dot; _unknown gives an empty string.
		/// </summary>
		public static string MapToExtension(this ImageExportTypes value)
		{
			switch (value)
			{
				case ImageExportTypes.PNG:
					return "png";
				case ImageExportTypes.TIFF:
					return "tif";
				case ImageExportTypes.EnhancedMetafileVectorImage:
					return "emf";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Every dot is removed and case is ignored, so ".TIFF", "tif" and "Tiff" all give TIFF. An
		/// unmatched extension gives _unknown, and a null one throws at Replace.
		/// </summary>
		public static ImageExportTypes ImageExportTypeByExtension(string extension)
		{
			switch (extension.Replace(".", String.Empty).ToLowerInvariant())
			{
				case "png": return ImageExportTypes.PNG;
				case "tif":
				case "tiff": return ImageExportTypes.TIFF;
				case "emf": return ImageExportTypes.EnhancedMetafileVectorImage;
				default: return ImageExportTypes._unknown;
			}
		}
	}
}
