/*
 * Event arguments carrying the command an event refers to, fixed at construction and exposed
 * read-only.
 */
using System;

namespace IS.Gantt.CommandApi
{
    public class CommandEventArgs : EventArgs
    {
        private IGanttCommand m_Command;
        public IGanttCommand Command { get { return m_Command; } }

        public CommandEventArgs(IGanttCommand command)
        {
            this.m_Command = command;
        }
    }

}
