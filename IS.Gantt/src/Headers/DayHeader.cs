/*
 * Draws the day row of a Gantt time header: a vertical separator at each midnight, the day number
 * and the weekday name, in full or abbreviated form. Whether the number and the name appear
 * depends on how the widths of the sample strings "88" and "DO" in the header font compare with
 * the pixel width of one day from gantt.PixelsPerDay. GetHeight and DrawHeader apply the same
 * tests, so the height reserved matches the text drawn. DrawHeader walks from the first midnight
 * after gantt.StartDate to the right edge of Bounds, then labels the partial day left of that
 * midnight when it has room.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Headers
{
    public class DayHeader : HeaderBase
    {
        public DayHeader()
        {
        }

        public override double NeededPixelsPerDay(GanttControl gantt, Graphics gfx)
        {
            if (bFontChangedFlag || m_NeededPixelsPerDay < 0)
            {
                // m_NeededPixelsPerDay starts at -1 in HeaderBase, so the first call always
                // measures; e.g. "DO" 20 pixels wide gives 28.
                m_NeededPixelsPerDay = gfx.MeasureString("DO", m_FormatStyle.ForegroundStyle.Font).Width + 8;
            }
            return m_NeededPixelsPerDay;
        }

        public override bool CanShowHeader(GanttControl gantt, Graphics gfx)
        {
            // Shown only when the base flag allows and "88" plus 2 pixels is narrower than a day:
            // with "88" 14 pixels wide, PixelsPerDay must exceed 16.
            double minutePixels = gfx.MeasureString("88", m_FormatStyle.ForegroundStyle.Font).Width + 1 * 2;
            return base.CanShowHeader(gantt, gfx) && minutePixels < gantt.PixelsPerDay;
        }

        public override int GetHeight(GanttControl gantt, Graphics gfx)
        {
            double minutePixels = gfx.MeasureString("88", m_FormatStyle.ForegroundStyle.Font).Width;
            double dayPixels = gfx.MeasureString("DO", m_FormatStyle.ForegroundStyle.Font).Width;

            int iMinuteCount = 1;
            DateTime fromDate = gantt.StartDate.Date.AddDays(iMinuteCount);
            DateTime toDate = fromDate;
            double pixelsPerDay = gantt.PixelsPerDay;
            // The span runs from the first midnight after StartDate's date to the next one, so it
            // is one whole day and both fit tests compare against PixelsPerDay itself.
            double fromDatePixel = fromDate.Subtract(gantt.StartDate).TotalDays * pixelsPerDay;
            double toDatePixel = toDate.AddDays(1).Subtract(gantt.StartDate).TotalDays * pixelsPerDay;

            bool bDayNumberFits = (minutePixels + 1) < (toDatePixel - fromDatePixel);
            bool bDayNameFits = (dayPixels + 1) < (toDatePixel - fromDatePixel);

            int height = 0;

            // Each fitting row adds its text height plus the gap DrawHeader leaves: with 13-pixel
            // text that is 17 for the number and 14 for the name, 31 in all, or 0 when neither
            // fits.
            if (bDayNumberFits)
            {
                height += (int)gfx.MeasureString("88", m_FormatStyle.ForegroundStyle.Font).Height + 4;
            }
            if (bDayNameFits)
            {
                height += (int)gfx.MeasureString("DO", m_FormatStyle.ForegroundStyle.Font).Height + 1;
            }

            return height;
        }

        public override void DrawHeader(GanttControl gantt, System.Drawing.Graphics gfx, Rectangle Bounds, int yTop)
        {
            Pen p = m_FormatStyle.VerticalLineStyle.GetPen();
            SolidBrush sb = new SolidBrush(m_FormatStyle.ForegroundStyle.Color);

            double minutePixels = gfx.MeasureString("88", m_FormatStyle.ForegroundStyle.Font).Width;
            double dayPixels = gfx.MeasureString("DO", m_FormatStyle.ForegroundStyle.Font).Width;
            double dayTextPixels = gfx.MeasureString("Donnerstag", m_FormatStyle.ForegroundStyle.Font).Width;

            int minuteHeight = (int)gfx.MeasureString("88", m_FormatStyle.ForegroundStyle.Font).Height;

            int iCount = 1;
            DateTime fromDate = gantt.StartDate.Date.AddDays(iCount);
            DateTime toDate = fromDate;
            double pixelsPerDay = gantt.PixelsPerDay;
            // With StartDate at 10:00 and 48 pixels per day, the first midnight is 14/24 × 48 = 28
            // pixels in; startpos keeps that value for the leading partial day.
            double fromDatePixel = toDate.Subtract(gantt.StartDate).TotalDays * pixelsPerDay;
            double toDatePixel = toDate.AddDays(1).Subtract(gantt.StartDate).TotalDays * pixelsPerDay;
            double dayWidth = toDatePixel - fromDatePixel;
            double startpos = fromDatePixel;

            bool bDayNumberFits = (minutePixels + 1) < dayWidth;
            bool bDayNameFits = (dayPixels + 1) < dayWidth;

            while (fromDatePixel < Bounds.Right)
            {
                if (toDate.Day != 1)
                {
                    gfx.DrawLine(p, (int)fromDatePixel + Bounds.X, yTop + Bounds.Y, (int)fromDatePixel + Bounds.X, Bounds.Bottom);
                }
                if (bDayNumberFits)
                {
                    gfx.DrawString(toDate.Day.ToString(), m_FormatStyle.ForegroundStyle.Font, sb, (int)fromDatePixel + 1 + Bounds.X, yTop + 2 + Bounds.Y);
                }
                if (bDayNameFits)
                {
                    string str = toDate.ToString("dddd");
                    // The full name, in the current culture, is used only when it plus 6 pixels
                    // fits the day; otherwise the short "ddd" form is used, which bDayNameFits
                    // already sized by "DO".
                    if ((int)(gfx.MeasureString(str, m_FormatStyle.ForegroundStyle.Font).Width) + 3 * 2 < dayWidth)
                    {
                        gfx.DrawString(str, m_FormatStyle.ForegroundStyle.Font, sb, (int)fromDatePixel + 1 + Bounds.X, yTop + minuteHeight + 3 + Bounds.Y);
                    }
                    else
                    {
                        gfx.DrawString(toDate.ToString("ddd"), m_FormatStyle.ForegroundStyle.Font, sb, (int)fromDatePixel + 1 + Bounds.X, yTop + minuteHeight + 3 + Bounds.Y);
                    }
                }

                // fromDate stays fixed and toDate becomes fromDate plus iCount days, so successive
                // passes visit consecutive midnights until the pixel reaches Bounds.Right.
                toDate = fromDate.AddDays(iCount);
                fromDatePixel = toDate.Subtract(gantt.StartDate).TotalDays * pixelsPerDay;
                iCount++;
            }
            // day part before start of header
            if (bDayNumberFits && minutePixels + 1 < startpos)
            {
                gfx.DrawString(gantt.StartDate.Day.ToString(), m_FormatStyle.ForegroundStyle.Font, sb, 1 + Bounds.X, yTop + 2 + Bounds.Y);
            }
            if (bDayNameFits)
            {
                string str = gantt.StartDate.ToString("dddd");
                // The leading partial day gets the same full-then-short choice, measured against
                // startpos instead of a whole day, and gets no name at all when even "DO" plus 1
                // does not fit.
                if ((int)(gfx.MeasureString(str, m_FormatStyle.ForegroundStyle.Font).Width) + 3 * 2 < startpos)
                {
                    gfx.DrawString(str, m_FormatStyle.ForegroundStyle.Font, sb, 1 + Bounds.X, yTop + minuteHeight + 3 + Bounds.Y);
                }
                else if (dayPixels + 1 < startpos)
                {
                    gfx.DrawString(gantt.StartDate.ToString("ddd"), m_FormatStyle.ForegroundStyle.Font, sb, 1 + Bounds.X, yTop + minuteHeight + 3 + Bounds.Y);
                }
            }

            p.Dispose();
            sb.Dispose();
        }
    }
}
