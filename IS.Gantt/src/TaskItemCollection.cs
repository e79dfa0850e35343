using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

#region usings

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using IS.Foundation;

using IS.Gantt.Extensions;

#endregion usings

namespace IS.Gantt
{
	/// <summary>
	/// Represents a item collection within a gantt.
	/// </summary>
	[Serializable]
    [XmlInclude(typeof(FoundationItemCollection<TaskItem>))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class TaskItemCollection : GanttItemCollection<TaskItem>
	{
        /// <summary>
        /// Gets the minimum date.
        /// </summary>
        /// <value>The minimum date.</value>
        [Browsable(false)]
        public DateTime MinDate { get { return m_MinDate; } }
        /// <summary>
        /// Gets the maximum date.
        /// </summary>
        /// <value>The maximum date.</value>
        [Browsable(false)]
        public DateTime MaxDate { get { return m_MaxDate; } }
        /// <summary>
        /// Gets the timespan between MinDate and MaxDate.
        /// </summary>
        /// <value>The timespan.</value>
        [Browsable(false)]
        public TimeSpan TotalTimeSpan { get { return m_TotalTimeSpan; } }

        /// <summary>
        /// Excluded from serialization, so a deserialized collection relies on AfterDeserialized to
        /// turn color assignment back on.
        /// </summary>
        [NonSerialized]
        [Browsable(false)]
        public bool AssignBackColors = true;

        #region Fields
        /// <summary>
        /// Starts at DateTime.MaxValue so the first task's StartDate always becomes the minimum;
        /// MaxValue here means "no tasks".
        /// </summary>
        [DataMember]
        private DateTime m_MinDate = DateTime.MaxValue;
        /// <summary>
        /// Starts at DateTime.MinValue, the mirror of m_MinDate; together MinDate &gt; MaxDate
        /// marks an empty range.
        /// </summary>
        [DataMember]
        private DateTime m_MaxDate = DateTime.MinValue;
        [DataMember]
        private TimeSpan m_TotalTimeSpan = TimeSpan.Zero;
        #endregion Fields


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskItemCollection"/> class.
        /// </summary>
        public TaskItemCollection()
            : base()
		{
            AssignBackColors = true;
		}


        /// <summary>
        /// Initializes a new instance of the <see cref="TaskItemCollection"/> class.
        /// </summary>
        /// <param name="context">The model context.</param>
        /// <param name="disposeItemsOnRemove">if set to <c>true</c> [dispose items on remove].</param>
        public TaskItemCollection(IModelContext context, bool disposeItemsOnRemove)
            : base(context, disposeItemsOnRemove)
        {
            AssignBackColors = true;
        }

        #endregion Constructors

        #region collection base overrides

        /// <summary>
        /// Sets up the item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override void SetUpItem(TaskItem item)
        {
            // Base setup runs first so the item is attached before its format style and back color
            // are inspected.
            base.SetUpItem(item);

            // A color is popped only for interactive additions: not while loading, not in a solver
            // context, and only when the item has no explicit back color of its own. Popping
            // during load would change saved colors and advance the cycler.
            if (this.AssignBackColors &&
                m_ModelContext != null &&
                !m_ModelContext.IsLoading() &&
                !(m_ModelContext is IS.Gantt.Solver.SolverModelContext) &&
                (item.FormatStyle == null || item.FormatStyle.IsTemplate) &&
                item.FormatStyleWrapper.BackColor == Color.Empty)
            {
                item.SetBackColor(ModelContext.ColorCycler.PopColor());
            }
        }

        /// <summary>
        /// Resets the dirty flag to false.
        /// </summary>
        public override void ResetModified()
        {
            base.ResetModified();
        }

        /// <summary>
        /// Afters the deserialized.
        /// </summary>
        protected override void AfterDeserialized()
        {
            base.AfterDeserialized();

            // assign back colors after deserialization!
            // this must be done for every object to ensure that the colors does not cascade.
            // Therefore we need a global flag
            this.AssignBackColors = true;
        }

        /// <summary>
        /// This is called in a RegisterCallBack by Context.
        /// </summary>
        public override void FinalizeDeSerialization()
        {
            base.FinalizeDeSerialization();

            CalcMinMaxDate();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Recalculates this instance holding the increment duration constant
        /// </summary>
        public void Recalculate()
        {
            // Defaults to keeping each task's duration fixed while dates are recomputed.
            Recalculate(true);
        }
        /// <summary>
        /// Recalculates this instance overriding the increment duration constraint
        /// </summary>
        public virtual void Recalculate(bool KeepDuration)
        {
            // Holds the collection lock so tasks cannot be added or removed during the pass.
            lock (SyncObject)
            {
                this.ForEach(delegate(TaskItem task)
                {
                    task.Recalculate(KeepDuration);
                });
            }
        }

        /// <summary>
        /// Set dates to #GranularityOverride
        /// </summary>
        public virtual void SetTaskDatesToGranularity()
        {
            lock (this.SyncObject)
            {
                this.ForEach( delegate ( TaskItem task )
                {
                    SetTaskDateToGranularity(task);
                });
            }
        }

        /// <summary>
        /// Set dates to #GranularityOverride
        /// </summary>
        public virtual void SetTaskDateToGranularity(TaskItem task)
        {
            // Tasks for which IsDone() is true keep their dates; without a model context there is
            // no granularity to snap to.
            if (task == null || m_ModelContext == null || task.IsDone())
                return;

            lock (task.SyncObject)
            {
                var mdlContext = ModelContext;

                // Constrain dates to granularity
                if (task.EarliestStartDate.IsDefined())
                    task.EarliestStartDate = task.EarliestStartDate.FloorDate(mdlContext.Granularity);
                // Start-side constraints are floored and end-side ones ceiled, so snapping only
                // widens the allowed window, never narrows it.
                if (task.LatestStartDate.IsDefined())
                    task.LatestStartDate = task.LatestStartDate.FloorDate(mdlContext.Granularity);

                // Milestone exception for end dates
                if (task.IsMilestone)
                {
                    // Milestone end constraints are opened to the full range rather than snapped,
                    // since a milestone's end is not rounded below.
                    task.EarliestEndDate = DateTime.MinValue;
                    task.LatestEndDate = DateTime.MaxValue;
                }
                else
                {
                    if (task.EarliestEndDate.IsDefined())
                        task.EarliestEndDate = task.EarliestEndDate.CeilDate(mdlContext.Granularity);
                    if (task.LatestEndDate.IsDefined())
                        task.LatestEndDate = task.LatestEndDate.CeilDate(mdlContext.Granularity);
                }

                // Constrain real dates to granularity last, this will trigger all recalc events
                task.BeginEdit();

                // Start date is always floored
                task.StartDate = task.StartDate.FloorDate(mdlContext.Granularity);

                // End date gets ceiled. This may push an increment duration further 
                // down the line if the delta duration is less than one increment
                if(!task.IsMilestone)
                    task.EndDate = task.EndDate.CeilDate(mdlContext.Granularity);

                // Complete recalc for all dependent tasks
                task.EndEdit();

                // Restore dependend relation 
                foreach (var rel in task.Dependencies)
                {
                    // Update relation delay
                    if (rel.DelayDays != 0.0d)
                        rel.DelayDays = GranularityHelpers.CeilTimeSpan(TimeSpan.FromDays(rel.DelayDays), mdlContext.Granularity).TotalDays;
                }
            }
        }

        /// <summary>
        /// Calculates the minimum and maximum date of all tasts.
        /// </summary>
        public void CalcMinMaxDate()
        {
            lock (SyncObject)
            {
                if (Count == 0)
                {
                    m_MinDate = DateTime.MaxValue;
                    // MinDate/MaxDate return to their sentinels; m_TotalTimeSpan is not touched
                    // here, so it keeps its last value for an empty collection.
                    m_MaxDate = DateTime.MinValue;
                    return;
                }
                // Min/Max throw on an empty sequence, which is why the Count check above must come
                // first.
                m_MinDate = this.Min(t => t.StartDate);
                m_MaxDate = this.Max(t => t.EndDate);

                // recalculate TimeSpan
                m_TotalTimeSpan = m_MaxDate - m_MinDate;
            }
        }
        
        /// <summary>
        /// Does additional handling when items are cleared from collection
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            // Resets to the same empty-range sentinels as the field initializers, including a zero
            // total span.
            m_MinDate = DateTime.MaxValue;
            m_MaxDate = DateTime.MinValue;
            m_TotalTimeSpan = TimeSpan.Zero;
        }
        #endregion
	}

    /// <summary>
    /// Undo snapshot of a whole task collection, taken as a serialized byte stream when the memento
    /// is constructed.
    /// </summary>
    internal class TaskItemCollectionMemento : GenericUndoRedo.IMemento<ITaskItemCollectionOwner>
    {
        System.IO.MemoryStream stream;

        protected bool Modified;

        public void SetModified()
        {
            Modified = true;
        }
        public bool IsModified()
        {
            return Modified;
        }
        public void ResetModified()
        {
            Modified = false;
        }

        public TaskItemCollectionMemento(TaskItemCollection col)
        {
            // The format chosen here must match the one Restore uses; changing
            // GlobalSettings.UseMsgPackForMemento between snapshot and restore makes the stream
            // unreadable.
            if (!GlobalSettings.UseMsgPackForMemento)
            {
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                // StreamingContextStates.Other makes TaskRelation.GetObjectData also write
                // SuccessorKey, which the undo copy needs.
                BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other));

                bf.Serialize(stream, col);
                // Rewinds so Restore reads from the start of the snapshot.
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                this.stream = stream;
            }
            else 
            {
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                var msgPackSerializer = MsgPack.Serialization.SerializationContext.Default.GetSerializer<TaskItemCollection>();
                msgPackSerializer.Pack(stream, col);
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                this.stream = stream;
            }
        }

