using IS.Foundation;

namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// The JSON forms of single values used when commands and their data are written by hand; the
    /// same rules as the EscapeJson extensions of IS.Foundation.
    /// </summary>
    public static class JsonHelpers
    {
        /// <summary>
        /// The text escaped for JSON, in double quotes when quote is set (then null gives null).
        /// </summary>
        public static string EscapeJson(string text, bool quote)
        {
            return text.EscapeJson(quote);
        }

        /// <summary>
        /// A value as JSON: numbers and booleans bare, enums by name, dates in ISO 8601, null as
        /// null and anything else as a quoted string.
        /// </summary>
        public static string EscapeJson(object value)
        {
            return value.EscapeJson();
        }
    }
}
