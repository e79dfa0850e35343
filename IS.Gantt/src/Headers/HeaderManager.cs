using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IS.Gantt.Controller;

namespace IS.Gantt.Headers
{
    /// <summary>
    /// The time-scale headers above the chart: years, months, calendar weeks (when the settings
    /// show them), days, hours and minutes. Each header decides by itself whether it fits the
    /// current zoom; the ones that do are stacked from the top, and their total height is where
    /// the bar area starts. The pixels per day the headers need are the zoom limits: the day, hour
    /// and minute headers for zooming in, the year header for zooming out.
    /// </summary>
    public class HeaderManager : GanttSubControllerClass
    {
        #region Properties

        public PeriodHeader YearHeader { get; private set; }
        public PeriodHeader MonthHeader { get; private set; }
        public PeriodHeader WeekHeader { get; private set; }
        public DayHeader DayHeader { get; private set; }
        public PeriodHeader HourHeader { get; private set; }
        public PeriodHeader MinuteHeader { get; private set; }

        /// <summary>
        /// All headers from top to bottom.
        /// </summary>
        protected IEnumerable<HeaderBase> Headers
        {
            get { return new HeaderBase[] { YearHeader, MonthHeader, WeekHeader, DayHeader, HourHeader, MinuteHeader }; }
        }

        #endregion

        #region Constructors

        public HeaderManager()
        {
            YearHeader = new PeriodHeader(PeriodHeader.Periods.Year);
            MonthHeader = new PeriodHeader(PeriodHeader.Periods.Month);
            WeekHeader = new PeriodHeader(PeriodHeader.Periods.Week);
            DayHeader = new DayHeader();
            HourHeader = new PeriodHeader(PeriodHeader.Periods.Hour);
            MinuteHeader = new PeriodHeader(PeriodHeader.Periods.Minute);
            foreach (HeaderBase header in Headers)
            {
                header.FormatStyle = new HeaderFormatStyle();
            }
            SetDefault();
        }

        #endregion

        #region Methods

        public void SetForeColor(Color foreColor)
        {
            foreach (HeaderBase header in Headers)
            {
                header.FormatStyle.ForegroundStyle.Color = foreColor;
            }
        }

        /// <summary>
        /// Every header gets its own copy of the font.
        /// </summary>
        public void SetBaseFont(Font f)
        {
            foreach (HeaderBase header in Headers)
            {
                header.FormatStyle.ForegroundStyle.Font = new Font(f.FontFamily, f.Size, f.Style);
            }
        }

        /// <summary>
        /// Takes the current header styles as their unmodified state.
        /// </summary>
        public void SetDefault()
        {
            foreach (HeaderBase header in Headers)
            {
                header.FormatStyle.SetDefault();
            }
        }

        /// <summary>
        /// Draws the headers that fit from the top of bounds and returns their total height, the
        /// top of the bar area. The control learns the new top (and raises BeforeDrawHeader)
        /// before anything is drawn.
        /// </summary>
        public int DrawHeaders(GanttControl gantt, Graphics gfx, Rectangle bounds)
        {
            WeekHeader.Visible = gantt.GanttSettings.ShowWeekHeader;
            var shown = Headers.Where(h => h.CanShowHeader(gantt, gfx))
                .Select(h => new { Header = h, Height = h.GetHeight(gantt, gfx) })
                .Where(t => t.Height > 0)
                .ToList();
            int barAreaTop = shown.Sum(t => t.Height);

            gantt.OnBeforeDrawHeader(gfx, bounds, barAreaTop);

            int yTop = 0;
            foreach (var t in shown)
            {
                t.Header.DrawBackground(gantt, gfx, bounds, yTop, t.Height);
                t.Header.DrawHeader(gantt, gfx, bounds, yTop);
                yTop += t.Height;
            }
            return barAreaTop;
        }

        protected override void CleanupManagedResources()
        {
            foreach (HeaderBase header in Headers)
            {
                header.Dispose();
            }
            base.CleanupManagedResources();
        }

        #endregion
    }
}
