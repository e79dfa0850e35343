using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IS.Foundation
{
    /// <summary>
    /// One entry of the server's live log, sent as JSON:
    /// {"Level":"Warning","Text":"{0} left","Args":["anna"],"Timestamp":"2024-05-01T10:00:00Z"}.
    /// Text is a format string for Args when Args is present.
    /// </summary>
    public class LogMessage
    {
        #region Properties

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public LogLevels Level { get; private set; }

        [JsonProperty]
        public string Text { get; private set; }

        [JsonProperty]
        public object[] Args { get; private set; }

        [JsonProperty]
        public DateTime Timestamp { get; private set; }

        #endregion

        #region Methods

        public static LogMessage FromJson(string data)
        {
            return JsonConvert.DeserializeObject<LogMessage>(data);
        }

        #endregion
    }
}
