/*
 * Moves Gantt project data between a live model and serializers. While a model is attached, most
 * data properties read through to the model's collections. While no model is attached, as after
 * deserialization, they hold the loaded values in this object's own fields. The ShouldSerialize
 * methods decide which collections get written. After loading, one of two finalize methods pushes
 * the held fields into a model: FinalizeDeserialization replaces the model's contents and clears
 * undo history, while FinalizeDifferentialLoad merges into it with freshly generated keys. Both
 * suspend item layout while applying and resume it in their finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt.CommandApi;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Color = System.Drawing.Color;
using IModelContext = IS.Foundation.IModelContext;
using KsFoundationExtensions = IS.Foundation.KsFoundationExtensions;

namespace IS.Gantt
{
    /// <summary>
    ///     Class to assist with data serialization
    /// </summary>
    [Serializable]
    [XmlType("IS.Gantt.Project")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [JsonObject(Title = "Project", MemberSerialization = MemberSerialization.OptIn)]
    [DataContract]
    public class ProjectAdapter : IGanttCommandData
    {
        /// <summary>
        /// When false, the ShouldSerialize methods for tasks, groups, resources, calendars, skills
        /// and baselines return false; the format style and project settings members are not gated
        /// by it.
        /// </summary>
        protected bool m_SerializeData = true;

        /// <summary>
        /// Serializers use this constructor: with GanttModel null, setters fill the protected
        /// fields and getters return those same fields.
        /// </summary>
        public ProjectAdapter()
        {
            GanttModel = null;
        }

        /// <summary>
        /// With a model attached, getters read the model, and m_SerializeData keeps its default of
        /// true.
        /// </summary>
        public ProjectAdapter(Controller.ModelClass model)
        {
            GanttModel = model;
        }

        public ProjectAdapter(Controller.ModelClass model, bool serializeData)
        {
            GanttModel = model;
            m_SerializeData = serializeData;
        }

        /// <summary>
        ///     Gets or sets the Project model owner
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Controller.ModelClass GanttModel { get; set; }

        /// <summary>
        /// Holds the deserialized settings. The setter always writes this field, but while a model
        /// is attached the getter returns the model's settings instead.
        /// </summary>
        protected ProjectSettings m_Project;

        /// <summary>
        ///     Gets/sets the project settings
        /// </summary>
        [DataMember]
        public ProjectSettings Project
        {
            get
            {
                // Every data getter follows this rule: model first, own field only when detached.
                if (GanttModel != null)
                    return GanttModel.Project;
                return m_Project;
            }
            set
            {
                m_Project = value;
            }
        }

        protected TaskItemCollection m_Tasks;

        [DataMember]
        public TaskItemCollection Tasks
        {
            get
            {
                if (GanttModel != null)
                    return GanttModel.Tasks;
                return m_Tasks;
            }
            set
            {
                m_Tasks = value;
            }
        }

        public bool ShouldSerializeTasks()
        {
            // Goes through the Tasks getter, so with a model attached it checks the model's tasks.
            // For example, m_SerializeData true and zero tasks gives false, so the element is
            // omitted.
            return m_SerializeData ? !(Tasks).IsNullOrEmpty() : false;
        }

        protected GroupItemCollection m_Groups;

        [DataMember]
        public GroupItemCollection Groups
        {
            get
            {
                if (GanttModel != null)
                    return GanttModel.Groups;
                return m_Groups;
            }
            set
            {
                m_Groups = value;
            }
        }

        public bool ShouldSerializeGroups()
        {
            return m_SerializeData ? !(Groups).IsNullOrEmpty() : false;
        }

        protected ResourceItemCollection m_Resources;

        [DataMember]
        public ResourceItemCollection Resources
        {
            get
            {
                if (GanttModel != null)
                    return GanttModel.Resources;
                return m_Resources;
            }
            set
            {
                m_Resources = value;
            }
        }

        public bool ShouldSerializeResources()
        {
            return m_SerializeData ? !(Resources).IsNullOrEmpty() : false;
        }

        protected Calendars.CalendarCollection m_CalendarList;

        [DataMember]
        public Calendars.CalendarCollection CalendarList
        {
            get
            {
                if (GanttModel != null)
                    return GanttModel.CalendarList;
                return m_CalendarList;
            }
            set
            {
                m_CalendarList = value;
            }
        }

        public bool ShouldSerializeCalendarList()
        {
            return m_SerializeData ? !(CalendarList).IsNullOrEmpty() : false;
        }

        /// <summary>
        ///     Fixes the <see cref="CalendarList" /> calendars that to resource
        ///     calendars. This is necessary because, when serializing and deserializing
        ///     in Silverlight, calendars of type <see cref="Calendars.ResourceCalendar" />
        ///     are serialized as <see cref="IS.Gantt.Calendars.Calendar" />. The extra
        ///     properties Calendar.ResourceItemKey and Calendar.EffortDriven are not
        ///     preserved in Silverlight.
        /// </summary>
        private void FixCalendarList()
        {
            // Rebuilds only when at least one calendar is flagged as a resource calendar but is
            // not a ResourceCalendar instance. Example: [Standard, R1 flagged but plain Calendar]
            // becomes [Standard, new ResourceCalendar filled from R1]. It works on the held field,
            // not on the model's list.
            if (!m_CalendarList.IsNullOrEmpty() &&
                m_CalendarList.Any(cal => cal.IsResourceCalendar && !(cal is Calendars.ResourceCalendar)))
            {
                var newCalendarList = new Calendars.CalendarCollection();

                foreach (var cal in m_CalendarList)
                {
                    if (cal.IsResourceCalendar)
                    {
                        var resourceCalendar = new Calendars.ResourceCalendar();
                        // The check at 182 looks only at the flag, so during a rebuild every
                        // flagged calendar is copied, including ones that already are
                        // ResourceCalendar.
                        cal.CopyTo(resourceCalendar);
                        newCalendarList.Add(resourceCalendar);
                    }
                    else
                    {
                        newCalendarList.Add(cal);
                    }
                }

                // The old collection object is emptied before the field is repointed, so any other
                // reference to it sees an empty list.
                m_CalendarList.Clear();
                m_CalendarList = newCalendarList;
            }
        }

        protected SkillItemCollection m_Skills;

        [DataMember]
        public SkillItemCollection Skills
        {
            get
            {
                if (GanttModel != null)
                    return GanttModel.Skills;
                return m_Skills;
            }
            set
            {
                m_Skills = value;
            }
        }

        public bool ShouldSerializeSkills()
        {
            return m_SerializeData ? !(Skills).IsNullOrEmpty() : false;
        }

        protected FormatStyleProvider m_FormatStyleTemplates;

        [XmlIgnore]
        public FormatStyleProvider FormatStyleTemplates
        {
            get
            {
                if (GanttModel != null)
                    return GanttModel.FormatStyleTemplates;
                return m_FormatStyleTemplates;
            }
            set
            {
                m_FormatStyleTemplates = value;
            }
        }

        [XmlArray("FormatStyleTemplates")]
        [XmlArrayItem("FormatStyle")]
        [DataMember]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FormatStyleBase[] FormatStyleTemplatesXml
        {
            get
            {
                if (FormatStyleTemplates == null)
                    return null;
                // Flattens the provider into an array so XmlSerializer can write it as a plain
                // element list.
                return FormatStyleTemplates.ToArray();
            }
            set
            {
                // Each set discards earlier templates and builds a fresh provider. It writes the
                // field even when a model is attached, and in that case the getter keeps returning
                // the model's templates.
                m_FormatStyleTemplates = new FormatStyleProvider(null, true);

                value.ForEach(t => { m_FormatStyleTemplates.Add(t); });
            }
        }

        /// <summary>
        ///     True if the format style templates should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeFormatStyleTemplatesXml()
        {
            // Unlike the other ShouldSerialize methods, this ignores m_SerializeData; with a model
            // attached it checks the model's templates.
            return !FormatStyleTemplates.IsNullOrEmpty();

        }

        protected ProjectBaselineCollection m_ProjectBaselines;

        /// <summary>
        /// Gets the list of known project baselines.
        /// </summary>
        /// <value>The project baselines.</value>
        [XmlIgnore]
        public ProjectBaselineCollection ProjectBaselines
        {
            get
            {
                if (GanttModel != null)
                    return GanttModel.ProjectBaselines;
                // When detached this returns null even if m_ProjectBaselines holds loaded
                // baselines; FinalizeDifferentialLoad reads that field directly.
                return null;
            }
            set
            {
                if (GanttModel != null)
                    GanttModel.ProjectBaselines = value;
                else
                {
                    m_ProjectBaselines = value;
                }
            }
        }

        /// <summary>
        /// Serializable collection of known project baselines.
        /// </summary>
        /// <value>The project baselines.</value>
        [DataMember]
        [XmlArray("ProjectBaselines")]
        [XmlArrayItem("ProjectBaseline")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ProjectBaseline[] ProjectBaselinesXml
        {
            get
            {
                if (GanttModel != null && GanttModel.ProjectBaselines != null)
                {
                    // Only an attached model supplies baselines for writing; a detached adapter
                    // yields null here.
                    return GanttModel.ProjectBaselines.ToArray();
                }

                return null;

            }
            set
            {
                // A null or empty array changes nothing. Otherwise items are appended, so
                // baselines already in the model are kept alongside the new ones.
                if (!value.IsNullOrEmpty())
                {
                    if (GanttModel != null)
                    {
                        GanttModel.ProjectBaselines.AddRange(value);
                    }
                    else
                    {
                        if(m_ProjectBaselines == null)
                        {
                            // Created lazily on the first non-empty set, with no model context, so
                            // later sets append to the same collection.
                            m_ProjectBaselines = new ProjectBaselineCollection(null, true);
                        }

                        m_ProjectBaselines.AddRange(value);
                    }
                }

            }
        }

        /// <summary>
        /// True if the project baselines should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeProjectBaselinesXml()
        {
            // Requires an attached model, so a detached adapter never writes baselines even if
            // m_ProjectBaselines is filled.
            return m_SerializeData && GanttModel != null && !(GanttModel.ProjectBaselines).IsNullOrEmpty();
        }



        /// <summary>
        ///     Called after the Project is differentially loaded from IS Task List
        ///     into a Gantt Project. This assures that setting modified throws off the
        ///     correct triggers for assigning uniques.
        /// </summary>
        public void FinalizeDifferentialLoad(Controller.ModelClass model)
        {
            // Step order: repair calendars, attach the model, suspend layout, set an undo point,
            // clear tasks and groups, then merge everything else by key. Resources, calendars,
            // skills, baselines and styles already in the model are kept.
            if (model == null)
            {
                throw new Exception("Model must not be null");
            }

            // Runs before merging so that resource calendars added at 415 already have the proper
            // type.
            FixCalendarList();
            GanttModel = model;
            GanttModel.Controller.SuspensionController.SuspendItemLayout(); // suspend processing for applying loaded data
            // The undo point is taken before tasks and groups are cleared, so the whole load can
            // be undone in one step.
            GanttModel.HistorySetUndoPoint();
            //must clear these to in case we are applying to multiple GanttControls
            GanttModel.Tasks.Clear();
            GanttModel.Groups.Clear();
            // Everything in this block runs with layout suspended. The finally block restores
            // defaults and resumes layout even on an exception or on the early return at 460.
            try
            {
                //assure its unique so we can undo without weirdness
                m_Project.Key = Guid.NewGuid().ToString();

                //do not add styles etc to the project that already exist (by Key)
                m_Project.FinalizeDeSerializationBeforeLoad(GanttModel);
                // The project settings are replaced wholesale after their key has been renewed.
                GanttModel.Project = m_Project;
                // Each merge loop skips items whose key the model already has, so the model's
                // version wins. Example: the model has style A; loading A and B adds only B.
                if (!m_FormatStyleTemplates.IsNullOrEmpty())
                {
                    foreach (var style in m_FormatStyleTemplates)
                    {
                        if (!GanttModel.FormatStyleTemplates.ContainsKey(style.Key))
                        {
                            GanttModel.FormatStyleTemplates.Add(style);
                        }
                    }
                }

                if (!m_ProjectBaselines.IsNullOrEmpty())
                {
                    foreach (var baseline in m_ProjectBaselines)
                    {
                        if (!GanttModel.ProjectBaselines.ContainsKey(baseline.Key))
                        {
                            GanttModel.ProjectBaselines.Add(baseline);
                        }
                    }
                }

                if (!m_Skills.IsNullOrEmpty())
                {
                    foreach (var style in m_Skills)
                    {
                        if (!GanttModel.Skills.ContainsKey(style.Key))
                        {
                            GanttModel.Skills.Add(style);
                        }
                    }
                }

                if (!m_CalendarList.IsNullOrEmpty())
                {
                    foreach (Calendars.Calendar cal in m_CalendarList)
                    {
                        if (!GanttModel.CalendarList.ContainsKey(cal.Key))
                        {
                            GanttModel.CalendarList.Add(cal);
                        }
                    }
                }

                if (!m_Resources.IsNullOrEmpty())
                {
                    foreach (var resource in m_Resources)
                    {
                        if (!GanttModel.Resources.ContainsKey(resource.Key))
                        {
                            GanttModel.Resources.Add(resource);
                        }
                    }
                }

                if (!m_Groups.IsNullOrEmpty())
                {
                    foreach (var group in m_Groups)
                    {
                        // Each group gets a new GUID key, and child groups and tasks pointing at
                        // the old key are redirected. Example: group key g1 with child group G2
                        // and task T both parented to g1; after re-keying to X, both parents read
                        // X.
                        var oldKey = group.Key;
                        var newKey = Guid.NewGuid().ToString();
                        m_Groups.ChangeItemKey(group, newKey);

                        foreach (var group1 in m_Groups)
                        {
                            // The group just re-keyed is excluded by its new key, so it is never
                            // made its own parent.
                            if (group1.Key != newKey && group1.ParentItemKey == oldKey)
                                group1.ParentItemKey = newKey;
                        }
                        // Groups can be loaded without tasks, so the task pass is skipped when no
                        // task collection was deserialized.
                        if (m_Tasks != null)
                        foreach (var task in m_Tasks)
                        {
                            if (task.ParentItemKey == oldKey)
                                task.ParentItemKey = newKey;
                        }
                    }

                    foreach (var group in m_Groups)
                    {
                        group.Selected = true;
                        // Groups enter the model only after every key and parent link has been
                        // rewritten, so the model indexes them by their new keys.
                        GanttModel.Groups.Add(group);
                    }
                    m_Groups.FixConsistency();
                }

                // Returning here still runs the finally block, so defaults, the modified flag and
                // layout resumption still happen.
                if (m_Tasks.IsNullOrEmpty())
                    return;

                foreach (var task in m_Tasks)
                {
                    var oldKey = task.Key;
                    var newKey = Guid.NewGuid().ToString();
                    // Tasks are re-keyed one at a time. A dependency on a task processed later is
                    // fixed when that task's turn comes, so after the loop every in-set link uses
                    // new keys.
                    m_Tasks.ChangeItemKey(task, newKey);

                    //update dependency references to this task from other task dependencies
                    foreach (var t in m_Tasks)
                    {
                        var dependency = t.FindDependency(oldKey);
                        if (dependency != null)
                        {
                            // Both the task's dependency index and the dependency's own
                            // PredecessorKey are updated, keeping the two in step.
                            t.UpdateDependencyTaskKey(dependency, newKey);
                            dependency.PredecessorKey = newKey;
                        }
                    }

                    foreach (var workItem in task.Works)
                    {
                        // Work items get new keys through the task's m_Works field as well, so
                        // they do not share keys with items already loaded elsewhere.
                        task.m_Works.ChangeItemKey(workItem, Guid.NewGuid().ToString());
                    }
                }

                // Tasks are added only after every key and dependency has been rewritten.
                foreach (var task in m_Tasks)
                {
                    task.Selected = true;
                    GanttModel.Tasks.Add(task);
                }

                //any dependencies going outside of the spliced in Chunk need to be removed
                m_Tasks.ForEach(task =>
                                {
                                    // The model's tasks were cleared at the start, so only
                                    // predecessors inside the loaded set survive. Links with empty
                                    // keys or keys from elsewhere are dropped. ToList materializes
                                    // the matches first, so removing from DependenciesXml does not
                                    // alter the sequence being enumerated.
                                    task.Dependencies
                                        .Where(
                                            d =>
                                            d.PredecessorKey.IsNullOrEmpty() ||
                                            !GanttModel.Tasks.ContainsKey(d.PredecessorKey))
                                        .ToList()
                                        .ForEach(d =>
                                                 {
                                                     // No predecessor task can be found for such a key, so
                                                     // the relation is removed from the task's own list.
                                                     task.DependenciesXml.Remove(d);
                                                 });
                                });

                m_Tasks.FixConsistency();
            }
            catch (Exception err)
            {
                // The exception reaches the caller only after the finally block has run.
                throw err;
            }
            finally
            {
                // Default calendars and format styles are ensured after merging, whatever the
                // loaded data contained.
                GanttModel.CalendarList.AddDefaultCalendar();
                GanttModel.FormatStyleTemplates.AddDefaultFormatStyles();

                // The preparation step runs again only when the project still has no model
                // context, for example when the try block failed before reaching it.
                if (m_Project.ModelContext == null)
                {
                    m_Project.FinalizeDeSerializationBeforeLoad(GanttModel);
                }
                GanttModel.SetTaskDatesToGranularity(); // Sets the Task dates and duration according to selected granularity
                m_Project.FinalizeDeSerializationAfterLoad(GanttModel.GanttControl); // must be done last to ensure views get update after load

                // Marks the merged data as an unsaved change. FinalizeDeserialization instead
                // clears history and leaves nothing to undo.
                GanttModel.SetModified();
                // Pairs with the suspension at 363 and runs on every exit path.
                GanttModel.Controller.SuspensionController.ResumeItemLayout(false);
            }
        }


        /// <summary>
        ///     Called after this object has been deserialized from disk or received from a remote source,
        ///     this sets up the GanttModel values & sets model as not dirty
        /// </summary>
        public void FinalizeDeserialization(Controller.ModelClass model)
        {
            if (model == null)
            {
                throw new Exception("Model must not be null");
            }

            // Attached before anything else so the suspension and clearing below act on this
            // model.
            GanttModel = model;
            GanttModel.Controller.SuspensionController.SuspendItemLayout(); // suspend processing for applying loaded data
            try
            {
                //must clear these to in case we are applying to multiple GanttControls
                GanttModel.Tasks.Clear();
                // A full replace: every model collection is emptied, unlike the differential load,
                // which keeps existing resources, calendars, skills, baselines and styles.
                GanttModel.Groups.Clear();
                GanttModel.Resources.Clear();
                GanttModel.CalendarList.Clear();
                GanttModel.Skills.Clear();
                GanttModel.ProjectBaselines.Clear();
                GanttModel.FormatStyleTemplates.Clear();

                // The settings are prepared against the model before being assigned to it, the
                // same order the differential load uses.
                m_Project.FinalizeDeSerializationBeforeLoad(GanttModel);
                GanttModel.Project = m_Project;
                //detach on clear/add
                GanttModel.FormatStyleTemplates.ModelContext = null;
                GanttModel.ProjectBaselines.ModelContext = null;
                GanttModel.CalendarList.ModelContext = null;
                GanttModel.Skills.ModelContext = null;
                GanttModel.Tasks.ModelContext = null;
                GanttModel.Groups.ModelContext = null;
                GanttModel.Resources.ModelContext = null;

                // Runs after the model's calendars are cleared and before the AddRange at 573, so
                // converted resource calendars are what the model receives.
                FixCalendarList();

                // Items are added with their stored keys and without duplicate checks, since the
                // target collections were just emptied.
                GanttModel.FormatStyleTemplates.AddRange(m_FormatStyleTemplates);

                GanttModel.ProjectBaselines.AddRange(m_ProjectBaselines);
                GanttModel.CalendarList.AddRange(m_CalendarList);

                GanttModel.Skills.AddRange(m_Skills);

                // Tasks and groups keep their original keys here, so stored parent links and
                // dependencies stay valid without rewriting.
                GanttModel.Tasks.AddRange(m_Tasks);

                GanttModel.Groups.AddRange(m_Groups);

                GanttModel.Resources.AddRange(m_Resources);
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                GanttModel.CalendarList.AddDefaultCalendar();
                GanttModel.FormatStyleTemplates.AddDefaultFormatStyles();

                // Reads GanttModel.Project, which holds m_Project once 558 has run. If the try
                // failed earlier, it holds the model's previous settings.
                if (GanttModel.Project.ModelContext == null)
                {
                    GanttModel.Project.FinalizeDeSerializationBeforeLoad(GanttModel);
                }

                GanttModel.Project.FinalizeDeSerializationAfterLoad(GanttModel.GanttControl);
                // Clears the undo history so the freshly loaded state cannot be undone back to the
                // cleared or previous model.
                GanttModel.HistoryClear();
                GanttModel.Controller.SuspensionController.ResumeItemLayout(false); // assure that data is applied and finalize has been occurred
            }
        }
    }
}
