// Stands in for MsgPack.Serialization.SerializationContext (MsgPack.Cli): the process-wide default context
// with its options, handing out one serializer per type.
using System;
using System.Collections.Concurrent;

namespace MsgPack.Serialization
{
    /// <summary>
    /// Caches one serializer per type, and that serializer writes BinaryFormatter data, not the
    /// MessagePack bytes that MsgPack.Cli's serializers write.
    /// </summary>
    public sealed class SerializationContext
    {
        #region Fields
        private readonly ConcurrentDictionary<Type, object> m_serializers = new ConcurrentDictionary<Type, object>();
        #endregion

        #region Properties
        public static SerializationContext Default { get; } = new SerializationContext();

        public SerializationMethodGeneratorOption GeneratorOption { get; set; }

        public SerializationCompatibilityOptions CompatibilityOptions { get; } = new SerializationCompatibilityOptions();

        public EnumSerializationMethod EnumSerializationMethod { get; set; }

        public SerializationMethod SerializationMethod { get; set; }
        #endregion

        #region Methods
        public MessagePackSerializer<T> GetSerializer<T>()
        {
            return (MessagePackSerializer<T>)m_serializers.GetOrAdd(typeof(T), t => new FormatterSerializer<T>());
        }
        #endregion
    }
}
