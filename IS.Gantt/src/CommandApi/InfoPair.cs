/*
 * A settable key/value string pair used as command data. The parameterless constructor leaves both
 * values null.
 */
namespace IS.Gantt.CommandApi
{
    public class InfoPair : IGanttCommandData
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public InfoPair()
        {

        }

        public InfoPair(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
