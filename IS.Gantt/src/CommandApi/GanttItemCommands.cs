/*
 * Groups command types that each act on a single GanttItem. Each nested command hands its item and
 * its params arguments unchanged to the shared base, which stores them in properties settable only
 * from inside that base. The subclasses add no members, so the kind of edit (move, resize,
 * dependency or resource change) is known only from which class was constructed. Invoke and
 * Reverse are virtual on the base, so a subclass can define how its edit is applied and undone.
 */
using System;

namespace IS.Gantt.CommandApi
{
    public class GanttItemCommands
    {
        public class GanttItemCommandBase : IGanttItemCommand
        {
            public GanttItem Item { get; private set; }
            public object[] Params { get; private set; }

            public virtual void Invoke()
            {
                throw new NotImplementedException();
            }

            public virtual void Reverse()
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Params keeps the array exactly as the caller passed it, and with no extra arguments
            /// it is an empty array. Nothing checks the item, so a null item is stored as given.
            /// </summary>
            public GanttItemCommandBase(GanttItem item, params object[] p)
            {
                Item = item;
                Params = p;
            }
        }

        public class TaskMoveCommand : GanttItemCommandBase
        {
            public TaskMoveCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }

        public class TaskResizeCommand : GanttItemCommandBase
        {
            public TaskResizeCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }

        public class TaskAddDependencyCommand : GanttItemCommandBase
        {
            public TaskAddDependencyCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }

        public class TaskRemoveDependencyCommand : GanttItemCommandBase
        {
            public TaskRemoveDependencyCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }

        public class TaskUpdateDependencyCommand : GanttItemCommandBase
        {
            public TaskUpdateDependencyCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }

        public class TaskAddResourceCommand : GanttItemCommandBase
        {
            public TaskAddResourceCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }

        public class TaskRemoveResourceCommand : GanttItemCommandBase
        {
            public TaskRemoveResourceCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }

        public class TaskUpdateResourceCommand : GanttItemCommandBase
        {
            public TaskUpdateResourceCommand(GanttItem item, params object[] p) : base(item, p)
            {
            }
        }
    }
}
