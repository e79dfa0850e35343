/*
 * Prints a Gantt chart, optionally with its data grid, by rendering it to metafiles through
 * EmfExport and drawing those onto printer or preview pages. OnBeginPrint checks the export
 * options and prepares either a multipage export or a clean single image. OnPrintPage draws one
 * page per call and reports whether more follow, and OnEndPrint finalizes the export and releases
 * the image. ImageOptions and the controls must be set before printing starts, since both handlers
 * use them directly.
 */
using System;
using IS.Foundation;
using System.Drawing;
using System.Drawing.Printing;
using IS.Gantt.Imaging;

namespace IS.Gantt {
    public class GanttPrintDocument: PrintDocument {
        protected GanttControl m_GanttControl = null;
        public GanttControl GanttControl {
            get => m_GanttControl;
            set => m_GanttControl = value;
        }
        protected GanttDataGrid m_GanttDataGridControl = null;
        public GanttDataGrid GanttDataGridControl {
            get => m_GanttDataGridControl;
            set => m_GanttDataGridControl = value;
        }

        /// <summary>
        /// Holds export scope, controls and ranges; it is read on every begin-print and page, so it
        /// must not be null while printing.
        /// </summary>
        public ImageExportOptions ImageOptions { get; set; }

        protected int m_OverlappingPixels = 0;
        public int OverlappingPixels {
            get => m_OverlappingPixels;
            set => m_OverlappingPixels = value;
        }
        protected float m_ScaleFactor = 1f;
        public float ScaleFactor {
            get => m_ScaleFactor;
            set => m_ScaleFactor = value;
        }

        /// <summary>
        /// Makes the next multipage OnPrintPage start again from the first page.
        /// </summary>
        public void InitPrintPreview() {
            bFirstPrintPageFlag = true;
        }

        protected int m_multipageColumn = 0, m_multipageRow = 0;

        protected MetafileProvider  m_MetafileProvider;
        protected EmfExport         m_EmfExport;

        private int                 m_Page = 0;

        protected PrintAction       printAction;
        /// <summary>
        /// True until the first page of a multipage run is printed; it selects PrintFirstPageToEmf
        /// over PrintNextPageToEmf.
        /// </summary>
        protected bool              bFirstPrintPageFlag = false;

