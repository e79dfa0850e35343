/*
 * Links a booking to one resource with an allocation share, a proposed share and a responsible
 * flag. The resource is held through an ActiveGanttLink, so it can be set either as an item or by
 * key, and both routes raise the same "Resource" change notification. A negative ProposedUnit
 * means no proposal yet: reading it falls back to Unit, and setting Unit adopts the new value as
 * the proposal. The relation persists through data contract, JSON opt-in, XML and ISerializable
 * binary serialization; the binary path writes four named values, reads them back by name and then
 * replaces a zero proposal with Unit.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using GenericUndoRedo;
using IS.Foundation;

namespace IS.Gantt
{
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    [Serializable]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(IS.Foundation.FoundationItem))]
    public class ResourceRelation : FoundationItem, ISerializable, INotifyPropertyChanged
    {
#region Construction & Destruction
        public ResourceRelation()
            : base()
        {
            // Creates the link with whatever context the base constructor left in m_ModelContext.
            InitCtor(m_ModelContext);
        }

        public ResourceRelation(IModelContext context)
            : base(context)
        {
            InitCtor(context);
        }

        public ResourceRelation(IModelContext context, ResourceItem resource)
            : base(context)
        {
            InitCtor(context);

            this.Resource = resource;
        }

        public ResourceRelation(IModelContext context, string resourceKey)
            : base(context)
        {
            InitCtor(context);

            this.ResourceKey = resourceKey;
        }

        public ResourceRelation(IModelContext context, string resourceKey, double unit)
            : base(context)
        {
            InitCtor(context);

            this.ResourceKey = resourceKey;

            // The unit overloads write both fields directly rather than through the setters, so no
            // change notification is raised and the proposal starts equal to the unit instead of
            // at the -1 sentinel.
            this.m_Unit = unit;
            m_ProposedUnit = unit;
        }

        public ResourceRelation(IModelContext context, ResourceItem resource, double unit)
            : base(context)
        {
            InitCtor(context);

            this.Resource = resource;
            this.m_Unit = unit;
            m_ProposedUnit = unit;
        }

        public ResourceRelation(IModelContext context, ResourceItem resource, double unit, bool responsible)
            : base(context)
        {
            InitCtor(context);

            this.Resource = resource;
            this.m_Unit = unit;
            m_ProposedUnit = unit;
            this.m_Responsible = responsible;
        }

        /// <summary>
        /// Every constructor calls this first, so m_ActiveLink exists before ResourceKey or
        /// Resource is touched; those accessors dereference it without a null check.
        /// </summary>
        private void InitCtor(IModelContext context)
        {
            m_ActiveLink = new ActiveGanttLink<ResourceItem>(context);
        }
        #endregion

#region Foundation properties

        [XmlIgnore]
        public override IModelContext ModelContext
        {
            get
            {
                return base.ModelContext;
            }
            // After the base stores the new context, the link is moved to it only when its own
            // context differs, keeping both on the same model.
            set
            {
                base.ModelContext = value;

                if (m_ActiveLink != null && m_ActiveLink.ModelContext != m_ModelContext)
                {
                    m_ActiveLink.ModelContext = value;
                }
            }
        }


        /// <summary>Direct typed access to underlying GanttModelContext</summary>
        public IGanttModelContext GanttModelContext
        {
            get { return this.ModelContext as IGanttModelContext; }
        }
#endregion

        #region Booking data
        /// <summary>
        /// Key form of the linked resource; binary serialization stores it as "ResourceKey" while
        /// data contract and XML use the name "Resource". Setting an unchanged key raises nothing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DataMember(Name = "Resource")]
        [XmlElement("Resource")]
        public string ResourceKey
        {
            get { return m_ActiveLink.Key; }
            set
            {
                if (m_ActiveLink.Key != value)
                {
                    m_ActiveLink.Key = value;
                    NotifyPropertyChanged("Resource");
                }
            }
        }

        /// <summary>
        /// Item form of the same link; returns null if the linked item is not a ResourceItem. A
        /// change raises "Resource", the same name the key setter uses, so listeners see one
        /// property.
        /// </summary>
        [XmlIgnore]
        public ResourceItem Resource
        {
            get { return m_ActiveLink.Item as ResourceItem; }
            set
            {
                if (m_ActiveLink.Item != value)
                {
                    m_ActiveLink.Item = value;
                    NotifyPropertyChanged("Resource");
                }
            }
        }
        
        /// <summary>
        /// Allocation share where 1.0 means full; relations that never set it keep 1.0.
        /// </summary>
        [DataMember(Name = "Unit")]
        protected double m_Unit = 1.0;
        public double Unit
        {
            get { return m_Unit; }
            set
            {
                if (m_Unit != value)
                {
                    m_Unit = value;

                    // Example: with no proposal (-1), setting Unit to 0.5 also makes the proposal
                    // 0.5; an existing proposal of 0.8 stays 0.8.
                    if (m_ProposedUnit < 0)
                        m_ProposedUnit = value;

                    NotifyPropertyChanged("Unit");
                }
            }
        }
        /// <summary>
        /// Exactly 1.0 gives "100%"; other values are multiplied by 100 and formatted with one
        /// decimal in the current culture, e.g. 0.5 gives "50.0%" where the decimal separator is a
        /// period.
        /// </summary>
        public string UnitDisplayString
        {
            get
            {
                if (m_Unit == 1.0)
                    return "100%";
                else
                    return (m_Unit * 100).ToString("n1") + "%";
            }
        }

        /// <summary>
        /// -1 marks no proposal yet; any negative value counts as unset in both the getter and the
        /// Unit setter.
        /// </summary>
        [DataMember(Name = "ProposedUnit")]
        protected double m_ProposedUnit = -1;
        public double ProposedUnit
        {
            get
            {
                // An unset proposal reads as the current Unit, so callers never see the sentinel.
                if (m_ProposedUnit < 0.0)
                    return m_Unit;

                return m_ProposedUnit;
            }
            set
            {
                if (m_ProposedUnit != value)
                {
                    m_ProposedUnit = value;
                    NotifyPropertyChanged("ProposedUnit");
                }
            }
        }

        [DataMember(Name = "Responsible")]
        protected bool m_Responsible = new bool();
        public bool Responsible
        {
            get { return m_Responsible; }
            set {
               if (m_Responsible != value)
               {
                  m_Responsible = value;
                  NotifyPropertyChanged("Responsible");
               }
            }
        }

#endregion
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
      [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
          base.GetObjectData(info, context);

          info.AddValue("ResourceKey", this.ResourceKey);
          info.AddValue("Unit", this.m_Unit);
          info.AddValue("Responsible", this.m_Responsible);
          info.AddValue("ProposedUnit", this.m_ProposedUnit);
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
      public ResourceRelation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            InitCtor(context.Context as IGanttModelContext);

            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "ResourceKey":
                        this.ResourceKey = entry.Value as string;
                        break;

                    case "Unit":
                        this.m_Unit = (double)entry.Value;
                        break;

                    case "Responsible":
                        this.m_Responsible = (bool)entry.Value;
                        break;

                    case "ProposedUnit":
                        this.m_ProposedUnit = (double)entry.Value;
                        break;
                }
            }

            // A stored proposal of exactly 0 is replaced by Unit, e.g. Unit 0.75 with proposal 0
            // ends with proposal 0.75; a -1 sentinel is kept.
            if (m_ProposedUnit == 0.0)
                m_ProposedUnit = m_Unit;
        }

        /// <summary>Performs clean up of non deep analyzed properties when serializing is necessary</summary>
        public override void CleanUp()
        {
            base.CleanUp();
        }

        protected ActiveGanttLink<ResourceItem> m_ActiveLink;

        #region Foundation features
        /// <summary>
        /// The link is disposed before the base cleanup runs.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            if (null != m_ActiveLink)
                m_ActiveLink.Dispose();
            
            base.CleanupManagedResources();
        }

        /// <summary>
        /// Copies the key rather than the linked item, so the copy's link is set by key in the
        /// copy's own context. The raw proposal field is copied, keeping a -1 sentinel unset; the
        /// other fields are written directly, so only the key raises a change notification on the
        /// copy.
        /// </summary>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            base.CopyTo(retval, targetContext);

            ResourceRelation retvalRela = retval as ResourceRelation;
            retvalRela.ResourceKey = ResourceKey;

            retvalRela.m_Responsible = m_Responsible;
            retvalRela.m_Unit = m_Unit;
            retvalRela.m_ProposedUnit = m_ProposedUnit;

            return retvalRela;
        }

        public override object Clone(IModelContext targetContext)
        {
            // Builds a new relation bound to targetContext and fills it through CopyTo.
            ResourceRelation retval = (ResourceRelation)CopyTo(new ResourceRelation(targetContext), targetContext);

            return retval;
        }
        #endregion
    }
}
