/*
 * Event data for an error tied to a command and a source position. It holds the line, column and
 * description, all set in the constructor and exposed read-only.
 */
using Serilog;
using System;

namespace IS.Gantt.CommandApi
{
    public class ProgrammErrorEventArgs : EventArgs
    {
        private IGanttCommand m_Command = null;
        /// <summary>
        /// The -1 defaults are replaced by the only constructor, so a -1 here means the caller
        /// passed -1.
        /// </summary>
        private int m_LineNumber = -1;
        private int m_ColumnNumber = -1;
        private string m_Description = "";


        public IGanttCommand Command { get { return m_Command; } }
        public int LineNumber { get { return m_LineNumber; } }
        public int ColumnNumber { get { return m_ColumnNumber; } }
        public string Description { get { return m_Description; } }

        public ProgrammErrorEventArgs(IGanttCommand command, int lineNumber, int columnNumber, string description)
        {
            m_Command = command;
            m_LineNumber = lineNumber;
            m_ColumnNumber = columnNumber;
            m_Description = description;
        }
    }
}
