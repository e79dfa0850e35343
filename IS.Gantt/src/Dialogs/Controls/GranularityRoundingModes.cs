namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// How a duration is brought onto the granularity grid of the chart.
    /// </summary>
    public enum GranularityRoundingModes
    {
        /// <summary>
        /// To the nearest whole number of granularity units.
        /// </summary>
        Round
    }
}
