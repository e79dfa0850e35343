using IS.Foundation;

namespace IS.Gantt
{
    /// <summary>
    /// A chart item an ActiveGanttLink can point at; the range trees hold only visible targets.
    /// </summary>
    public interface IActiveGanttLinkTarget : IActiveLinkTarget
    {
        bool Visible { get; }
    }
}
