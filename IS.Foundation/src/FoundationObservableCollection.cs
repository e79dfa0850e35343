using System;
using System.Collections.ObjectModel;

namespace IS.Foundation
{
    /// <summary>
    /// The serializable observable collection the foundation's non-keyed collections derive from
    /// (e.g. the calendar exceptions, which keep their own date index).
    /// </summary>
    [Serializable]
    public class FoundationObservableCollection<T> : ObservableCollection<T>
    {
    }
}
