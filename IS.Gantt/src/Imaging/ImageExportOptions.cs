using System;
using System.Xml.Serialization;

namespace IS.Gantt.Imaging
{
	public enum ImageExportTypes
	{
		/// <summary>Unknown = error</summary>
		_unknown = 0,
		/// <summary>EMF with Gdi+ support</summary>
		EnhancedMetafileVectorImage = 1,
		/// <summary>PNG bitmap file</summary>
		PNG = 2,
		/// <summary>TIFF bitmap file</summary>
		TIFF = 3,
	}

	public enum ImageExportScopes
	{
		/// <summary>Entire project(s)</summary>
		FullProject,
		/// <summary>Current view's range</summary>
		CurrentView,
		/// <summary>User Specified Date Range</summary>
		SpecifiedRange
	}

	public enum ImageExportControls
	{
		DataGrid,
		Gantt,
		Both,
	}

	public class ImageExportOptions : ICloneable
	{
		public ImageExportTypes ExportType { get; set; }
		public ImageExportScopes ExportScope { get; set; }
		public ImageExportControls ExportControls { get; set; }
		public bool TiffLzwCompression { get; set; }
		public string Filename { get; set; }
		[XmlIgnore]
		public int Width { get; internal set; }
		[XmlIgnore]
		public int Height { get; internal set; }
		public float Dpi { get; set; }

		#region Partial Range
		/// <summary>Part of rows(visible records) are specified</summary>
		public bool RowRangeSpecified { get; set; }
		/// <summary>5, the index of the 6th visible record to export</summary>
		public int RangeFirstRow { get; set; }
		/// <summary>30, the index of the 31th visible record to export</summary>
		public int RangeLastRow { get; set; }
		/// <summary>Part of the date/time range are specified</summary>
		public bool DateRangeSpecified { get; set; }
		/// <summary>Lower bound date</summary>
		public DateTime RangeStartDate { get; set; }
		/// <summary>Upper bound date</summary>
		public DateTime RangeEndDate { get; set; }
		#endregion

		#region Calculated Properties
		public bool IsMultipage
		{
			get { return this.ExportScope != ImageExportScopes.CurrentView; }
		}
		#endregion

		public ImageExportOptions()
		{
			this.ExportType = ImageExportTypes._unknown;
			this.Dpi = 96.0f;
			this.ExportScope = ImageExportScopes.FullProject;
			this.ExportControls = ImageExportControls.Both;
			this.TiffLzwCompression = true;
		}

		/// <summary>
		/// 調整 RowRange
		/// </summary>
		/// <param name="gantt"></param>
		public void ValidateRowRange(GanttControl gantt)
		{
			// Does nothing when no row range is set. When the last index is 0, both bounds become
			// 0.
			if (gantt == null || !RowRangeSpecified)
				return;
			var maxIndex = gantt.MaxRowIndex;
			if (maxIndex == 0)
			{
				RangeFirstRow = 0;
				RangeLastRow = 0;
				return;
			}
			if (RangeFirstRow < 0)
				RangeFirstRow = 0;
			if (RangeFirstRow > maxIndex)
				RangeFirstRow = maxIndex;
			// Applied in this order, so 0 <= RangeFirstRow <= RangeLastRow <= maxIndex always
			// holds afterward.
			if (RangeLastRow < RangeFirstRow)
				RangeLastRow = RangeFirstRow;
			if (RangeLastRow > maxIndex)
				RangeLastRow = maxIndex;
		}

		/// <summary>
		/// Shallow copy. All members are value types or strings, so the copy shares no mutable
		/// state.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
