namespace IS.Gantt
{
    /// <summary>
    /// The time unit dates are rounded to, from the finest to the coarsest.
    /// </summary>
    public enum Granularities
    {
        Minute,
        FiveMinutes,
        TenMinutes,
        QuarterHour,
        HalfHour,
        Hour,
        QuarterDay,
        HalfDay,
        Day
    }
}
