using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using IS.Gantt.FormatStyles;
using Newtonsoft.Json;

namespace IS.Gantt
{
    /// <summary>
    /// Base of every row and bar of the chart (tasks, groups, resources, baseline entries): a date
    /// range with its place in the grid (row, sub-row, group level), a parent in the hierarchy, the
    /// edit bracket (BeginEdit / EndEdit / CancelEdit), selection and visibility, display styles,
    /// and the observer wiring through which items tell each other about changes.
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class GanttItem : FoundationItemTextProperties, IActiveGanttLinkTarget, IDateRangeKey, IComparable<IDateRangeKey>, IComparable<IDateRange>
    {
        #region Types

        /// <summary>
        /// Which end of a task stays put when its dates are recalculated.
        /// </summary>
        public enum TaskShiftModes
        {
            fromLeft,
            fromRight,
            StartDateChanged,
            EndDateChanged,
            AdjustIfEndDateRuleNotASAP
        }

        #endregion

        #region Fields

        protected internal GanttItemType m_ItemType;
        protected internal DateTime m_StartDate = DateTime.MinValue;
        protected internal DateTime m_EndDate = DateTime.MinValue;
        protected internal DateTime m_UnmodifiedStartDate = DateTime.MinValue;
        protected internal DateTime m_UnmodifiedEndDate = DateTime.MinValue;
        protected internal bool m_StartDateChangedFlag;
        protected internal bool m_EndDateChangedFlag;
        protected internal int m_EditCounter;
        protected internal bool m_Selected;
        protected internal int m_RowIndex = -1;
        protected internal int m_SubRowIndex;
        protected internal int m_SubRowCount = 1;

        private DateTime m_EditStartDate;
        private DateTime m_EditEndDate;
        private int m_GroupLevel;
        private bool m_Visible = true;
        private string m_ParentItemKey;
        [NonSerialized]
        private IExpandableItem m_ParentItem;
        [NonSerialized]
        private IFormatStyleWrapper m_FormatStyleWrapper;
        [NonSerialized]
        private Observable<FoundationMessage> m_Observable;
        [NonSerialized]
        private Observable<FoundationMessage>.Observer m_Observer;
        [NonSerialized]
        private bool m_IsDeSerializing;

        #endregion

        #region Constructors

        protected GanttItem()
        {
            InitCtor();
        }

        protected GanttItem(IModelContext context)
            : base(context)
        {
            // An item made without a model (as the database reader makes it) takes the style it is read with;
            // one read without a style gets its default when its style is first asked for.
            InitCtor(context != null);
        }

        protected GanttItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            InitCtor();
            m_IsDeSerializing = true;
            string styleKey = null;
            IFormatStyle ownStyle = null;
            var colors = new Dictionary<string, object>();
            SerializationInfoEnumerator e = info.GetEnumerator();
            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;
                switch (entry.Name)
                {
                    case "ItemType": m_ItemType = (GanttItemType)entry.Value; break;
                    case "StartDate": m_StartDate = (DateTime)entry.Value; break;
                    case "EndDate": m_EndDate = (DateTime)entry.Value; break;
                    case "ParentItemKey": m_ParentItemKey = entry.Value as string; break;
                    case "Visible": m_Visible = (bool)entry.Value; break;
                    case "LockToRow": LockToRow = (bool)entry.Value; break;
                    case "ImageKey": ImageKey = entry.Value as string; break;
                    case "Icons": Icons = entry.Value as List<Image> ?? new List<Image>(); break;
                    case "RowBackgroundStyle": RowBackgroundStyle = entry.Value as GlossyBackgroundStyle; break;
                    case "DataGridRowBackgroundStyle": DataGridRowBackgroundStyle = entry.Value as GlossyBackgroundStyle; break;
                    case "DataGridRowForegroundStyle": DataGridRowForegroundStyle = entry.Value as ForegroundStyle; break;
                    case "FormatStyleKey": styleKey = entry.Value as string; break;
                    case "FormatStyle": ownStyle = entry.Value as IFormatStyle; break;
                    case "BackColor":
                    case "ForeColor":
                    case "ColorEffect":
                    case "Hatch":
                    case "HatchStyle":
                        colors[entry.Name] = entry.Value;
                        break;
                }
            }
            m_UnmodifiedStartDate = m_StartDate;
            m_UnmodifiedEndDate = m_EndDate;

