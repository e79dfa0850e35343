/*
 * Describes the connecting client program by name, version, license, host name and UI language, as
 * command data.
 */
using Newtonsoft.Json;
using System;

namespace IS.Gantt.CommandApi
{
    public class ClientInfo : IGanttCommandData
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string License { get; set; }
        public string Hostname { get; set; }
        public string Language { get; set; }
        public string Reserved { get; set; }


        public ClientInfo() { }
        public ClientInfo(string name, string version, string hostname, string license)
        {
            this.Name = name;
            this.Version = version;
            this.Hostname = hostname;
            this.License = license;
            // Taken from the calling thread's current UI culture, for example "en-US"; Reserved is
            // not set by either constructor.
            this.Language = System.Globalization.CultureInfo.CurrentUICulture.Name;
        }


    }
}
