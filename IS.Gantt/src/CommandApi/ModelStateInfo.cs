/*
 * Holds a model's undo/redo availability, date range and new task count. ToString renders these
 * values as a hand-built JSON object tagged with "$type":"ModelStateInfo".
 */
using System;
using System.Linq;
using System.Text;
using IS.Foundation;
using IS.Gantt.CommandApi;

namespace IS.Gantt.CommandApi
{
    public class ModelStateInfo
    {
        public bool CanUndo { get; set; }
        public bool CanRedo { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int NewTaskCount { get; set; }



        /// <summary>
        /// Each value goes through EscapeJson before it is inserted, and the fields are always
        /// written in this fixed order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("\"$type\":\"ModelStateInfo\",");
            sb.AppendFormat("\"CanUndo\":{0},", CanUndo.EscapeJson());
            sb.AppendFormat("\"CanRedo\":{0},", CanRedo.EscapeJson());
            sb.AppendFormat("\"StartDate\":{0},", StartDate.EscapeJson());
            sb.AppendFormat("\"EndDate\":{0},", EndDate.EscapeJson());
            // This is the last field, so it has no trailing comma, which keeps the object valid
            // JSON.
            sb.AppendFormat("\"NewTaskCount\":{0}", NewTaskCount.EscapeJson());
            sb.Append("}");
            return sb.ToString();
        }

    }
}
