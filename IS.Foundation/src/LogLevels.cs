namespace IS.Foundation
{
    /// <summary>
    /// Levels of the program's own log and of the server's live log (named as Serilog names them).
    /// None marks a message without level, Off a log that is switched off.
    /// </summary>
    public enum LogLevels
    {
        None,
        Verbose,
        Debug,
        Information,
        Warning,
        Error,
        Fatal,
        Off
    }
}
