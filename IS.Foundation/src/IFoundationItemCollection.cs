namespace IS.Foundation
{
    /// <summary>
    /// The part of a <see cref="FoundationItemCollection{T}"/> a model context uses without knowing
    /// the item type: it hands itself to the collection and finalizes it after loading.
    /// </summary>
    public interface IFoundationItemCollection
    {
        IModelContext ModelContext { get; set; }

        bool CleanUpAndDisposeItems { get; set; }

        bool TrackChanges { get; set; }

        void FinalizeDeSerialization();
    }
}
