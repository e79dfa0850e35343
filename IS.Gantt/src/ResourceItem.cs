/*
 * Models a schedulable resource in the Gantt model: contact and cost data, a resource calendar
 * referenced by key, a set of skill keys and a tree of allocations that link it to tasks. Start
 * and end dates, child counts and overlap queries are all read from the ResourceAllocationTree
 * field, so the date setters ignore their values. AddChild attaches a task; in a resource plan it
 * also moves the task under this row and copies the calendar key. RemoveChild detaches a task, and
 * UpdateChild rebuilds its allocation when OnNext receives a modification message for that task
 * key. Calendar, task and skill lookups need the model context to be set, and most setters raise
 * Modified and a property-change notification only when the value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Windows.Forms;
using IS.Foundation;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Xml.Serialization;
using IS.Gantt.Calendars;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.ComponentModel;
using IS.Gantt.Extensions;
using System.Xml.Schema;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IS.Gantt
{
   /// <summary>
   /// Represents the data of a GanttChart's ResourceItem
   /// </summary>
   [Serializable]
   [XmlInclude(typeof(GroupItem))]
   [TypeConverter(typeof(ExpandableObjectConverter))]
   [DataContract]
   [JsonObject(MemberSerialization.OptIn)]

   public class ResourceItem : GanttItem, IExpandableItem, IActiveGanttLinkTarget, IDateRange, IComparer<IDateRange>, ISerializable
   {

      /// <summary>
      /// Indicates, that one or more DataRules with RuleAction 'Report Error' are not met.
      /// </summary>
      [XmlIgnore]
      public bool HasRuleErrors;

      #region Fields
      /// <summary>
      /// Serialized by data contract under "ResourceType", and by Json.NET as the enum member name
      /// rather than its numeric value.
      /// </summary>
      [DataMember(Name = "ResourceType")]
      [JsonConverter(typeof(StringEnumConverter))]
      protected ResourceTypes m_ResourceType;
      /// <summary>
      /// Has no default value, so Role stays null until it is assigned.
      /// </summary>
      private string m_Role;
      /// <summary>
      /// Email and Phone start as empty strings, matching the DefaultValue("") on their properties.
      /// </summary>
      protected string m_Email = string.Empty;
      protected string m_Phone = string.Empty;

      /// <summary>
      /// The three cost figures are stored, copied and serialized independently; nothing in this
      /// class combines them.
      /// </summary>
      protected double m_CostPerHour;
      protected double m_FixedCost;
      protected double m_CostPerCalendarDay;

      /// <summary>
      /// Null means the resource has no calendar of its own. The CalendarKey setter stores both ""
      /// and the empty Guid's text as null.
      /// </summary>
      protected string m_CalendarKey;

      /// <summary>
      /// Only the project mode is used in this class, by CombinedCalendar; the task mode is only
      /// stored, copied and serialized.
      /// </summary>
      protected Calendars.CalendarCombinationModes m_ProjectCalendarCombinationMode;
      protected Calendars.CalendarCombinationModes m_TaskCalendarCombinationMode;

      /// <summary>
      /// Created with ordinal comparison in both constructors; the SkillKeys setter replaces the
      /// whole set.
      /// </summary>
      protected HashSet<string> m_SkillKeys;

      /// <summary>
      /// Source of StartDate, EndDate, the child counts and the overlap queries. It is created in
      /// each constructor with the context known at that time, and the ModelContext setter passes
      /// later contexts on to it.
      /// </summary>
      protected ResourceAllocationTree m_ResourceAllocations;

      /// <summary>
      /// Defaults to expanded; InitCtor switches it to collapsed when the context is a Gantt
      /// diagram.
      /// </summary>
      [DataMember(Name = "IsExpanded")]
      protected bool m_IsExpanded = true;
      protected int m_RowPosition;
      #endregion

      #region XML
      /// <summary>
      /// Exposes only the external allocations, for data-contract serialization, and ignores the
      /// internal allocations.
      /// </summary>
      [XmlIgnore]
      [DataMember]
      public ResourceAllocationExternal[]? ExternalResourceAllocations
      {
         get
         {
            // Returns null rather than an empty array when the tree holds no allocations at all.
            // If the tree holds only internal allocations, the result is an empty array instead.
            if (m_ResourceAllocations == null || m_ResourceAllocations.Items.IsNullOrEmpty())
            {
               return null;
            }

            return m_ResourceAllocations.Items.OfType<ResourceAllocationExternal>().ToArray();
         }
         set
         {
            if (!value.IsNullOrEmpty())
            {
               // Appends each entry through the tree without clearing the allocations already
               // present. A null or empty array is ignored.
               value.ForEach(rae => m_ResourceAllocations.AddAllocationExternal(rae));
            }
         }
      }
      #endregion

      #region Properties
      [XmlIgnore]
      [Browsable(false)]
      public override IModelContext ModelContext
      {
         get
         {
            return base.ModelContext;
         }
         set
         {
            base.ModelContext = value;
            // Keeps the allocation tree on the same context. A context that is not an
            // IGanttModelContext reaches the tree as null.
            m_ResourceAllocations.ModelContext = value as IGanttModelContext;
         }
      }

      [XmlIgnore]
      public override bool Modified
      {
         get
         {
            return base.Modified;
         }
         set
         {
            base.Modified = value;
         }
      }

      /// <summary>
      /// The first start date of all tasks referenced by this resource
      /// </summary>
      public override DateTime StartDate
      {
         get
         {
            // Derived from the allocations: the earliest allocation date, not a stored value.
            return m_ResourceAllocations.MinDate;
         }
         // Ignored, because the start date is always derived from the allocations; assignments
         // from code or serializers have no effect.
         set
         {
         }
      }

      /// <summary>
      /// The last end date of all tasks referenced by this resource.
      /// </summary>
      public override DateTime EndDate
      {
         get
         {
            // Besides returning the latest allocation date, this also writes it into the inherited
            // m_EndDate field. Code that reads the field sees the value from the most recent call
            // of this getter.
            return m_EndDate = m_ResourceAllocations.MaxDate;
         }
         // Ignored for the same reason as the StartDate setter.
         set
         {
         }
      }

      /// <summary>
      /// Contained or referenced
      /// </summary>
      public ResourceTypes ResourceType
      {
         get { return m_ResourceType; }
         set
         {
            // Assigning the current value again leaves Modified and the notifications untouched;
            // the other simple setters follow the same rule.
            if (m_ResourceType != value)
            {
               m_ResourceType = value;
               Modified = true;
               NotifyPropertyChanged("ResourceType");
            }
         }
      }

      /// <summary>
      /// Role of the resource
      /// </summary>
      [Category("Text")]
      [Description("Resource role")]
      [DataMember]
      [XmlElement]
      [Browsable(true)]
      public string Role
      {
         get
         {
            return m_Role;
         }
         set
         {
            if (m_Role != value)
            {
               m_Role = value;

               Modified = true;
               NotifyPropertyChanged("Role");
            }
         }
      }

      /// <summary>
      /// Cost per hour of work
      /// </summary>
      [DataMember]
      [DefaultValue(0)]
      public double CostPerHour
      {
         get
         {
            return m_CostPerHour;
         }
         set
         {
            if (m_CostPerHour != value)
            {
               m_CostPerHour = value;
               Modified = true;
               NotifyPropertyChanged("CostPerHour");
            }
         }
      }

      /// <summary>
      /// One time costs
      /// </summary>
      [DefaultValue(0)]
      [DataMember]
      public double FixedCost
      {
         get
         {
            return m_FixedCost;
         }
         set
         {
            if (m_FixedCost != value)
            {
               m_FixedCost = value;
               Modified = true;
               NotifyPropertyChanged("FixedCost");
            }
         }
      }

      /// <summary>
      /// Cost per calendar day
      /// </summary>
      [DataMember]
      [DefaultValue(0)]
      public double CostPerCalendarDay
      {
         get
         {
            return m_CostPerCalendarDay;
         }
         set
         {
            if (m_CostPerCalendarDay != value)
            {
               m_CostPerCalendarDay = value;
               Modified = true;
               NotifyPropertyChanged("CostPerCalendarDay");
            }
         }
      }

      /// <summary>
      /// Key of resource calendar, which is maintained in model context CalendarList
      /// </summary>
      [DataMember(Name = "Calendar")]
      public string CalendarKey
      {
         get
         {
            return m_CalendarKey;
         }
         set
         {
            // The empty string and the empty Guid's text both mean no calendar. Because both are
            // stored as null, changing from null to "" counts as no change and returns early.
            if (value == "" || value == Guid.Empty.ToString()) value = null;
            if (m_CalendarKey == value)
            {
               return;
            }
            // Before the key changes, the old calendar is removed from the context's calendar
            // list, but only if it is a ResourceCalendar. Calendars of other types stay in the
            // list and only stop being referenced.
            if (m_CalendarKey != null && m_ModelContext != null)
            {
               var cal = GanttModelContext.CalendarList.FindItemByKey(m_CalendarKey);
               
               if (cal != null && cal is ResourceCalendar)
               {
                  GanttModelContext.CalendarList.Remove(cal);
               }
            }
            m_CalendarKey = value;
            // Without a context, the key is stored but no recalculation, Modified flag or
            // notification happens.
            if (m_ModelContext != null)
            {
               // In a resource plan, every allocated task is recalculated with Recalculate(true).
               // In other diagrams the change is only announced through SayModified.
               if (GanttModelContext.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
               {
                  RecalculateChildren();
               }
               else
               {
                  this.SayModified();
               }
               Modified = true;
               // The notification uses "Calendar", which is the DataMember name, not the property
               // name "CalendarKey".
               NotifyPropertyChanged("Calendar");
            }
         }
      }

      /// <summary>
      /// Earliest date of the resource calendar
      /// </summary>
      public DateTime MinDate
      {
         get
         {
            // Without a resolvable calendar, the range is open at the bottom (DateTime.MinValue).
            // Reading Calendar here may also clear a dangling key.
            if (CalendarKey.IsNullOrEmpty() || Calendar == null)
            {
               return DateTime.MinValue;
            }

            return Calendar.MinDate;
         }
      }

      /// <summary>
      /// Latest date of the resource calendar
      /// </summary>
      public DateTime MaxDate
      {
         get
         {
            // Likewise open at the top: DateTime.MaxValue when there is no resolvable calendar.
            if (CalendarKey.IsNullOrEmpty() || Calendar == null)
            {
               return DateTime.MaxValue;
            }

            return Calendar.MaxDate;
         }
      }

      /// <summary>
      /// Resource calendar, looked up by CalendarKey in the model context CalendarList
      /// </summary>
      public IGanttCalendar Calendar
      {
         get
         {
            // Returns null without a lookup when there is no key or no context.
            if (string.IsNullOrEmpty(m_CalendarKey) || m_ModelContext == null)
            {
               return null;
            }

            IGanttCalendar cal = GanttModelContext.CalendarList.FindItemByKey(m_CalendarKey);
            // A key that no longer resolves in the calendar list is cleared here, without setting
            // Modified or raising a notification. Later reads then return null straight from the
            // first check.
            if (cal == null)
            {
               m_CalendarKey = null;
            }
            return cal;
         }
      }

      /// <summary>
      /// EmitDefaultValue = false only omits the default for string, which is null; an empty Email
      /// or Phone is still written.
      /// </summary>
      [DataMember(EmitDefaultValue = false)]
      [DefaultValue("")]
      public string Email
      {
         get { return m_Email; }
         set
         {
            if (m_Email != value)
            {
               m_Email = value;
               Modified = true;
               NotifyPropertyChanged("Email");
            }
         }
      }

      [DataMember(EmitDefaultValue = false)]
      [DefaultValue("")]
      public string Phone
      {
         get { return m_Phone; }
         set
         {
            if (m_Phone != value)
            {
               m_Phone = value;
               Modified = true;
               NotifyPropertyChanged("Phone");
            }
         }
      }

      /// <summary>
      /// Indicated, how calendar days are handled, based on the calendar, which is defined
      /// by the resource seen in comparison with the project calendar.
      /// This must be set only once per creation from surface.
      /// </summary>
      public Calendars.CalendarCombinationModes ProjectCalendarCombinationMode
      {
         get { return m_ProjectCalendarCombinationMode; }
         set
         {
            if (m_ProjectCalendarCombinationMode != value)
            {
               m_ProjectCalendarCombinationMode = value;
               Modified = true;
               NotifyPropertyChanged("ProjectCalendarCombinationMode");
            }
         }
      }

      /// <summary>
      /// Indicated, how calendar days are handled, based on the calendar, which is defined
      /// by the resource seen in comparison with the task calendar.
      /// This must be set only once per creation from surface.
      /// </summary>
      public Calendars.CalendarCombinationModes TaskCalendarCombinationMode
      {
         get { return m_TaskCalendarCombinationMode; }
         set
         {
            if (m_TaskCalendarCombinationMode != value)
            {
               m_TaskCalendarCombinationMode = value;
               Modified = true;
               NotifyPropertyChanged("TaskCalendarCombinationMode");
            }
         }
      }

      /// <summary>
      /// CombinedCalendar of project, default, and resource calendars
      /// </summary>
      public CombinedCalendar CombinedCalendar
      {
         // Builds a new CombinedCalendar on every read, so callers that need it repeatedly should
         // keep the instance.
         get
         {
            if (m_ModelContext == null)
            {
               return null;
            }

            // A resource without a calendar key uses only the model's default calendar.
            if (m_CalendarKey.IsNullOrEmpty())
            {
               return new CombinedCalendar(GanttModelContext.DefaultCalendar);
            }

            // Combines the resource calendar with the default calendar using the project
            // combination mode. If the key fails to resolve, the Calendar getter clears it and
            // passes null.
            return new CombinedCalendar(Calendar, GanttModelContext.DefaultCalendar, m_ProjectCalendarCombinationMode);
         }
      }

      /// <summary>
      /// Gets the skill keys sequence.
      /// </summary>
      [Browsable(false)]
      [DataMember(Name = "Skills")]
      public string[]? SkillKeys
      {
         get
         {
            // Returns null instead of an empty array, so serializers can leave out empty skill
            // lists. Otherwise it returns a copied array, so changing it does not affect the set.
            if (m_SkillKeys.IsNullOrEmpty())
            {
               return null;
            }

            return m_SkillKeys.ToArray();
         }
         set
         {
            // Replaces the whole set; assigning null clears all skills.
            m_SkillKeys = new HashSet<string>(value ?? Enumerable.Empty<string>());
         }
      }
      /// <summary>
      /// Gets the skills sequence.
      /// </summary>
      [XmlIgnore]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      [Browsable(false)]
      public IEnumerable<SkillItem> Skills => from key in m_SkillKeys
                                              select GanttModelContext.Skills.FindItemByKey(key) into skill
                                              where skill != null
                                              select skill;

      /// <summary>
      /// The getter turns keys into SkillItem objects through Skills, which drops keys with no
      /// matching skill in the model. Unlike the SkillKeys setter, this setter merges keys into the
      /// existing set, and a null array is ignored.
      /// </summary>
      [XmlArray("Skills")]
      [XmlArrayItem("SkillItem")]
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public SkillItem[] SkillsXml
      {
         get
         {
            return Skills.ToArray();
         }
         set
         {
            if (value != null)
            {
               m_SkillKeys.AddRange(from s in value
                                    select s.Key);
            }
         }
      }
      #endregion

      #region TaskItem Access / Methods / Properties
      /// <summary>
      /// Access to referenced tasks
      /// </summary>
      /// <returns></returns>
      [XmlIgnore]
      public IEnumerable<TaskItem> ChildItems => from ra in m_ResourceAllocations.Items.OfType<ResourceAllocation>() select ra.Task;

      /// <summary>
      /// Returns the tree's item collection directly, not a snapshot.
      /// </summary>
      [XmlIgnore]
      public IEnumerable<IResourceAllocation> ResourceAllocations => m_ResourceAllocations.Items;

      /// <summary>
      /// Counts only allocations that have a task and whose task is Visible. ChildCount counts all
      /// allocations.
      /// </summary>
      public virtual int ChildCountVisible => m_ResourceAllocations.Items.Count(ra => ra.Task != null && ra.Task.Visible);

      public double SummarizedDurationDays => m_ResourceAllocations.SummarizedDurationDays;

      public IEnumerable<IResourceAllocation> ChildItemsTree => m_ResourceAllocations.ItemsTree;
      public DateTime ChildItemsMinDate => m_ResourceAllocations.MinDate;
      public DateTime ChildItemsMaxDate => m_ResourceAllocations.MaxDate;

      /// <summary>
      /// Counts every allocation in the tree, whether or not it has a visible task.
      /// </summary>
      public virtual int ChildCount => m_ResourceAllocations.Count;

      /// <summary>
      /// Scans every task in the model and asks each one whether it contains this resource. It
      /// works from the task side, unlike ChildItems, which reads the allocation tree.
      /// </summary>
      public IEnumerable<TaskItem> AssignedTasks
      {
         get
         {
            if (m_ModelContext == null)
            {
               // Empty without a context; otherwise the query is lazy and runs when enumerated.
               return Enumerable.Empty<TaskItem>();
            }

            return GanttModelContext.Tasks.Where(task => task.ContainsResource(this));
         }
      }
      #endregion


      #region Browseable GanttItem Properties
      /// <summary>
      /// Gets or sets if a Resource is selected in a <see cref="GanttControl"/>
      /// </summary>
      public override bool Selected
      {

         get
         {
            return base.Selected;
         }

         set
         {
            // Compares with the stored m_Selected, so repeating the current value does nothing.
            if (m_Selected != value)
            {
               // Resources cannot be selected in a resource plan. For example, setting true when
               // the stored value is false enters here and writes false, so the resource stays
               // unselected.
               if (ModelContext != null && GanttModelContext.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
               {
                  base.Selected = false;
               }
               else
               {
                  base.Selected = value;
               }
            }
         }
      }
      #endregion

      #region Default Format Styles
      internal override DefaultFormatStyles DefaultTemplateStyle
      {
         // Resources get their default format from the resource style, not from the base item's.
         get { return DefaultFormatStyles.ResourceItemDefaultStyle; }
      }
      #endregion

      #region IExpandableItem Members
      /// <summary>
      /// Gets if an <see cref="IExpandableItem"/> can be collapsed
      /// </summary>
      public bool CanCollapse
      {
         get
         {
            // Only Gantt diagrams allow collapsing, so Collapse does nothing in a resource plan.
            // Without a context, collapsing is allowed.
            if (m_ModelContext != null)
            {
               return GanttModelContext.DiagramType == GanttControl.DiagramTypes.Gantt;
            }
            return true;
         }
      }
      /// <summary>
      /// tells, if a Resource is used to display its tasks
      /// </summary>
      public virtual bool IsExpanded => m_IsExpanded;

      public override bool IsVisibleExpanded
      {
         get
         {
            // An item that is not Visible is never counted as visibly expanded, whatever its
            // ancestors are.
            if (!Visible) return false;

            IExpandableItem exitem = ParentItem;
            // Walks up the parent chain while each ancestor is expanded. It stops at the first
            // collapsed ancestor or at the top.
            while (exitem != null && exitem.IsExpanded)
            {
               exitem = exitem.ParentItem;
            }

            // After the loop, exitem is either null or the first collapsed ancestor. Only the
            // second case hides this resource.
            if (exitem != null && exitem.IsExpanded == false)
            {
               return false;
            }

            return base.IsVisibleExpanded;
         }
      }

      /// <summary>
      /// Gets or sets the row position index of an <see cref="IExpandableItem"/>.
      /// </summary>
      [XmlElement]
      [DataMember]
      [Browsable(true)]
      public int RowPosition
      {
         // Stored row ordering index; only the setter's change check and notification are applied
         // here.
         get
         {
            return m_RowPosition;
         }
         set
         {
            if (m_RowPosition != value)
            {
               m_RowPosition = value;
               Modified = true;
               NotifyPropertyChanged("RowPosition");
            }
         }
      }

      #endregion

      [XmlIgnore]
      public string ComputedSkills
      {
         get
         {
            // A lookup that throws, for example because the model context lacks the skills list,
            // is logged and yields an empty string instead of an exception.
            try
            {
               if (Skills == null)
               {
                  return string.Empty;
               }

               // Joins the Text of every resolvable skill with comma and space; skills "A" and "B"
               // give "A, B".
               return string.Join(", ", from s in Skills
                                        select s.Text);
            }
            catch (Exception x)
            {
               Logging.LogError(x);
               return string.Empty;
            }
         }
      }
      #region ctor
      /// <summary>
      /// Creates an instance of an <see cref="IAssignableItem"/>.
      /// </summary>
      public ResourceItem()
      {
         // Passes whatever context the base constructor has left in m_ModelContext. When it is not
         // a Gantt context, the resource stays expanded.
         InitCtor(m_ModelContext as IGanttModelContext);
      }

      /// <summary>
      /// Creates an instance of an <see cref="IAssignableItem"/> using a specified <see cref="IModelContext"/>.
      /// </summary>
      /// <param name="context">IModelContext derived from <see cref="FoundationItemList"/> logical container.</param>
      public ResourceItem(IModelContext context)
         : base(context)
      {
         // Passing the context makes InitCtor collapse the resource in Gantt diagrams and bind the
         // allocation tree to this context.
         InitCtor((context as IGanttModelContext));
      }

      /// <summary>
      /// Must run before any other member is used, because most members use the skill set and the
      /// allocation tree without checking for null.
      /// </summary>
      private void InitCtor(IGanttModelContext context)
      {
         m_ItemType = GanttItemType.ResourceItem;
         if (context != null && context.DiagramType == GanttControl.DiagramTypes.Gantt)
         {
            m_IsExpanded = false;
         }
         m_SkillKeys = new HashSet<string>(StringComparer.Ordinal);
         m_ResourceAllocations = new ResourceAllocationTree(context);
      }
      #endregion

      #region Serialization
      /// <summary>
      /// Exports an <see cref="IExpandableItem"/> to a <see cref="SerializationInfo"/>
      /// </summary>
      /// <param name="info"></param>
      /// <param name="context"></param>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         // The base item data is written first; the resource fields are added after it under fixed
         // names that the deserializing constructor matches.
         base.GetObjectData(info, context);

         info.AddValue("IsExpanded", m_IsExpanded);
         info.AddValue("RowPosition", m_RowPosition);

         info.AddValue("ResourceType", m_ResourceType, typeof(ResourceTypes));

         info.AddValue("Role", m_Role, typeof(string));
         info.AddValue("Email", m_Email, typeof(string));
         info.AddValue("Phone", m_Phone, typeof(string));

         info.AddValue("CostPerHour", m_CostPerHour, typeof(double));
         info.AddValue("CostPerCalendarDay", m_CostPerCalendarDay, typeof(double));
         info.AddValue("FixedCost", m_FixedCost, typeof(double));

         // Reads through the property, which returns the stored key as is.
         info.AddValue("CalendarKey", CalendarKey, typeof(string));

         info.AddValue("ProjectCalendarCombinationMode", m_ProjectCalendarCombinationMode, typeof(Calendars.CalendarCombinationModes));
         info.AddValue("TaskCalendarCombinationMode", m_TaskCalendarCombinationMode, typeof(Calendars.CalendarCombinationModes));
         // The set is written as a List<string>, which the constructor reads back with "as
         // List<string>".
         info.AddValue("SkillKeys", m_SkillKeys.ToList(), typeof(List<string>));

         // External allocations and the rule-error flag are written only for
         // StreamingContextStates.Other. The constructor reads HasRuleErrors under the same
         // condition.
         if (context.State == StreamingContextStates.Other)
         {
            info.AddValue("ExternalResourceAllocations", ExternalResourceAllocations, typeof(ResourceAllocationExternal[]));
            info.AddValue("HasRuleErrors", HasRuleErrors);
         }
      }

      /// <summary>
      /// Deserializes a <see cref="IExpandableItem"/>.
      /// </summary>
      /// <param name="info"></param>
      /// <param name="context"></param>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      public ResourceItem(SerializationInfo info, StreamingContext context) : base(info, context)
      {
         // The tree and the skill set are created before the loop, because later entries add into
         // them.
         m_ResourceAllocations = new ResourceAllocationTree(m_ModelContext as IGanttModelContext);
         m_SkillKeys = new HashSet<string>(StringComparer.Ordinal);

         // Walks the entries that are present, so missing names keep their defaults and unknown
         // names are skipped.
         SerializationInfoEnumerator e = info.GetEnumerator();
         while (e.MoveNext())
         {
            SerializationEntry item = e.Current;
            switch (item.Name)
            {
               case "IsExpanded":
                  m_IsExpanded = (bool)item.Value;
                  break;

               case "RowPosition":
                  m_RowPosition = (int)item.Value;
                  break;

               case "ResourceType":
                  m_ResourceType = (ResourceTypes)item.Value;
                  break;

               case "Role":
                  m_Role = item.Value as string;
                  break;

               case "Email":
                  m_Email = item.Value as string;
                  break;

               case "Phone":
                  m_Phone = item.Value as string;
                  break;

               case "CostPerHour":
                  m_CostPerHour = (double)item.Value;
                  break;

               case "CostPerCalendarDay":
                  m_CostPerCalendarDay = (double)item.Value;
                  break;

               case "FixedCost":
                  m_FixedCost = (double)item.Value;
                  break;

               case "CalendarKey":
                  // Assigns through the setter, so "" and the empty Guid are normalised to null
                  // here as well. If a context is already set, the setter also runs its
                  // recalculation or notification.
                  CalendarKey = item.Value as string;
                  break;

               case "ProjectCalendarCombinationMode":
                  m_ProjectCalendarCombinationMode = (Calendars.CalendarCombinationModes)item.Value;
                  break;

               case "TaskCalendarCombinationMode":
                  m_TaskCalendarCombinationMode = (Calendars.CalendarCombinationModes)item.Value;
                  break;

               case "SkillKeys":
                  // Adds into the set created above, so duplicate keys collapse into one entry.
                  m_SkillKeys.AddRange(item.Value as List<string>);
                  break;

               case "ExternalResourceAllocations":
                  // Goes through the property setter, which appends each external allocation to
                  // the tree.
                  ExternalResourceAllocations = item.Value as ResourceAllocationExternal[];
                  break;
            }
         }
         if (context.State == StreamingContextStates.Other)
         {
            // GetBoolean throws if the entry is missing. GetObjectData always writes it for this
            // state.
            HasRuleErrors = info.GetBoolean("HasRuleErrors");
         }
      }

      /// <summary>
      /// XmlSerializer and the property grid call this to decide whether to write
      /// ExternalResourceAllocations. It returns true whenever any allocation exists, even if all
      /// are internal.
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public bool ShouldSerializeExternalResourceAllocations()
      {
         if (m_ResourceAllocations != null)
         {
            return !m_ResourceAllocations.Items.IsNullOrEmpty();
         }
         return false;
      }
      #endregion

      /// <summary>
      /// Initializes all properties of all references.
      /// </summary>
      public override void Rewire()
      {
         base.Rewire();
      }

      /// <summary>
      /// Checks consistency of all references.
      /// </summary>
      public override void CheckConsistency()
      {
         base.CheckConsistency();
      }

      /// <summary>
      /// Fixes consistency of all references.
      /// </summary>
      public override void FixConsistency()
      {
         // After the base checks, allocations are compared with the model's task, group and
         // resource lists, and any child whose key is no longer there is removed.
         base.FixConsistency();

         var needsUpdate = false;
         foreach (var child in ChildItems)
         {
            // An allocation without a task marks the tree for Update instead of being removed by
            // key.
            if (child == null)
            {
               needsUpdate = true;
            }
            else
            {
               switch (child.ItemType)
               {
                  case GanttItemType.TaskItem:
                     if (!GanttModelContext.Tasks.ContainsKey(child.Key))
                     {
                        RemoveChild(child);
                     }
                     break;

                  case GanttItemType.GroupItem:
                     if (!GanttModelContext.Groups.ContainsKey(child.Key))
                     {
                        RemoveChild(child);
                     }
                     break;

                  case GanttItemType.ResourceItem:
                     if (!GanttModelContext.Resources.ContainsKey(child.Key))
                     {
                        RemoveChild(child);
                     }
                     break;
               }
            }

            if (needsUpdate)
            {
               UpdateChildItems();
            }
         }
      }

      public ResourceCalendar CreateCalendar()
      {
         // A context is required, because the new calendar must be registered in the context's
         // calendar list.
         if (m_ModelContext == null)
         {
            throw new InvalidOperationException("ModelContext must not be null.");
         }

         // Locking on SyncObject keeps concurrent callers from creating two resource calendars for
         // the same resource.
         lock (SyncObject)
         {
            // Returns the existing resource calendar, so repeated calls create nothing new. A
            // calendar of another type, however, is replaced by a new ResourceCalendar.
            if (Calendar is ResourceCalendar)
            {
               return Calendar as ResourceCalendar;
            }
            var cal = new Calendars.ResourceCalendar(m_ModelContext);
            // The new calendar inherits from the model's default calendar.
            cal.InheritedCalendarKey = GanttModelContext.DefaultCalendar.Key;
            GanttModelContext.CalendarList.Add(cal);
            // Assigning the key runs the CalendarKey setter, which recalculates the tasks or
            // announces the change, and raises Modified.
            CalendarKey = cal.Key;

            return cal;
         }
      }

      /// <summary>
      /// Recalculates all tasks using this resource
      /// </summary>
      public void RecalculateChildren()
      {
         // Without a context or an allocation tree there is nothing to recalculate.
         if (m_ModelContext == null || m_ResourceAllocations == null) return;

         lock (SyncObject)
         {
            // Tasks are copied into a list first, so Recalculate(true) does not run while the tree
            // is being enumerated. Allocations without a task are skipped.
            m_ResourceAllocations.Items.Select(ra => ra.Task).Where(t => t != null).ToList().ForEach(t => t.Recalculate(true));
         }
      }

      #region Skills
      /// <summary>
      /// Add a skill key
      /// </summary>
      /// <param name="key"></param>
      public void AddSkill(string key)
      {
         // Null or empty keys are ignored. Adding a skill does not set Modified or raise a
         // notification.
         if (string.IsNullOrEmpty(key)) return;

         if (!m_SkillKeys.Contains(key))
         {
            m_SkillKeys.Add(key);
         }
      }

      /// <summary>
      /// Add a skill key
      /// </summary>
      /// <param name="skill"></param>
      public void AddSkill(SkillItem skill)
      {
         // A null skill is ignored, and a key that is already present is not added twice.
         if (skill == null) return;

         if (!m_SkillKeys.Contains(skill.Key))
         {
            m_SkillKeys.Add(skill.Key);
         }
      }

      /// <summary>
      /// Removes all skill keys. This method is deprecated. To enhance readability use ClearSkills().
      /// </summary>
      [Obsolete]
      public void ClearSkillKeys()
      {
         // Kept under its old name; it simply forwards to ClearSkills.
         ClearSkills();
      }

      /// <summary>
      /// Removes all skill keys.
      /// </summary>
      public void ClearSkills()
      {
         m_SkillKeys.Clear();
      }

      /// <summary>
      /// Determines, if a skill is assigned to a Recource
      /// </summary>
      /// <param name="key"></param>
      /// <returns></returns>
      public bool ContainsSkill(string key)
      {
         // Uses the set's ordinal comparison, so "Dev" and "dev" count as different skills.
         return m_SkillKeys.Contains(key);
      }

      /// <summary>
      /// Determines, if a skill is assigned to a Recource
      /// </summary>
      /// <param name="skill"></param>
      /// <returns></returns>
      public bool ContainsSkill(SkillItem skill)
      {
         // The skill must not be null, because its Key is read directly.
         return m_SkillKeys.Contains(skill.Key);
      }

      /// <summary>
      /// Removes a skill key, if it is there. Otherwise does nothing.
      /// </summary>
      /// <param name="key"></param>
      public bool RemoveSkill(string key)
      {
         // Returns true only when the key was present and removed, so the caller can tell a real
         // removal from a no-op.
         if (m_SkillKeys.Contains(key))
         {
            m_SkillKeys.Remove(key);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Determines, whether to serialize SkillKeys via XML.
      /// </summary>
      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public bool ShouldSerializeSkillKeys()
      {
         // Lets XmlSerializer skip SkillKeys when the set is empty.
         return !m_SkillKeys.IsNullOrEmpty();
      }
      #endregion

      /// <summary>
      /// Calculates the sum of all overlapping allocations
      /// </summary>
      /// <param name="granularity"></param>
      /// <returns></returns>
      public decimal CalcTotalOvarlappingDays(Granularities granularity)
      {
         // Passes this resource so the tree can total the overlaps among its allocations for the
         // given granularity.
         return m_ResourceAllocations.CalcTotalOverlaps(this, granularity);
      }

      /// <summary>
      /// Removes all allocations which have no task referenced
      /// </summary>
      public void ClearForeignAllocations()
      {
         m_ResourceAllocations.ClearForeignAllocations();
      }

      /// <summary>
      /// Removes all allocations, resulting in not having child items.
      /// </summary>
      public virtual void ClearChildItems()
      {
         // Delegates to the tree's ClearAllocations; ClearAllAllocations below calls the tree's
         // Clear instead.
         m_ResourceAllocations.ClearAllocations();
      }

      public virtual void ClearAllAllocations()
      {
         m_ResourceAllocations.Clear();
      }

      public virtual void UpdateChildItems()
      {
         // Asks the allocation tree to refresh itself; FixConsistency uses this after finding
         // allocations without tasks.
         m_ResourceAllocations.Update();
      }

      /// <summary>
      /// Returns all TaskItems overlapping with the given interval.
      /// A TaskItem overlapping means, that it consumes some of this resource's time and this resource is referenced by it.
      /// </summary>
      /// <param name="StartDate"></param>
      /// <param name="EndDate"></param>
      /// <returns></returns>
      public IEnumerable<TaskItem> TasksOverlappingWith(DateTime StartDate, DateTime EndDate)
      {
         // Maps each overlapping allocation to its task, keeping the tree's order.
         return from ra in m_ResourceAllocations.OverlappingItems(StartDate, EndDate)
                select ra.Task;
      }

      /// <summary>
      /// Returns all TaskItems overlapping with the given interval.
      /// A TaskItem overlapping means, that it consumes some of this resource's time and this resource is referenced by it.
      /// </summary>
      /// <param name="StartDate"></param>
      /// <param name="EndDate"></param>
      /// <returns></returns>
      public IEnumerable<IResourceAllocation> AllocationsItemsOverlappingWith(DateTime StartDate, DateTime EndDate)
      {
         return m_ResourceAllocations.OverlappingItems(StartDate, EndDate);
      }

      /// <summary>
      /// Returns all allocations from this resource and its subordinated, that are not related to the same superordinated task as taskkey.
      /// </summary>
      /// <param name="TaskKey"></param>
      /// <param name="minDate"></param>
      /// <param name="maxDate"></param>
      /// <returns></returns>
      public IEnumerable<AllocationRange> GetLevelAllocationsForResource(string TaskKey, DateTime minDate, DateTime maxDate)
      {
         // Passes this resource so the tree can relate allocations to this resource and the ones
         // below it, excluding those under the same top-level task as TaskKey.
         return m_ResourceAllocations.GetLevelAllocationsForResource(this, TaskKey, minDate, maxDate);
      }

      /// <summary>
      /// Get all ChildItems sorted by their fields.
      /// </summary>
      /// <returns></returns>
      public IEnumerable<GanttItem> ChildItemsSorted()
      {
         // Sorts with a new GanttItemComparer on every call; OrderBy is stable, so equal items
         // keep their tree order.
         return ChildItems.OrderBy(t => t, new GanttItemComparer());
      }

      /// <summary>
      /// Get all ChildItems sorted by provided comparer.
      /// </summary>
      /// <returns></returns>
      public IEnumerable<GanttItem> ChildItemsSorted(IComparer<GanttItem> comparer)
      {
         return ChildItems.OrderBy(t => t, comparer);
      }

      #region TaskItem References
      /// <summary>
      /// is called from TaskItem when relation structure changes (AddParent, RemoveParent)
      /// </summary>
      public void AddAllocation(IResourceAllocation ra)
      {
         // An allocation without a context adopts this resource's context before it enters the
         // tree. An allocation that already has a context keeps it.
         if (ra.ModelContext == null && m_ModelContext != null)
         {
            ra.ModelContext = m_ModelContext;
         }

         m_ResourceAllocations.Add(ra);
      }

      public void AddAllocation(TaskItem task, double Unit)
      {
         m_ResourceAllocations.AddAllocation(task, Unit);
      }

      public void AddAllocationExternal(TaskItem task, double Unit, string? projectKey, string? projectText)
      {
         m_ResourceAllocations.AddAllocationExternal(task, Unit, projectKey, projectText);
      }

      /// <summary>
      /// Indicates wether a task is associated with this resource
      /// </summary>
      /// <param name="key"></param>
      /// <returns></returns>
      public bool ContainsChild(string key)
      {
         return m_ResourceAllocations.ContainsKey(key);
      }

      /// <summary>
      /// Finds a task associated with this resource
      /// </summary>
      /// <param name="key"></param>
      /// <returns></returns>
      public TaskItem? FindChildTask(string key)
      {
         return m_ResourceAllocations.FindItemByKey(key)?.Task;
      }

      /// <summary>
      /// adds a task (reference structure is maintained)
      /// </summary>
      public virtual bool AddChild(string key)
      {
         // Locks before checking, so two callers cannot both pass the duplicate check for the same
         // key. The nested AddChild locks the same object again, which Monitor allows.
         lock (SyncObject)
         {
            if (string.IsNullOrEmpty(key))
            {
               return false;
            }

            // A task that is already allocated is rejected here, before any lookup.
            if (m_ResourceAllocations.ContainsKey(key))
            {
               return false;
            }

            // The key must belong to a task in this model; an unknown key returns false.
            var task = GanttModelContext.Tasks.FindItemByKey(key);
            if (task == null)
            {
               return false;
            }

            return AddChild(task);
         }
      }

      public virtual bool AddChild(IActiveGanttLinkTarget target)
      {
         // The target must be a TaskItem; any other link target throws InvalidCastException at
         // this cast.
         return AddChild((TaskItem)target);
      }

      public virtual bool AddChild(TaskItem task)
      {
         lock (SyncObject)
         {
            // Rejects null and tasks from another model context, so allocations never cross
            // contexts.
            if (task == null || task.ModelContext != m_ModelContext)
            {
               return false;
            }

            if (m_ResourceAllocations.ContainsKey(task.Key))
            {
               // Even for a task that is already allocated, the task still gets SayHello, but the
               // method reports false.
               this.SayHello(task);
               return false;
            }

            // In a resource plan, the task is shown under this resource row and takes over its
            // calendar.
            if (ModelContext != null && GanttModelContext.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
            {
               // Sets the task's parent without updating the parent's side, because this resource
               // keeps its own allocation tree.
               task.SetParentItemWithoutUpdatingParent(this);
               if (IsVisibleExpanded)
               {
                  // The task shares this resource's row while the resource is visibly expanded;
                  // otherwise row -1 is used.
                  task.RowIndex = RowIndex;
               }
               else
               {
                  task.RowIndex = -1;
               }

               // Copies the resource calendar key to the task, or clears the task's key when the
               // resource has none.
               if (Calendar != null)
               {
                  task.CalendarKey = Calendar.Key;
               }
               else
               {
                  task.CalendarKey = null;
               }
            }
            // An allocation is created only when the task holds a resource relation to this
            // resource, and it uses that relation's Unit; a relation with Unit 0.5 becomes a 0.5
            // allocation. Without a relation, the method still returns true but adds no
            // allocation.
            var rr = task.FindResourceRelation(this);

            if (rr != null)
            {
               AddAllocation(task, rr.Unit);
            }


            this.SayHello(task);
            return true;
         }
      }

      /// <summary>
      /// the given TaskItem is removed from this ResourceItem. 
      /// Reference structure is maintained.
      /// </summary>
      /// <param name="task"></param>
      public bool RemoveChild(IActiveGanttLinkTarget task)
      {
         // The "as" cast turns non-task targets into null, which the TaskItem overload rejects
         // with false.
         return RemoveChild(task as TaskItem);
      }

      public virtual bool RemoveChild(TaskItem? task)
      {
         lock (SyncObject)
         {
            // As in AddChild, tasks from another context are refused.
            if (task == null || task.ModelContext != m_ModelContext)
            {
               return false;
            }

            return RemoveChild(task.Key);
         }
      }

      public virtual bool RemoveChild(string taskkey)
      {
         lock (SyncObject)
         {
            // Returns false when the key has no allocation here.
            var ra = m_ResourceAllocations.FindItemByKey(taskkey);

            if (ra == null)
            {
               return false;
            }

            // Unsubscribes from the task, removes the allocation and disposes it. Any exception on
            // the way is discarded, and true is returned once the allocation was found.
            try
            {
               this.Unsubscribe(ra.Task);
               m_ResourceAllocations.Remove(taskkey);
               ra.Dispose();
            }
            catch (Exception)
            {
            }

            return true;
         }
      }

      /// <summary>
      /// Updates the references structure to/from these tasks.
      /// </summary>
      /// <param name="taskkey">Key of task to be updated.</param>
      public bool UpdateChild(string taskkey)
      {
         // Rebuilds the allocation for a task from its current resource relation. For example, a
         // unit changed from 1.0 to 0.5 leaves a new 0.5 allocation and returns true.
         lock (SyncObject)
         {
            IResourceAllocation? ra = m_ResourceAllocations.FindItemByKey(taskkey);

            // child not found
            if (ra == null)
            {
               Logging.LogWarning(this, "ResourceAllocation not found");
               return false;
            }

            // Checked only after the lookup, so a missing allocation is reported first.
            if (GanttModelContext == null)
            {
               Logging.LogWarning(this, "Resource.UpdateChild(): GanttModelContext is null");
               return false;
            }

            // removing old tasks
            m_ResourceAllocations.Remove(taskkey);
            // The old allocation is removed and disposed before the task is looked up again. If
            // any later step fails, the task stays without an allocation and false is returned.
            ra.Dispose();

            var task = GanttModelContext.Tasks.FindItemByKey(taskkey);

            if (task != null)
            {
               // Moving clones are not re-allocated, so only the real task keeps an allocation.
               if (task.IsClonedMovingItem())
               {
                  Logging.LogWarning(this, "Resource.UpdateChild(): task.IsClonedMovingItem()");
                  return false;
               }

               // adding new task
               var rr = task.FindResourceRelation(this);

               // A task whose relation to this resource is gone stays unallocated.
               if (rr != null)
               {
                  m_ResourceAllocations.AddAllocation(task, rr.Unit);
                  return true;
               }
            }
            return false;
         }
      }

      public override void OnNext(FoundationMessage value)
      {
         // Both messages are treated as being about the task named by value.Key. Keys without an
         // allocation here only log a warning in UpdateChild.
         switch (value.Body)
         {
            case "Modified":
            case "Resources Modified":
               UpdateChild(value.Key);
               break;
         }
         // The base class still handles every message, including the ones handled above.
         base.OnNext(value);
      }
      #endregion

      public virtual void Expand()
      {
         // Only the flag changes; Modified is not set and no property notification is raised.
         if (!m_IsExpanded)
         {
            m_IsExpanded = true;
            if (m_ModelContext != null && GanttModelContext.Controller != null)
            {
               // Asks the layout controller to rebuild rows so the tasks under this resource
               // appear. Without a context or controller, only the flag changes.
               GanttModelContext.Controller.LayoutLogicController.NeedsRowsUpdate();
            }
         }
      }

      public virtual void Collapse()
      {
         // Ignored when CanCollapse is false, for example in a resource plan.
         if (m_IsExpanded && CanCollapse)
         {
            m_IsExpanded = false;

            if (m_ModelContext != null && GanttModelContext.Controller != null)
            {
               GanttModelContext.Controller.LayoutLogicController.NeedsRowsUpdate();
            }
         }
      }

      private void m_SkillKeys_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         Modified = true;
      }

      public override object? CopyTo(FoundationItem? retval, IModelContext targetContext, bool cloneFormatStyles)
      {
         // The base part is copied first; the target is expected to be a ResourceItem.
         var target = base.CopyTo(retval, targetContext, false) as ResourceItem;

         // The source's Modified state is saved because the setters used below mark the target
         // modified. The saved state is copied onto the target at the end.
         var modified = Modified;

         target.m_ResourceType = m_ResourceType;
         target.m_Role = m_Role;

         target.m_CostPerHour = m_CostPerHour;
         target.m_FixedCost = m_FixedCost;
         target.m_CostPerCalendarDay = m_CostPerCalendarDay;

         // Merges into the target's existing skill set rather than replacing it.
         target.m_SkillKeys.AddRange(m_SkillKeys);

         // Goes through the setter, so the target context may remove a resource calendar it held
         // before and recalculate.
         target.CalendarKey = CalendarKey;
         target.m_ProjectCalendarCombinationMode = m_ProjectCalendarCombinationMode;
         target.m_TaskCalendarCombinationMode = m_TaskCalendarCombinationMode;

         // Only external allocations are carried over; internal task allocations stay with the
         // source.
         target.ExternalResourceAllocations = ExternalResourceAllocations;
         target.HasRuleErrors = HasRuleErrors;

         target.Email = Email;
         target.Phone = Phone;

         target.Modified = modified;

         return target;
      }

      public override void CleanUp()
      {
         // Removes this resource from every referenced task before the base cleanup runs. The
         // tasks are snapshotted with ToList, so RemoveResource does not change the collection
         // being enumerated.
         m_ResourceAllocations.Items.Where(ra => ra.Task != null).ToList().ForEach(ra =>
         {
            ra.Task.RemoveResource(this);
         });

         base.CleanUp();
      }

      protected override void CleanupManagedResources()
      {
         // Disposes the allocation tree and empties the skill set only when the tree exists.
         if (m_ResourceAllocations != null)
         {
            m_ResourceAllocations.Dispose();
            m_SkillKeys.Clear();
         }

         base.CleanupManagedResources();
      }

      public override object Clone(IModelContext targetContext)
      {
         // Creates the copy in targetContext first, so InitCtor binds the allocation tree and the
         // expanded state to that context before CopyTo fills in the data.
         var retval = new ResourceItem(targetContext);
         return CopyTo(retval, targetContext);
      }

      public override object Clone(IModelContext targetContext, bool cloneFormatStyles)
      {
         // Same as the overload above, but passes cloneFormatStyles on to CopyTo.
         var retval = new ResourceItem(targetContext);
         return CopyTo(retval, targetContext, cloneFormatStyles);
      }
   }
}
