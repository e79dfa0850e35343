/*
 * A snapshot of Gantt view state: date range, view mode, granularity, vertical scroll, last
 * selected key, task layout mode and a modified flag. It carries DataContract attributes and also
 * implements ISerializable by hand. GetObjectData writes each property under its own name. The
 * serialization constructor reads the values back by walking the stored entries, so names it does
 * not know are ignored and absent ones keep their defaults. Modified is read separately and must
 * be present.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Security.Permissions;

namespace IS.Gantt
{
    [Serializable]
    [DataContract]
    public class GanttHistoryProxy: ISerializable
    {
        [DataMember]
        public bool Modified { get; set; }

        [DataMember]
        public string LastSelectedItemKey { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public GanttControl.ViewModes ViewMode { get; set; }

        [DataMember]
        public int ScrollYValue { get; set; }

        [DataMember]
        public Granularities Granularity { get; set; }

        [DataMember]
        public Controller.TaskLayoutUserModes TaskLayoutUserMode { get; set; }

        /// <summary>
        /// Creates an empty proxy with default dates, zero scroll and a null selection key.
        /// </summary>
        public GanttHistoryProxy()
        {
        }

        /// <summary>
        /// The LinkDemand requires the immediate caller to hold the serialization formatter
        /// permission.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue("StartDate", this.StartDate);
            info.AddValue("EndDate", this.EndDate);
            info.AddValue("ScrollYValue", this.ScrollYValue);
            // Enum values are stored with their explicit type, so GetValue can return them as that
            // type for the casts in the reading constructor.
            info.AddValue("ViewMode", this.ViewMode, typeof(GanttControl.ViewModes));
            info.AddValue("Granularity", this.Granularity, typeof(Granularities));
            info.AddValue("LastSelectedItemKey", this.LastSelectedItemKey);
            info.AddValue("TaskLayoutUserMode", this.TaskLayoutUserMode, typeof(Controller.TaskLayoutUserModes));
            info.AddValue("Modified", this.Modified);
        }

        public GanttHistoryProxy(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            SerializationInfoEnumerator sIE;
            sIE = info.GetEnumerator();
            // Walking the entries by name lets a stream that lacks some of them still load; the
            // skipped properties keep their default values.
            while (sIE.MoveNext())
            {
                switch (sIE.Current.Name)
                {
                    case "StartDate":
                        this.StartDate = info.GetDateTime("StartDate");
                        break;
                    case "EndDate":
                        this.EndDate = info.GetDateTime("EndDate");
                        break;
                    case "ScrollYValue":
                        this.ScrollYValue = info.GetInt32("ScrollYValue");
                        break;
                    case "ViewMode":
                        this.ViewMode = (GanttControl.ViewModes)info.GetValue("ViewMode", typeof(GanttControl.ViewModes));
                        break;
                    case "Granularity":
                        this.Granularity = (Granularities)info.GetValue("Granularity", typeof(Granularities));
                        break;
                    case "LastSelectedItemKey":
                        this.LastSelectedItemKey = info.GetString("LastSelectedItemKey");
                        break;
                    case "TaskLayoutUserMode":
                        this.TaskLayoutUserMode = (Controller.TaskLayoutUserModes)info.GetValue("TaskLayoutUserMode", typeof(Controller.TaskLayoutUserModes));
                        break;
                }
            }

            // Read outside the loop with GetBoolean, which throws a SerializationException if the
            // Modified entry is absent.
            Modified = info.GetBoolean("Modified");
        }
    }
}
