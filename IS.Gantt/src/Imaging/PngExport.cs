using System;
using System.Collections.Generic;
using System.Drawing;
using IS.Foundation;

namespace IS.Gantt.Imaging
{
    #region 	--==|| PngExport	||==-

    /// <summary>
    /// Creates a Graphics object from the <see cref="GanttControl"/> and <see cref="DataGrid"/>
    /// </summary>
    /// <seealso cref="ImageExportBase"/>
    /// <seealso cref="PngProvider"/>
    public class PngExport : ImageExportBase
    {
        #region Property Members

        /// <summary>
        /// Gets the <see cref="PngProvider"/> that holds the Png image.
        /// </summary>
        /// <value>
        /// The Png image provider.
        /// </value>
        protected internal override IImageProvider ImageProvider => m_Png;

        #endregion

        #region Instance Fields

        /// <summary>
        /// Used to convert a <see cref="Bitmap"/> image into a Png image.
        /// </summary>
        private PngProvider m_Png;
        /// <summary>
        /// A queue of rectangles that represent the bounds of the image being produced.
        /// </summary>
        private Queue<Rectangle> m_WindowFrames;

        #endregion

        #region 	--==|| Initialize	||==-

        /// <summary>
        /// Initializes a new instance of the <see cref="PngExport"/> class with the specified <see cref="GanttControl"/>
        /// and <see cref="DataGrid"/>.
        /// </summary>
        /// <param name="ganttControl">The <see cref="GanttControl"/> that will be printed.</param>
        /// <param name="dataGrid">The <see cref="DataGrid"/> that the Gantt will be show in.</param>
        /// <param name="options">Various options used for printing, <see cref="ImageExportOptions"/>.</param>
        public PngExport(GanttDataGrid dataGrid, GanttControl ganttControl, ImageExportOptions options)
            : base(dataGrid, ganttControl, options)
        { 
        }

        #endregion

        #region Create Image

        /// <summary>
        /// Creates a new <see cref="PngProvider"/> where the <see cref="PngProvider.Image"/> is the size of 
        /// the <see cref="DataGrid"/> and draws the <see cref="DataGrid"/> onto it.
        /// </summary>
        protected override void GetImageFromGrid()
        {
            if (m_Png != null) { m_Png.Dispose(); }
            // Failures are shown in a message box and not rethrown, so m_Png may then hold a
            // disposed or partly drawn image.
            try
            {
                m_Png = new PngProvider(m_TotalWidth, m_TotalHeight);
                using (var gr = Graphics.FromImage(m_Png.Image))
                {
                    gr.ResetTransform();
                    gr.Clear(SystemColors.Control);
                    Rectangle gridRect = new Rectangle(0, 0, m_TotalWidth, m_TotalHeight);
                    m_DataGrid.DrawGraphics(gr, gridRect, true);
                }
            }
            catch (Exception ex) { Helpers.CursorDefault(); Helpers.ErrMsgBox(ex.Message); }
        }

        /// <summary>
        /// Creates a new <see cref="PngProvider"/> where the <see cref="PngProvider.Image"/> is the size of 
        /// the <see cref="GanttControl"/> and draws the <see cref="GanttControl"/>, and the grid when
        /// both are exported, onto it.
        /// </summary>
        protected override void GetImageFromGantt()
        {
            if (m_Png != null && !m_Png.IsDisposed) { m_Png.Dispose(); }

            // Only exactly 300 DPI takes the scaled path; any other Dpi value draws at the
            // 96-based size. At 300 the factor is 300 / 96 = 3.125, so a 1000 px wide export
            // becomes a 3125 px wide image.
            bool hiRes = (Options.Dpi == 300);
            float scaleFactor = Options.Dpi / 96F;

            try
            {
                if (hiRes)
                {
                    m_Png = new PngProvider((int)(m_TotalWidth * scaleFactor), (int)(m_TotalHeight * scaleFactor), 300F);
                }
                else
                {
                    // DrawRectangle covers x through x + width, so the border's right and bottom
                    // edges fall on pixel m_TotalWidth and m_TotalHeight; the extra pixel keeps
                    // them inside the image.
                    m_Png = new PngProvider(m_TotalWidth + 1, m_TotalHeight + 1);
                }

                using (Graphics gr = Graphics.FromImage(m_Png.Image))
                {
                    gr.Clear(Color.White);

                    // ensure identity matrix
                    gr.ResetTransform();

                    // ------------------ Set DPI
                    if (hiRes)
                    {
                        // Document units are 1/300 inch, so on a 300 DPI bitmap one unit is one
                        // pixel. Multiplying PageScale by 3.125 lets the drawing code keep its
                        // 96-based coordinates while it fills the enlarged bitmap.
                        gr.PageUnit = GraphicsUnit.Document;
                        gr.PageScale *= scaleFactor;
                    }

                    if (Options.ExportControls == ImageExportControls.Gantt)
                    {
                        Rectangle ganttRect = new Rectangle(m_GanttOffsetX, 0, m_TotalWidth, m_TotalHeight);
                        m_Gantt.DrawGraphics(gr, ganttRect, true);
                        gr.DrawRectangle(Pens.DarkGray, ganttRect);
                    }
                    else if (Options.ExportControls == ImageExportControls.Both)
                    {
                        Rectangle ganttRect = new Rectangle(m_GanttOffsetX, 0, m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight, m_TotalHeight);
                        m_Gantt.DrawGraphics(gr, ganttRect, true);

                        // The divider is filled only after both controls are drawn, so it wipes
                        // anything either one painted into it, and the borders come last so
                        // nothing paints over them.
                        ganttRect = new Rectangle(0, 0, m_GanttOffsetX, m_TotalHeight);
                        m_DataGrid.DrawGraphics(gr, ganttRect, true);

                        // clear divider area
                        gr.FillRectangle(Brushes.White, m_GridWidth + m_GridMarginRight, 0, m_DividerWith, m_TotalHeight);

                        gr.DrawRectangle(Pens.DarkGray, new Rectangle(0, 0, m_GridWidth + m_GridMarginRight, m_TotalHeight));
                        gr.DrawRectangle(Pens.DarkGray, m_GanttOffsetX, 0, m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight, m_TotalHeight);
                    }
                }
            }
            catch (Exception ex) { Helpers.CursorDefault(); Helpers.ErrMsgBox(ex.Message); }
        }        

