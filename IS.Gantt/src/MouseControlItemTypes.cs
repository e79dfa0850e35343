namespace IS.Gantt
{
    /// <summary>
    /// What a hot spot of the data grid stands for.
    /// </summary>
    public enum MouseControlItemTypes
    {
        Empty,
        Nothing,
        ColumnHeader,
        ColumnHeaderBorder,
        PlusMinus,
        Tooltip
    }
}
