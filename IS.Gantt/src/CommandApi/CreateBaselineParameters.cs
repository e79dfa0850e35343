/*
 * Holds the options for a new project baseline: text, description, baseline type and visibility.
 */
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using IS.Foundation;

namespace IS.Gantt.CommandApi
{
    public class CreateBaselineParameters
    {
        public string Text { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Newtonsoft writes BaselineType as the enum member's name instead of its number.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ProjectBaselineTypes BaselineType { get; set; }
        public bool Visible { get; set; }

        /// <summary>
        /// Writes only BaselineType and Visible, each through JsonHelpers.EscapeJson; Text and
        /// Description are left out of this string.
        /// </summary>
        public override string ToString()
        {
            var ret = new StringBuilder();
            ret.Append("{");
            ret.AppendFormat("\"BaselineType\":{0},", JsonHelpers.EscapeJson(BaselineType));
            ret.AppendFormat("\"Visible\":{0}", JsonHelpers.EscapeJson(Visible));
            
            ret.Append("}");

            return ret.ToString();
        }
    }
}
