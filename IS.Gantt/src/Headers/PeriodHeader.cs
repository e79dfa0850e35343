using System;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace IS.Gantt.Headers
{
    /// <summary>
    /// A time-scale row with one cell per period (year, month, calendar week, hour or minute
    /// step). Each cell starts with a separator line that runs down through the chart and shows a
    /// label; the label of a cell cut off on the left is moved into view. Hours and minutes are
    /// shown in the smallest step whose label fits.
    /// </summary>
    public class PeriodHeader : HeaderBase
    {
        public enum Periods
        {
            Year,
            Month,
            Week,
            Hour,
            Minute
        }

        private static readonly int[] s_HourSteps = { 1, 2, 3, 4, 6, 12 };
        private static readonly int[] s_MinuteSteps = { 1, 5, 10, 15, 30 };
        private static readonly string[] s_MonthFormats = { "MMMM yyyy", "MMMM", "MMM", "MM" };

        public Periods Period { get; private set; }

        public PeriodHeader(Periods period)
        {
            Period = period;
        }

        /// <summary>
        /// The room a label needs: its text plus 3 pixels on each side.
        /// </summary>
        protected double LabelWidth(Graphics gfx, string text)
        {
            return gfx.MeasureString(text, m_FormatStyle.ForegroundStyle.Font).Width + 2 * 3;
        }

        /// <summary>
        /// Year: a four-digit year per year (the zoom-out limit). Month and week: two digits per
        /// period. Hour: two digits per hour. Minute: two digits per granularity unit (see
        /// HeaderBase).
        /// </summary>
        public override double NeededPixelsPerDay(GanttControl gantt, Graphics gfx)
        {
            switch (Period)
            {
                case Periods.Year: return LabelWidth(gfx, "8888") / 365.0;
                case Periods.Month: return LabelWidth(gfx, "88") / 28.0;
                case Periods.Week: return LabelWidth(gfx, "88") / 7.0;
                case Periods.Hour: return LabelWidth(gfx, "88") * 24.0;
                default: return base.NeededPixelsPerDay(gantt, gfx);
            }
        }

        /// <summary>
        /// Years and months are always shown (months at least as lines); weeks, hours and minutes
        /// only when their labels fit.
        /// </summary>
        public override bool CanShowHeader(GanttControl gantt, Graphics gfx)
        {
            if (!base.CanShowHeader(gantt, gfx))
                return false;
            switch (Period)
            {
                case Periods.Week: return 7.0 * gantt.PixelsPerDay >= LabelWidth(gfx, "88");
                case Periods.Hour:
                case Periods.Minute: return Step(gantt, gfx) > TimeSpan.Zero;
                default: return true;
            }
        }

        public override int GetHeight(GanttControl gantt, Graphics gfx)
        {
            return (int)gfx.MeasureString("88", m_FormatStyle.ForegroundStyle.Font).Height + 4;
        }

        /// <summary>
        /// The smallest hour or minute step whose label fits; zero when none does.
        /// </summary>
        protected TimeSpan Step(GanttControl gantt, Graphics gfx)
        {
            double need = LabelWidth(gfx, "88");
            var steps = Period == Periods.Hour ? s_HourSteps.Select(h => TimeSpan.FromHours(h)) : s_MinuteSteps.Select(m => TimeSpan.FromMinutes(m));
            return steps.FirstOrDefault(s => s.TotalDays * gantt.PixelsPerDay >= need);
        }

        protected DateTime PeriodStart(DateTime date, TimeSpan step)
        {
            switch (Period)
            {
                case Periods.Year: return new DateTime(date.Year, 1, 1);
                case Periods.Month: return new DateTime(date.Year, date.Month, 1);
                case Periods.Week:
                    DayOfWeek first = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                    return date.Date.AddDays(-(((int)date.DayOfWeek - (int)first + 7) % 7));
                default: return new DateTime(date.Ticks - date.Ticks % step.Ticks);
            }
        }

        protected DateTime NextPeriod(DateTime date, TimeSpan step)
        {
            switch (Period)
            {
                case Periods.Year: return date.AddYears(1);
                case Periods.Month: return date.AddMonths(1);
                case Periods.Week: return date.AddDays(7);
                default: return date.Add(step);
            }
        }

        /// <summary>
        /// The longest label that fits into width; empty when none does.
        /// </summary>
        protected string Label(Graphics gfx, DateTime date, double width)
        {
            string[] candidates;
            switch (Period)
            {
                case Periods.Year: candidates = new[] { date.ToString("yyyy") }; break;
                case Periods.Month: candidates = s_MonthFormats.Select(f => date.ToString(f)).ToArray(); break;
                case Periods.Week:
                    // The week is numbered by the day that decides its year under the culture's
                    // rule: its last day (FirstDay), its fourth day (FirstFourDayWeek) or its first.
                    DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
                    int offset = dtf.CalendarWeekRule == CalendarWeekRule.FirstDay ? 6 : dtf.CalendarWeekRule == CalendarWeekRule.FirstFourDayWeek ? 3 : 0;
                    int week = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date.AddDays(offset), dtf.CalendarWeekRule, dtf.FirstDayOfWeek);
                    candidates = new[] { "W" + week, week.ToString() };
                    break;
                case Periods.Hour: candidates = new[] { date.ToString("HH:mm"), date.ToString("HH") }; break;
                default: candidates = new[] { date.ToString("mm") }; break;
            }
            return candidates.FirstOrDefault(c => LabelWidth(gfx, c) <= width) ?? string.Empty;
        }

        /// <summary>
        /// Day lines are drawn by the day header and month lines by the month header, so hours
        /// skip midnight and minutes skip full hours.
        /// </summary>
        protected bool IsDrawnByCoarserHeader(DateTime date)
        {
            return (Period == Periods.Hour && date.TimeOfDay == TimeSpan.Zero) || (Period == Periods.Minute && date.Minute == 0);
        }

        public override void DrawHeader(GanttControl gantt, Graphics gfx, Rectangle Bounds, int yTop)
        {
            TimeSpan step = (Period == Periods.Hour || Period == Periods.Minute) ? Step(gantt, gfx) : TimeSpan.Zero;
            if ((Period == Periods.Hour || Period == Periods.Minute) && step == TimeSpan.Zero)
                return;

            Font font = m_FormatStyle.ForegroundStyle.Font;
            int height = GetHeight(gantt, gfx);
            double pixelsPerDay = gantt.PixelsPerDay;
            DateTime start = gantt.StartDate;
            using (Pen pen = m_FormatStyle.VerticalLineStyle.GetPen())
            using (var sb = new SolidBrush(m_FormatStyle.ForegroundStyle.Color))
            using (var sf = new StringFormat(StringFormatFlags.NoWrap))
            {
                DateTime date = PeriodStart(start, step);
                double x1 = (date - start).TotalDays * pixelsPerDay;
                // Each cell is computed from its own date, so rounding does not add up.
                while (x1 < Bounds.Width)
                {
                    DateTime next = NextPeriod(date, step);
                    double x2 = (next - start).TotalDays * pixelsPerDay;
                    if (x1 >= 0 && !IsDrawnByCoarserHeader(date))
                    {
                        gfx.DrawLine(pen, (int)x1 + Bounds.X, yTop + Bounds.Y, (int)x1 + Bounds.X, Bounds.Bottom);
                    }
                    double left = Math.Max(x1, 0);
                    string label = Label(gfx, date, x2 - left);
                    if (label.Length > 0)
                    {
                        gfx.DrawString(label, font, sb, new RectangleF((float)left + 2 + Bounds.X, yTop + 2 + Bounds.Y, (float)(x2 - left - 2), height - 2), sf);
                    }
                    date = next;
                    x1 = x2;
                }
            }
        }
    }
}
