/*
 * A text item that adds no state of its own: its serialization constructor, GetObjectData and
 * CopyTo all defer to FoundationItemText. Clone makes a new SkillItem in the target context and
 * fills it through CopyTo.
 */
using IS.Foundation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace IS.Gantt
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(FoundationItemText))]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class SkillItem : FoundationItemText, ISerializable, INotifyPropertyChanged
    {
        /// <summary>
        /// The XML serializer can only create the class through a public parameterless constructor.
        /// </summary>
        public SkillItem() { }
        public SkillItem(IModelContext context) : base(context) { }
        /// <summary>
        /// The text is set after the base constructor has run with the context.
        /// </summary>
        public SkillItem(IModelContext context, string Text) : base(context) { m_Text = Text; }

        /// <summary>
        /// Only what the base writes is stored. A field added to this class would have to be
        /// written here and read back in the constructor below, or binary serialization would drop
        /// it.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SkillItem(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// The base fills the item it is given, and that same item is returned, so Clone gets back
        /// its new SkillItem.
        /// </summary>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext = null)
        {
            base.CopyTo(retval, targetContext);

            return retval;
        }

        /// <summary>
        /// A new SkillItem in the target context receives the base fields; the cast still
        /// dispatches to the CopyTo override.
        /// </summary>
        public override object Clone(IModelContext targetContext)
        {
            return ((FoundationItem)this).CopyTo(new SkillItem(targetContext), targetContext);
        }
    }
}
