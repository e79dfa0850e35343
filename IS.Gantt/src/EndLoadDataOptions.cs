using System;

namespace IS.Gantt
{
    /// <summary>
    /// What EndLoadData does after data was loaded. Default is the set used after a full load.
    /// </summary>
    [Flags]
    public enum EndLoadDataOptions
    {
        FinalizeProjectSettings = 1,
        ResetModifiedState = 2,
        ClearHistory = 4,
        FixConsistency = 8,
        RebuildSelectedItems = 16,
        RebuildSelectedItemsBack = 32,
        RecalculateTasks = 64,
        Default = FinalizeProjectSettings | ResetModifiedState | ClearHistory | FixConsistency | RebuildSelectedItems
    }
}
