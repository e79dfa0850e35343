namespace IS.Gantt
{
    /// <summary>
    /// The editor a data grid column uses for its cells.
    /// </summary>
    public enum GanttEditTypes
    {
        Text,
        MultilineText,
        Date,
        Time,
        Duration,
        NumericUpDown,
        CheckBox,
        DropDownList,
        DropDownCombo
    }
}
