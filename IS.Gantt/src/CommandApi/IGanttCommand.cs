/*
 * Describes a command by name, project key, data values with their type names and status, with
 * members to run it and to write it as JSON.
 */
namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// A command exchanged with the collaboration server.
    /// </summary>
    public interface IGanttCommand
    {
        string Command { get; }
        string ProjectKey { get; }
        string Text { get; set; }
        string Description { get; set; }
        object[] Data { get; set; }
        string[] DataTypes { get; set; }
        int LineNumber { get; }
        ExecutionStates Status { get; set; }
        void Execute(params object[] p);
        string ToJson(string data, string datatypes, string parameters);
    }
}
