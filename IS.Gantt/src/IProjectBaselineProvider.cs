namespace IS.Gantt
{
    /// <summary>
    /// Takes project baselines and loads them back.
    /// </summary>
    public interface IProjectBaselineProvider
    {
        void AddProjectBaseline(string text, string description, ProjectBaselineTypes baselineType, bool baselineVisible);
        void LoadProjectBaseline(string key);
    }
}
