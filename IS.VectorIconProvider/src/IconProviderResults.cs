using System;

namespace IS.VectorIconProvider
{
    /// <summary>
    /// Outcome of an IconProvider as a set of flags: failures are ORed in and never cleared, so
    /// Unknown (no flag) means nothing has failed.
    /// </summary>
    [Flags]
    public enum IconProviderResults
    {
        Unknown = 0,
        FailedToLoadFile = 1,
        FailedToWriteFile = 2,
        FailedToCreateImage = 4,
    }
}