            // The wrapper is rebuilt from its template key, then gets the item's own style and the
            // colours the item overrode.
            if (styleKey != null)
            {
                FormatStyleWrapper = new TemplateFormatStyleWrapper(this, styleKey);
                if (ownStyle != null)
                    m_FormatStyleWrapper.FormatStyle = ownStyle;
                object value;
                if (colors.TryGetValue("BackColor", out value)) m_FormatStyleWrapper.BackColor = (Color)value;
                if (colors.TryGetValue("ForeColor", out value)) m_FormatStyleWrapper.ForeColor = (Color)value;
                if (colors.TryGetValue("ColorEffect", out value)) m_FormatStyleWrapper.ColorEffect = (Color)value;
                if (colors.TryGetValue("Hatch", out value)) m_FormatStyleWrapper.Hatch = (TriStateValue)value;
                if (colors.TryGetValue("HatchStyle", out value)) m_FormatStyleWrapper.HatchStyle = (HatchStyle)value;
            }
        }

        private void InitCtor(bool defaultTemplate = true)
        {
            m_Observable = new Observable<FoundationMessage>();
            m_Observer = new Observable<FoundationMessage>.Observer(OnNext, OnError, OnCompleted);
            Icons = new List<Image>();
            if (defaultTemplate && DefaultTemplateStyle != DefaultFormatStyles.Undefined)
            {
                this.SetTemplateFormatStyle(DefaultTemplateStyle);
            }
        }

        #endregion

        #region Identity and context

        [XmlIgnore, Browsable(false)]
        public GanttItemType ItemType => m_ItemType;

        [XmlIgnore, Browsable(false)]
        public IGanttModelContext GanttModelContext => ModelContext as IGanttModelContext;

        [XmlIgnore, Browsable(false)]
        public MainGanttControllerClass Controller => GanttModelContext?.Controller;

        /// <summary>
        /// The time step dates are rounded to: the model's, or minutes while the item has no model.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public Granularities Granularity => GanttModelContext != null ? GanttModelContext.Granularity : Granularities.Minute;

        /// <summary>
        /// True from the deserializing constructor until the item is rewired into its model.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool IsDeSerializing => m_IsDeSerializing;

        /// <summary>
        /// The template the item's look starts from (none for the base item).
        /// </summary>
        internal virtual DefaultFormatStyles DefaultTemplateStyle => DefaultFormatStyles.Undefined;

        #endregion

        #region Dates

        [JsonProperty]
        public virtual DateTime StartDate
        {
            get { return m_StartDate; }
            set
            {
                if (m_StartDate != value)
                    SetStartDateDirect(value, true);
            }
        }

        [JsonProperty]
        public virtual DateTime EndDate
        {
            get { return m_EndDate; }
            set
            {
                if (m_EndDate != value)
                    SetEndDateDirect(value, true);
            }
        }

        /// <summary>
        /// The calendar span from start to end; setting it moves the end date.
        /// </summary>
        [XmlIgnore]
        public virtual TimeSpan Duration
        {
            get { return EndDate - StartDate; }
            set { EndDate = StartDate + value; }
        }

        [XmlIgnore, Browsable(false)]
        public virtual TimeSpan BaseDuration => Duration;

        [XmlIgnore, Browsable(false)]
        public virtual string DurationForDisplay => Helpers.TimeSpan2String(Duration, TaskItem.DurationTypes.TotalWorkingHours);

        /// <summary>
        /// Calendar days covered by the item, working or not.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public double TotalCalendarDays => (EndDate - StartDate).TotalDays;

        [XmlIgnore, Browsable(false)]
        public virtual DateTime SplitDateByPercentDone => StartDate;

        [XmlIgnore, Browsable(false)]
        public virtual DateTime EndDateForRendering => EndDate;

        [XmlIgnore, Browsable(false)]
        public virtual DateTime SplitGroupEndDate
        {
            get { return EndDate; }
            set { EndDate = value; }
        }

        [XmlIgnore, Browsable(false)]
        public string StartDateForDisplay => DateForDisplay(StartDate);

        [XmlIgnore, Browsable(false)]
        public string EndDateForDisplay => DateForDisplay(EndDate);

        [XmlIgnore, Browsable(false)]
        public string DateRangeForDisplay => StartDateForDisplay + " - " + EndDateForDisplay;

        protected internal void SetStartDateDirect(DateTime value)
        {
            SetStartDateDirect(value, false);
        }

        protected internal void SetEndDateDirect(DateTime value)
        {
            SetEndDateDirect(value, false);
        }

        /// <summary>
        /// Sets the start without the rules of the setter; when asked, rounds it down to the
        /// granularity (and an end up), so that no working time is cut off.
        /// </summary>
        protected internal virtual void SetStartDateDirect(DateTime value, bool RoundDate)
        {
            if (RoundDate && value.IsDefined())
                value = GranularityHelpers.FloorDate(value, Granularity);
            if (m_StartDate == value)
                return;
            m_StartDate = value;
            if (IsEditing)
                m_StartDateChangedFlag = true;
            NotifyPropertyChanged("StartDate");
        }

        protected internal virtual void SetEndDateDirect(DateTime value, bool RoundDate)
        {
            if (RoundDate && value.IsDefined())
                value = GranularityHelpers.CeilDate(value, Granularity);
            if (m_EndDate == value)
                return;
            m_EndDate = value;
            if (IsEditing)
                m_EndDateChangedFlag = true;
            NotifyPropertyChanged("EndDate");
        }

        private string DateForDisplay(DateTime date)
        {
            if (!date.IsDefined())
                return string.Empty;
            return Granularity == Granularities.Day ? date.ToShortDateString() : date.ToShortDateString() + " " + date.ToShortTimeString();
        }

        /// <summary>
        /// Dates different from the last saved ones count as a modification too.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public override bool Modified
        {
            get { return base.Modified; }
            set
            {
                base.Modified = value;
                if (!value)
                {
                    m_UnmodifiedStartDate = m_StartDate;
                    m_UnmodifiedEndDate = m_EndDate;
                }
            }
        }

        #endregion

        #region Edit bracket

        [XmlIgnore, Browsable(false)]
        public bool IsEditing => m_EditCounter > 0;

        /// <summary>
        /// Opens an edit; nested calls are counted and only the outermost remembers the dates.
        /// </summary>
        public virtual void BeginEdit()
        {
            if (m_EditCounter == 0)
            {
                m_EditStartDate = m_StartDate;
                m_EditEndDate = m_EndDate;
                m_StartDateChangedFlag = false;
                m_EndDateChangedFlag = false;
            }
            m_EditCounter++;
        }

        public virtual void EndEdit()
        {
            EndEdit(true);
        }

        public virtual void EndEdit(bool KeepDuration)
        {
            EndEdit(KeepDuration, TaskShiftModes.fromLeft, true);
        }

        public void EndEdit(bool KeepDuration, TaskShiftModes TaskShiftMode)
        {
            EndEdit(KeepDuration, TaskShiftMode, true);
        }

        /// <summary>
        /// Closes an edit; when the outermost edit ends with changed dates, Modified is set and the
        /// change is announced.
        /// </summary>
        public virtual void EndEdit(bool KeepDuration, TaskShiftModes TaskShiftMode, bool Recalculate)
        {
            if (m_EditCounter == 0)
                return;
            if (--m_EditCounter > 0)
                return;
            bool changed = m_StartDate != m_EditStartDate || m_EndDate != m_EditEndDate;
            m_StartDateChangedFlag = false;
            m_EndDateChangedFlag = false;
            if (changed)
            {
                Modified = true;
                NotifyPropertyChanged("DateRange");
            }
        }

        /// <summary>
        /// Drops every open edit and puts the dates back as they were when the edit began.
        /// </summary>
        public virtual void CancelEdit()
        {
            if (m_EditCounter == 0)
                return;
            m_EditCounter = 0;
            m_StartDate = m_EditStartDate;
            m_EndDate = m_EditEndDate;
            m_StartDateChangedFlag = false;
            m_EndDateChangedFlag = false;
        }

        #endregion

        #region Grid placement and state

        [XmlIgnore, Browsable(false)]
        public virtual int RowIndex
        {
            get { return m_RowIndex; }
            set { m_RowIndex = value; }
        }

        [XmlIgnore, Browsable(false)]
        public virtual int SubRowIndex
        {
            get { return m_SubRowIndex; }
            set { m_SubRowIndex = value; }
        }

        [XmlIgnore, Browsable(false)]
        public virtual int SubRowCount
        {
            get { return m_SubRowCount; }
            set { m_SubRowCount = value; }
        }

        [XmlIgnore, Browsable(false)]
        public virtual int GroupLevel
        {
            get { return m_GroupLevel; }
            set { m_GroupLevel = value; }
        }

        /// <summary>
        /// Where the item was last drawn in the chart.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// A locked item keeps its row when the layout moves bars between rows.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool LockToRow { get; set; }

        [XmlIgnore, Browsable(false)]
        public GanttItemFlags ItemFlags { get; set; }

        [XmlIgnore, Browsable(false)]
        public virtual bool Selected
        {
            get { return m_Selected; }
            set
            {
                if (m_Selected == value)
                    return;
                // The view takes the item into (or out of) its selection, queued while it selects.
                // Outside a selection the view selects at once and sets this property itself, so
                // the children a group selects with it join that one selection and do not each
                // become the last selected item.
                if (m_ModelContext is ModelClass && m_ModelContext.ControllerStatus != "Loading")
                    Controller?.CurrentView?.EnqueueItemToSelect(this, value);
                if (m_Selected == value)
                    return;
                m_Selected = value;
                NotifyPropertyChanged("Selected");
            }
        }

        [XmlIgnore, Browsable(false)]
        public virtual bool Visible
        {
            get { return m_Visible; }
            set
            {
                if (m_Visible == value)
                    return;
                m_Visible = value;
                NotifyPropertyChanged("Visible");
            }
        }

        /// <summary>
        /// Visible and not hidden under a collapsed parent (the derived items check the parents).
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public virtual bool IsVisibleExpanded => Visible;

        /// <summary>
        /// The role of a resource (null for the other items).
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public string Role => (this as ResourceItem)?.Role;

        [XmlIgnore, Browsable(false)]
        public virtual TaskItem.TaskPriorities Priority
        {
            get { return TaskItem.TaskPriorities.Normal; }
            set { }
        }

        /// <summary>
        /// The user's flag on the item, kept by the model's ItemFlagsProvider under the item key.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public virtual GanttFlagStates FlagStatus
        {
            get
            {
                var provider = FlagsProvider;
                return provider == null ? GanttFlagStates.NoFlag : provider.GetFlag(this).Flag;
            }
            set
            {
                FlagsProvider?.SetFlag(this, value);
            }
        }

        private ItemFlagsProvider FlagsProvider => (m_ModelContext as ModelClass)?.ItemFlagsProvider ?? Controller?.Model?.ItemFlagsProvider;

        public virtual WbsNumber WbsNumber { get; set; }

        #endregion

        #region Hierarchy

        /// <summary>
        /// Key of the parent group (or, for a task drawn under a resource, that resource).
        /// </summary>
        [XmlElement("ParentItem")]
        [DataMember(Name = "ParentItem")]
        [JsonProperty("ParentItem")]
        [Browsable(false)]
        public string ParentItemKey
        {
            get { return m_ParentItem != null ? m_ParentItem.Key : m_ParentItemKey; }
            set
            {
                if (ParentItemKey == value)
                    return;
                m_ParentItemKey = value;
                m_ParentItem = null;
            }
        }

        /// <summary>
        /// Setting the parent takes the item out of its old parent and into the new one.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public IExpandableItem ParentItem
        {
            get
            {
                if (m_ParentItem is DisposableObject disposable && disposable.IsDisposed)
                    m_ParentItem = null;
                if (m_ParentItem == null && !m_ParentItemKey.IsNullOrEmpty() && GanttModelContext != null)
                    m_ParentItem = (IExpandableItem)GanttModelContext.Groups?.FindItemByKey(m_ParentItemKey) ?? GanttModelContext.Resources?.FindItemByKey(m_ParentItemKey);
                return m_ParentItem;
            }
            set
            {
                var old = ParentItem;
                if (old == value)
                    return;
                if (old is GroupItem oldGroup)
                    oldGroup.RemoveChild(this);
                else if (old is ResourceItem oldResource && this is TaskItem task)
                    oldResource.RemoveChild(task);
                SetParentItemWithoutUpdatingParent(null);
                if (value is GroupItem newGroup)
                    newGroup.AddChild(this);
                else
                    SetParentItemWithoutUpdatingParent(value);
                Modified = true;
                NotifyPropertyChanged("ParentItem");
            }
        }

        /// <summary>
        /// Sets the parent link of this item only; the parent's child list is left as it is.
        /// </summary>
        public void SetParentItemWithoutUpdatingParent(IExpandableItem parent)
        {
            m_ParentItem = parent;
            m_ParentItemKey = parent?.Key;
        }

        /// <summary>
        /// True when the given item is this item's parent or any ancestor above it.
        /// </summary>
        public bool ContainsParentDeep(IExpandableItem parent)
        {
            if (parent == null)
                return false;
            var item = ParentItem;
            while (item != null && item != this)
            {
                if (item == parent)
                    return true;
                item = item.ParentItem;
            }
            return false;
        }

        /// <summary>
        /// The topmost ancestor of the item (the item itself at the top level).
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public GanttItem DeepItem
        {
            get
            {
                GanttItem item = this;
                while (item.ParentItem is GanttItem parent && parent != this)
                    item = parent;
                return item;
            }
        }

        #endregion

        #region Display styles

        [XmlIgnore, Browsable(false)]
        public string ImageKey { get; set; }

        /// <summary>
        /// Extra icons drawn on the bar.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public List<Image> Icons { get; set; }

        [XmlIgnore, Browsable(false)]
        public GlossyBackgroundStyle RowBackgroundStyle { get; set; }

        [XmlIgnore, Browsable(false)]
        public GlossyBackgroundStyle DataGridRowBackgroundStyle { get; set; }

        [XmlIgnore, Browsable(false)]
        public ForegroundStyle DataGridRowForegroundStyle { get; set; }

        /// <summary>
        /// The item's view on its format style: a template, possibly with colours of its own.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public IFormatStyleWrapper FormatStyleWrapper
        {
            get
            {
                if (m_FormatStyleWrapper == null && DefaultTemplateStyle != DefaultFormatStyles.Undefined)
                    this.SetTemplateFormatStyle(DefaultTemplateStyle);
                return m_FormatStyleWrapper;
            }
            set
            {
                if (ReferenceEquals(m_FormatStyleWrapper, value))
                    return;
                m_FormatStyleWrapper?.Dispose();
                m_FormatStyleWrapper = value;
                if (value != null)
                    value.Owner = this;
            }
        }

        /// <summary>
        /// The wrapper while the item uses a template style as it is (stored by key); null while
        /// the item has a style of its own.
        /// </summary>
        [Browsable(false)]
        public TemplateFormatStyleWrapper FormatStyleTemplate
        {
            get { return m_FormatStyleWrapper != null && m_FormatStyleWrapper.IsTemplate ? m_FormatStyleWrapper as TemplateFormatStyleWrapper : null; }
            set { FormatStyleWrapper = value; }
        }

        /// <summary>
        /// The item's style; the XML file keeps it while the item has a style of its own.
        /// </summary>
        [Browsable(false)]
        public BarFormatStyle FormatStyle
        {
            get { return FormatStyleWrapper?.FormatStyle as BarFormatStyle; }
            set
            {
                if (m_FormatStyleWrapper == null)
                    FormatStyleWrapper = new TemplateFormatStyleWrapper(this, value?.Key);
                m_FormatStyleWrapper.FormatStyle = value;
            }
        }

        public bool ShouldSerializeFormatStyle() => FormatStyleTemplate == null;

        #endregion

        #region Observers

        [XmlIgnore, Browsable(false)]
        public Observable<FoundationMessage> Observable => m_Observable;

        [XmlIgnore, Browsable(false)]
        public Observable<FoundationMessage>.Observer Observer => m_Observer;

        /// <summary>
        /// A message from an item this one listens to; a parent that says good-bye is let go.
        /// </summary>
        public virtual void OnNext(FoundationMessage value)
        {
            if (value.Body == "GoodBye" && m_ParentItem != null && value.Key == m_ParentItem.Key)
                SetParentItemWithoutUpdatingParent(null);
        }

        protected virtual void OnError(Exception error)
        {
            Logging.LogError(error);
        }

        protected virtual void OnCompleted()
        {
        }

        #endregion

        #region Serialization, copy and clone

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ItemType", m_ItemType);
            info.AddValue("StartDate", m_StartDate);
            info.AddValue("EndDate", m_EndDate);
            info.AddValue("ParentItemKey", ParentItemKey);
            info.AddValue("Visible", m_Visible);
            info.AddValue("LockToRow", LockToRow);
            info.AddValue("ImageKey", ImageKey);
            if (!Icons.IsNullOrEmpty())
                info.AddValue("Icons", Icons);
            if (RowBackgroundStyle != null)
                info.AddValue("RowBackgroundStyle", RowBackgroundStyle);
            if (DataGridRowBackgroundStyle != null)
                info.AddValue("DataGridRowBackgroundStyle", DataGridRowBackgroundStyle);
            if (DataGridRowForegroundStyle != null)
                info.AddValue("DataGridRowForegroundStyle", DataGridRowForegroundStyle);
            if (m_FormatStyleWrapper != null)
            {
                info.AddValue("FormatStyleKey", m_FormatStyleWrapper.Key);
                if (!m_FormatStyleWrapper.IsTemplate && m_FormatStyleWrapper.FormatStyle != null)
                    info.AddValue("FormatStyle", m_FormatStyleWrapper.FormatStyle);
                info.AddValue("BackColor", m_FormatStyleWrapper.BackColor);
                info.AddValue("ForeColor", m_FormatStyleWrapper.ForeColor);
                info.AddValue("ColorEffect", m_FormatStyleWrapper.ColorEffect);
                info.AddValue("Hatch", m_FormatStyleWrapper.Hatch);
                info.AddValue("HatchStyle", m_FormatStyleWrapper.HatchStyle);
            }
        }

        public override object CopyTo(FoundationItem retval, IModelContext targetContext = null)
        {
            return CopyTo(retval, targetContext, false);
        }

        /// <summary>
        /// Copies the item into retval. With cloneFormatStyles the target gets deep copies of
        /// icons and styles; otherwise it shares the icons and gets its own wrapper of the same
        /// format style.
        /// </summary>
        public virtual object CopyTo(FoundationItem retval, IModelContext targetContext, bool cloneFormatStyles)
        {
            base.CopyTo(retval, targetContext);
            var target = retval as GanttItem;
            if (target == null)
                return retval;
            target.m_ItemType = m_ItemType;
            target.m_StartDate = m_StartDate;
            target.m_EndDate = m_EndDate;
            target.m_UnmodifiedStartDate = m_UnmodifiedStartDate;
            target.m_UnmodifiedEndDate = m_UnmodifiedEndDate;
            target.m_RowIndex = m_RowIndex;
            target.m_SubRowIndex = m_SubRowIndex;
            target.m_SubRowCount = m_SubRowCount;
            target.m_GroupLevel = m_GroupLevel;
            target.m_Visible = m_Visible;
            target.m_ParentItemKey = ParentItemKey;
            target.m_ParentItem = ReferenceEquals(targetContext, m_ModelContext) ? m_ParentItem : null;
            target.Bounds = Bounds;
            target.LockToRow = LockToRow;
            target.ItemFlags = ItemFlags;
            if (cloneFormatStyles)
            {
                this.CloneFormatStyles(target);
            }
            else
            {
                target.ImageKey = ImageKey;
                target.Icons = Icons;
                target.FormatStyleWrapper = m_FormatStyleWrapper?.Clone();
            }
            target.Modified = Modified;
            return target;
        }

        public virtual object Clone(IModelContext targetContext, bool cloneFormatStyles)
        {
            var retval = (FoundationItem)GetType().GetConstructor(new[] { typeof(IModelContext) }).Invoke(new object[] { targetContext });
            return CopyTo(retval, targetContext, cloneFormatStyles);
        }

        /// <summary>
        /// The stand-in that is dragged around while the item is moved or resized.
        /// </summary>
        public virtual GanttItem GetClonedItemForMoving(ClonedItemsModelContext context, string controllerStatus, bool allowSplit)
        {
            var retval = Clone(context) as GanttItem;
            retval.m_Selected = Selected;
            retval.ItemFlags |= GanttItemFlags.Cloned;
            switch (controllerStatus)
            {
                case "Moving":
                    retval.ItemFlags |= GanttItemFlags.Moving;
                    break;
                case "ResizingLeft":
                    retval.ItemFlags |= GanttItemFlags.ResizingLeft;
                    break;
                case "ResizingRight":
                    retval.ItemFlags |= GanttItemFlags.ResizingRight;
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Hands the result of a move back to the model: the model's own item takes the row the
        /// stand-in was dropped on.
        /// </summary>
        public virtual GanttItem CloneBackMovingItem(ModelClass model, string status)
        {
            var retval = model.ResolveItem(GetType(), Key) as GanttItem;
            if (retval != null)
                retval.RowIndex = RowIndex;
            return retval;
        }

        #endregion

        #region Life cycle

        public override void Rewire()
        {
            base.Rewire();
            m_IsDeSerializing = false;
            // Child links are not stored with the parent; each child joins its parent again.
            try
            {
                // A resource plan keeps no tasks in groups.
                if (ParentItem is GroupItem group && !group.ContainsChild(this)
                    && !(this is TaskItem && GanttModelContext.DiagramType == GanttControl.DiagramTypes.ResourcePlan))
                    group.AddChild(this);
            }
            catch (Exception ex)
            {
                Logging.LogError(ex);
            }
        }

        /// <summary>
        /// Detaches the item from its parent and from every item it talks to.
        /// </summary>
        public override void CleanUp()
        {
            this.SayGoodBye();
            // Only the group that holds this very instance lets it go; a copy with the same key
            // leaves the original in place.
            if (ParentItem is GroupItem group && ReferenceEquals(group.FindChild(Key), this))
                group.RemoveChild(this);
            this.EndTransmission();
            this.UnsubscribeAll();
            base.CleanUp();
        }

        protected override void CleanupManagedResources()
        {
            m_Observer?.Dispose();
            m_Observable?.Dispose();
            m_FormatStyleWrapper?.Dispose();
            m_FormatStyleWrapper = null;
            RowBackgroundStyle?.Dispose();
            DataGridRowBackgroundStyle?.Dispose();
            DataGridRowForegroundStyle?.Dispose();
            m_ParentItem = null;
            base.CleanupManagedResources();
        }

        #endregion

        #region Comparison

        public int Compare(IDateRange x, IDateRange y)
        {
            return IDateRangeExtensions.Compare(x, y);
        }

        public virtual int CompareTo(IDateRangeKey other)
        {
            return IDateRangeExtensions.Compare(this, other);
        }

        public virtual int CompareTo(IDateRange other)
        {
            return IDateRangeExtensions.Compare(this, other);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1} ({2} - {3})", m_ItemType, Text, StartDateForDisplay, EndDateForDisplay);
        }

        #endregion
    }
}
