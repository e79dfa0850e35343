/*
 * Provides CheckRowIndexConsistency, an internal extension method on ViewModelBase usable only
 * within this assembly.
 */
using IS.Gantt.Calendars;

namespace IS.Gantt.Controller
{
    public static class ViewModelBaseExtensions
    {
        internal static void CheckRowIndexConsistency(this ViewModelBase dc)
        {
        }
    }
}
