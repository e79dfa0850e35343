/*
 * Represents a Gantt group whose start and end come from the child task, group and resource items
 * held in a range tree rather than being set directly. AddChild and RemoveChild keep three things
 * in step: the child's parent link, the message subscription (SayHello and Unsubscribe), and the
 * tree itself. After each change they ask the layout controller to rebuild rows. They also compare
 * a hash of the group's start and end taken before and after the change, so SayModified is
 * broadcast only when the span actually moved. Visibility and selection cascade down through the
 * children, while expansion walks up through the parents. Custom serialization carries the
 * expansion state, the row position and, in manual WBS mode, the WBS number.
 */
using System.Runtime.Serialization;
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Controller;
using Newtonsoft.Json;

namespace IS.Gantt
{
    #region class GroupItem
    [Serializable]
    [XmlInclude(typeof(GanttItem))]
    [JsonObject(MemberSerialization.OptIn)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DataContract]
    public class GroupItem: GanttItem, IExpandableItem
    {
        /// <summary>
        /// Children ordered by date range and looked up by Key. Its MinDate and MaxDate are the
        /// group's dates, and overlap and sorted queries go through it. Every constructor creates
        /// it, so most members use it without a null check.
        /// </summary>
        protected ActiveLinkRangeTree<GanttItem> m_ChildItems;

        /// <summary>
        /// Groups start expanded. Expand and Collapse change this field directly, as does Expand on
        /// a descendant that is opening its ancestors.
        /// </summary>
        [DataMember(Name = "IsExpanded")]
        protected bool m_IsExpanded = true;
        protected int m_RowPosition;

        #region ctor

        public GroupItem() : base()
        {
            // Passes whatever context the base constructor left in m_ModelContext. The 'as' cast
            // gives null when that context is not a Gantt context.
            InitCtor((m_ModelContext as IGanttModelContext));
        }

        public GroupItem(IModelContext context) : base(context)
        {
            InitCtor(context as IGanttModelContext);
        }

        private void InitCtor(IGanttModelContext context)
        {
            // The type tag is what the ItemType switches in AddChild, FixConsistency and
            // CountChildsRecursive use to recognise this item as a group.
            m_ItemType = GanttItemType.GroupItem;
            m_ChildItems = new ActiveLinkRangeTree<GanttItem>(context);
        }


        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("IsExpanded", m_IsExpanded);
            info.AddValue("RowPosition", m_RowPosition);
            // The WBS number is written only in manual numbering mode. In other modes the
            // deserializing constructor falls back to a blank WbsNumber.
            if (this.ModelContext != null && GanttModelContext.WbsNumberingMode == WbsNumberingModes.Manual )
            {
                info.AddValue("WbsNumber", this.WbsNumber, typeof(WbsNumber));
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GroupItem(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Walking the entries instead of calling GetValue means an absent key, such as
            // WbsNumber outside manual mode, is skipped rather than throwing.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "IsExpanded":
                        m_IsExpanded = (bool) entry.Value;
                        break;
                    case "RowPosition":
                        m_RowPosition = (int) entry.Value;
                        break;
                    case "WbsNumber":
                        WbsNumber = entry.Value as WbsNumber;
                        break;
                }
            }
            if (WbsNumber == null)
            {
                WbsNumber = new WbsNumber();
            }

            // The child tree starts empty, built on the context that the base deserializing
            // constructor restored.
            m_ChildItems = new ActiveLinkRangeTree<GanttItem>((m_ModelContext as IGanttModelContext));
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeWbsNumber()
        {
            // Follows the ShouldSerialize naming convention used by XML and designer
            // serialization. The WBS number is emitted only when one exists, a context is set,
            // numbering is not Off and the diagram is a Gantt diagram.
            return WbsNumber != null 
                   && ModelContext != null 
                   && GanttModelContext.WbsNumberingMode!=WbsNumberingModes.Off
                   && GanttModelContext.DiagramType == GanttControl.DiagramTypes.Gantt;
        }

        /// <summary>
        /// Re-points the child tree at this item's context, resubscribes each child, and lets the
        /// tree recompute its range. It then caches the tree's MinDate and MaxDate into the base
        /// date fields.
        /// </summary>
        public override void Rewire()
        {
            base.Rewire();

            if (m_ChildItems != null)
            {
                if (m_ChildItems.ModelContext != m_ModelContext)
                {
                    m_ChildItems.ModelContext = (m_ModelContext as IGanttModelContext);
                }
                m_ChildItems.Items.ForEach(r => { this.SayHello(r); });
                m_ChildItems.Update();
                m_StartDate = m_ChildItems.MinDate;
                m_EndDate = m_ChildItems.MaxDate;
            }
        }

