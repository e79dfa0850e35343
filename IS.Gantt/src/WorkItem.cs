/*
 * Holds the hours, skill, resource limit and preferred resources of a piece of work, and keeps
 * them usable across model contexts. The skill is stored as a key and resolved lazily through the
 * context's skill list, with the result cached until the key or context changes. Preferred
 * resources are likewise links built from keys in the current context. Setters mark the item
 * Modified only on a real change. Serialization writes plain values and keys, and both the
 * serialization constructor and CopyTo rebuild the links from those keys in the right context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using IS.Foundation;
using Newtonsoft.Json;

namespace IS.Gantt
{
    /// <summary>
    /// A piece of work of a task: the hours it takes (proposed and actual), the skill it needs, how
    /// many resources may share it (MaxEntities, 0 = any number), the resources preferred for it
    /// and the resource relations of the task it is assigned to.
    /// </summary>
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WorkItem : FoundationItemText, ISerializable
    {
        #region Fields

        /// <summary>
        /// -1 means no hours were planned, so ProposedWorkHours falls back to m_WorkHours: with -1
        /// and 8 actual hours it returns 8.
        /// </summary>
        protected double m_ProposedWorkHours = -1;
        protected double m_WorkHours;
        protected int m_MaxEntities;
        protected string m_SkillKey;
        /// <summary>
        /// The cached skill, the links and the relations are not serialized; the constructor and
        /// the Skill getter rebuild them from SkillKey and the stored keys.
        /// </summary>
        [NonSerialized]
        private SkillItem m_Skill;
        [NonSerialized]
        private List<ActiveGanttLink<ResourceItem>> m_PreferredResourceLinks = new List<ActiveGanttLink<ResourceItem>>();
        [NonSerialized]
        private ResourceRelationCollection m_AssignedResources;

        #endregion

        #region Constructors

        public WorkItem()
        {
            m_AssignedResources = new ResourceRelationCollection(null, false);
        }

        public WorkItem(IModelContext modelContext)
            : base(modelContext)
        {
            m_AssignedResources = new ResourceRelationCollection(modelContext, false);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public WorkItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The list must exist before PreferredResourceKeys is set below, because that setter
            // clears the list and then adds to it.
            m_PreferredResourceLinks = new List<ActiveGanttLink<ResourceItem>>();
            m_AssignedResources = new ResourceRelationCollection(m_ModelContext, false);
            // Entries are matched by name, so unknown names are ignored and missing ones keep
            // their defaults, for example -1 for the proposed hours.
            SerializationInfoEnumerator e = info.GetEnumerator();
            while (e.MoveNext())
            {
                switch (e.Current.Name)
                {
                    case "ProposedWorkHours": m_ProposedWorkHours = (double)e.Current.Value; break;
                    case "WorkHours": m_WorkHours = (double)e.Current.Value; break;
                    case "MaxEntities": m_MaxEntities = (int)e.Current.Value; break;
                    case "SkillKey": m_SkillKey = e.Current.Value as string; break;
                    // Going through the setter turns each key into a link in m_ModelContext and
                    // drops empty or repeated keys; each added key also sets Modified.
                    case "PreferredResourceKeys": PreferredResourceKeys = e.Current.Value as string[]; break;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting the context moves the links of the work into it.
        /// </summary>
        [XmlIgnore]
        public override IModelContext ModelContext
        {
            get { return base.ModelContext; }
            set
            {
                base.ModelContext = value;
                // The cached skill came from the old context, so it is cleared and Skill looks the
                // key up again in the new one.
                m_Skill = null;
                m_PreferredResourceLinks.ForEach(link => link.ModelContext = value);
                m_AssignedResources.ModelContext = value;
            }
        }

        /// <summary>
        /// The hours planned for the work; without a plan (a negative value) the actual hours.
        /// </summary>
        [DataMember, JsonProperty]
        public double ProposedWorkHours
        {
            // Setting a negative value later brings the fallback back.
            get { return m_ProposedWorkHours < 0 ? m_WorkHours : m_ProposedWorkHours; }
            set { SetHours(ref m_ProposedWorkHours, value); }
        }

        [DataMember, JsonProperty]
        public double WorkHours
        {
            get { return m_WorkHours; }
            set { SetHours(ref m_WorkHours, value); }
        }

        [XmlIgnore]
        public string WorkHoursDisplayString => Helpers.TimeSpan2String(TimeSpan.FromHours(m_WorkHours), TaskItem.DurationTypes.TotalWorkingHours);

        [DataMember, JsonProperty]
        public int MaxEntities
        {
            get { return m_MaxEntities; }
            set
            {
                if (m_MaxEntities != value)
                {
                    m_MaxEntities = value;
                    Modified = true;
                }
            }
        }

        [DataMember, JsonProperty]
        public string SkillKey
        {
            get { return m_SkillKey; }
            set
            {
                if (m_SkillKey != value)
                {
                    m_SkillKey = value;
                    // Clearing the cache makes the next Skill read resolve the new key.
                    m_Skill = null;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// The skill the work needs, looked up by its key in the skills of the model.
        /// </summary>
        [XmlIgnore]
        public SkillItem Skill
        {
            get
            {
                // A disposed skill is dropped and looked up again. If the context is not an
                // IGanttModelContext or has no match, the result is null, and the lookup repeats
                // on every read.
                if (m_Skill != null && m_Skill.IsDisposed)
                    m_Skill = null;
                if (m_Skill == null && !m_SkillKey.IsNullOrEmpty())
                    m_Skill = (m_ModelContext as IGanttModelContext)?.Skills?.FindItemByKey(m_SkillKey);
                return m_Skill;
            }
            set
            {
                // The cache is set before SkillKey. If the key is unchanged, the SkillKey setter
                // leaves this value cached; if it differs, that setter clears m_Skill, so the next
                // read resolves by key. Setting null gives a null key and no skill.
                m_Skill = value;
                SkillKey = value?.Key;
            }
        }

        /// <summary>
        /// The relations of the task whose resources do this work (filled by the task, not stored).
        /// </summary>
        [XmlIgnore]
        public ResourceRelationCollection AssignedResources => m_AssignedResources;

        [XmlIgnore]
        public List<ActiveGanttLink<ResourceItem>> PreferredResourceLinks => m_PreferredResourceLinks;

        [XmlIgnore]
        public IEnumerable<ResourceItem> PreferredResources => m_PreferredResourceLinks.Select(link => link.Item as ResourceItem).Where(r => r != null);

        [XmlIgnore]
        public int PreferredResourcesCount => m_PreferredResourceLinks.Count;

        [XmlArray("PreferredResources")]
        [DataMember, JsonProperty]
        public string[] PreferredResourceKeys
        {
            get { return m_PreferredResourceLinks.Select(link => link.Key).ToArray(); }
            // Replaces the whole list; null just clears it.
            set
            {
                ClearPreferredResources();
                value?.ForEach(AddPreferredResource);
            }
        }

        /// <summary>
        /// A work without skill, hours and preferred resources carries nothing worth storing.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty => m_SkillKey.IsNullOrEmpty() && ProposedWorkHours <= 0 && m_WorkHours <= 0 && m_PreferredResourceLinks.Count == 0;

        #endregion

        #region Methods

        public void AddPreferredResource(string key)
        {
            // Keeps at most one link per key, so adding an existing key changes nothing and does
            // not set Modified.
            if (key.IsNullOrEmpty() || m_PreferredResourceLinks.Any(link => link.Key == key))
                return;
            m_PreferredResourceLinks.Add(new ActiveGanttLink<ResourceItem>(m_ModelContext, key));
            Modified = true;
        }

        public void RemovePreferredResource(string key)
        {
            // Modified is set only when at least one link was removed.
            if (m_PreferredResourceLinks.RemoveAll(link => link.Key == key) > 0)
                Modified = true;
        }

        public void ClearPreferredResources()
        {
            if (m_PreferredResourceLinks.Count == 0)
                return;
            // Links are disposed before the list is emptied.
            m_PreferredResourceLinks.ForEach(link => link.Dispose());
            m_PreferredResourceLinks.Clear();
            Modified = true;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ProposedWorkHours", m_ProposedWorkHours);
            info.AddValue("WorkHours", m_WorkHours);
            info.AddValue("MaxEntities", m_MaxEntities);
            info.AddValue("SkillKey", m_SkillKey);
            // Only the keys are written; the serialization constructor rebuilds the links from
            // them.
            info.AddValue("PreferredResourceKeys", PreferredResourceKeys);
        }

        public override object CopyTo(FoundationItem retval, IModelContext targetContext = null)
        {
            base.CopyTo(retval, targetContext);
            var work = (WorkItem)retval;
            work.m_ProposedWorkHours = m_ProposedWorkHours;
            work.m_WorkHours = m_WorkHours;
            work.m_MaxEntities = m_MaxEntities;
            work.m_SkillKey = m_SkillKey;
            // The cached skill is kept only when the target is the very same context. Otherwise,
            // including the default null target when this item has a context, it is cleared so the
            // target resolves the key itself.
            work.m_Skill = ReferenceEquals(targetContext, m_ModelContext) ? m_Skill : null;
            // The target's old links are disposed and replaced with links to the same keys in
            // targetContext; AssignedResources is not copied.
            work.m_PreferredResourceLinks.ForEach(link => link.Dispose());
            work.m_PreferredResourceLinks.Clear();
            m_PreferredResourceLinks.ForEach(link => work.m_PreferredResourceLinks.Add(new ActiveGanttLink<ResourceItem>(targetContext, link.Key)));
            // Fields are assigned directly, so Modified is taken over from the source instead of
            // being raised by setters.
            work.Modified = Modified;
            return work;
        }

        public override object Clone(IModelContext targetContext)
        {
            // The new item is created in targetContext, so its relation collection belongs there
            // as well.
            return CopyTo(new WorkItem(targetContext), targetContext);
        }

        protected override void CleanupManagedResources()
        {
            m_PreferredResourceLinks.ForEach(link => link.Dispose());
            m_PreferredResourceLinks.Clear();
            m_AssignedResources.Clear();
            m_Skill = null;
            base.CleanupManagedResources();
        }

        public override string ToString()
        {
            // Falls back to the key when the skill cannot be resolved.
            return string.Format("{0}: {1}", Skill?.Text ?? SkillKey, WorkHoursDisplayString);
        }

        private void SetHours(ref double field, double value)
        {
            // Exact comparison: any different value, however small, marks the item modified.
            if (field != value)
            {
                field = value;
                Modified = true;
            }
        }

        #endregion
    }
}