        public GenericUndoRedo.IMemento<ITaskItemCollectionOwner> Restore(ITaskItemCollectionOwner target)
        {
            GenericUndoRedo.IMemento<ITaskItemCollectionOwner> retVal;

            if (!GlobalSettings.UseMsgPackForMemento)
            {
                IModelContext owner = target as IModelContext;

                // The current state is snapshotted before being replaced, and that snapshot is
                // returned so the step can be redone.
                GenericUndoRedo.IMemento<ITaskItemCollectionOwner> temp = new TaskItemCollectionMemento(target.TaskItemCollection);

                // The owner is passed as the streaming context so deserialized relations are
                // created against the target model context.
                BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other, owner));
                // The stream is read without rewinding, so each memento can be restored only once.
                TaskItemCollection obj = bf.Deserialize(stream) as TaskItemCollection;
                target.TaskItemCollection = obj;
                retVal = temp;
            }
            else
            {
                // Create a temporary list for the current properties
                retVal = new TaskItemCollectionMemento(target.TaskItemCollection);

                var msgPackSerializer = MsgPack.Serialization.SerializationContext.Default.GetSerializer<TaskItemCollection>();
                target.TaskItemCollection = msgPackSerializer.Unpack(stream);
            }

            return retVal;
        }
    }


	/// <summary>
	/// Implements default comparing of two <see cref="TaskItem" /> items.
	/// </summary>
	public class TaskItemComparer : IComparer<TaskItem>
	{
		/// <summary>
		/// Compares two <see cref="TaskItem" /> items.
		/// </summary>
		/// <param name="item1">The first item.</param>
		/// <param name="item2">The second item.</param>
		/// <returns>Numeric value indicating the result of comparing.</returns>
		public int Compare(TaskItem item1, TaskItem item2)
		{
			return  item1.CompareTo(item2);
		}
	}

	/// <summary>
	/// Implements comparing of two <see cref="TaskItem" /> items by their dates.
	/// </summary>
	public class TaskItemComparerByDate : IComparer<TaskItem>
	{
		/// <summary>
		/// Compares two items by their dates.
		/// </summary>
		/// <param name="item1">The first item.</param>
		/// <param name="item2">The second item.</param>
		/// <returns>Numeric value indicating the result of comparing.</returns>
		public int Compare(TaskItem item1, TaskItem item2)
		{
			// Ordering falls through start date, end date, text and key, so tasks with equal dates
			// still sort deterministically.
			if (item1.StartDate != item2.StartDate)
				return item1.StartDate.CompareTo(item2.StartDate);
			if (item1.EndDate != item2.EndDate)
				return item1.EndDate.CompareTo(item2.EndDate);
			if (item1.Text != item2.Text)
				return item1.Text.CompareTo(item2.Text);
			return item1.Key.CompareTo(item2.Key);
        }
    }

    /// <summary>
    /// Implements comparing of two <see cref="TaskItem" /> items by their dates.
    /// </summary>
    public class TaskItemComparerByEndDate : IComparer<TaskItem>
    {
        /// <summary>
        /// Compares two items by their dates.
        /// </summary>
        /// <param name="item1">The first item.</param>
        /// <param name="item2">The second item.</param>
        /// <returns>Numeric value indicating the result of comparing.</returns>
        public int Compare(TaskItem item1, TaskItem item2)
        {
            if (item1.EndDate != item2.EndDate)
                return item1.EndDate.CompareTo(item2.EndDate);
            return item1.Key.CompareTo(item2.Key);
        }
    }

    /// <summary>
    /// Implements default comparing of two <see cref="TaskItem" /> items by their user defined <see cref="TaskItem.RowIndex" />.
    /// </summary>
    public class TaskItemComparerByRowIndex : IComparer<TaskItem>
    {
        /// <summary>
        /// Compares two <see cref="TaskItem" /> items.
        /// </summary>
        /// <param name="item1">The first item.</param>
        /// <param name="item2">The second item.</param>
        /// <returns>Numeric value indicating the result of comparing.</returns>
        public int Compare(TaskItem item1, TaskItem item2)
        {
            // Equal row indices fall back to the default task comparison to keep the order total.
            if (item1.RowIndex == item2.RowIndex)
                return item1.CompareTo(item2);
            return item1.RowIndex.CompareTo(item2.RowIndex);
        }
    }


    /// <summary>
    /// Both arguments are cast to TaskItem and dereferenced without a null check, so every item
    /// passed must be a TaskItem.
    /// </summary>
    public class TaskItemComparerByRuleErrorsBaseDuration : IComparer<GanttItem>
    {
        public int Compare(GanttItem item1, GanttItem item2)
        {
            var task1 = item1 as TaskItem;
            var task2 = item2 as TaskItem;

            // in case of GanttItem subsitute should be used, which do not have a basduration
            if(task1.HasRuleErrors && task2.HasRuleErrors)
                return task1.BaseDuration.CompareTo(task2.BaseDuration);

            return task1.CompareTo(task2);
        }
    }

    /// <summary>
    /// Same rules as TaskItemComparerByRuleErrorsBaseDuration, with the arguments swapped to sort
    /// descending.
    /// </summary>
    public class TaskItemComparerByRuleErrorsBaseDurationReverse : IComparer<GanttItem>
    {
        public int Compare(GanttItem item1, GanttItem item2)
        {
            var task1 = item1 as TaskItem;
            var task2 = item2 as TaskItem;

            // in case of GanttItem subsitute should be used, which do not have a basduration
            if (task1.HasRuleErrors && task2.HasRuleErrors)
                return task2.BaseDuration.CompareTo(task1.BaseDuration);

            return task2.CompareTo(task1);
        }
    }

    /// <summary>
    /// Implements default comparing of two <see cref="TaskItem" /> items by their <see cref="TaskItem.TopoIndex" />.
    /// </summary>
    public class TaskItemComparerByTopoIndex : IComparer<TaskItem>
    {
        /// <summary>
        /// Compares two <see cref="TaskItem" /> items.
        /// </summary>
        /// <param name="item1">The first item.</param>
        /// <param name="item2">The second item.</param>
        /// <returns>Numeric value indicating the result of comparing.</returns>
        public int Compare(TaskItem item1, TaskItem item2)
        {
            return item1.TopoIndex.CompareTo(item2.TopoIndex);
        }
    }

    /// <summary>
    /// Implements default comparing of two <see cref="TaskItem" /> items by their <see cref="TaskItem.TopoIndex" />.
    /// evaluate reverse to the TopoIndex comparer
    /// </summary>
    public class TaskItemComparerByTopoIndexReverse : IComparer<TaskItem>
    {
        /// <summary>
        /// Compares two <see cref="TaskItem" /> items.
        /// </summary>
        /// <param name="item1">The first item.</param>
        /// <param name="item2">The second item.</param>
        /// <returns>Numeric value indicating the result of comparing.</returns>
        public int Compare(TaskItem item1, TaskItem item2)
        {
            // Ties on TopoIndex use the default task comparison in ascending order, so only the
            // index part is reversed.
            if (item1.TopoIndex == item2.TopoIndex)
                return item1.CompareTo(item2);

            return item2.TopoIndex.CompareTo(item1.TopoIndex);
        }
    }
}
