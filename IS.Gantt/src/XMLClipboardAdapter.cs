/*
 * Gathers copies of chosen Gantt items from a source model context into its own collections, along
 * with the format styles, skills, calendars and resources they reference, and turns them into XML
 * and back for a clipboard. Copying runs through AddGanttItem, whose helpers skip keys already
 * gathered, so shared items are cloned once. GetXML and SetXML do the round trip.
 * PasteClipboardData then moves the contents into a GanttControl in a fixed order: styles, skills,
 * calendars, groups, resources, tasks. Groups and tasks get fresh Guid keys on the way.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Calendars;
using IS.Gantt.Extensions;
using System.ComponentModel;

namespace IS.Gantt
{
    [System.Xml.Serialization.XmlType("IS.Gantt.Clipboard"), Serializable, TypeConverter(typeof(ExpandableObjectConverter))]
    public class XMLClipboardAdapter : GanttModelContextBase
    {
        protected GanttControl.ViewModes m_ViewMode;
        /// <summary>
        /// The setter trims the value, and a null value stays null. The property is XmlIgnore, so
        /// it does not survive GetXML and SetXML and must be set on the adapter that pastes.
        /// Example: " Copy of " is stored as "Copy of", and a pasted task "Design" whose original
        /// key exists in the target becomes "Copy of Design".
        /// </summary>
        protected string m_CopyOfPrefixString = "";
        [System.Xml.Serialization.XmlIgnore]
        public string CopyOfPrefixString
        {
            get { return m_CopyOfPrefixString; }
            set
            {
                if (value != null)
                    value = value.Trim();

                m_CopyOfPrefixString = value;
            }
        }
        
        public string SourceProjectKey
        {
            get;
            set;
        }

        public string SourceProjectText
        {
            get;
            set;
        }

      
        /// <summary>
        /// Applied to the target control at the start of PasteClipboardData, before anything is
        /// added, and used there to decide what is selected at the end.
        /// </summary>
        public GanttControl.ViewModes ViewMode
        {
            get { return m_ViewMode; }
            set { m_ViewMode = value; }
            
        }
        
        /// <summary>
        /// These four overrides return false, so WbsNumberingMode, Project, ControllerStatus and
        /// EnableCriticalPath are left out of the clipboard XML.
        /// </summary>
        public override bool ShouldSerializeWbsNumberingMode()
        {
            return false;
        }

        public override bool ShouldSerializeProject()
        {
            return false;
        }

        public override bool ShouldSerializeControllerStatus()
        {
            return false;
        }

        public  override bool ShouldSerializeEnableCriticalPath()
        {
            return false;
        }

        /// <summary>
        /// XML deserialization needs a parameterless constructor. The status starts as "Loading",
        /// and Clear later sets it to "Closing".
        /// </summary>
        public XMLClipboardAdapter() : base()
        {
            m_ControllerStatus = "Loading";
        }
            
        /// <summary>
        /// Records the diagram type, view mode, granularity and source project, and starts each
        /// item collection empty and tied to this adapter so the Add helpers can fill them from
        /// ModelContext. PasteClipboardData compares the saved Granularity with the target's.
        /// </summary>
        public XMLClipboardAdapter(IGanttModelContext ModelContext, GanttControl.DiagramTypes diagramType, GanttControl.ViewModes viewMode)
            : base(ModelContext)
        {
            m_DiagramType = diagramType;
            m_ViewMode = viewMode;
            m_Granularity = ModelContext.Granularity;

            SourceProjectKey = ModelContext.Project.Key;
            SourceProjectText = ModelContext.Project.Text;

            m_Tasks = new TaskItemCollection(this, false);
            m_Groups = new GroupItemCollection(this, false);
            m_Resources = new ResourceItemCollection(this, false);
            m_Skills = new SkillItemCollection(this, false);
            m_CalendarList = new CalendarCollection(this, false);
            m_FormatStyleTemplates = new FormatStyleProvider(this, false);

        }
        /// <summary>
        /// Clones a template style from the source context once per key. Empty keys, keys already
        /// gathered and keys the source does not know are skipped.
        /// </summary>
        private void AddFormatStyle(string Key)
        {
            if (!string.IsNullOrEmpty(Key) && !m_FormatStyleTemplates.ContainsKey(Key))
            {
                var style = ModelContext.FormatStyleTemplates.FindItemByKey(Key);
                if (style != null)
                    m_FormatStyleTemplates.Add(style.Clone(this) as FormatStyleBase);
            }
        }

        private void AddSkill(string Key)
        {
            if (!string.IsNullOrEmpty(Key) && !m_Skills.ContainsKey(Key))
            {
                var skill = ModelContext.Skills.FindItemByKey(Key);
                if (skill != null)
                    m_Skills.Add(skill.Clone(this) as SkillItem);
            }
        }


        /// <summary>
        /// Follows InheritedCalendarKey recursively, so a copied calendar brings its base calendars
        /// with it. The calendar is added before recursing, so the ContainsKey check stops a chain
        /// that loops back to a calendar already gathered. A calendar keyed with Guid.Empty's
        /// string form is neither copied nor followed.
        /// </summary>
        private void AddCalendar(string Key)
        {
            if (string.IsNullOrEmpty(Key) || m_CalendarList.ContainsKey(Key))
                return;

            var cal = ModelContext.CalendarList.FindItemByKey(Key);
            
            if (cal != null && cal.Key != Guid.Empty.ToString())
            {
                m_CalendarList.Add((Calendar)cal.Clone(this));
                if (cal.InheritedCalendarKey != null && cal.InheritedCalendarKey != Guid.Empty.ToString())
                {
                    AddCalendar(cal.InheritedCalendarKey);
                }
            }
        }


        /// <summary>
        /// Brings along the resource's template format style, its calendar and each of its skills.
        /// AddTask also reaches this method for every resource a task is assigned to.
        /// </summary>
        private void AddResource(string Key)
        {
            if(string.IsNullOrEmpty(Key) || m_Resources.ContainsKey(Key))
                return;

            var resource = ModelContext.Resources.FindItemByKey(Key);
            if (resource != null)
            {
                if (resource.FormatStyleWrapper.IsTemplate)
                {
                    AddFormatStyle(resource.FormatStyleWrapper.Key);
                }

                m_Resources.Add(resource.Clone(this) as ResourceItem);

                AddCalendar(resource.CalendarKey);

                resource.SkillKeys.ForEach(key =>
                {
                    AddSkill(key);
                });
                
            }
        }

        /// <summary>
        /// Copies only the group and its template style. Its child tasks and resources arrive only
        /// if they were chosen as well.
        /// </summary>
        private void AddGroup(string Key)
        {
            if (string.IsNullOrEmpty(Key) || m_Groups.ContainsKey(Key))
                return;

            var group = ModelContext.Groups.FindItemByKey(Key);

            if (group != null)
            {
                if (group.FormatStyleWrapper.IsTemplate)
                {
                    AddFormatStyle(group.FormatStyleWrapper.Key);
                }

                m_Groups.Add(group.Clone(this) as GroupItem);
            }
        }


        /// <summary>
        /// The clone is added before its style, resources and calendar are gathered. Resources come
        /// through each relation whose Resource resolves. The task's parent group is not gathered
        /// here.
        /// </summary>
        private void AddTask(string Key)
        {
            if (string.IsNullOrEmpty(Key) || m_Tasks.ContainsKey(Key))
                return;

            var task = ModelContext.Tasks.FindItemByKey(Key);

            if (task == null) return;
            
            // Clone task to copy collection
            m_Tasks.Add(task.Clone(this) as TaskItem);

            if (task.FormatStyleWrapper.IsTemplate)
            {
                AddFormatStyle(task.FormatStyleWrapper.Key);
            }

            foreach (ResourceRelation rel in task.Resources)
            {
                if (rel.Resource != null)
                {
                    AddResource(rel.Resource.Key);
                }
            }

            if (task.CalendarKey != null)
            {
                AddCalendar(task.CalendarKey);
            }

        }


        public void AddGanttItem(GanttItem item)
        {
            switch (item.ItemType)
            {
                case GanttItemType.TaskItem:
                    var task = item as TaskItem;
                    // A task that is part of a split is replaced by its split root, and the root
                    // and each split child are copied, so the split is pasted whole. Example:
                    // picking one part of a split whose root has two children copies the root and
                    // both children. If SplitRootItem does not resolve, only the picked task is
                    // copied. Item types other than task, group and resource are ignored.
                    if (!task.SplitRootItemKey.IsNullOrEmpty() && task.SplitRootItem != null)
                    {
                        task = task.SplitRootItem;
                        AddTask(task.Key);

                        if (task.SplitChildrenCount > 0)
                        {
                            task.SplitChildren.OfType<TaskItem>().ForEach(t => AddTask(t.Key));
                        }
                    }
                    else
                    {
                        AddTask(task.Key);
                    }
                    break;
                case GanttItemType.GroupItem:
                    AddGroup(item.Key);
                    break;
                case GanttItemType.ResourceItem:
                    AddResource(item.Key);
                    break;
            }
        }

        public void AddGanttItemCollection(IEnumerable<GanttItem> coll)
        {
            coll.ForEach(item =>
            {
                AddGanttItem(item);
            });
        }

        /// <summary>
        /// Pastes the clipboard data.
        /// </summary>
        public void PasteClipboardData(GanttControl ganttControl)
        {

            // Layout is suspended and all selection cleared so that only pasted items end up
            // selected. The finally block resumes layout even if a step throws.
            ganttControl.SuspendItemLayout();
            ganttControl.SelectNone(true);

            GanttItem LastAddedItem = null;

            ganttControl.ViewMode = ViewMode;
            // Collects the keys of resources actually added to the target, not ones it already
            // had. The view-filter check at the end reads them.
            List<string> copiedResourceKeys = new List<string>();
            try
            {
                // format styles
                if (!m_FormatStyleTemplates.IsNullOrEmpty())
                {
                    // ToList takes a snapshot because styles are removed inside the loop. A style
                    // the target accepts through AddIfNotExist is taken out of this adapter, so
                    // CleanUpAndDisposeItems then covers only the styles left behind. Skills,
                    // calendars and resources follow the same pattern.
                    m_FormatStyleTemplates.ToList().ForEach(style =>
                    {
                        if (ganttControl.Model.FormatStyleTemplates.AddIfNotExist(style))
                        {
                            // make sure to take ajustable copy!
                            m_FormatStyleTemplates.Remove(style);
                        }
                    });
                    m_FormatStyleTemplates.CleanUpAndDisposeItems = true;
                }


                // skills
                if (!m_Skills.IsNullOrEmpty())
                {
                    m_Skills.ToList().ForEach(skill =>
                    {
                        if (ganttControl.Skills.AddIfNotExist(skill))
                        {
                            // make sure to take ajustable copy!
                            m_Skills.Remove(skill);
                        }
                    });
                    m_Skills.CleanUpAndDisposeItems = true;
                }

                //Calendars
                if (!m_CalendarList.IsNullOrEmpty())
                {
                    m_CalendarList.ToList().ForEach(calendar =>
                    {
                        if (ganttControl.CalendarList.AddIfNotExist(calendar))
                        {
                            // make sure to take ajustable copy!
                            m_CalendarList.Remove(calendar);
                        }
                    });
                    m_CalendarList.CleanUpAndDisposeItems = true;
                }


                // Copy groups first to enable tasks/resources to be copied under them
                if (!m_Groups.IsNullOrEmpty())
                {
                    // The first pass gives every group a fresh Guid key. It then repoints the
                    // ParentItemKey of clipboard groups, tasks and resources that named the old
                    // key. Groups are added to the control only in the second pass, once all keys
                    // are final. The prefix applies when the target already holds the original
                    // key, as when pasting into the project copied from.
                    m_Groups.ForEach(group =>
                    {
                        string OldKey = group.Key;
                        string NewKey = Guid.NewGuid().ToString();

                        if (!string.IsNullOrEmpty(m_CopyOfPrefixString))
                        {
                            if (ganttControl.Groups.ContainsKey(group.Key))
                            {
                                group.Text = m_CopyOfPrefixString + " " + group.Text;
                            }
                        }

                        m_Groups.ChangeItemKey(group, NewKey);

                        // children were already serialized with old keys!
                        m_Groups.Where(g => g.Key != NewKey && g.ParentItemKey == OldKey).ForEach(g =>
                        {
                            g.ParentItemKey = NewKey;
                        });

                        m_Tasks.Where(t => t.ParentItemKey == OldKey).ForEach(t =>
                        {
                            t.ParentItemKey = NewKey;
                        });

                        m_Resources.Where(t => t.ParentItemKey == OldKey).ForEach(t =>
                        {
                            t.ParentItemKey = NewKey;
                        });


                    });

                    m_Groups.ForEach(group =>
                    {
                        group.Selected = true;
                        ganttControl.Groups.Add(group);
                        LastAddedItem = group;
                    });
                    m_Groups.FixConsistency();
                }


                // Copy resources first to be able to copy them for tasks
                if (!m_Resources.IsNullOrEmpty())
                {
                    // Resources keep their original keys, so task resource relations still match
                    // by key. A resource the target already has is not added again, and relations
                    // then point to the existing one.
                    m_Resources.ToList().ForEach(resource =>
                    {
                        if (ganttControl.Resources.AddIfNotExist(resource))
                        {
                            // make sure to take ajustable copy!
                            copiedResourceKeys.Add(resource.Key);
                            m_Resources.Remove(resource);
                        }
                    });
                    m_Resources.CleanUpAndDisposeItems = true;
                }

                if (!m_Tasks.IsNullOrEmpty())
                {

                    // Each task gets a fresh Guid key, and every other clipboard task that depends
                    // on it is repointed to the new key. Its works get fresh keys too. Example: if
                    // A and its successor B are copied together, rekeying A to K changes B's
                    // dependency from A's old key to K, so the link survives the paste.
                    m_Tasks.ForEach(task =>
                    {
                        string OldKey = task.Key;
                        string NewKey = Guid.NewGuid().ToString();

                        if (!string.IsNullOrEmpty(m_CopyOfPrefixString))
                        {
                            if (ganttControl.Tasks.ContainsKey(task.Key))
                            {
                                task.Text = m_CopyOfPrefixString + " " + task.Text;
                            }
                        }

                        m_Tasks.ChangeItemKey(task, NewKey);

                        // now change all dependency relations to fixed item
                        m_Tasks.Where(t => t.Key != NewKey).ForEach(t =>
                        {
                            var rel = t.FindDependency(OldKey);
                            if (rel != null)
                            {
                                t.UpdateDependencyTaskKey(rel, NewKey);
                                rel.PredecessorKey = NewKey;
                            }
                        });

                        task.Works.ForEach(work =>
                        {
                            task.m_Works.ChangeItemKey(work, Guid.NewGuid().ToString());
                        });

                    });

                    // In a resource plan, a pasted task goes under the resource of its first
                    // relation. If the target lacks that resource, the item on the task's row is
                    // tried, then the first resource. The task is attached only if the chosen item
                    // is a resource.
                    m_Tasks.ForEach(task =>
                    {
                        task.Selected = true;
                        ganttControl.Tasks.Add(task);
                        LastAddedItem = task;

                        if (ganttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
                        {
                            if (task.Resources.Any())
                            {
                                var firstRR = task.Resources.First();
                                var key = firstRR.ResourceKey;
                                GanttItem item = ganttControl.Resources.FindItemByKey(key);
                                if (item == null)
                                    item = ganttControl.ItemByRowIndex(task.RowIndex);
                                if (item == null && ganttControl.Resources.Count > 0)
                                {
                                    item = ganttControl.Resources[0];
                                }

                                // put the task to the first resource found in the resource collection
                                if (item != null && item.ItemType == GanttItemType.ResourceItem)
                                    (item as ResourceItem).AddChild(task);
                            }
                        }

                    });

                    // now remove all dependency relations that do not exist in tasks
                    m_Tasks.ForEach(task =>
                    {
                        // A dependency is kept only if its predecessor key exists in the target. A
                        // predecessor that was left behind is kept when pasting into the project
                        // copied from, where its old key still exists, and removed when pasting
                        // into another project.
                        task.Dependencies.Where(d => d.PredecessorKey.IsNullOrEmpty() || !ganttControl.Tasks.ContainsKey(d.PredecessorKey)).ToList().ForEach(d =>
                        {
                            task.RemoveDependency(d.PredecessorKey);
                        });
                    });
                }
        

                // In Tasks view, the last group or task added is selected, which is null when
                // nothing was pasted. In Resources view with the AssignedResources filter, the
                // filter switches to AllResources once any newly added resource has assigned
                // tasks; the inner break only leaves the loop.
                switch (ganttControl.ViewMode)
                {
                    case GanttControl.ViewModes.Tasks:
                        ganttControl.SelectItem(LastAddedItem, true);
                        break;

                    case GanttControl.ViewModes.Resources:
                        if (ganttControl.GanttSettings.ResourceViewFilter != GanttControl.ResourceViewFilters.AssignedResources)
                            break;

                     // select filter...
                        foreach (var key in copiedResourceKeys)
                        {
                            var res = ganttControl.Resources.FindItemByKey(key);
                            if (res != null && res.AssignedTasks.Any())
                            {
                                ganttControl.GanttSettings.ResourceViewFilter = GanttControl.ResourceViewFilters.AllResources;
                                break;
                            }
                        }

                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs whether or not the paste succeeded. It finishes deserialization in the
                // target model, converts task dates when this clipboard's granularity differs from
                // the target's, fixes business logic, recalculates tasks and resumes the layout.
                ganttControl.Model.FinalizeDeSerialization();

                // lets check if we need to convert dates to another granularity input!
                if (ganttControl.Model.Granularity != this.Granularity)
                {
                    // use SetTaskDatesToGranularity to update DateRangeCollectionItems
                    ganttControl.Model.SetTaskDatesToGranularity();
                }

                // just in case, lets fix anyway bussiness logic
                ganttControl.Model.FixBusinessLogic(true);

                ganttControl.RecalculateTasks();
                ganttControl.ResumeItemLayout(true);
            }


        }

        /// <summary>
        /// Gets the XML.
        /// </summary>
        public string GetXML()
        {
            // SetXML is the reverse of this method and yields a new adapter ready for
            // PasteClipboardData.
            return XmlObjectHelpers.ToXmlString(this);
        }

        /// <summary>
        /// Sets the XML.
        /// </summary>
        public static XMLClipboardAdapter SetXML(string xml)
        {
            return XmlObjectHelpers.FromXmlString<XMLClipboardAdapter>(xml);
        }

        /// <summary>
        /// Performs the default clear operation on known items (tasks, groups, resources etc)
        /// </summary>
        public override void Clear()
        {
            // Sets the status before clearing and checks each collection for null first.
            // CleanupManagedResources calls this before the base cleanup.
            SetControllerStatus("Closing");

            if (m_Tasks != null)
            {
                m_Tasks.Clear();
            }

            if (m_Groups != null)
            {
                m_Groups.Clear();
            }

            if (m_Resources != null)
            {
                m_Resources.Clear();
            }

            if (m_Skills != null)
            {
                m_Skills.Clear();
            }

            if (m_CalendarList != null)
            {
                m_CalendarList.Clear();
            }

            if (m_FormatStyleTemplates != null)
            {
                m_FormatStyleTemplates.Clear();
            }
        }


        protected override void CleanupManagedResources()
        {
            Clear();
            base.CleanupManagedResources();
        }

    }
}
