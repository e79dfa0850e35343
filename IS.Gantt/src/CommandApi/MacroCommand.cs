/*
 * A composite command named "Makro" that holds a list of commands and, when executed, runs them in
 * list order with the same arguments.
 */
using System.Collections.Generic;

namespace IS.Gantt.CommandApi
{
    public class MacroCommand : GanttCommand
    {
        public List<IGanttCommand> Commands { get; set; }

        public MacroCommand() : this(0)
        {
        }

        public MacroCommand(int lineNumber) : base("Makro")
        {
            Commands = new List<IGanttCommand>();
        }

        public override void Execute(params object[] p)
        {
            // An exception from one command ends the loop, so the commands after it in the list do
            // not run.
            foreach (IGanttCommand command in Commands)
            {
                command.Execute(p);
            }
        }

    }
}
