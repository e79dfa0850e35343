/*
 * Carries a status message for a status event, with a wait-cursor flag, a stacking flag, a level,
 * and a Cancel flag that handlers may set.
 */
using System;

namespace IS.Gantt
{
    public class GanttStatusEventArgs : EventArgs
    {
        public string StatusText { get; private set; }
        public bool ShowWaitCursor { get; private set; }
        public bool WithStack { get; private set; }
        public int Level { get; set; }

        public bool Cancel { get; set; }

        /// <summary>
        /// The one- and two-argument forms always set WithStack to true, and leave Level at 0.
        /// </summary>
        public GanttStatusEventArgs(string statusText)
        {
            StatusText = statusText;
            WithStack = true;
        }

        public GanttStatusEventArgs(string statusText, bool showWaitCursor)
        {
            StatusText = statusText;
            ShowWaitCursor = showWaitCursor;
            WithStack = true;
        }

        /// <summary>
        /// A call with only text and a bool binds to the two-argument constructor, because C#
        /// prefers the overload without optional parameters.
        /// </summary>
        public GanttStatusEventArgs(string statusText, bool showWaitCursor, bool withStack = true, int level = 0)
        {
            StatusText = statusText;
            ShowWaitCursor = showWaitCursor;
            WithStack = withStack;
            Level = level;
        }
    
    }
}