        public override void CheckConsistency()
        {
            base.CheckConsistency();
        }

        /// <summary>
        /// Drops any child whose key no longer exists in the model dictionary for its type: Tasks,
        /// Groups or Resources. Children of any other type are left alone.
        /// </summary>
        public override void FixConsistency()
        {
            base.FixConsistency();
            foreach (var child in ChildItems)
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
        }

        #endregion ctor
        #region public properties

        [DataMember()]
        public override WbsNumber WbsNumber { get; set; }

        /// <summary>
        /// Get/Set the ModelContext for this object.
        /// This method will override the base to  add handling for the childitems collection
        /// </summary>
        [XmlIgnore()]
        public override IModelContext ModelContext
        {
            get
            {
                return base.ModelContext;
            }
            // Keeps the child tree in the same model as the group, so later context checks in
            // AddChild and RemoveChild compare like with like.
            set
            {
                base.ModelContext = value;
                m_ChildItems.ModelContext = (m_ModelContext as IGanttModelContext);
            }
        }

        /// <summary>
        /// Get/Set the start date of this item
        /// </summary>
        public override DateTime StartDate
        {
            // The setter is empty on purpose in the sense that a group's dates derive only from
            // its children, so assigning StartDate or EndDate has no effect.
            get { return m_ChildItems.MinDate; }
            set { }
        }

        public override DateTime EndDate
        {
            get { return m_ChildItems.MaxDate; }
            set { }
        }

       [XmlIgnore()]
        public IEnumerable<GanttItem> ChildItems
        {
            // Direct children only. ChildItemsTree below exposes the tree's own ItemsTree view.
            get { return m_ChildItems.Items; }
        }

        [XmlIgnore()]
        public IEnumerable<GanttItem> ChildItemsTree
        {
            get { return m_ChildItems.ItemsTree; }
        }

 
        public DateTime ChildItemsMinDate
        {
            get { return m_ChildItems.MinDate; }
        }

        public DateTime ChildItemsMaxDate
        {
            get { return m_ChildItems.MaxDate; }
        }


        public int ChildCount
        {
            get
            {
                // Reports 0 instead of throwing if the tree is absent.
                if (m_ChildItems == null)
                    return 0;
                return m_ChildItems.Count;
            }
        }

        public int ChildCountVisible
        {
            get
            {
                if (m_ChildItems == null)
                    return 0;
                // Counts visible items at every depth, and a hidden item hides its whole subtree.
                // For example, two visible tasks plus a visible group holding one hidden and one
                // visible task gives 2 + 1 + 1 = 4.
                var result = 0;
                foreach (var child in m_ChildItems.Items)
                {
                    CountChildsRecursive(child, ref result);
                }
                return result;
            }
        }