        protected IEnumerable<Rectangle> TileProducer(Size pageSize, int overlappingPixels)
        {
           // Tiles advance by page size minus overlap, row by row. The overlap must be smaller
           // than both page dimensions, or the step is zero or negative and the loop never ends.
           // Example: total width 2000, page 800, overlap 50 gives x = 0, 750, 1500, and the last
           // tile runs past the edge to 2300.
           for (int j = 0; j < m_TotalHeight; j += (pageSize.Height - overlappingPixels))
           {
                 for (int i = 0; i < m_TotalWidth; i += (pageSize.Width - overlappingPixels))
                 {
                      yield return new Rectangle(i, j, pageSize.Width, pageSize.Height);
                 }
           }
        }

        /// <summary>
        /// Creates a new <see cref="PngProvider"/> where the <see cref="PngProvider.Image"/> is the size of 
        /// the given window and draws the part of the export that lies inside the window onto it.
        /// </summary>
        /// <param name="window">The bounds of the tile to draw.</param>
        /// <param name="dpi">The resolution of the produced image.</param>
        protected void GetStripedImage(Rectangle window, float dpi)
        {
            if (m_Png != null && !m_Png.IsDisposed) { m_Png.Dispose(); }

            try
            {
                // Unlike the 300 DPI path, no page scale is applied here, so dpi only sets the
                // image's resolution and tile pixels stay in 96-based coordinates.
                m_Png = new PngProvider(window.Width, window.Height, dpi);

                using (Graphics gr = Graphics.FromImage(m_Png.Image))
                {
                    // Parts of edge tiles that lie beyond the export keep this background colour.
                    gr.Clear(SystemColors.Control);

                    // ensure identity matrix
                    gr.ResetTransform();

                    gr.ResetClip();
                    // Shifting by the window's top-left corner maps the tile's origin to image
                    // pixel (0,0), and the bitmap bounds clip everything else.
                    gr.TranslateTransform(-window.Left, -window.Top);

                    if (Options.ExportControls == ImageExportControls.Gantt)
                    {
                        Rectangle ganttRect = new Rectangle(m_GanttOffsetX, 0, m_TotalWidth, m_TotalHeight);
                        m_Gantt.DrawGraphics(gr, ganttRect, true);
                        gr.DrawRectangle(Pens.DarkGray, ganttRect);
                    }
                    else if (Options.ExportControls == ImageExportControls.Both)
                    {
                        Rectangle ganttRect = new Rectangle(m_GanttOffsetX, 0, m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight, m_TotalHeight);
                        m_Gantt.DrawGraphics(gr, ganttRect, true);

                        ganttRect = new Rectangle(0, 0, m_GanttOffsetX, m_TotalHeight);
                        m_DataGrid.DrawGraphics(gr, ganttRect, true);

                        // clear divider area
                        gr.FillRectangle(Brushes.White, m_GridWidth + m_GridMarginRight, 0, m_DividerWith, m_TotalHeight);

                        gr.DrawRectangle(Pens.DarkGray, new Rectangle(0, 0, m_GridWidth + m_GridMarginRight, m_TotalHeight));
                        gr.DrawRectangle(Pens.DarkGray, m_GanttOffsetX, 0, m_GanttWidth + m_GanttMarginRight + m_GanttMarginRight, m_TotalHeight);
                    }
                }
            }
            catch (Exception ex) { Helpers.CursorDefault(); Helpers.ErrMsgBox(ex.Message); }
        }

        public bool PrintFirstPageToPng(Rectangle PageBounds, float scaleFactor, float ratio, int overlappingPixels)
        {
            m_WindowFrames = new Queue<Rectangle>();

            // Example: bounds (50,50) with width 850 and height 1100, ratio 0.75 and scaleFactor
            // 1.5 give a 400 x 700 tile. The ratio applies to the width only.
            var totalBounds = new Rectangle(0, 0, PageBounds.Width - PageBounds.Left, PageBounds.Height - PageBounds.Top);
            totalBounds.Width = (int)Math.Round(totalBounds.Width * ratio / scaleFactor, 0);
            totalBounds.Height = (int)Math.Round(totalBounds.Height / scaleFactor, 0);

            // All tiles are queued up front, and Dequeue throws when none were produced, as
            // happens when m_TotalWidth or m_TotalHeight is zero or less.
            TileProducer(totalBounds.Size, overlappingPixels).ForEach(r => { m_WindowFrames.Enqueue(r); });

            // queue has at least 1 page
            var window = m_WindowFrames.Dequeue();
            GetStripedImage(window, Options.Dpi);

            // returns true only if the queue has additional pages left
            return (m_WindowFrames.Count > 0);
        }

        /// <summary>
        /// Call only after the previous call returned true; otherwise the queue is null or empty
        /// and Dequeue fails.
        /// </summary>
        public bool PrintNextPageToPng()
        {
            var window = m_WindowFrames.Dequeue();
            GetStripedImage(window, Options.Dpi);

            return (m_WindowFrames.Count > 0);
        }

        #endregion
    }

    #endregion
}
