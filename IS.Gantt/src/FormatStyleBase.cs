/*
 * Base for Gantt format styles, covering serialization, optional template tagging and change
 * tracking by hash. A subclass folds its style values into GetUnchangedHash. SetDefault stores
 * that hash as a baseline, and IsDefault compares the current hash against it. Modified reports a
 * change when the base flag is set or the hash has moved, and setting Modified stores a fresh
 * baseline. Styles round-trip through XML, data-contract, JSON (opt-in members only) and
 * ISerializable. Both the binary path and CopyTo carry the template attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt.FormatStyles;
using Newtonsoft.Json;

namespace IS.Gantt
{
    /// <summary>
    /// The XmlInclude and KnownType lists name the concrete styles so that polymorphic serializers
    /// can rebuild a subtype from a FormatStyleBase reference.
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn, ItemTypeNameHandling = TypeNameHandling.Objects)]
    [XmlRoot(Namespace = "IS.Gantt")]
	[XmlInclude(typeof (BackgroundStyle))]
	[XmlInclude(typeof (BarFormatStyle))]
	[XmlInclude(typeof (BoxForegroundFormatStyle))]
	[XmlInclude(typeof (BoxFormatStyle))]
	[XmlInclude(typeof (ForegroundStyle))]
	[XmlInclude(typeof (GlossyBackgroundStyle))]
	[XmlInclude(typeof (HeaderFormatStyle))]
	[XmlInclude(typeof (LineStyle))]
	[XmlInclude(typeof (GradientLineStyle))]
	[XmlInclude(typeof (TemplateStyleAttributes))]
	[TypeConverter(typeof (ExpandableObjectConverter))]
	[KnownType(typeof (BackgroundStyle))]
	[KnownType(typeof (BarFormatStyle))]
	[KnownType(typeof (BoxForegroundFormatStyle))]
	[KnownType(typeof (BoxFormatStyle))]
	[KnownType(typeof (ForegroundStyle))]
	[KnownType(typeof (GlossyBackgroundStyle))]
	[KnownType(typeof (GradientLineStyle))]
	[KnownType(typeof (HeaderFormatStyle))]
	[KnownType(typeof (LineStyle))]
    public abstract class FormatStyleBase : FoundationItemText, IFormatStyle
    {
        #region " Properties "

        public bool IsTemplate => TemplateAttributes != null;

        /// <summary>
        /// Empty when there are no template attributes. When attributes exist but have no tags,
        /// FirstOrDefault gives null.
        /// </summary>
        public string FirstTemplateTag => TemplateAttributes == null ? string.Empty : TemplateAttributes.Tags.FirstOrDefault();

        [DataMember]
        public TemplateStyleAttributes TemplateAttributes { get; set; }

        #endregion

        #region " Modified "

        /// <summary>
        /// Setting Modified re-baselines the hash, so assigning false marks the current values as
        /// the new default. Example: GetUnchangedHash returns 17, SetDefault stores 17, and a later
        /// edit makes it 42. IsDefault is then false and Modified reads true until Modified is set
        /// again.
        /// </summary>
        public override bool Modified { get { return base.Modified || !IsDefault(); } set { base.Modified = value; SetDefault(); } }

        #endregion
        
        #region " Template "

        /// <summary>
        /// Only the first call has an effect. Once attributes exist, later calls with other tags
        /// are ignored.
        /// </summary>
        public void SetTemplate(string[] tags)
        {
            if (TemplateAttributes == null)
            {
                TemplateAttributes = new TemplateStyleAttributes();
                TemplateAttributes.Tags.AddDistinct(tags);
            }
        }

        #endregion
       
        #region "Constructors"

        public FormatStyleBase()
            :base()
        {
        }

        public FormatStyleBase(IModelContext context)
            :base(context)
        {

        }

        #endregion
        #region "Serialization"
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The entry is written only when present. The reading constructor therefore leaves
            // TemplateAttributes null when the entry is absent.
            if (TemplateAttributes != null)
            {
                info.AddValue("TemplateAttributes", TemplateAttributes, typeof (TemplateStyleAttributes));
            }
            // The baseline hash is written only for the Other streaming state. Other contexts drop
            // it, and the reloaded style gets a baseline of 0.
            if (context.State == StreamingContextStates.Other)
            {
                info.AddValue("UnchangedHash", m_UnchangedHash);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public FormatStyleBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Walking the entries tolerates missing names, where info.GetValue would throw.
            // Unknown names are skipped.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "TemplateAttributes":
                        TemplateAttributes = entry.Value as TemplateStyleAttributes;
                        break;
                    case "UnchangedHash":
                        m_UnchangedHash = (int)entry.Value;
                        break;
                }
            }
        }
        #endregion

        #region "CopyTo and DefaultCheck"

        /// <summary>
        /// The attributes are cloned so that the copy and the source do not share one tag set.
        /// </summary>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            base.CopyTo(retval, targetContext);
            if (TemplateAttributes != null)
            {
                (retval as FormatStyleBase).TemplateAttributes = TemplateAttributes.Clone();
            }
            return retval;
        }


        /// <summary>
        /// Baseline from the last SetDefault. It stays 0 until then.
        /// </summary>
        protected int m_UnchangedHash;

        /// <summary>
        /// The base returns 0, so a subclass that does not override this always reads as default
        /// once it is baselined.
        /// </summary>
        protected virtual int GetUnchangedHash()
        {
            return 0;
        }

        /// <summary>
        /// The hash follows the style values that subclasses fold in through GetUnchangedHash.
        /// </summary>
        public override int GetHashCode()
        {
            return GetUnchangedHash();
        }

        public virtual void SetDefault()
        {
            m_UnchangedHash = GetHashCode();
        }

        public virtual bool IsDefault()
        {
            return GetHashCode() == m_UnchangedHash;
        }

        #endregion

        #region " CleanupManagedResources and ToString"

        protected override void CleanupManagedResources()
        {
            base.CleanupManagedResources();
        }

        public override string ToString()
        {
            // Falls back to the key when the text is null or empty.
            if (!string.IsNullOrEmpty(m_Text)) return Text;
            
            return m_Key.ToString();
        }

        #endregion
    }
}
