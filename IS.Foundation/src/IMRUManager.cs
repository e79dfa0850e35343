namespace IS.Foundation
{
    /// <summary>
    /// The list of most recently used files.
    /// </summary>
    public interface IMRUManager
    {
        void Add(string fileName);

        void Remove(string fileName);
    }
}
