using System;

namespace IS.Gantt
{
    /// <summary>
    /// Date and time-span arithmetic in units of a granularity. Every unit divides a day, so
    /// dates are rounded on the unit grid that starts at midnight. DateTime.MinValue and MaxValue
    /// (undefined dates) are left as they are.
    /// </summary>
    public static class GranularityHelpers
    {
        /// <summary>
        /// One unit of the granularity.
        /// </summary>
        public static TimeSpan MinTimespanForGranularity(Granularities granularity)
        {
            switch (granularity)
            {
                case Granularities.Minute: return TimeSpan.FromMinutes(1);
                case Granularities.FiveMinutes: return TimeSpan.FromMinutes(5);
                case Granularities.TenMinutes: return TimeSpan.FromMinutes(10);
                case Granularities.QuarterHour: return TimeSpan.FromMinutes(15);
                case Granularities.HalfHour: return TimeSpan.FromMinutes(30);
                case Granularities.Hour: return TimeSpan.FromHours(1);
                case Granularities.QuarterDay: return TimeSpan.FromHours(6);
                case Granularities.HalfDay: return TimeSpan.FromHours(12);
                default: return TimeSpan.FromDays(1);
            }
        }

        /// <summary>
        /// One unit in days, e.g. 0.5 for HalfDay.
        /// </summary>
        public static double GetDayQuotient(Granularities granularity)
        {
            return MinTimespanForGranularity(granularity).TotalDays;
        }

        /// <summary>
        /// Units per day, e.g. 24 for Hour.
        /// </summary>
        public static double GetDayFactor(Granularities granularity)
        {
            return TimeSpan.TicksPerDay / (double)MinTimespanForGranularity(granularity).Ticks;
        }

        public static DateTime FloorDate(this DateTime date, Granularities granularity)
        {
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
                return date;
            long unit = MinTimespanForGranularity(granularity).Ticks;
            return new DateTime(date.Ticks - date.Ticks % unit, date.Kind);
        }

        public static DateTime CeilDate(this DateTime date, Granularities granularity)
        {
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
                return date;
            long unit = MinTimespanForGranularity(granularity).Ticks;
            long rest = date.Ticks % unit;
            if (rest == 0 || DateTime.MaxValue.Ticks - date.Ticks < unit - rest)
                return date;
            return new DateTime(date.Ticks + unit - rest, date.Kind);
        }

        /// <summary>
        /// The nearest date on the unit grid; a date half-way between rounds up.
        /// </summary>
        public static DateTime RoundDate(this DateTime date, Granularities granularity)
        {
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
                return date;
            long unit = MinTimespanForGranularity(granularity).Ticks;
            return date.Ticks % unit * 2 >= unit ? CeilDate(date, granularity) : FloorDate(date, granularity);
        }

        /// <summary>
        /// The nearest whole number of units; half a unit rounds away from zero.
        /// </summary>
        public static TimeSpan RoundTimeSpan(TimeSpan span, Granularities granularity)
        {
            long unit = MinTimespanForGranularity(granularity).Ticks;
            return TimeSpan.FromTicks((long)Math.Round((double)span.Ticks / unit, MidpointRounding.AwayFromZero) * unit);
        }

        /// <summary>
        /// The next whole number of units, e.g. 1.2 days at Day granularity give 2 days.
        /// </summary>
        public static TimeSpan CeilTimeSpan(TimeSpan span, Granularities granularity)
        {
            long unit = MinTimespanForGranularity(granularity).Ticks;
            return TimeSpan.FromTicks((long)Math.Ceiling((double)span.Ticks / unit) * unit);
        }
    }
}
