using System.Collections.Generic;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Controller;

namespace IS.Gantt
{
    /// <summary>
    /// A model of a chart: the tasks, groups, resources, skills, calendars, baselines and styles of
    /// one project with its settings and business rules. The main model, its clones for moving
    /// items and the solver's working copies implement it.
    /// </summary>
    public interface IGanttModelContext : IModelContext
    {
        TaskItemCollection Tasks { get; }
        GroupItemCollection Groups { get; }
        ResourceItemCollection Resources { get; }
        SkillItemCollection Skills { get; }
        CalendarCollection CalendarList { get; }
        Calendar DefaultCalendar { get; }
        ProjectBaselineCollection ProjectBaselines { get; }
        FormatStyleProvider FormatStyleTemplates { get; }
        ProjectSettings Project { get; }

        MainGanttControllerClass Controller { get; }
        IGanttModelBusinessLogic BusinessLogic { get; }
        ColorCycler ColorCycler { get; }

        Granularities Granularity { get; set; }
        GanttControl.DiagramTypes DiagramType { get; }
        WbsNumberingModes WbsNumberingMode { get; set; }
        bool AllowDependencies { get; }
        bool EnableCriticalPath { get; }
        bool Modified { get; }

        bool CanUndo { get; }
        bool CanRedo { get; }
        void Undo();
        void Redo();

        void BeginLoadData(bool trackchanges);
        void EndLoadData(EndLoadDataOptions options);
        void NextLayoutVersion();
        void PerformTaskLayout(IEnumerable<TaskItem> Tasks, IEnumerable<TaskItem> SelectedTasks = null);
    }
}
