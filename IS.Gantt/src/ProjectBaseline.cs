using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Color = System.Drawing.Color;
using IModelContext = IS.Foundation.IModelContext;
using KsFoundationExtensions = IS.Foundation.KsFoundationExtensions;

namespace IS.Gantt
{
    /// <summary>
    /// Used to Hold the ProjectBaseline
    /// </summary>
    [DataContract]
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [JsonObject(MemberSerialization.OptIn)]
    public class ProjectBaseline : FoundationItemTextProperties
    {
        public ProjectBaseline() { }

        public ProjectBaseline(IModelContext context) : base(context) { }

        /// <summary>
        /// Gets/sets the snapshot date for the baseline
        /// </summary>
        /// <value>The snapshot date.</value>
        [DataMember]
        public DateTime SnapshotDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the type of Baseline this Baseline is.
        /// </summary>
        /// <value>The Type of Baseline this Baseline is.</value>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public ProjectBaselineTypes BaselineType
        {
            get;
            set;
        }

        /// <summary>
        /// Visible is not written to XML; binary serialization writes it only for
        /// StreamingContextStates.Other.
        /// </summary>
        [XmlIgnore]
        public bool Visible
        {
            get;
            set;
        } = false;


        [XmlIgnore]
        public Dictionary<string, ProjectBaselineData> Items
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the task data that makes up the baseline.
        /// </summary>
        /// <value>The items.</value>
        [XmlArray("BaselineItems")]
        [DataMember(Name = "BaselineItems")]
        [XmlArrayItem("BaselineItem")]
        public ProjectBaselineData[] ItemsXml
        {
            get
            {
                if (Items == null || Items.Values == null)
                {
                    return null;
                }

                return Items.Values.ToArray();
            }
            set
            {
                // The dictionary is keyed by TaskKey; AddDistinct adds each task's data once per
                // key.
                if (Items == null)
                {
                    Items = new Dictionary<string, ProjectBaselineData>();
                }


                if (!value.IsNullOrEmpty())
                {
                    Items.AddDistinct(value, t => t.TaskKey);
                    Items.ForEach(t =>
                                  {
                                      // Every entry, old or new, is stamped with this baseline's
                                      // key, so it must be set before ItemsXml is assigned.
                                      t.Value.BaselineKey = Key;
                                  });
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("SnapshotDate", SnapshotDate);
            info.AddValue("BaselineType", BaselineType, typeof(ProjectBaselineTypes));
            // Null Items is written as an empty array, so the reading constructor always finds an
            // array.
            info.AddValue("Items", (Items == null ? new ProjectBaselineData[0] : Items.Values.ToArray()), typeof(ProjectBaselineData[]));

            //Don't add on Save of the File.
            //This could get set in deserialization so we explicitly set it to visible false
            //when serializing to store to disk/file
            if (context.State == StreamingContextStates.Other)
            {
                info.AddValue("Visible", Visible);
            }
           
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ProjectBaseline(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Items is always created here, even when the stream holds no "Items" entry.
            Items = new Dictionary<string, ProjectBaselineData>();
            SerializationInfoEnumerator e = info.GetEnumerator();
            while (e.MoveNext())
            {
                SerializationEntry value = e.Current;
                switch (value.Name)
                {
                    case "SnapshotDate":
                        SnapshotDate = (DateTime)value.Value;
                        break;
                    case "BaselineType":
                        BaselineType = (ProjectBaselineTypes)value.Value;
                        break;
                    case "Items":
                        ProjectBaselineData[] v = value.Value as ProjectBaselineData[];
                        if (!v.IsNullOrEmpty())
                        {
                            Items.AddDistinct(v, t => t.TaskKey);
                        }

                        break;
                }
            }

            //Don't add on Save of the File.
            //This could get set in deserialization so we explicitly set it to visible false
            //when serializing to store to disk/file
            if (context.State == StreamingContextStates.Other)
            {
                // Read only for StreamingContextStates.Other, matching GetObjectData; GetBoolean
                // throws if the entry is missing.
                Visible = info.GetBoolean("Visible");
            }
        }

        /// <summary>
        /// Fills the retval with values based on this ProjectBaseline
        /// </summary>
        /// <param name="retval">The retval.</param>
        public override Object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            ProjectBaseline retVal = base.CopyTo(retval, targetContext) as ProjectBaseline;
            retVal.SnapshotDate = SnapshotDate;
            retVal.BaselineType = BaselineType;

            // Entries are added to the target's dictionary without clearing it, so an existing key
            // in the target makes Add throw.
            if (retVal.Items == null)
            {
                retVal.Items = new Dictionary<string, ProjectBaselineData>();
            }

            if (!Items.IsNullOrEmpty())
            {
                Items.Values.ForEach(b =>
                {
                    // Each entry is copied into a new ProjectBaselineData, so the two baselines
                    // never share entries.
                    retVal.Items.Add(b.TaskKey, new ProjectBaselineData(b));
                });
            }

            retVal.Visible = Visible;
            return retVal;
        }

        protected override void CleanupManagedResources()
        {
            if (Items != null)
            {
                Items.Clear();
            }
            base.CleanupManagedResources();
        }
    }
    /// <summary>
    /// A collection of ProjectBaselines
    /// </summary>
    [DataContract]
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [JsonObject(MemberSerialization.OptIn)]
    public class ProjectBaselineCollection : FoundationItemCollection<ProjectBaseline>
    {
        /// <summary>
        /// Gets the project start baseline for the project. Typically this is the default baseline.
        /// </summary>
        /// <value>The project start baseline.</value>
        public ProjectBaseline ProjectStartBaseLine => Items.FirstOrDefault((bl => bl.BaselineType == ProjectBaselineTypes.ProjectStart));
        public ProjectBaselineCollection() { }
        public ProjectBaselineCollection(IModelContext context, bool disposeItemsOnRemove) : base(context, disposeItemsOnRemove) { }

        /// <summary>
        /// Returns the TotalCost recorded for the task in the ProjectStart baseline; the result is
        /// 0 when there is no such baseline or the task is not in it.
        /// </summary>
        public decimal PlannedCost(string taskKey)
        {
            var baseline = ProjectStartBaseLine;
            // Only the first baseline of type ProjectStart is used; other baseline types never add
            // to planned cost.
            if(baseline == null || baseline.Items == null)
            {
                return 0.0m;
            }

            if(baseline.Items.ContainsKey(taskKey))
            {
                var taskBaseline = ProjectStartBaseLine.Items[taskKey];
                return taskBaseline.TotalCost;
            }

            return 0.0m;
        }
    }
}
