/*
 * Wraps one string in an EventArgs so an event can hand that text to its handlers.
 */
using System;

namespace IS.Gantt.SqlServer
{
    public class SqlDBTextEventArgs : EventArgs
    {
        public string Text => m_Text;

        /// <summary>
        /// Subclasses can change this field; the constructor overwrites the empty default, even
        /// with null.
        /// </summary>
        protected string m_Text = "";

        public SqlDBTextEventArgs(string text)
        {
            m_Text = text;
        }
    }
}
