namespace IS.Gantt
{
    /// <summary>
    /// The standard styles of the diagram itself (lines, non-working time, availabilities).
    /// </summary>
    public enum GanttDiagramFormatStyles
    {
        Undefined,
        GridLineStyle,
        TodayLineStyle,
        MinMaxLineStyle,
        RelationLineStyle,
        CriticalPathLineStyle,
        SplitTaskRelationLineStyle,
        WeekendFormatStyle,
        NonWorkingTimeFormatStyle,
        WorkSpaceFormatStyle,
        DefaultMarkerStyle,
        AvailableHardStyle,
        AvailableSoftStyle,
        UnavailableHardStyle,
        UnavailableSoftStyle
    }
}
