using System;
using System.ComponentModel;
using System.Xml.Serialization;
using IS.Foundation;

namespace IS.Gantt
{
    /// <summary>
    /// The works of a task, by key.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(FoundationItemCollection<WorkItem>))]
    public class WorkItemCollection : FoundationItemCollection<WorkItem>
    {
        public WorkItemCollection()
        {
        }

        public WorkItemCollection(IModelContext modelContext, bool disposeItemsOnRemove)
            : base(modelContext, disposeItemsOnRemove)
        {
        }

        /// <summary>
        /// Adds the work that takes the task's resources no other work needs: no skill, no limit.
        /// </summary>
        public WorkItem AddDefaultWorkItem()
        {
            var work = new WorkItem(ModelContext);
            Add(work);
            return work;
        }

        /// <summary>
        /// The actual hours become the planned ones.
        /// </summary>
        public void SetProposedValuesFromWorkHours()
        {
            foreach (WorkItem work in this)
                work.ProposedWorkHours = work.WorkHours;
        }

        /// <summary>
        /// The planned hours become the actual ones.
        /// </summary>
        public void SetWorkHoursFromProposedValues()
        {
            foreach (WorkItem work in this)
                work.WorkHours = work.ProposedWorkHours;
        }
    }
}
