// Stands in for MsgPack.Serialization.MessagePackSerializer<T> (MsgPack.Cli). Pack writes a self-contained
// snapshot of the object graph at the stream's position; Unpack reads one back from the position (the
// stream is not rewound) as a new, independent graph. The snapshots only live in memory, so the format is
// the BinaryFormatter's, which the [Serializable] model classes support.
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MsgPack.Serialization
{
    public abstract class MessagePackSerializer<T>
    {
        public abstract void Pack(Stream stream, T objectTree);

        public abstract T Unpack(Stream stream);
    }

    internal sealed class FormatterSerializer<T> : MessagePackSerializer<T>
    {
        public override void Pack(Stream stream, T objectTree)
        {
            CreateFormatter().Serialize(stream, objectTree);
        }

        public override T Unpack(Stream stream)
        {
            return (T)CreateFormatter().Deserialize(stream);
        }

        private static BinaryFormatter CreateFormatter()
        {
            // No model context is passed, as with MsgPack.
            return new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other));
        }
    }
}
