/*
 * Holds a project's settings and keeps them in step with a live Gantt control and its model
 * context once those are attached. Most settings have a backing field plus a live source: getters
 * read the control or context when one is present and fall back to the field, and setters write
 * the field, raise Modified, and push the value on. Settings are saved either through
 * GetObjectData or through DataContract, Json.NET and XML members with ShouldSerialize methods,
 * and read back by the serialization constructor into fields only. FinalizeDeSerialization must
 * then run, first pushing the fields into the context and then into the control, view models and
 * business logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Design;
using IS.Foundation;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;
using IS.Gantt.Properties;

namespace IS.Gantt
{
  /// <summary>
  /// Collection of all properties and state variables of a project, this includes all gantt states
  /// </summary>
  [Serializable, XmlInclude(typeof(FoundationItemTextProperties)), DataContract]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  [JsonObject(MemberSerialization.OptIn)]
  [XmlType("Project")]
  public class ProjectSettings : FoundationItemTextProperties, ICloneable, ISerializable, INotifyPropertyChanged, IGanttCommandData
  {
    /// <summary>
    /// State of project
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public ProjectStates ProjectState
    {
      // Returns only the stored state; unlike most settings here it is not read back from the
      // control or context.
      get { return m_ProjectState; }
      set
      {
        // Returning on an unchanged value also skips reinstalling the business logic, so
        // FinalizeDeSerializationAfterLoad installs it on its own once a control is attached.
        if (m_ProjectState == value)
        {
          return;
        }

        m_ProjectState = value;
        if ((GanttControl != null) && (GanttControl.Model != null))
        {
          // Planning installs GanttModelNilBusinessLogic and every other state installs
          // GanttModelDefaultBusinessLogic; nothing happens while no control or model is attached.
          if (m_ProjectState == ProjectStates.Planning)
          {
            GanttControl.Model.BusinessLogic = new GanttModelNilBusinessLogic();
          }
          else
          {
            GanttControl.Model.BusinessLogic = new GanttModelDefaultBusinessLogic();
          }
        }
      }
    }

    /// <summary>
    /// Written to the data contract under the name "ParentItem" rather than the property name.
    /// </summary>
    [DataMember(Name = "ParentItem")]
    public String ParentItemKey { get; set; }

    private ProjectStates m_ProjectState;
    private GanttControl m_GanttControl;
    private string m_Manager;
    private string m_ColorPalette;
    private WbsNumberingModes m_WbsNumberingMode;

    /// <summary>
    /// Null when ModelContext does not implement IGanttModelContext, so callers that test
    /// ModelContext first then dereference this cast result.
    /// </summary>
    [XmlIgnore, Browsable(false)]
    public IGanttModelContext GanttModelContext => ModelContext as IGanttModelContext;

    /// <summary>
    /// Gets and sets the GanttControl that is associated with this Project.
    /// Caution: Do not create multiple ProjectSettings that reference the same GanttControl.
    /// </summary>
    [Browsable(false), XmlIgnore]
    public GanttControl GanttControl
    {
      // Kept in a plain field; the control's own settings are not touched here, only by
      // FinalizeDeSerializationAfterLoad and the date setters.
      get { return m_GanttControl; }
      set { m_GanttControl = value; }
    }

    /// <summary>
    /// get the parent controller object
    /// </summary>
    protected MainGanttControllerClass Controller
    {
      // Reached through the model context, not through GanttControl; it yields null when there is
      // no context, no parent controller, or a parent of another type.
      get
      {
        // The explicit casts to ISubController throw InvalidCastException if a context that does
        // not implement that interface is set.
        if ((m_ModelContext == null) || (((ISubController)m_ModelContext).ParentController == null))
        {
          return null;
        }
        return ((ISubController)m_ModelContext).ParentController as MainGanttControllerClass;
      }
    }

    #region Gantt specific settings

    /// <summary>
    /// Gets and sets the project's manager
    /// </summary>
    [DataMember]
    public string Manager
    {
      get { return m_Manager; }
      set
      {
        // Modified is raised only on a real change, so assigning the same manager again keeps the
        // settings clean.
        if (m_Manager != value)
        {
          m_Manager = value;
          Modified = true;
        }
      }
    }

    /// <summary>
    /// Colors palette for gantt bars
    /// </summary>
    [DataMember]
    public string ColorPalette
    {
      get { return m_ColorPalette; }
      set
      {
        if (m_ColorPalette != value)
        {
          m_ColorPalette = value;
          Modified = true;
        }
      }
    }

    /// <summary>
    /// Determines how strings are generated for resources and activities.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public WbsNumberingModes WbsNumberingMode
    {
      // With a context the context's mode wins, so the field may be stale until
      // FillMemberVariables copies it back.
      get
      {
        if (ModelContext != null)
        {
          return GanttModelContext.WbsNumberingMode;
        }
        return m_WbsNumberingMode;
      }
      set
      {
        if (m_WbsNumberingMode != value)
        {
          m_WbsNumberingMode = value;
          Modified = true;
        }

        // The context is updated even when the field already held the value, so the two are
        // brought back in step on every assignment.
        if (ModelContext != null)
        {
          GanttModelContext.WbsNumberingMode = value;
        }
      }
    }

    /// <summary>
    ///  This information about the currently available data columns and their settings is serialized into the project settings file.
    /// </summary>
    public GanttDataColumnCollection DataColumnsGantt
    {
      // Reads through GanttControl.Controller, while the setter goes through the Controller
      // property derived from the model context.
      get
      {
        if (GanttControl != null)
        {
          if (GanttControl.Controller.GanttViewModel != null)
            return GanttControl.Controller.GanttViewModel.DataColumns;
        }

        return m_DataColumnsGantt;
      }
      set
      {
        if (m_DataColumnsGantt != value)
        {
          m_DataColumnsGantt = value;
          Modified = true;
        }
        // Empty or missing collections are stored in the field but never pushed, so a view model
        // keeps its current columns.
        if (Controller?.GanttViewModel != null && !value.IsNullOrEmpty())
        {
          Controller.GanttViewModel.DataColumns = value;
        }
      }
    }

    /// <summary>
    ///  This information about the currently available data columns and their settings is serialized into the project settings file.
    /// </summary>
    public GanttDataColumnCollection DataColumnsResources
    {
      // Same live-or-field rule as DataColumnsGantt, applied to the resource view model.
      get
      {
        if (GanttControl != null)
        {
          if (GanttControl.Controller.ResourceViewModel != null)
            return GanttControl.Controller.ResourceViewModel.DataColumns;
        }

        return m_DataColumnsResources;
      }
      set
      {
        if (m_DataColumnsResources != value)
        {
          m_DataColumnsResources = value;
          Modified = true;
        }
        if (Controller?.ResourceViewModel != null && !value.IsNullOrEmpty())
        {
          Controller.ResourceViewModel.DataColumns = value;
        }
      }
    }

    /// <summary>
    ///  This information about the currently available data columns and their settings is serialized into the project settings file.
    /// </summary>
    public GanttDataColumnCollection DataColumnsResourcePlan
    {
      // Same live-or-field rule as DataColumnsGantt, applied to the resource plan view model.
      get
      {
        if (GanttControl != null)
        {
          if (GanttControl.Controller.ResourcePlanViewModel != null)
            return GanttControl.Controller.ResourcePlanViewModel.DataColumns;
        }

        return m_DataColumnsResourcePlan;
      }
      set
      {
        if (m_DataColumnsResourcePlan != value)
        {
          m_DataColumnsResourcePlan = value;
          Modified = true;
        }
        if (Controller?.ResourcePlanViewModel != null && !value.IsNullOrEmpty())
        {
          Controller.ResourcePlanViewModel.DataColumns = value;
        }
      }
    }
    #endregion

    #region GanttControl extracted settings
    /// <summary>
    /// Granularity of gantt 
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
    [DataMember]
    public Granularities Granularity
    {
      // Reads the live granularity from the context when one is attached; m_Granularity is only
      // the fallback.
      get
      {
        if (ModelContext != null)
        {
          return GanttModelContext.Granularity;
        }

        return m_Granularity;
      }
      set
      {
        if (m_Granularity != value)
        {
          m_Granularity = value;
          Modified = true;
        }

        // Tests the field m_ModelContext, while the getter tests the ModelContext property.
        if (m_ModelContext != null)
        {
          GanttModelContext.Granularity = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets whether random colors from the palette is used to show the gantt bars
    /// </summary>
    [DataMember]
    public bool RandomBarColors
    {
      // Read from the context's ColorCycler when a context exists, otherwise from the field, which
      // defaults to true.
      get
      {
        if (ModelContext != null)
        {
          return GanttModelContext.ColorCycler.RandomBarColors;
        }

        return m_RandomBarColors;
      }
      set
      {
        if (m_RandomBarColors != value)
        {
          m_RandomBarColors = value;
          Modified = true;
        }

        if (m_ModelContext != null)
        {
          GanttModelContext.ColorCycler.RandomBarColors = value;
        }
      }
    }

    /// <summary>
    /// Project start date
    /// </summary>
    [JsonProperty]
    public DateTime StartDate
    {
      // Without a control this returns DateTime.MinValue and ignores m_StartDate, so a value
      // loaded before attachment is only visible after FinalizeDeSerializationAfterLoad.
      get
      {
        if (GanttControl == null)
          return DateTime.MinValue;
        else
          return GanttControl.StartDate;
      }
      set
      {
        // Values for which IsDefined is false are dropped entirely, leaving both the field and the
        // control unchanged.
        if (value.IsDefined())
        {
          m_StartDate = value;
          if (GanttControl != null)
          {
            GanttControl.StartDate = value;
          }
        }
      }
    }

    /// <summary>
    /// Project end date
    /// </summary>
    [JsonProperty]
    public DateTime EndDate
    {
      // Without a control this returns DateTime.MaxValue and ignores m_EndDate.
      get
      {
        if (GanttControl == null)
          return DateTime.MaxValue;
        else
          return GanttControl.EndDate;
      }
      set
      {
        if (value.IsDefined())
        {
          m_EndDate = value;
          if (GanttControl != null)
          {
            GanttControl.EndDate = value;
          }
        }
      }
    }

    /// <summary>
    /// Project end date in UTC
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    [DataMember(Name = "EndDate", EmitDefaultValue = false)]
    protected DateTime EndDateUTC
    {
      // Stands in for EndDate in the data contract: it is written converted to UTC under the name
      // "EndDate" and converted back to local time on read, so the stored value does not depend on
      // the machine's time zone.
      get { return EndDate.ToUniversalTime(); }
      set { EndDate = value.ToLocalTime(); }
    }

    /// <summary>
    /// Project start date in UTC
    /// </summary>
    [DataMember(Name = "StartDate", EmitDefaultValue = false)]
    [XmlIgnore]
    [JsonIgnore]
    protected DateTime StartDateUTC
    {
      // Data contract counterpart of StartDate, converted to UTC on write and back to local time
      // on read, under the name "StartDate".
      get { return StartDate.ToUniversalTime(); }
      set { StartDate = value.ToLocalTime(); }
    }

    /// <summary>
    /// Get/Set gantt chart's scroll offset
    /// </summary>
    [DefaultValue(0), DataMember]
    public int ScrollOffsetY
    {
      // The getter reports the control's live offset, or 0 without a control; the setter only
      // stores m_ScrollOffsetY, which FillMemberVariables and CopyTo carry along.
      get
      {
        if (GanttControl == null)
        {
          return 0;
        }

        return GanttControl.ScrollOffsetY;
      }
      set
      {
        m_ScrollOffsetY = value;
      }
    }
    /// <summary>
    /// Task type given to newly created tasks; fresh instances default to FixedUnits.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public TaskItem.TaskTypes DefaultTaskType
    {
      get { return m_DefaultTaskType; }
      set
      {
        if (m_DefaultTaskType != value)
        {
          m_DefaultTaskType = value;
          Modified = true;
        }
      }
    }

    /// <summary>
    /// Duration type for new tasks; Modified is raised only when the value actually changes.
    /// </summary>
    [DataMember]
    [JsonConverter(typeof(StringEnumConverter))]
    public TaskItem.DurationTypes DefaultDurationType
    {
      get { return m_DefaultDurationType; }
      set
      {
        if (m_DefaultDurationType != value)
        {
          m_DefaultDurationType = value;
          Modified = true;
        }
      }
    }

    /// <summary>
    /// Counter of created tasks, with no change tracking; ResetNew sets it back to 0.
    /// </summary>
    [DataMember]
    public int NewTaskCount
    {
      get { return m_NewTaskCount; }
      set { m_NewTaskCount = value; }
    }

    /// <summary>
    /// Position in the color cycler, taken live from the context when present; -1 is the initial
    /// value of the field.
    /// </summary>
    [DataMember]
    public int ColorCyclerCurrentIndex
    {
      get
      {
        if (ModelContext != null)
        {
          return GanttModelContext.ColorCycler.CurrentIndex;
        }
        return m_ColorCyclerCurrentIndex;
      }
      set
      {
        // The field is always overwritten, with no Modified flag, and then the context's cycler is
        // updated when a context exists.
        m_ColorCyclerCurrentIndex = value;

        if (ModelContext != null)
        {
          GanttModelContext.ColorCycler.CurrentIndex = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// Field initializers also run before the serialization constructor body, so these defaults
    /// hold for every construction path.
    /// </summary>
    protected Granularities m_Granularity = Granularities.Day;
    protected bool m_RandomBarColors = true;
    protected DateTime m_StartDate = DateTime.MinValue;
    protected DateTime m_EndDate = DateTime.MaxValue;
    protected int m_ScrollOffsetY;
    protected TaskItem.TaskTypes m_DefaultTaskType = TaskItem.TaskTypes.FixedUnits;
    protected TaskItem.DurationTypes m_DefaultDurationType;
    protected int m_NewTaskCount;
    protected int m_ColorCyclerCurrentIndex = -1;
    protected GanttDataColumnCollection m_DataColumnsGantt;
    protected GanttDataColumnCollection m_DataColumnsResources;
    protected GanttDataColumnCollection m_DataColumnsResourcePlan;

    /// <summary>
    /// Default constructor
    /// </summary>
    public ProjectSettings()
    {
      // Gives a new project the localized default title.
      InitCtor();
    }

    /// <summary>
    /// Context-aware constructor
    /// </summary>
    /// <param name="context"></param>
    public ProjectSettings(IModelContext context)
      : base(context)
    {
      // Passes the context to the base class; ModelContext can still be replaced later by
      // FinalizeDeSerializationBeforeLoad.
      InitCtor();
    }

    /// <summary>
    /// Shared by both public constructors; it writes m_Text directly, so setting the title does not
    /// go through any property logic.
    /// </summary>
    private void InitCtor()
    {
      m_Text = Resources.DefaultProjectTitle;
    }

    /// <summary>
    /// Serialization function: Serialize the ProjectSettings to the SerializationInfo
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // The base class writes its text properties first; the entry names written here match the
      // cases in the serialization constructor.
      base.GetObjectData(info, context);
      // Columns are written only with a control attached: Gantt diagrams save the Gantt and
      // resource columns, and every other diagram type saves only the resource plan columns.
      if (GanttControl != null)
      {
        if (GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
        {
          info.AddValue("DataColumnsGantt", DataColumnsGantt, typeof(GanttDataColumnCollection));
          info.AddValue("DataColumnsResources", DataColumnsResources, typeof(GanttDataColumnCollection));
        }
        else
        {
          info.AddValue("DataColumnsResourcePlan", DataColumnsResourcePlan, typeof(GanttDataColumnCollection));
        }
      }
      info.AddValue("ProjectState", ProjectState, typeof(ProjectStates));
      info.AddValue("ParentItemKey", ParentItemKey);
      info.AddValue("Granularity", Granularity, typeof(Granularities));
      info.AddValue("RandomBarColors", RandomBarColors);
      info.AddValue("StartDate", StartDate);
      info.AddValue("EndDate", EndDate);
      // Stored negated, and the serialization constructor negates it back; an offset of 120 is
      // written as -120 and restored as 120.
      info.AddValue("ScrollOffsetY", -ScrollOffsetY);
      info.AddValue("DefaultTaskType", DefaultTaskType, typeof(TaskItem.TaskTypes));
      info.AddValue("DefaultDurationType", DefaultDurationType, typeof(TaskItem.DurationTypes));
      info.AddValue("Manager", Manager);
      info.AddValue("ColorPalette", ColorPalette);
      info.AddValue("ColorCyclerCurrentIndex", ColorCyclerCurrentIndex);
      info.AddValue("NewTaskCount", NewTaskCount);
      info.AddValue("WbsNumberingMode", WbsNumberingMode, typeof(WbsNumberingModes));
    }

    /// <summary>
    /// Serialization constructor: Gets the project settings attribute.
    /// </summary>
    /// <param name="info">The serialization information.</param>
    /// <param name="context">Streaming context</param>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public ProjectSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
      // Sets the defaults again before reading the entries. The task type ends as StaticTask and
      // the duration type as FullWorkingDays, so deserialized settings without those entries
      // differ from fresh ones, which use FixedUnits.
      m_Granularity = Granularities.Day;
      m_RandomBarColors = true;
      m_StartDate = DateTime.MinValue;
      m_EndDate = DateTime.MaxValue;
      m_DefaultTaskType = TaskItem.TaskTypes.FixedUnits;
      m_ColorCyclerCurrentIndex = -1;
      m_DefaultTaskType = TaskItem.TaskTypes.StaticTask;
      m_DefaultDurationType = TaskItem.DurationTypes.FullWorkingDays;
      m_ColorCyclerCurrentIndex = -1;


      // Walking the entries instead of calling GetValue means absent names keep their defaults
      // rather than throwing, and unknown names are ignored.
      SerializationInfoEnumerator enumerator = info.GetEnumerator();
      while (enumerator.MoveNext())
      {
        SerializationEntry entry = enumerator.Current;
        switch (entry.Name)
        {
          case "ProjectState":
            // Goes through the property, whose business logic step is skipped here because no
            // GanttControl is attached yet.
            ProjectState = (ProjectStates)entry.Value;
            break;
          case "NewTaskCount":
            m_NewTaskCount = (int)entry.Value;
            break;
          case "ColorPalette":
            // ColorPalette and Manager go through their setters, so a non-null stored value leaves
            // the object marked Modified.
            ColorPalette = (string)entry.Value;
            break;
          case "ParentItemKey":
            ParentItemKey = (string)entry.Value;
            break;
          case "ScrollOffsetY":
            // Undoes the negation applied in GetObjectData.
            m_ScrollOffsetY = -(int)entry.Value;
            break;
          case "RandomBarColors":
            m_RandomBarColors = (bool)entry.Value;
            break;
          case "DefaultTaskType":
            m_DefaultTaskType = (TaskItem.TaskTypes)entry.Value;
            break;
          case "EndDate":
            m_EndDate = (DateTime)entry.Value;
            break;
          case "Manager":
            Manager = (string)entry.Value;
            break;
          case "ColorCyclerCurrentIndex":
            m_ColorCyclerCurrentIndex = (int)entry.Value;
            break;
          case "DataColumnsResourcePlan":
            // An entry of another type leaves the field null because of the as-cast rather than
            // throwing.
            m_DataColumnsResourcePlan = entry.Value as GanttDataColumnCollection;     
            break;
          case "DataColumnsGantt":
            m_DataColumnsGantt = entry.Value as GanttDataColumnCollection;
            break;
          case "WbsNumberingMode":
            m_WbsNumberingMode = (WbsNumberingModes)entry.Value;
            break;
          case "Granularity":
            // Stored as is; a Minute granularity is only changed to QuarterHour later, in
            // FinalizeDeSerializationBeforeLoad.
            m_Granularity = (Granularities)entry.Value;
            break;
          case "StartDate":
            m_StartDate = (DateTime)entry.Value;
            break;
          case "DefaultDurationType":
            m_DefaultDurationType = (TaskItem.DurationTypes)entry.Value;
            break;
          case "DataColumnsResources":
            m_DataColumnsResources = entry.Value as GanttDataColumnCollection;     
            break;
        }
      }
    }

    /// <summary>
    /// Turns the instance into a fresh untitled project with a new GUID key and default values.
    /// </summary>
    public void ResetNew()
    {
      
      m_Text = Resources.DefaultProjectTitle;
      m_Description = null;
      m_Key = Guid.NewGuid().ToString();
      m_NewTaskCount = 0;
      // These assignments run through the setters, which can raise Modified or push values into an
      // attached context, so Modified is cleared after them.
      RandomBarColors = true;
      ColorPalette = "Default";
      Manager = "";
      WbsNumberingMode = WbsNumberingModes.Auto;
      ProjectState = ProjectStates.Planning;
      Modified = false;
      // Listeners are told of the reset only when a controller exists and is not in a critical
      // section.
      if (Controller != null && !Controller.IsCriticalSection)
      {
        Controller.OnProjectSettingsChanged(this);
        Controller.OnBaselinesChanged();
      }
    }

    /// <summary>
    /// XmlSerializer and Json.NET call ShouldSerializeX methods to decide whether to write member
    /// X. Gantt columns are skipped for non-Gantt diagrams and when empty. The diagram type comes
    /// from the model context here and from GanttControl in the two methods below.
    /// </summary>
    public bool ShouldSerializeDataColumnsGantt()
    {
      if (GanttModelContext != null && GanttModelContext.DiagramType != GanttControl.DiagramTypes.Gantt)
      {
        return false;
      }
      return !DataColumnsGantt.IsNullOrEmpty();
    }

    public bool ShouldSerializeDataColumnsResources()
    {
      if (GanttControl != null && GanttControl.DiagramType != GanttControl.DiagramTypes.Gantt)
      {
        return false;
      }
      return !DataColumnsResources.IsNullOrEmpty();
    }

    /// <summary>
    /// Resource plan columns are written only for ResourcePlan diagrams, or with no control
    /// attached, and only when not empty.
    /// </summary>
    public bool ShouldSerializeDataColumnsResourcePlan()
    {
      if (GanttControl != null && GanttControl.DiagramType != GanttControl.DiagramTypes.ResourcePlan)
      {
        return false;
      }
      return !DataColumnsResourcePlan.IsNullOrEmpty();
    }

    /// <summary>
    /// Without a control StartDate only returns the MinValue placeholder, so it is not worth
    /// writing.
    /// </summary>
    public bool ShouldSerializeStartDate()
    {
      return GanttControl != null;
    }

    public bool ShouldSerializeEndDate()
    {
      return GanttControl != null;
    }

    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public bool ShouldSerializeEndDateUTC()
    {
      // The UTC date is written only when a control is attached and its end date passes IsDefined.
      if (GanttControl != null)
      {
        return EndDate.IsDefined();
      }

      return false;
    }

    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public bool ShouldSerializeStartDateUTC()
    {
      if (GanttControl != null)
      {
        return StartDate.IsDefined();
      }

      return false;
    }

    /// <summary>
    /// Without a control the getter returns 0, so the offset is only written while a control is
    /// attached.
    /// </summary>
    public bool ShouldSerializeScrollOffsetY()
    {
      return GanttControl != null;
    }

    /// <summary>
    /// This restores the old behavior. It sets all project properties from the currently loaded ProjectSettings and gantt data.
    /// Called when the project is changed via User Interface
    /// </summary>
    public void UpdateProject()
    {
      // Both checks throw ArgumentNullException before anything is changed, so a failed call
      // leaves the project untouched.
      if (ModelContext == null)
      {
        throw new ArgumentNullException("ModelContext must not be null");
      }

      if (GanttControl == null)
      {
        throw new ArgumentNullException("GanttControl must not be null");
      }

      FinalizeDeSerialization(GanttControl, ModelContext);
    }

    /// <summary>
    /// This code runs after the project has been successfully loaded.
    /// 
    /// </summary>
    /// <param name="gantt"></param>
    /// <param name="context"></param>
    public void UpdateProject(GanttControl gantt, IModelContext context)
    {
      // Unlike the parameterless overload it does no null checks; a null gantt takes the
      // context-only path in FinalizeDeSerializationAfterLoad.
      FinalizeDeSerialization(gantt, context);
    }

    public void FinalizeDeSerialization(GanttControl gantt, IModelContext context)
    {
      // The order matters: the context must receive granularity, numbering and colors before the
      // control and the view models are updated and listeners are notified.
      FinalizeDeSerializationBeforeLoad(context);
      FinalizeDeSerializationAfterLoad(gantt);
    }

    public virtual void FinalizeDeSerializationBeforeLoad(IModelContext context)
    {
      // Replaces any earlier context. A null context leaves the fields as they are and only clears
      // the link.
      m_ModelContext = context;

      if (ModelContext != null)
      {
        // Minute granularity is changed to QuarterHour in the field before it reaches the context.
        if (m_Granularity == Granularities.Minute)
          m_Granularity = Granularities.QuarterHour;

        GanttModelContext.Granularity = m_Granularity;
        GanttModelContext.WbsNumberingMode = m_WbsNumberingMode;
        GanttModelContext.ColorCycler.CurrentIndex = m_ColorCyclerCurrentIndex;
        GanttModelContext.ColorCycler.RandomBarColors = m_RandomBarColors;
        // Uses the ColorPalette property, which has no live source, so this always pushes the
        // stored palette.
        GanttModelContext.ColorCycler.ColorPalette = ColorPalette;
      }
    }

    public virtual void FinalizeDeSerializationAfterLoad(GanttControl gantt)
    {
      // Attaches the control even when it is null, which detaches any earlier one.
      GanttControl = gantt;

      // if this is a context-less restore we are done now.
      if (GanttControl == null)
      {
        return;
      }

      MainGanttControllerClass controller = Controller;

      // Item layout stays suspended while columns and dates are applied; it is resumed with false
      // below.
      controller?.SuspensionController.SuspendItemLayout();

      try
      {

        // Only non-empty stored column sets replace the view model columns, so a file without
        // columns keeps the control's current ones.
        if (!m_DataColumnsGantt.IsNullOrEmpty() && controller?.GanttViewModel != null)
        {
          controller.GanttViewModel.DataColumns = m_DataColumnsGantt;
        }
        if (!m_DataColumnsResources.IsNullOrEmpty() && controller?.ResourceViewModel != null)
        {
          controller.ResourceViewModel.DataColumns = m_DataColumnsResources;
        }
        if (!m_DataColumnsResourcePlan.IsNullOrEmpty() && controller?.ResourcePlanViewModel != null)
        {
          controller.ResourcePlanViewModel.DataColumns = m_DataColumnsResourcePlan;
        }
      }
      catch (Exception)
      {
        // ignored
      }

      // Dates are applied only when both pass IsDefined, so a single stored date is never applied
      // alone; the assignment runs through SafeInvoke and ends with FixDateSpan.
      if (m_StartDate.IsDefined() && m_EndDate.IsDefined())
      {
        GanttControl.SafeInvoke(g =>
        {
          g.StartDate = m_StartDate;
          g.EndDate = m_EndDate;
          g.FixDateSpan();
        });
      }

      controller?.SuspensionController.ResumeItemLayout(false);


      // Listeners are notified only if resuming really ended the suspension; inside an outer
      // suspension no load events are raised here.
      if (controller != null && !controller.SuspensionController.IsItemLayoutSuspended)
      {
        controller.OnAfterLoadProject(this);
        controller.OnProjectSettingsChanged(this);
        controller.OnBaselinesChanged();
      }

      // Installs the business logic for the loaded state, because the ProjectState setter could
      // not do so while no control was attached.
      if (GanttControl != null && GanttControl.Model != null)
      {
        if (m_ProjectState == ProjectStates.Planning)
        {
          GanttControl.Model.BusinessLogic = new GanttModelNilBusinessLogic();
        }
        else
        {
          GanttControl.Model.BusinessLogic = new GanttModelDefaultBusinessLogic();
        }
      }
    }

    /// <summary>
    /// Copies every live value from the control and context back into the fields, so that CopyTo
    /// and code that reads only fields see the current state.
    /// </summary>
    public void FillMemberVariables()
    {
      m_ProjectState = ProjectState;
      m_Granularity = Granularity;
      m_ScrollOffsetY = ScrollOffsetY;
      m_RandomBarColors = RandomBarColors;
      m_StartDate = StartDate;
      m_EndDate = EndDate;
      m_DefaultTaskType = DefaultTaskType;
      m_DefaultDurationType = DefaultDurationType;
      m_NewTaskCount = NewTaskCount;
      m_ColorCyclerCurrentIndex = ColorCyclerCurrentIndex;
      m_DataColumnsGantt = DataColumnsGantt;
      m_DataColumnsResources = DataColumnsResources;
      m_DataColumnsResourcePlan = DataColumnsResourcePlan;
      m_WbsNumberingMode = WbsNumberingMode;
    }

    /// <summary>
    /// Copies field values, not live ones, so values that exist only in the control or context
    /// reach the copy only after FillMemberVariables. The start and end dates are not transferred
    /// here.
    /// </summary>
    public override object CopyTo(FoundationItem retval, IModelContext targetContext = null)
    {
      ProjectSettings settings = base.CopyTo(retval, targetContext) as ProjectSettings;

      settings.m_Granularity = m_Granularity;
      settings.m_ScrollOffsetY = m_ScrollOffsetY;
      settings.m_RandomBarColors = m_RandomBarColors;
      settings.m_DefaultTaskType = m_DefaultTaskType;
      settings.m_DefaultDurationType = m_DefaultDurationType;
      settings.m_NewTaskCount = m_NewTaskCount;
      settings.m_ColorCyclerCurrentIndex = m_ColorCyclerCurrentIndex;

      // Each column set gets its own new collection filled through AddRangeCloned, so the copy
      // never shares a collection instance with this object; a null set stays null.
      if (m_DataColumnsGantt == null)
      {
        settings.m_DataColumnsGantt = null;
      }
      else
      {
        settings.m_DataColumnsGantt = new GanttDataColumnCollection(ModelContext);
        settings.m_DataColumnsGantt.AddRangeCloned(m_DataColumnsGantt, ModelContext);
      }

      if (m_DataColumnsResources == null)
      {
        settings.m_DataColumnsResources = null;
      }
      else
      {
        settings.m_DataColumnsResources = new GanttDataColumnCollection(ModelContext);
        settings.m_DataColumnsResources.AddRangeCloned(m_DataColumnsResources, ModelContext);
      }

      if (m_DataColumnsResourcePlan == null)
      {
        settings.m_DataColumnsResourcePlan = null;
      }
      else
      {
        settings.m_DataColumnsResourcePlan = new GanttDataColumnCollection(ModelContext);
        settings.m_DataColumnsResourcePlan.AddRangeCloned(m_DataColumnsResourcePlan, ModelContext);
      }

      // These go through the copy's setters: Manager and ColorPalette can mark it Modified, and
      // ProjectState installs business logic if the copy already has a control.
      settings.Manager = Manager;
      settings.ColorPalette = ColorPalette;
      settings.m_WbsNumberingMode = m_WbsNumberingMode;
      settings.ProjectState = ProjectState;

      return settings;
    }

    /// <summary>
    /// Adds no cleanup of its own beyond the base class.
    /// </summary>
    protected override void CleanupManagedResources()
    {
      base.CleanupManagedResources();
    }
  }
}
