/*
 * Undo/redo snapshot of a model's group collection. The constructor serializes the collection into
 * a memory stream using BinaryFormatter, or MsgPack when GlobalSettings.UseMsgPackForMemento is
 * set. Restore first snapshots the target's current collection as the opposite memento, then
 * deserializes the stored stream and swaps the result in as the target's collection, returning the
 * new snapshot so the step can be reversed. The Modified flag is separate state that callers set
 * and reset.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GenericUndoRedo;
using IS.Foundation;
using MsgPack.Serialization;

namespace IS.Gantt
{
    class GroupItemCollectionMemento : IMemento<IGroupItemCollectionOwner>
    {
        /// <summary>
        /// Holds the serialized collection, rewound to position 0 after writing so Restore reads it
        /// from the start.
        /// </summary>
        MemoryStream stream;

        #region modified
        protected bool Modified = false;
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
#endregion Modified

        public GroupItemCollectionMemento(GroupItemCollection col)
        {
            if (!GlobalSettings.UseMsgPackForMemento)
            {
                var retval = new MemoryStream();
                // The Other state tells the deserializing constructors this is an in-process copy
                // rather than a file.
                var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other));
                formatter.Serialize(retval, col);
                retval.Seek(0, SeekOrigin.Begin);
                stream = retval;
            }
            else
            {
                    MemoryStream retval=new MemoryStream();
                    var serializer = SerializationContext.Default.GetSerializer<GroupItemCollection>();
                    serializer.Pack(retval, col);
                    retval.Seek(0, SeekOrigin.Begin);
                    stream = retval;
            }
        }

        public IMemento<IGroupItemCollectionOwner> Restore(IGroupItemCollectionOwner target)
        {
            if (!GlobalSettings.UseMsgPackForMemento)
            {
                var model = target as IModelContext;
                // The current collection is captured before it is replaced, so it can act as the
                // redo or undo step.
                var backup = new GroupItemCollectionMemento(target.GroupItemCollection);
                // The target is passed as the context's additional data, so deserializing
                // constructors can reach the model.
                var formatter = new BinaryFormatter(null,
                                                new StreamingContext(StreamingContextStates.Other, model ));
                var col = formatter.Deserialize(stream) as GroupItemCollection;
                target.GroupItemCollection = col;
                return backup;
            }
            else 
            {
                    var backup = new GroupItemCollectionMemento(target.GroupItemCollection);
                    var serializer = SerializationContext.Default.GetSerializer<GroupItemCollection>();
                target.GroupItemCollection = serializer.Unpack(stream);
                    return backup;

            }
        }
    }
}
