// Stands in for the option types of MsgPack.Serialization (MsgPack.Cli): SerializationCompatibilityOptions,
// SerializationMethodGeneratorOption, EnumSerializationMethod and SerializationMethod, with the values the
// callers set. The snapshots made by MessagePackSerializer<T> do not depend on them.
namespace MsgPack.Serialization
{
    public sealed class SerializationCompatibilityOptions
    {
        public PackerCompatibilityOptions PackerCompatibilityOptions { get; set; }
    }

    public enum SerializationMethodGeneratorOption
    {
        Fast
    }

    public enum EnumSerializationMethod
    {
        ByUnderlyingValue
    }

    public enum SerializationMethod
    {
        Array
    }
}
