/*
 * Exports a Gantt chart and its data grid to an image. It checks the setup, puts the Gantt control
 * into print mode, measures the output, scrolls the controls into place and lets a subclass draw,
 * then puts everything back. Subclasses supply GetImageFromGrid, GetImageFromGantt and the
 * ImageProvider that receives the drawing. The metric fields filled by CalcMetrics hold the sizes
 * and offsets. GetImage runs the whole cycle in one call. InitializePrinting and FinalizePrinting
 * split it so a caller can draw in between, and they must be called as a pair.
 */
using System;
using System.Drawing.Imaging;

using IS.Foundation;

namespace IS.Gantt.Imaging
{
	public abstract partial class ImageExportBase
	{
		/// <summary>
		/// Null when only a Gantt control was given. Every export path then refuses any
		/// ExportControls value other than Gantt.
		/// </summary>
		protected GanttDataGrid m_DataGrid;
		protected GanttControl m_Gantt;

		// 邊貼
		protected int m_DividerWith = 8;

		private ImageExportOptions m_Options;

		// old scroll status
		private int m_GridOldScrollX;
		private int m_GridOldScrollY;
		private int m_GanttOldScrollY;

		// Metrics
		protected int m_TotalHeight;
		/// <summary>
		/// CalcMetrics starts with ResetMetrics, which zeroes these together with the margins and
		/// divider. The initial values here therefore only hold until the first measurement.
		/// </summary>
		protected int m_ScrollOffsetX;
		protected int m_GridWidth;
		protected int m_GanttWidth;
		protected int m_GridMarginRight = 4; // 格線右側空白
		protected int m_GanttMarginLeft = 20; // 時標左側空白，當時標需要往左滾動時，會造成這一塊區域被切時標的右側的日期顯示出來
		protected int m_GanttMarginRight = 20; // 時標右側空白

		public ImageExportOptions Options
		{
			get { return m_Options; }
		}

		/// <summary>
		/// X where the Gantt part starts in the output. With both controls it follows the grid, its
		/// right margin and the divider: a 300-pixel grid under FullProject gives 300 + 1 + 6 =
		/// 307. A grid-only export returns the fixed 99999 instead.
		/// </summary>
		protected int m_GanttOffsetX
		{
			get
			{
				switch (Options.ExportControls)
				{
					case ImageExportControls.DataGrid:
						return 99999; // 切換到一個比較大的值
					case ImageExportControls.Gantt:
						return 0;
					case ImageExportControls.Both:
						return (m_GridWidth + m_GridMarginRight + m_DividerWith);
					default:
						throw new System.InvalidOperationException("Unknown ImageExportControls Option");
				}
			}
		}

		public int TotalWidth
		{
			get { return m_TotalWidth; }
		}

		public int TotalHeight
		{
			get { return m_TotalHeight; }
		}

		/// <summary>
		/// Output width for the chosen controls, summed from measured widths and margins. After
		/// CalcMetrics with FullProject and both controls, a 300 grid and a 1000 Gantt give 300 + 1
		/// + 6 + 1000 + 16 + 16 = 1339. An enum value outside the three cases throws.
		/// </summary>
		protected int m_TotalWidth
		{
			get
			{
				int total = 0;
				switch (Options.ExportControls)
				{
					case ImageExportControls.DataGrid:
						total = m_GridWidth + m_GridMarginRight;
						break;
					case ImageExportControls.Gantt:
						total = m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight;
						break;
					case ImageExportControls.Both:
						total = m_GridWidth + m_GridMarginRight + m_DividerWith + m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight;
						break;
					default:
						throw new System.InvalidOperationException("Unknown ImageExportControls Option");
				}
				return total;
			}
		}

		protected abstract void GetImageFromGrid();
		protected abstract void GetImageFromGantt();
		protected internal abstract IImageProvider ImageProvider { get; }

