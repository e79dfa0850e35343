/*
 * Declares members for reading connection state, subscribing to log messages, and switching live
 * logging on at a chosen level.
 */
using System;
using IS.Foundation;

namespace IS.Gantt.PppClient
{
    public interface ILogClientController
    {
        bool PppConnected { get; }
        IObservable<LogMessage> MessageSource { get; }
        bool LiveLoggingEnabled { get; set; }
        LogLevels LiveLoggingLogLevel { get; set; }
    }
}
