/*
 * Renders the data grid and Gantt control into EMF metafiles, either as one whole image or as
 * page-sized tiles for printing. Each render disposes the previous MetafileProvider held in m_Emf,
 * creates a new one and draws through a Graphics over its metafile; ImageProvider exposes whatever
 * was rendered last. For tiled output, PrintFirstPageToEmf splits the full extent into overlapping
 * windows, queues them and renders the first. PrintNextPageToEmf then renders one queued window
 * per call. Render errors are caught and shown in a message box rather than rethrown.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using IS.Foundation;

namespace IS.Gantt.Imaging
{
    public class EmfExport : ImageExportBase
    {
        /// <summary>
        /// Holds the most recent rendering; it is replaced, after disposing the old one, by every
        /// render method.
        /// </summary>
        private MetafileProvider m_Emf;
        /// <summary>
        /// Tiles still to be rendered; created by PrintFirstPageToEmf, so PrintNextPageToEmf needs
        /// that call first.
        /// </summary>
        private Queue<Rectangle> m_WindowFrames;


        protected internal override IImageProvider ImageProvider
        {
            get { return m_Emf; }
        }

        public EmfExport(GanttDataGrid dataGrid, GanttControl ganttControl, ImageExportOptions options)
            : base(dataGrid, ganttControl, options)
        {
        }

        /// <summary>
        /// Draws the whole grid over the full total extent, on a background cleared to the control
        /// colour.
        /// </summary>
        protected override void GetImageFromGrid()
        {
            if (m_Emf != null)
                m_Emf.Dispose();

            try
            {
                m_Emf = new MetafileProvider(MetafileFrameUnit.Pixel, new Rectangle(0, 0, m_TotalWidth, m_TotalHeight));
                using(var gra = Graphics.FromImage(m_Emf.Meta))
                {
                    gra.ResetTransform();
                    gra.Clear(SystemColors.Control);
                    var rect = new Rectangle(0, 0, m_TotalWidth, m_TotalHeight);
                    m_DataGrid.DrawGraphics(gra, rect, true);
                }
            }
            catch (Exception e)
            {
                Helpers.CursorDefault();
                Helpers.ErrMsgBox(e.Message);
            }
        }

        /// <summary>
        /// Only the Gantt and Both options draw anything here; any other option leaves just the
        /// cleared background. With Both, the grid fills the area left of m_GanttOffsetX and a
        /// divider strip is painted between grid and chart.
        /// </summary>
        protected override void GetImageFromGantt()
        {
            if (m_Emf != null)
                m_Emf.Dispose();

            try
            {
                m_Emf = new MetafileProvider(MetafileFrameUnit.Pixel, new Rectangle(0, 0, m_TotalWidth, m_TotalHeight));
                using (var gra = Graphics.FromImage(m_Emf.Meta))
                {
                    gra.ResetTransform();
                    gra.Clear(SystemColors.Control);
                    if (Options.ExportControls == ImageExportControls.Gantt)
                    {
                        var rect = new Rectangle(m_GanttOffsetX, 0, m_TotalWidth, m_TotalHeight);
                        m_Gantt.DrawGraphics(gra, rect, true);
                    }
                    else if (Options.ExportControls == ImageExportControls.Both)
                    {
                        var rect = new Rectangle(m_GanttOffsetX, 0, m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight,
                            m_TotalHeight);
                        m_Gantt.DrawGraphics(gra, rect, true);
                        rect = new Rectangle(0, 0, m_GanttOffsetX, m_TotalHeight);
                        m_DataGrid.DrawGraphics(gra, rect, true);
                        gra.FillRectangle(SystemBrushes.Control, m_GridWidth + m_GridMarginRight, 0, m_DividerWith,
                            m_TotalHeight);
                        gra.DrawLine(Pens.White, m_GridWidth + m_GridMarginRight, 0, m_GridWidth + m_GridMarginRight,
                            m_TotalHeight);
                        gra.DrawLine(Pens.DarkGray, m_GridWidth + m_GridMarginRight + m_DividerWith, 0,
                            m_GridWidth + m_GridMarginRight + m_DividerWith, m_TotalHeight);
                    }
                }
            }
            catch (Exception e)
            {
                Helpers.CursorDefault();
                Helpers.ErrMsgBox(e.Message);
            }
        }

        /// <summary>
        /// Tiles go row by row, each step being the page size minus the overlap, so the overlap
        /// must be smaller than both page dimensions. Example: total 1000x600, page 400x300,
        /// overlap 20 gives x = 0, 380, 760 and y = 0, 280, 560, nine tiles. The last tiles may
        /// extend past the total size.
        /// </summary>
        protected IEnumerable<Rectangle> TileProducer(Size pageSize, int overlappingPixels)
        {
            for (int j = 0; j < m_TotalHeight; j += pageSize.Height - overlappingPixels)
            {
                for (int i = 0; i < m_TotalWidth; i += pageSize.Width - overlappingPixels)
                {
                    yield return new Rectangle(i, j, pageSize.Width, pageSize.Height);
                }
            }
        }

        /// <summary>
        /// Draws the controls at full-image coordinates, so only the part inside the window falls
        /// within the metafile frame.
        /// </summary>
        protected void GetStripedImage(Rectangle window)
        {
            if (m_Emf != null && !m_Emf.IsDisposed)
                m_Emf.Dispose();

            try
            {
                m_Emf = new MetafileProvider(MetafileFrameUnit.Pixel, window);
                using (var gra = Graphics.FromImage(m_Emf.Meta))
                {
                    gra.ResetTransform();
                    // Shifts drawing so the window's top-left corner lands at the metafile origin.
                    gra.TranslateTransform(-window.Left, -window.Top);

                    // Single-control exports draw, outline and return early, skipping the combined
                    // layout below.
                    if (Options.ExportControls == ImageExportControls.Gantt)
                    {
                        var rect = new Rectangle(m_GanttOffsetX, 0, m_TotalWidth, m_TotalHeight);
                        m_Gantt.DrawGraphics(gra, rect, true);
                        gra.DrawRectangle(Pens.DarkGray, rect);
                        return;
                    }
                    else if (Options.ExportControls == ImageExportControls.DataGrid)
                    {
                        var rect = new Rectangle(0, 0, m_TotalWidth, m_TotalHeight);
                        m_DataGrid.DrawGraphics(gra, rect, true);
                        gra.DrawRectangle(Pens.DarkGray, rect);
                        return;
                    }

                    // In the combined layout each control is drawn only when the window reaches
                    // into its side of m_GanttOffsetX.
                    if (window.Right >= m_GanttOffsetX)
                    {
                        var rect = new Rectangle(m_GanttOffsetX, 0, 
                            m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight,
                            m_TotalHeight);
                        m_Gantt.DrawGraphics(gra, rect, true);
                    }
                    if (window.Left < m_GanttOffsetX)
                    {
                        var rect = new Rectangle(0, 0, m_GanttOffsetX, m_TotalHeight);
                        m_DataGrid.DrawGraphics(gra, rect, true);
                        gra.FillRectangle(Brushes.White, m_GridWidth + m_GridMarginRight,
                            0, m_DividerWith, m_TotalHeight);
                        gra.DrawRectangle(Pens.DarkGray, new Rectangle(0, 0, m_GridWidth + m_GridMarginRight, m_TotalHeight));
                    }
                    if (window.Right >= m_GanttOffsetX)
                    {
                        gra.DrawRectangle(Pens.DarkGray,
                                    m_GanttOffsetX, 0,
                                    m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight,
                                    m_TotalHeight);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is swallowed after the message, so callers still get a normal
                // return.
                Helpers.CursorDefault();
                Helpers.ErrMsgBox(e.Message);
            }
        }

        /// <summary>
        /// Page size in image pixels is the bounds size divided by scaleFactor, with width also
        /// times ratio. Example: bounds (50, 50, 850, 1100), scale 2, ratio 1.5 gives 800 and 1050,
        /// then 600x525. Returns true while tiles remain for PrintNextPageToEmf.
        /// </summary>
        public bool PrintFirstPageToEmf(Rectangle PageBounds, float scaleFactor, float ratio, int overlappingPixels)
        {
            m_WindowFrames = new Queue<Rectangle>();
            var PageSize = new Rectangle(0, 0, PageBounds.Width - PageBounds.Left, PageBounds.Height - PageBounds.Top);
            PageSize.Width = (int) (PageSize.Width*ratio/scaleFactor);
            PageSize.Height = (int) (PageSize.Height/scaleFactor);
            TileProducer(PageSize.Size, overlappingPixels).ForEach(r => m_WindowFrames.Enqueue(r));
            var window = m_WindowFrames.Dequeue();
            GetStripedImage(window);
            return m_WindowFrames.Count > 0;
        }

        /// <summary>
        /// Call only while the previous call returned true; Dequeue on an empty queue throws
        /// InvalidOperationException.
        /// </summary>
        public bool PrintNextPageToEmf()
        {
            var window = m_WindowFrames.Dequeue();
            GetStripedImage(window);
            return m_WindowFrames.Count > 0;
        }
    }
}