		/// <summary>
		/// Only options is checked here. When a data grid is given, its own GanttControl is used
		/// and the ganttControl argument is ignored.
		/// </summary>
		public ImageExportBase(GanttDataGrid dataGrid, GanttControl ganttControl, ImageExportOptions options)
		{
			if (options == null)
				throw new ArgumentNullException("options");
			m_Options = options;
			m_DataGrid = dataGrid;
			m_Gantt = m_DataGrid != null ? m_DataGrid.GanttControl : ganttControl;
		}

		/// <summary>
		/// The provider from GetImage is disposed once written. A null provider ends the call
		/// without writing anything.
		/// </summary>
		public virtual void SaveToFile()
		{
			if (m_DataGrid == null && this.Options.ExportControls != ImageExportControls.Gantt)
				throw new ArgumentException("Construct this class with a GanttDataGridControl as the parameter when output the DataGrid.");
			using (var img = this.GetImage())
			{
				if (img == null)
					return;
				img.SaveToFile(Options.Filename);
			}
		}

		/// <summary>
		/// Enters print mode, measures, moves scroll positions, draws, then restores them in the
		/// reverse order of preparing. EndPrint and the restore steps also run when drawing throws.
		/// </summary>
		public virtual IImageProvider GetImage()
		{
			if (this.Options == null)
				throw new ArgumentNullException("Options");
			if (m_DataGrid == null && this.Options.ExportControls != ImageExportControls.Gantt)
				throw new ArgumentException("Construct this class with a GanttDataGridControl as the parameter when output the DataGrid.");
			if (m_Gantt == null)
				throw new ArgumentException("Construct this class with a GanttDataGridControl or a GanttControl as the parameter.");
			if (m_Gantt.CurrentView.ItemCount == 0)
				throw new InvalidOperationException("No data.");
			var startDate = m_Gantt.StartDate;
			if (this.Options.ExportScope == ImageExportScopes.SpecifiedRange)
			{
				var rangeStartDate = this.Options.RangeStartDate;
			}
			// All later steps sit inside the try below, so a CalcMetrics failure also reaches
			// EndPrint.
			if (!m_Gantt.BeginPrint(this.Options, 16))
				throw new InvalidOperationException("Unable to start printing mode.");

			try
			{
				this.CalcMetrics();
				switch (this.Options.ExportControls)
				{
					case ImageExportControls.DataGrid:
						this.PrepareGantt();
						this.PrepareGrid();
						try
						{
							this.GetImageFromGrid();
						}
						finally
						{
							this.RestoreGrid();
							this.RestoreGantt();
						}
						break;
					case ImageExportControls.Gantt:
						this.PrepareGantt();
						try
						{
							this.GetImageFromGantt();
						}
						finally
						{
							this.RestoreGantt();
						}
						break;
					case ImageExportControls.Both:
						PrepareGrid();
						PrepareGantt();
						try
						{
							this.GetImageFromGantt();
						}
						finally
						{
							this.RestoreGantt();
							this.RestoreGrid();
						}
						break;
				}
			}
			finally
			{
				m_Gantt.EndPrint();
			}
			// The provider is returned only after print mode has ended. SaveToFile disposes it
			// after use.
			return ImageProvider;
		}

		/// <summary>
		/// Runs the checks and preparation of GetImage but does not draw, and leaves print mode on
		/// for the caller. FinalizePrinting must follow.
		/// </summary>
		public virtual void InitializePrinting()
		{
			if (this.Options == null)
				throw new ArgumentNullException("Options");
			if (m_DataGrid == null && this.Options.ExportControls != ImageExportControls.Gantt)
				throw new ArgumentException("Construct this class with a GanttDataGridControl as the parameter when output the DataGrid.");
			if (m_Gantt == null)
				throw new ArgumentException("Construct this class with a GanttDataGridControl or a GanttControl as the parameter.");
			if (m_Gantt.CurrentView.ItemCount == 0)
				throw new InvalidOperationException("No data.");
			var startDate = m_Gantt.StartDate;
			if (this.Options.ExportScope == ImageExportScopes.SpecifiedRange)
			{
				var rangeStartDate = this.Options.RangeStartDate;
			}
			if (!m_Gantt.BeginPrint(this.Options, 16))
				throw new InvalidOperationException("Unable to start printing mode.");

			this.CalcMetrics();
			switch (this.Options.ExportControls)
			{
				case ImageExportControls.DataGrid:
					PrepareGantt();
					PrepareGrid();
					break;
				case ImageExportControls.Gantt:
					PrepareGantt();
					break;
				case ImageExportControls.Both:
					PrepareGrid();
					PrepareGantt();
					break;
			}
		}

