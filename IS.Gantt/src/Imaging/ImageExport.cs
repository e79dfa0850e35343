/*
 * Defines the export scope, the controls to capture and the output format; the default format
 * value is _unknown.
 */
using IS.Gantt.PDFExport;
using BitMiracle.LibTiff.Classic;
using System.Drawing.Imaging;

namespace IS.Gantt.Imaging
{
	public enum ImageExportScopes
	{
		FullProject,
		CurrentView,
		SpecifiedRange
	}

	public enum ImageExportControls
	{
		DataGrid,
		Gantt,
		Both
	}

	public enum ImageExportTypes
	{
		_unknown,
		PNG,
		TIFF,
		EnhancedMetafileVectorImage
	}
}
