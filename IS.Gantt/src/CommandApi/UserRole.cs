namespace IS.Gantt.CommandApi
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Foundation;
    using Newtonsoft.Json;

    /// <summary>
    /// The role definition.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class UserRole : FoundationItemText
    {
    }
}
