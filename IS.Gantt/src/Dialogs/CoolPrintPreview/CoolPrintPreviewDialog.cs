/*
 * On OnShown, GeneratePages prints the document through a PreviewPrintController that stands in
 * for the document's own controller only while it runs, then hands a copy of the page images to
 * the nested PagePreview, which works out zoom and scroll size and paints them. m_Generating and
 * m_Cancel carry the render state between the page handler, the Close button and OnFormClosing.
 * The page images are disposed and replaced whenever pages are rendered again, and disposed with
 * the form. Toolbar buttons and keys move PagePreview.StartPage through GoToPage, which also
 * refreshes the buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs.CoolPrintPreview
{
    /// <summary>
    /// Print preview of a GanttPrintDocument. The pages are rendered once when the dialog is shown
    /// (the rendering can be cancelled) and then shown at the chosen zoom, one or two at a time,
    /// with page navigation, page setup and printing.
    /// </summary>
    public class CoolPrintPreviewDialog : Form
    {
        /// <summary>
        /// The dialog owns the images in m_Pages and disposes them before they are replaced and in
        /// Dispose.
        /// </summary>
        private GanttPrintDocument m_Document;
        private readonly List<PreviewPageInfo> m_Pages = new List<PreviewPageInfo>();
        /// <summary>
        /// True only while GeneratePages is running; it blocks a second render and turns the Close
        /// button into Cancel.
        /// </summary>
        private bool m_Generating;
        private bool m_Cancel;

        private ToolStrip toolStrip1;
        private ToolStripButton btnPrint;
        private ToolStripButton btnPageSetup;
        private ToolStripSplitButton btnZoom;
        private ToolStripButton btnFirst;
        private ToolStripButton btnPrevious;
        private ToolStripLabel lblPage;
        private ToolStripButton btnNext;
        private ToolStripButton btnLast;
        private ToolStripButton btnClose;
        private PagePreview preview;

        public CoolPrintPreviewDialog()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The document to preview.
        /// </summary>
        public GanttPrintDocument Document
        {
            get { return m_Document; }
            set { m_Document = value; }
        }

        internal ZoomMode ZoomMode
        {
            get { return preview.ZoomMode; }
            set { preview.ZoomMode = value; }
        }

        #endregion

        #region Page generation

        /// <summary>
        /// Pages are rendered only once the window is visible, so the progress text and the Cancel
        /// button can be seen and used.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            GeneratePages();
        }

        /// <summary>
        /// Prints the document into preview pages; the pages appear while they are made.
        /// </summary>
        private void GeneratePages()
        {
            // A call made during a render is ignored; a render can be re-entered because the page
            // handler calls Application.DoEvents.
            if (m_Document == null || m_Generating)
                return;

            m_Generating = true;
            m_Cancel = false;
            btnClose.Text = Resources.PrintPreviewCancel;
            EnableButtons();
            foreach (PreviewPageInfo page in m_Pages)
                page.Image.Dispose();
            m_Pages.Clear();
            // The preview gets the empty array before any repaint can happen, so it never draws
            // one of the images just disposed.
            preview.Pages = m_Pages.ToArray();

            // The document's own controller is saved and restored in the finally block, so a later
            // Print from the Print button goes to the printer and not to a preview.
            PrintController previous = m_Document.PrintController;
            PreviewPrintController controller = new PreviewPrintController();
            int printed = 0;
            PrintPageEventHandler onPage = (s, e) =>
            {
                // The page just printed is shown, and the user may cancel between pages.
                lblPage.Text = string.Format(Resources.PrintPreviewPageCount, ++printed, "...");
                // DoEvents lets the label repaint and lets clicks on Close, or closing the window,
                // run and set m_Cancel before the next page.
                Application.DoEvents();
                // Cancelling stops printing after this page; the pages already made are still
                // collected below.
                e.Cancel = m_Cancel || IsDisposed;
            };
            try
            {
                UseWaitCursor = true;
                m_Document.PrintController = controller;
                m_Document.PrintPage += onPage;
                m_Document.Print();
                m_Pages.AddRange(controller.GetPreviewPageInfo());
            }
            catch (Exception ex)
            {
                Helpers.ErrMsgBox(ex.Message);
            }
            finally
            {
                // The handler is removed so later prints do not run the page counter or DoEvents.
                m_Document.PrintPage -= onPage;
                m_Document.PrintController = previous;
                UseWaitCursor = false;
                m_Generating = false;
            }

            // The form may have been closed and disposed during the DoEvents calls, and its
            // controls must not be touched then.
            if (IsDisposed)
                return;
            btnClose.Text = Resources.PrintPreviewClose;
            preview.Pages = m_Pages.ToArray();
            preview.StartPage = 0;
            EnableButtons();
        }

        #endregion

        #region Commands

        private void EnableButtons()
        {
            // Example: with 3 pages and StartPage 2, First and Previous are enabled and Next and
            // Last are not.
            bool ready = !m_Generating && m_Pages.Count > 0;
            btnPrint.Enabled = btnPageSetup.Enabled = btnZoom.Enabled = !m_Generating;
            btnFirst.Enabled = btnPrevious.Enabled = ready && preview.StartPage > 0;
            btnNext.Enabled = btnLast.Enabled = ready && preview.StartPage < m_Pages.Count - 1;
            // While a render runs, the label keeps the progress text written by the page handler.
            if (!m_Generating)
                lblPage.Text = m_Pages.Count == 0 ? string.Empty
                    : string.Format(Resources.PrintPreviewPageCount, preview.StartPage + 1, m_Pages.Count);
        }

        private void GoToPage(int page)
        {
            // With 5 pages in TwoPages mode at StartPage 4, Next asks for page 6 and stays on 4;
            // with no pages the result is 0.
            preview.StartPage = Math.Max(0, Math.Min(m_Pages.Count - 1, page));
            EnableButtons();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = m_Document;
                dlg.UseEXDialog = true;
                // Choosing a page range is offered only when there is more than one page.
                dlg.AllowSomePages = m_Pages.Count > 1;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // PrintDialog stores its choices in the document's printer settings, and the
                    // document's own controller is back in place, so this prints on paper.
                    m_Document.Print();
                }
                catch (Exception ex)
                {
                    Helpers.ErrMsgBox(ex.Message);
                }
            }
        }

        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = m_Document;
                dlg.EnableMetric = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // InitPrintPreview runs before the pages are rendered again with the new page
                    // settings.
                    m_Document.InitPrintPreview();
                    GeneratePages();
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // While pages are being made the button cancels; the pages made so far stay.
            if (m_Generating)
                m_Cancel = true;
            else
                Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A render in progress stops at the next page, because the page handler reads m_Cancel
            // after DoEvents.
            m_Cancel = true;
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (PreviewPageInfo page in m_Pages)
                    page.Image.Dispose();
                m_Pages.Clear();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Each zoom lambda captures its own copy (m, zoom) made inside the loop, so every item
        /// sets its own value; the split button's face toggles between FullPage and ActualSize.
        /// </summary>
        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden };
            btnPrint = new ToolStripButton(Resources.PrintPreviewPrint) { Name = "btnPrint" };
            btnPageSetup = new ToolStripButton(Resources.PrintPreviewPageSetup) { Name = "btnPageSetup" };
            btnZoom = new ToolStripSplitButton(Resources.PrintPreviewZoom) { Name = "btnZoom" };
            btnFirst = new ToolStripButton(Resources.PrintPreviewFirstPage) { Name = "btnFirst" };
            btnPrevious = new ToolStripButton(Resources.PrintPreviewPreviousPage) { Name = "btnPrevious" };
            lblPage = new ToolStripLabel { Name = "lblPage" };
            btnNext = new ToolStripButton(Resources.PrintPreviewNextPage) { Name = "btnNext" };
            btnLast = new ToolStripButton(Resources.PrintPreviewLastPage) { Name = "btnLast" };
            btnClose = new ToolStripButton(Resources.PrintPreviewClose) { Name = "btnClose", Alignment = ToolStripItemAlignment.Right };
            preview = new PagePreview { Name = "preview", Dock = DockStyle.Fill };

            var modes = new[]
            {
                new KeyValuePair<string, ZoomMode>(Resources.PrintPreviewActualSize, ZoomMode.ActualSize),
                new KeyValuePair<string, ZoomMode>(Resources.PrintPreviewFullPage, ZoomMode.FullPage),
                new KeyValuePair<string, ZoomMode>(Resources.PrintPreviewPageWidth, ZoomMode.PageWidth),
                new KeyValuePair<string, ZoomMode>(Resources.PrintPreviewTwoPages, ZoomMode.TwoPages),
            };
            foreach (var mode in modes)
            {
                ZoomMode m = mode.Value;
                btnZoom.DropDownItems.Add(mode.Key, null, (s, e) => ZoomMode = m);
            }
            btnZoom.DropDownItems.Add(new ToolStripSeparator());
            foreach (int percent in new[] { 500, 200, 150, 100, 75, 50, 25, 10 })
            {
                double zoom = percent / 100d;
                btnZoom.DropDownItems.Add(percent + "%", null, (s, e) => preview.Zoom = zoom);
            }
            btnZoom.ButtonClick += (s, e) => ZoomMode = ZoomMode == ZoomMode.FullPage ? ZoomMode.ActualSize : ZoomMode.FullPage;

            btnPrint.Click += btnPrint_Click;
            btnPageSetup.Click += btnPageSetup_Click;
            btnFirst.Click += (s, e) => GoToPage(0);
            btnPrevious.Click += (s, e) => GoToPage(preview.StartPage - (preview.ZoomMode == ZoomMode.TwoPages ? 2 : 1));
            btnNext.Click += (s, e) => GoToPage(preview.StartPage + (preview.ZoomMode == ZoomMode.TwoPages ? 2 : 1));
            btnLast.Click += (s, e) => GoToPage(m_Pages.Count - 1);
            btnClose.Click += btnClose_Click;

            SuspendLayout();
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                btnPrint, btnPageSetup, new ToolStripSeparator(), btnZoom, new ToolStripSeparator(),
                btnFirst, btnPrevious, lblPage, btnNext, btnLast, btnClose
            });
            Controls.Add(preview);
            Controls.Add(toolStrip1);
            ClientSize = new Size(800, 600);
            Font = SystemFonts.IconTitleFont;
            KeyPreview = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "CoolPrintPreviewDialog";
            Text = Resources.PrintPreviewDialogTitle;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form even while the preview has focus; they
        /// work through the toolbar buttons, and any other key is left unhandled.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.PageDown: btnNext.PerformClick(); break;
                case Keys.PageUp: btnPrevious.PerformClick(); break;
                case Keys.Home when e.Control: btnFirst.PerformClick(); break;
                case Keys.End when e.Control: btnLast.PerformClick(); break;
                case Keys.Escape: btnClose.PerformClick(); break;
                default: return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Shows the preview pages from StartPage on, centred on a grey background, at a zoom
        /// given by the zoom mode or set directly.
        /// </summary>
        private class PagePreview : ScrollableControl
        {
            /// <summary>
            /// Pixels around the pages and between two pages side by side.
            /// </summary>
            private const int Gap = 12;
            private PreviewPageInfo[] m_Pages = new PreviewPageInfo[0];
            private ZoomMode m_ZoomMode = ZoomMode.FullPage;
            private double m_Zoom = 1d;
            private int m_StartPage;

            public PagePreview()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
                BackColor = SystemColors.AppWorkspace;
                AutoScroll = true;
            }

            public PreviewPageInfo[] Pages
            {
                get { return m_Pages; }
                set
                {
                    // Null becomes an empty array, so the Length checks below never meet null.
                    m_Pages = value ?? new PreviewPageInfo[0];
                    UpdateLayout();
                }
            }

            public ZoomMode ZoomMode
            {
                get { return m_ZoomMode; }
                set
                {
                    m_ZoomMode = value;
                    UpdateLayout();
                }
            }

            /// <summary>
            /// 1 shows a page at its printed size; setting it switches to ZoomMode.Custom.
            /// </summary>
            public double Zoom
            {
                get { return m_Zoom; }
                set
                {
                    // The lower limit keeps the page size above zero.
                    m_Zoom = Math.Max(0.05, value);
                    m_ZoomMode = ZoomMode.Custom;
                    UpdateLayout();
                }
            }

            public int StartPage
            {
                get { return m_StartPage; }
                set
                {
                    // With no pages, Min gives -1 and Max turns it into 0.
                    m_StartPage = Math.Max(0, Math.Min(m_Pages.Length - 1, value));
                    UpdateLayout();
                }
            }

            private int PageCount
            {
                get { return m_ZoomMode == ZoomMode.TwoPages ? 2 : 1; }
            }

            /// <summary>
            /// Printed size of a page in screen pixels at zoom 1 (page sizes are in 1/100 inch).
            /// </summary>
            private SizeF PageSize
            {
                get
                {
                    if (m_Pages.Length == 0)
                        return new SizeF(850, 1100);
                    // The start page's size is used for every visible page; at 96 DPI a width of
                    // 850 becomes 816 pixels.
                    Size s = m_Pages[m_StartPage].PhysicalSize;
                    using (Graphics g = CreateGraphics())
                        return new SizeF(s.Width * g.DpiX / 100f, s.Height * g.DpiY / 100f);
                }
            }

            private void UpdateLayout()
            {
                SizeF page = PageSize;
                Size client = ClientSize;
                // Example: an 800 by 600 client and an 816 by 1056 page give fitWidth (800-24)/816
                // ≈ 0.95 and fitHeight (600-24)/1056 ≈ 0.55, so FullPage uses about 0.55. Custom
                // keeps its zoom.
                double fitWidth = (client.Width - Gap * (PageCount + 1)) / (page.Width * PageCount);
                double fitHeight = (client.Height - Gap * 2) / page.Height;
                switch (m_ZoomMode)
                {
                    case ZoomMode.ActualSize: m_Zoom = 1d; break;
                    case ZoomMode.PageWidth: m_Zoom = fitWidth; break;
                    case ZoomMode.FullPage:
                    case ZoomMode.TwoPages: m_Zoom = Math.Min(fitWidth, fitHeight); break;
                }
                m_Zoom = Math.Max(0.05, m_Zoom);
                // At least one page is counted, so the scroll area is never empty even with no
                // pages.
                int visible = Math.Min(PageCount, Math.Max(1, m_Pages.Length - m_StartPage));
                AutoScrollMinSize = new Size(
                    (int)(page.Width * m_Zoom * visible) + Gap * (visible + 1),
                    (int)(page.Height * m_Zoom) + Gap * 2);
                Invalidate();
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                // Only the modes that fit the page to the window depend on the client size.
                if (m_ZoomMode != ZoomMode.Custom && m_ZoomMode != ZoomMode.ActualSize)
                    UpdateLayout();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (m_Pages.Length == 0)
                    return;

                SizeF page = PageSize;
                Size pageSize = new Size((int)(page.Width * m_Zoom), (int)(page.Height * m_Zoom));
                // In TwoPages mode on the last page, only one page is drawn.
                int visible = Math.Min(PageCount, m_Pages.Length - m_StartPage);
                int totalWidth = pageSize.Width * visible + Gap * (visible - 1);
                // Pages are centred while they fit, else they start at the scroll position.
                int x = Math.Max(Gap, (ClientSize.Width - totalWidth) / 2) + AutoScrollPosition.X;
                int y = Math.Max(Gap, (ClientSize.Height - pageSize.Height) / 2) + AutoScrollPosition.Y;

                for (int i = 0; i < visible; i++)
                {
                    Rectangle r = new Rectangle(x + i * (pageSize.Width + Gap), y, pageSize.Width, pageSize.Height);
                    // The dark rectangle offset by 3 pixels is drawn first and shows as a shadow
                    // beside the white page.
                    e.Graphics.FillRectangle(SystemBrushes.ControlDark, r.X + 3, r.Y + 3, r.Width, r.Height);
                    e.Graphics.FillRectangle(Brushes.White, r);
                    e.Graphics.DrawImage(m_Pages[m_StartPage + i].Image, r);
                    e.Graphics.DrawRectangle(Pens.Black, r);
                }
            }
        }
    }
}
