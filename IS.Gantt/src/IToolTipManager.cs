namespace IS.Gantt
{
    /// <summary>
    /// Shows the tooltips of the chart.
    /// </summary>
    public interface IToolTipManager
    {
        int DefaultInterval { get; }
        void Show(string text, int x, int y);
        void Hide();
    }
}
