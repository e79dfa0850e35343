namespace IS.Gantt
{
    /// <summary>
    /// The direction a date is shifted in.
    /// </summary>
    public enum ShiftDirections
    {
        Forward = 1
    }
}