        [XmlIgnore()]
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                // Returning on an unchanged value stops the cascade early. Otherwise each direct
                // child is set, and child groups carry the change further through this same
                // setter.
                if (Visible == value)
                    return;
                base.Visible = value;
                foreach (var child in m_ChildItems.Items)
                {
                    child.Visible = value;
                }
            }
        }

        [XmlIgnore()]
        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                // Compares the backing field, so an unchanged value never reaches the cascade
                // below.
                if (m_Selected == value)
                    return;
                base.Selected = value;
                // Selection cascades to children only when a context is set, the item is not a
                // resource, the model is not loading and the diagram is a Gantt diagram. Layout is
                // suspended around the loop so the children's changes are handled together, and
                // the suspend and resume calls must stay paired.
                if (m_ModelContext != null && m_ItemType != GanttItemType.ResourceItem && m_ModelContext.ControllerStatus != "Loading" && GanttModelContext.DiagramType == GanttControl.DiagramTypes.Gantt)
                {
                    var controller = this.Controller;
                    controller?.SuspensionController.SuspendItemLayout(false);
                    foreach (var child in m_ChildItems.Items)
                    {
                        child.Selected = value;
                    }
                    controller?.SuspensionController.ResumeItemLayout(false);
                }
            }
        }

        public bool CanCollapse
        {
            get { return true; }
        }

        public virtual bool IsExpanded
        {
            get { return m_IsExpanded; }
        }


        public override bool IsVisibleExpanded
        {
            get
            {
                // Walks up while each ancestor is expanded, stopping if the walk returns to this
                // item. If the walk ends on a collapsed ancestor the item counts as hidden;
                // otherwise the base check decides.
                if (!Visible) return false;
                // verify parents ar not collapsed
                IExpandableItem parent = ParentItem;
                while (parent != null && parent != this && parent.IsExpanded)
                    parent = parent.ParentItem;
                if (parent != null && !parent.IsExpanded) return false;
                return base.IsVisibleExpanded;
            }
        }
        /// <summary>
        /// Get/Set Row Position.
        /// </summary>
        [XmlElement()]
        [DataMember()]
        [Browsable(true)]
        public int RowPosition
        {
            get { return m_RowPosition; }
            set
            {
                // Only a real change marks the item modified and raises RowPosition.
                if (m_RowPosition != value)
                {
                    m_RowPosition = value;
                    Modified = true;
                    NotifyPropertyChanged("RowPosition");
                }
            }
        }

        #endregion public properties

        #region internal virtual properties

        internal override DefaultFormatStyles DefaultTemplateStyle
        {
            get { return DefaultFormatStyles.GroupItemDefaultStyle; }
        }

        #endregion internal virtual properties

        #region IGroupItem members

        public IEnumerable<GanttItem> ChildItemsSorted()
        {
            // Uses GanttItemComparer. Unlike the overload below, it does not short-circuit on an
            // empty tree.
            return m_ChildItems.ItemsSorted(new GanttItemComparer());
        }

        public IEnumerable<GanttItem> ChildItemsSorted(IComparer<GanttItem> comparer)
        {
            if (m_ChildItems == null || m_ChildItems.Count == 0)
                return Enumerable.Empty<GanttItem>();
            return m_ChildItems.ItemsSorted(comparer);
        }

        public IEnumerable<GanttItem> ChildItemsOverlappingWith(DateTime StartDate, DateTime EndDate)
        {
            if (m_ChildItems == null || m_ChildItems.Count == 0)
                return Enumerable.Empty<GanttItem>();
            // Returns no items when the group has no children; otherwise the tree answers the
            // range query.
            return m_ChildItems.OverlappingItems(StartDate, EndDate);
        }

        private void CountChildsRecursive(GanttItem item, ref int count )
        {
            // The null test is on this group's tree, not on the item's. A hidden item returns
            // before its type is checked, so nothing under it is counted.
            if (m_ChildItems == null || !item.Visible)
                return;
            switch (item.ItemType)
            {
                case GanttItemType.TaskItem:
                    count++;
                    return;
                case GanttItemType.ResourceItem:
                    count++;
                    return;
                case GanttItemType.GroupItem:
                    count++;
                    // A group counts itself and then recurses into its own children. Types other
                    // than task, resource and group add nothing.
                    var grp = item as GroupItem;
                    foreach (var child in grp.ChildItems )
                    {
                        CountChildsRecursive(child, ref count);
                    }
                    break;
            }
        }
        /// <summary>
        /// Does this group contain a reference to a [BarItem or group given item]
        /// </summary>
        /// <param name="item">BarItem or Group</param>
        /// <returns>True or false</returns>
        public bool ContainsChild(GanttItem item)
        {
            if (item == null)
                return false;
            // Looks only at direct children, by key. Use ContainsChildDeep for any depth.
            return m_ChildItems.ContainsKey(item.Key);
        }

        public bool ContainsChild(string key)
        {
            return m_ChildItems.ContainsKey(key);
        }

        public GanttItem FindChild(GanttItem item)
        {
            if (item == null)
                return null;
            return m_ChildItems.FindItemByKey(item.Key);
        }

        public GanttItem FindChild(string key)
        {
            return m_ChildItems.FindItemByKey(key);
        }

        public bool ContainsChildDeep(GanttItem item)
        {
            if (item == null)
                return false;

            // Asks the candidate whether this group appears among its ancestors, instead of
            // searching downward through the children.
            return item.ContainsParentDeep(this);
        }

        public bool AddChild(IActiveGanttLinkTarget newchild)
        {
            return AddChild((GanttItem)newchild);
        }

        public bool AddChild(IExpandableItem newchild)
        {
            return AddChild((GanttItem)newchild);
        }

        public bool AddChild(GanttItem bar)
        {
            // Dispatches on ItemType to the typed overload. An unrecognised type returns false
            // without adding anything.
            switch (bar.ItemType)
            {
                case GanttItemType.TaskItem:
                    return AddChild((TaskItem) bar);
                case GanttItemType.GroupItem:
                    return AddChild((GroupItem) bar);
                case GanttItemType.ResourceItem:
                    return AddChild((ResourceItem) bar);
                default:
                    return false;
            }
        }

        public virtual bool AddChild(ResourceItem bar)
        {
            lock (SyncObject)
            {
                // A child from another model context is rejected with an exception, whereas
                // RemoveChild just returns false in that case.
                if (bar == null || bar.ModelContext != m_ModelContext)
                {
                    throw new ArgumentException();
                }

                // A duplicate key returns false with no side effects.
                if (m_ChildItems.ContainsKey(bar.Key))
                {
                    return false;
                }

                // When the child already points here, it is added and subscribed without the
                // span-change check or a rows update.
                if (bar.ParentItem == this && !m_ChildItems.ContainsKey(bar.Key))
                {
                    m_ChildItems.Add(bar);
                    this.SayHello(bar);
                    Modified = true;
                    return true;
                }

                // reset parent when it's in a different tree or parent is a GroupItem 
                if (bar.ParentItem != null && bar.ParentItem != this)
                {
                    // Detaches the child from its previous parent first, so it is never listed
                    // under two groups.
                    bar.ParentItem = null;
                }

                // Hash of the current span, taken before the child changes it. If the new child
                // falls wholly inside the span, the hash stays the same and no SayModified is
                // sent.
                var oldHash = StartDate.GetHashCode().CombineHash(EndDate.GetHashCode());
                // Sets only the child's side of the link, because this method does the adding to
                // m_ChildItems itself.
                bar.SetParentItemWithoutUpdatingParent(this);
                // The child is added only if the parent link actually took. Otherwise the method
                // returns false.
                if (bar.ParentItem == this)
                {
                    this.SayHello(bar);
                    m_ChildItems.Add(bar);
                    Modified = true;
                    if (oldHash != StartDate.GetHashCode().CombineHash(EndDate.GetHashCode()))
                    {
                        this.SayModified();
                    }
                    if (m_ModelContext != null)
                    {
                        GanttModelContext.Controller.LayoutLogicController.NeedsRowsUpdate();
                    }
                    return true;
                }
                return false;
            }
        }

        public virtual bool AddChild(TaskItem bar)
        {
            lock (SyncObject)
            {
                if (bar == null || bar.ModelContext != m_ModelContext)
                {
                    throw new ArgumentException();
                }

                // Tasks are refused in ResourcePlan diagrams with a plain Exception, after the
                // null and context checks.
                if (m_ModelContext != null && GanttModelContext.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
                {
                    throw new Exception("Tasks cannot be added to a group in ResourcePlan diagram");
                }

                if (m_ChildItems.ContainsKey(bar.Key))
                {
                    // This happens when a task moves between groups
                    m_ChildItems.UpdateItem(bar);
                    this.SayHello(bar);
                    return false;
                }
                // Unlike the resource and group overloads, there is no shortcut for a child
                // already pointing here. Every new task goes through detach, relink and the rows
                // update.
                var oldHash = StartDate.GetHashCode().CombineHash(EndDate.GetHashCode());

                // reset parent when it's in a different tree or parent is a GroupItem 
                if (bar.ParentItem != null && bar.ParentItem != this)
                {
                    bar.ParentItem = null;
                }
                bar.SetParentItemWithoutUpdatingParent(this);
                if (bar.ParentItem == this)
                {
                    m_ChildItems.Add(bar);
                    this.SayHello(bar);
                    Modified = true;
                    if (oldHash != StartDate.GetHashCode().CombineHash(EndDate.GetHashCode()))
                    {
                        this.SayModified();
                    }
                    if (m_ModelContext != null)
                    {
                        GanttModelContext.Controller.LayoutLogicController.NeedsRowsUpdate();
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A "Modified" message from a subscribed child makes the group recompute its range. That
        /// can in turn broadcast SayModified to this group's own subscribers, so changes propagate
        /// up the hierarchy.
        /// </summary>
        public override void OnNext(FoundationMessage value)
        {
            var body = value.Body;
            switch (body)
            {
                case "Modified":
                    UpdateChildItems();
                    break;
            }
            base.OnNext(value);
        }

        public virtual bool AddChild(GroupItem bar)
        {
            lock (SyncObject)
            {
                if (bar == null || bar.ModelContext != m_ModelContext)
                {
                    throw new ArgumentException();
                }

                // For a child group already present, the tree entry is refreshed and resubscribed,
                // but false is returned because nothing new was added.
                if (m_ChildItems.ContainsKey(bar.Key))
                {
                    // This happens when a group moves between groups
                    m_ChildItems.UpdateItem(bar);
                    this.SayHello(bar);
                    return false;
                }
                var oldHash = StartDate.GetHashCode().CombineHash(EndDate.GetHashCode());
                // In this already-linked path the span-change check runs, but no rows update is
                // requested.
                if (bar.ParentItem == this && !m_ChildItems.ContainsKey(bar.Key))
                {
                    // The |= lets a selected parent select the new child but never clears a
                    // selection the child already had.
                    bar.Selected |= Selected;
                    m_ChildItems.Add(bar);
                    this.SayHello(bar);
                    Modified = true;
                    if (oldHash != StartDate.GetHashCode().CombineHash(EndDate.GetHashCode()))
                    {
                        this.SayModified();
                    }
                    return true;
                }

                // reset parent when it's in a different tree or parent is a GroupItem 
                if (bar.ParentItem != null && bar.ParentItem != this)
                {
                    bar.ParentItem = null;
                }
                bar.SetParentItemWithoutUpdatingParent(this);
                if (bar.ParentItem == this)
                {
                    this.SayHello(bar);
                    bar.Selected |= Selected;
                    m_ChildItems.Add(bar);
                    Modified = true;
                    if (oldHash != StartDate.GetHashCode().CombineHash(EndDate.GetHashCode()))
                    {
                        this.SayModified();
                    }
                    if (m_ModelContext != null)
                    {
                        GanttModelContext.Controller.LayoutLogicController.NeedsRowsUpdate();
                    }
                    return true;
                }
                return false;
            }
        }

        public bool RemoveChild(IActiveGanttLinkTarget child)
        {
            return RemoveChild(child as GanttItem);
        }

        public virtual bool RemoveChild(GanttItem child)
        {
            lock (SyncObject)
            {
                // Returns false only for null or a child from another context. Past that point it
                // returns true even if the child was not in this group.
                if (child == null || child.ModelContext != m_ModelContext)
                    return false;
                // If the child points elsewhere, setting ParentItem to null lets that other parent
                // release it. If it points here, only the link is cut, since the tree removal
                // happens below.
                if (child.ParentItem == this)
                {
                    child.SetParentItemWithoutUpdatingParent(null);
                }
                else
                {
                    child.ParentItem = null;
                }
                var oldHash = StartDate.GetHashCode().CombineHash(EndDate.GetHashCode());
                // Unsubscribing before removal stops the departing child's messages from
                // triggering UpdateChildItems on this group.
                this.Unsubscribe(child);
                m_ChildItems.Remove(child);
                Modified = true;
                if (m_ModelContext != null)
                {
                    GanttModelContext.Controller.LayoutLogicController.NeedsRowsUpdate();
                }
                if (oldHash != StartDate.GetHashCode().CombineHash(EndDate.GetHashCode()))
                {
                    this.SayModified();
                }
                return true;
            }
        }

        public virtual void ClearChildItems()
        {
            lock (SyncObject)
            {
                // Parent links are cut before the tree is cleared, while the children can still be
                // enumerated.
                foreach (var child in m_ChildItems.Items)
                {
                    if (child.ParentItem == this)
                    {
                        child.SetParentItemWithoutUpdatingParent(null);
                    }
                    else
                    {
                        child.ParentItem = null;
                    }
                }
                var oldHash = StartDate.GetHashCode().CombineHash(EndDate.GetHashCode());
                m_ChildItems.Clear();
                Modified = true;
                if (m_ModelContext != null)
                {
                    GanttModelContext.Controller.LayoutLogicController.NeedsRowsUpdate();
                }
                if (StartDate.GetHashCode().CombineHash(EndDate.GetHashCode()) != oldHash)
                {
                    this.SayModified();
                }
            }
        }

        /// <summary>
        /// Lets the tree recompute, and broadcasts only when the group's start and end hash changed
        /// as a result.
        /// </summary>
        public virtual void UpdateChildItems()
        {
            lock (SyncObject)
            {
                var oldHash = StartDate.GetHashCode().CombineHash(EndDate.GetHashCode());
                m_ChildItems.Update();

                if (oldHash != StartDate.GetHashCode().CombineHash(EndDate.GetHashCode()))
                {
                    this.SayModified();
                }
            }
        }

        #endregion GroupItem members

        #region methods

        public virtual void Expand()
        {
            var controller = this.Controller;
            lock (SyncObject)
            {
               // Already expanded means there is nothing to do, and no layout suspension happens.
               if (m_IsExpanded)
                   return;
                m_IsExpanded = true;
                controller?.SuspensionController.SuspendItemLayout();
                var parent = ParentItem;
                // Opens collapsed ancestor groups by setting their fields directly, without
                // calling their Expand. The walk stops at the first ancestor that is already
                // expanded.
                while (parent != null && !parent.IsExpanded)
                {
                    if( parent is GroupItem)
                        (parent as GroupItem).m_IsExpanded = true;
                    parent = parent.ParentItem;
                }
            }
            // The rows update and layout resume run outside the lock, pairing with the suspend
            // taken inside it.
            if (controller != null)
                controller.LayoutLogicController.NeedsRowsUpdate();
            controller?.SuspensionController.ResumeItemLayout(false);
        }

        public virtual void Collapse()
        {
            var controller = this.Controller;
            lock (SyncObject)
            {
                // No early return here, so collapsing an already collapsed group still triggers a
                // rows update.
                m_IsExpanded = false;
                controller?.SuspensionController.SuspendItemLayout();
                foreach (var child in m_ChildItems.Items)
                {
                    // Writes the field directly, so direct children are deselected without the
                    // cascade or notifications of the Selected setter.
                    child.m_Selected = false;
                }
            }
            if (controller != null)
                controller.LayoutLogicController.NeedsRowsUpdate();
            controller?.SuspensionController.ResumeItemLayout(false);
        }

        #endregion methods

        public override object CopyTo(FoundationItem retval, IModelContext targetContext, bool cloneFormatStyles)
        {
            base.CopyTo(retval, targetContext, cloneFormatStyles);
            // The copy ends with this item's Modified value, overriding what the property
            // assignments below set on it.
            var modifiedBackup = Modified;
            var retvalAlias = retval as GroupItem;
            retvalAlias.m_IsExpanded = m_IsExpanded;
            if (WbsNumber != null)
            {
                retvalAlias.WbsNumber = WbsNumber.Clone() as WbsNumber;
            }
            else
            {
                retvalAlias.WbsNumber = null;
            }
            // Children are not copied. Only the copy's empty tree is pointed at the target
            // context.
            retvalAlias.m_ChildItems.ModelContext = (targetContext as IGanttModelContext);
            retvalAlias.Modified = modifiedBackup;
            return retvalAlias;
        }

        #region dispose

        /// <summary>
        /// Clean all friendly references to this item.
        /// Do not distroy the object it self.
        /// </summary>
        public override void CleanUp()
        {
            // Only children still linked to this group are released, so children that now belong
            // to another parent keep their link.
            m_ChildItems.Items.Where(c => c.ParentItem == this).ForEach(t => { t.SetParentItemWithoutUpdatingParent(null); });
            base.CleanUp();
        }

        protected override void CleanupManagedResources()
        {
            // Guarded because disposal may run on an instance whose tree was never created.
            if (m_ChildItems != null)
                m_ChildItems.Dispose();

            base.CleanupManagedResources();
        }

        #endregion dispose
        #region clone and move

        public override GanttItem GetClonedItemForMoving(ClonedItemsModelContext context, string controllerStatus, bool allowSplit)
        {
            // Relies entirely on the base clone. The 'as' cast yields null if that clone is not a
            // GroupItem.
            var retval = base.GetClonedItemForMoving(context, controllerStatus, allowSplit) as GroupItem;
            return retval;
        }

        public override GanttItem CloneBackMovingItem(ModelClass model, string controllerStatus)
        {
            // Returns the real group from the model, looked up by key, carrying the row index the
            // moving clone ended up with.
            var retval = model.Groups.FindItemByKey(Key);
            retval.RowIndex = RowIndex;
            return retval;
        }

        public override object Clone(IModelContext targetContext)
        {
            // Each clone is a new GroupItem built in the target context, and CopyTo fills it.
            return CopyTo(new GroupItem(targetContext), targetContext);
        }

        public override object Clone(IModelContext targetContext, bool cloneFormatStyles)
        {
            return CopyTo(new GroupItem(targetContext), targetContext, cloneFormatStyles);
        }
        #endregion clone and move

    }

    #endregion class GroupItem
}
