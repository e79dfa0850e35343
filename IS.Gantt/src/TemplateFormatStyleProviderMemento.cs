/*
 * Snapshots a FormatStyleProvider into an in-memory binary stream for undo/redo. Restore reads
 * that snapshot back into the owner and returns a new memento holding the state it replaced, so
 * the step can be reversed in turn.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using IS.Foundation;

namespace IS.Gantt 
{
    internal class TemplateFormatStyleProviderMemento : GenericUndoRedo.IMemento<ITemplateFormatStyleProviderOwner>
        {
            MemoryStream stream;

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

            public TemplateFormatStyleProviderMemento(FormatStyleProvider col)
            {
                MemoryStream stream = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other));

                bf.Serialize(stream, col);
                // Rewind so that Restore's Deserialize reads the snapshot from its first byte.
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                this.stream = stream;
            }



            public GenericUndoRedo.IMemento<ITemplateFormatStyleProviderOwner> Restore(ITemplateFormatStyleProviderOwner target)
            {
                IModelContext owner = target as IModelContext;

                // Capture the current provider before it is overwritten; this becomes the memento
                // returned for the opposite direction.
                GenericUndoRedo.IMemento<ITemplateFormatStyleProviderOwner> temp = new TemplateFormatStyleProviderMemento(target.TemplateFormatStyleProvider);

                // The owner goes in as the streaming context's additional object; it is null when
                // the target is not an IModelContext.
                BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other, owner));
                FormatStyleProvider obj = bf.Deserialize(stream) as FormatStyleProvider;
                target.TemplateFormatStyleProvider = obj;
                return temp;
            }
        }



}
