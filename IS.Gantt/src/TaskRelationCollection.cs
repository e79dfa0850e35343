/*
 * Gives the inherited base collection each relation's predecessor key as its item key. Both
 * constructors pass the model context and the dispose-on-remove flag to the base unchanged.
 */
using IS.Foundation;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace IS.Gantt
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DataContract]
    [Serializable]
    public class TaskRelationCollection : TaskRelationCollectionBase
    {
        public TaskRelationCollection()
        {
        }

        public TaskRelationCollection(IModelContext context, bool disposeItemsOnRemove) : base(context, disposeItemsOnRemove)
        {
        }

        protected override string GetKeyForItem(TaskRelation item)
        {
            // Relations that start from the same predecessor all return the same key.
            return item.PredecessorKey;
        }
    }
}
