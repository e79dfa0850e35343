/*
 * An exception that carries, besides its message, the line number given by whoever raised it.
 */
using System;

namespace IS.Gantt.CommandApi
{
    public class EldeTroParserException : Exception
    {
        public int LineNumber { get { return m_LineNumber; } }
        private int m_LineNumber = -1;

        public EldeTroParserException(string message, int lineNumber) : base(message)
        {
            m_LineNumber = lineNumber;
        }
    }
}
