namespace IS.Gantt
{
    /// <summary>
    /// The standard template styles of the items. The first value is no style: the provider
    /// skips it when it adds the defaults.
    /// </summary>
    public enum DefaultFormatStyles
    {
        Undefined,
        TaskItemDefaultStyle,
        TaskItemAlienProjectStyle,
        GroupItemDefaultStyle,
        ResourceItemDefaultStyle,
        BaselineItemDefaultStyle,
        PathDimmingBorderStyle,
        PathDimmingPercentBarStyle
    }
}
