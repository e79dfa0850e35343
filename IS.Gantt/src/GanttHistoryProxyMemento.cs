/*
 * Stores a serialized copy of a GanttHistoryProxy for the undo/redo engine and writes it back into
 * an owner on Restore. GlobalSettings.UseMsgPackForMemento selects between BinaryFormatter and
 * MessagePack, and the flag is read both when saving and when restoring. It must therefore hold
 * the same value at both times, or the bytes are read with the wrong serializer. Restore returns a
 * fresh memento of the owner's state before it is overwritten, which the engine can keep for the
 * opposite direction.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using GenericUndoRedo;
using MsgPack.Serialization;
using IS.Foundation;

namespace IS.Gantt
{
    // this class is the memento provided to the generic undo/redo engine
    internal class GanttHistoryProxyMemento : IMemento<IGanttHistoryProxyOwner>
    {
        /// <summary>
        /// Positioned at the start after writing. Restore reads from the current position without
        /// seeking back.
        /// </summary>
        private MemoryStream stream;
        /// <summary>
        /// A flag kept only in memory, changed solely through the three methods below and not part
        /// of the serialized bytes.
        /// </summary>
        protected bool Modified;

        public void SetModified()
        {
            Modified = true;
        }

        public bool IsModified()
        {
            return (Modified);
        }

        public void ResetModified()
        {
            Modified = false;
        }

        // the Memento save the state from the Target to be serializable
        public GanttHistoryProxyMemento(GanttHistoryProxy p)
        {
            if (!GlobalSettings.UseMsgPackForMemento)
            {
                MemoryStream ms = new MemoryStream();
                var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other));
                formatter.Serialize(ms, p);
                // Rewinding is required so that Restore's Deserialize or Unpack begins at the
                // first byte.
                ms.Seek(0, SeekOrigin.Begin);
                stream = ms;
            }
            else
            {
                MemoryStream ms = new MemoryStream();
                var msgPackSerializer = SerializationContext.Default.GetSerializer<GanttHistoryProxy>();
                msgPackSerializer.Pack(ms, p);
                ms.Seek(0, SeekOrigin.Begin);
                stream = ms;
            }
        }

        // restore the Target state with the state from the Memento
        public IMemento<IGanttHistoryProxyOwner> Restore(IGanttHistoryProxyOwner target)
        {
            IMemento<IGanttHistoryProxyOwner> prev;
            if (!GlobalSettings.UseMsgPackForMemento)
            {
                // The owner is passed as the StreamingContext's additional state so
                // deserialization can reach it. It is null when the owner is not an IModelContext.
                var model = target as IModelContext;
                // The current state is captured before it is overwritten, so the returned memento
                // undoes this restore.
                prev = new GanttHistoryProxyMemento(target.GanttHistoryProxy);

                var formatter = new BinaryFormatter(null,
                   new StreamingContext(StreamingContextStates.Other, model));
                var p = formatter.Deserialize(stream) as GanttHistoryProxy;
                target.GanttHistoryProxy = p;
                return (prev);
            }
            else
            {
                // The MessagePack path passes no context and does not go through the proxy's
                // ISerializable constructor.
                prev = new GanttHistoryProxyMemento(target.GanttHistoryProxy);
                var msgPackSerializer = SerializationContext.Default.GetSerializer<GanttHistoryProxy>();
                target.GanttHistoryProxy = msgPackSerializer.Unpack(stream);
                
                return (prev);

            }
        }
    }
}
