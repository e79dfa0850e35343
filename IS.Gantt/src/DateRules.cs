namespace IS.Gantt
{
    /// <summary>
    /// The day a task date must fall on.
    /// </summary>
    public enum DateRules
    {
        AnyDay,
        WorkingDay,
        Weekend,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
}
