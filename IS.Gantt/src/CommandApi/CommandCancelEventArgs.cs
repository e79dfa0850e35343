/*
 * Adds a settable Cancel flag to command event arguments so handlers can veto a command.
 */
namespace IS.Gantt.CommandApi
{
    public class CommandCancelEventArgs : CommandEventArgs
    {
        public bool Cancel { get; set; }

        public CommandCancelEventArgs(IGanttCommand command) : base(command) { }
    }
}