        protected void ResetImage() {
            if (m_MetafileProvider != null) {
                m_MetafileProvider.Dispose();
                m_MetafileProvider = null;
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e) {
            // The current-view scope works only when exporting the Gantt control alone.
            if (ImageOptions.ExportScope == ImageExportScopes.CurrentView && !(ImageOptions.ExportControls == ImageExportControls.Gantt))
                throw new ArgumentException("ImageOptions.ExportScopes.CurrentView is only supported with ImageOptions.ExportControls.Gantt");

            if (ImageOptions.ExportScope == ImageExportScopes.SpecifiedRange) {
                // A date range needs its start strictly before its end, while a row range may be a
                // single row: first 5 and last 5 pass, but first 6 and last 5 throw.
                if (ImageOptions.DateRangeSpecified && (ImageOptions.RangeStartDate >= ImageOptions.RangeEndDate))
                    throw new ArgumentException("Invalid date-range specified for ImageExportScopes.SpecifiedRange");
                if (ImageOptions.RowRangeSpecified && ImageOptions.RangeFirstRow > ImageOptions.RangeLastRow)
                    throw new ArgumentException("Invalid row-range specified for ImageExportScopes.SpecifiedRange");
            }

            printAction = e.PrintAction;
            // With OriginAtMargins, page graphics start at the margin corner; OnPrintPage
            // translates back using MarginBounds.
            this.OriginAtMargins = true;

            base.OnBeginPrint(e);

            bFirstPrintPageFlag = true;
            m_Page = 0;

            if (ImageOptions.IsMultipage) {
                try {
                    Helpers.CursorWait();
                    m_EmfExport = new EmfExport(GanttDataGridControl, m_GanttControl, ImageOptions);
                    m_EmfExport.InitializePrinting();
                }
                catch (Exception ex) {
                    Helpers.ErrMsgBox(ex);
                    e.Cancel = true;
                    return;
                }

                m_multipageColumn = 0;
                m_multipageRow = 0;
            }
            else {
                // Single-page printing drops any metafile left from a previous run.
                ResetImage();
            }
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e) {
            base.OnQueryPageSettings(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e) {
            base.OnPrintPage(e);

            if (e.Cancel)
                return;

            Graphics g = e.Graphics;

            RectangleF PrintableArea = e.PageSettings.PrintableArea;
            // Gives the printable area in page orientation: for landscape, X with Y and width with
            // height are swapped, and each size is reduced by one.
            RectangleF paperRect = new RectangleF(
                e.PageSettings.Landscape ? PrintableArea.Y : PrintableArea.X,
                e.PageSettings.Landscape ? PrintableArea.X : PrintableArea.Y,
                e.PageSettings.Landscape ? (PrintableArea.Height - 1) : (PrintableArea.Width - 1),
                e.PageSettings.Landscape ? (PrintableArea.Width - 1) : (PrintableArea.Height - 1)
            );

            // Shifts the origin back by the margin, plus the printable-area offset when
            // previewing, so rectangles taken from MarginBounds can be drawn where they stand.
            g.TranslateTransform(((this.printAction == PrintAction.PrintToPreview) ? paperRect.X : 0F) - e.MarginBounds.X, ((this.printAction == PrintAction.PrintToPreview) ? paperRect.Y : 0F) - e.MarginBounds.Y);

            Rectangle PrintableArea_int = Rectangle.Truncate(paperRect);
            PrintableArea_int.Width  -= 1;
            PrintableArea_int.Height -= 1;

            RectangleF printingBoundsF = (RectangleF) e.MarginBounds;
            // Drawing stays inside both the margins and the printable area, shrunk by one pixel in
            // each size.
            printingBoundsF.Intersect(paperRect);
            Rectangle printingBounds = Rectangle.Truncate(printingBoundsF);
            printingBounds.Width -= 1;
            printingBounds.Height -= 1;

            m_Page++;

            if (ImageOptions.IsMultipage) {
                try {
                    // The first page passes the bounds, scale factor and overlap to the export.
                    // Its result, and each later PrintNextPageToEmf result, decides HasMorePages.
                    if ((bFirstPrintPageFlag)) {
                        bFirstPrintPageFlag = false;
                        e.HasMorePages = m_EmfExport.PrintFirstPageToEmf(printingBounds, m_ScaleFactor, 1, m_OverlappingPixels);
                    }
                    else {
                        e.HasMorePages = m_EmfExport.PrintNextPageToEmf();
                    }

                    // Each page's metafile is stretched to fill the printing bounds and disposed
                    // right after drawing.
                    using (MetafileProvider mp = m_EmfExport.ImageProvider as MetafileProvider) {
                        e.Graphics.DrawImage(
                            mp.Meta, 
                            printingBounds, 
                            new Rectangle(Point.Empty, mp.Meta.Size), 
                            GraphicsUnit.Pixel
                        );
                    }

                    return;
                }
                catch (Exception ex) {
                    Helpers.ErrMsgBox(ex.Message);
                    e.Cancel = true;
                    return;
                }
            }

            double ratioPrintWFromControlW = (double) m_GanttControl.ClientRectangle.Width / (double) e.MarginBounds.Width;

            EmfExport    emfExport = new EmfExport(m_GanttDataGridControl, m_GanttControl, ImageOptions);
            // Single-page mode renders the whole export on each page call and fits it to the width
            // of the bounds.
            m_MetafileProvider = emfExport.GetImage() as MetafileProvider;

            // With no image, nothing is drawn, and HasMorePages keeps its default false, so the
            // job ends.
            if (m_MetafileProvider == null || m_MetafileProvider.Image == null) {
                ResetImage();
                return;
            }
            
            Rectangle srcRect = new Rectangle(0, 0, m_MetafileProvider.Image.Width, m_MetafileProvider.Image.Height);

            double ratioXDestFromSrc = (double) printingBounds.Width / (double) m_MetafileProvider.Image.Width;
            double ratioYDestFromSrc = (double) printingBounds.Height / (double) m_MetafileProvider.Image.Height;

            // Width fills the bounds and height keeps the image's aspect ratio. For bounds
            // 800x1000 and an image 1600x1000, the ratios are 0.5 and 1.0, so the height is
            // 1000*0.5/1.0 = 500. Taller results are cut by the clip to printingBounds.
            Rectangle destRect = new Rectangle(
                printingBounds.Location.X,
                printingBounds.Location.Y,
                printingBounds.Width, 
                (int) (printingBounds.Height * ratioXDestFromSrc / ratioYDestFromSrc)
            );

            try {
                e.Graphics.SetClip(printingBounds);
                e.Graphics.DrawImage(
                    m_MetafileProvider.Image, 
                    destRect, 
                    srcRect, 
                    GraphicsUnit.Pixel
                );
            }
            catch (Exception ex) {
                Helpers.ErrMsgBox(ex.Message);
                e.Cancel = true;
            }

            // The image is released after each page, and only one page is ever printed in this
            // mode.
            ResetImage();

            e.HasMorePages = false;
        }

        protected override void OnEndPrint(PrintEventArgs e) {
            base.OnEndPrint(e);

            // m_EmfExport exists only after a multipage begin-print; the single image is released
            // in both modes.
            if (m_EmfExport != null)
                m_EmfExport.FinalizePrinting();
            
            ResetImage();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (m_MetafileProvider != null) {
                    m_MetafileProvider.Dispose();
                    m_MetafileProvider = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
