/*
 * Extension methods that stamp a GanttCommand's created, executed and completed times with the
 * current UTC time, passed through SafeUniversalDateTime before storing. Each call overwrites any
 * earlier stamp of that kind.
 */
using IS.Foundation;
using Newtonsoft.Json;
using System;

namespace IS.Gantt.CommandApi
{
    public static class GanttCommandExtensions
    {
        public static void TimeStampCreated(this GanttCommand cmd)
        {
            cmd.TimeCreated = DateTime.UtcNow.SafeUniversalDateTime();
        }
        public static void TimeStampExecuted(this GanttCommand cmd)
        {
            cmd.TimeExecuted = DateTime.UtcNow.SafeUniversalDateTime();
        }
        public static void TimeStampCompleted(this GanttCommand cmd)
        {
            cmd.TimeCompleted = DateTime.UtcNow.SafeUniversalDateTime();
        }
    }
}
