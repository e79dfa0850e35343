/*
 * A settable description of the server (name, version, protocol, log level and uptime) used as
 * command data. LogLevel is written to JSON by enum name.
 */
using IS.Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.NetworkInformation;

namespace IS.Gantt.CommandApi
{
    public class ServerInfo : IGanttCommandData
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string Protocol { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public LogLevels LogLevel { get; set; }
        public long Uptime { get; set; }
    }
}