		/// <summary>
		/// Undoes InitializePrinting in the reverse order of its Prepare calls for each control
		/// choice, then leaves print mode.
		/// </summary>
		public virtual void FinalizePrinting()
		{
			switch (this.Options.ExportControls)
			{
				case ImageExportControls.DataGrid:
					RestoreGrid();
					RestoreGantt();
					break;
				case ImageExportControls.Gantt:
					RestoreGantt();
					break;
				case ImageExportControls.Both:
					RestoreGantt();
					RestoreGrid();
					break;
			}
			m_Gantt.EndPrint();
		}


		/// <summary>
		/// Reads the last row's bottom from the controller's view directly. It neither uses nor
		/// changes m_TotalHeight.
		/// </summary>
		public int GetTotalHeight()
		{
			return m_Gantt.Controller.CurrentView.LastRowBottom;
		}
		protected void ResetMetrics()
		{
			// init size
			this.m_TotalHeight = 0;
			this.m_ScrollOffsetX = 0;
			this.m_GridWidth = 0;
			this.m_GanttWidth = 0;
			this.m_DividerWith = 0;
			this.m_GridMarginRight = 0;
			this.m_GanttMarginLeft = 0;
			this.m_GanttMarginRight = 0;
		}
		/// <summary>
		/// 依匯出範圍計算大小
		/// </summary>
		protected void CalcMetrics()
		{
			if (m_Gantt == null)
				throw new InvalidOperationException("GanttControl is null");
			ResetMetrics();
			switch (this.Options.ExportScope)
			{
				case ImageExportScopes.FullProject:
				case ImageExportScopes.SpecifiedRange:
					if (m_DataGrid != null)
					{
						m_GridWidth = m_DataGrid.TotalWidth();
					}
					if (this.Options.ExportScope == ImageExportScopes.SpecifiedRange && this.Options.RowRangeSpecified)
					{
						// Clamps the row range in place on the options object, so indexes are
						// corrected before rows are looked up.
						this.Options.ValidateRowRange(m_Gantt);
						try
						{
							var firstRowTop = m_Gantt.CurrentView.RowInfoByRowIndex(Options.RangeFirstRow).RowTop;
							var lastRowBottom = m_Gantt.CurrentView.RowInfoByRowIndex(Options.RangeLastRow).RowBottom;
							// For example, BarAreaTop 40, first row top 120 and last row bottom
							// 600 give 40 + 480 = 520. If a row lookup fails, the error is only
							// logged and the height stays zero.
							m_TotalHeight = m_Gantt.BarAreaTop + Math.Max(0, lastRowBottom - firstRowTop);
						}
						catch (Exception ex)
						{
							IS.Foundation.Logging.LogError(ex, "Inline");
						}
					}
					else
					{
						m_TotalHeight = m_Gantt.TotalHeight();
					}
					if (this.Options.ExportScope == ImageExportScopes.SpecifiedRange && this.Options.DateRangeSpecified)
					{
						// The date span in pixels plus 32. If the start date maps to x 100 and the
						// end date to x 600, the width is 532.
						m_GanttWidth = m_Gantt.Date2x(Options.RangeEndDate) - m_Gantt.Date2x(Options.RangeStartDate) + 32;
					}
					else
					{
						m_GanttWidth = m_Gantt.TotalWidth();
					}
					m_GridMarginRight = 1;
					m_GanttMarginLeft = 0;
					m_GanttMarginRight = 16;
					// Pixel distance from MinDate to the chart's StartDate; the left margin was
					// just set to zero. The CurrentView scope leaves this at zero.
					m_ScrollOffsetX = m_Gantt.Date2x(m_Gantt.StartDate) - m_Gantt.Date2x(m_Gantt.MinDate) + m_GanttMarginLeft;
					break;
				case ImageExportScopes.CurrentView:
					m_TotalHeight = m_Gantt.ClientRectangle.Height;
					if (m_DataGrid != null)
						m_GridWidth = m_DataGrid.ClientRectangle.Width;
					m_GanttWidth = m_Gantt.ClientRectangle.Width;
					break;
			}
			// Applies to every scope. Both controls get a divider, and a grid-only export gets a
			// right margin of 4 in place of the 1 set above.
			if (this.Options.ExportControls == ImageExportControls.Both)
				m_DividerWith = 6;
			else if (this.Options.ExportControls == ImageExportControls.DataGrid)
				m_GridMarginRight = 4;
		}
		#region Restore and Change State of Grid Control and Gantt Control
		/// <summary>
		/// Shows the wait cursor, suspends column layout and saves both scroll offsets. For full or
		/// ranged scope it scrolls to the first column. RestoreGrid must follow to resume layout
		/// and reset the cursor.
		/// </summary>
		protected virtual void PrepareGrid()
		{
			if (m_DataGrid != null)
			{
				IS.Gantt.Helpers.CursorWait();
				this.m_DataGrid.SuspendColumnLayout();
				this.m_GridOldScrollX = m_DataGrid.ScrollOffsetX;
				this.m_GridOldScrollY = m_DataGrid.ScrollOffsetY;
				switch (Options.ExportScope)
				{
					case ImageExportScopes.FullProject:
					case ImageExportScopes.SpecifiedRange:
						m_DataGrid.ScrollOffsetX = 0;
						break;
					case ImageExportScopes.CurrentView:
						break;
				}
			}
		}
		protected virtual void RestoreGrid()
		{
			if (m_DataGrid != null)
			{
				if (Options.ExportScope == ImageExportScopes.FullProject)
				{
					m_DataGrid.ScrollOffsetX = this.m_GridOldScrollX;
				}
				this.m_DataGrid.ResumeColumnLayout(true);
				IS.Gantt.Helpers.CursorDefault();
			}
		}
		/// <summary>
		/// Saves the vertical scroll first, so RestoreGantt has a value even when MinDate or
		/// MaxDate is undefined and the method returns before suspending layout.
		/// </summary>
		protected virtual void PrepareGantt()
		{
			IS.Gantt.Helpers.CursorWait();
			this.m_GanttOldScrollY = m_Gantt.ScrollOffsetY;
			if (!m_Gantt.MinDate.IsDefined() || !m_Gantt.MaxDate.IsDefined())
				return;
			m_Gantt.SuspendItemLayout();
			switch (this.Options.ExportScope)
			{
				case ImageExportScopes.FullProject:
					m_Gantt.ScrollOffsetY = 0;
					break;
				case ImageExportScopes.SpecifiedRange:
					if (this.Options.RowRangeSpecified)
					{
						try
						{
							// A negative offset equal to the first range row's top brings that row
							// to the top. If the lookup fails, the error is ignored and the scroll
							// stays put.
							m_Gantt.ScrollOffsetY = -m_Gantt.CurrentView.RowInfoByRowIndex(Options.RangeFirstRow).RowTop;
						}
						catch (System.Exception) { }
					}
					else
					{
						m_Gantt.ScrollOffsetY = 0;
					}
					break;
				case ImageExportScopes.CurrentView:
					break;
			}
		}
		/// <summary>
		/// Puts back the vertical scroll for the scopes PrepareGantt changed, then resumes item
		/// layout and resets the wait cursor.
		/// </summary>
		protected virtual void RestoreGantt()
		{
			switch (this.Options.ExportScope)
			{
				case ImageExportScopes.FullProject:
				case ImageExportScopes.SpecifiedRange:
					m_Gantt.ScrollOffsetY = this.m_GanttOldScrollY;
					break;
			}
			m_Gantt.ResumeItemLayout(false);
			IS.Gantt.Helpers.CursorDefault();
		}
		#endregion
	}
}
