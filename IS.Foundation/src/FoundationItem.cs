using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IS.Foundation
{
    /// <summary>
    /// Base of every model item: a key (a new Guid unless one is given), the model context it
    /// belongs to, a modified flag and property change notification. Binary serialization writes
    /// the key; the deserializing constructor takes the context from StreamingContext.Context.
    /// </summary>
    [Serializable]
    public abstract class FoundationItem : DisposableObject, ISerializable, INotifyPropertyChanged
    {
        #region Fields

        [NonSerialized]
        protected internal IModelContext m_ModelContext;
        protected internal string m_Key = Guid.NewGuid().ToString();
        private bool m_Modified;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        protected FoundationItem()
        {
        }

        protected FoundationItem(IModelContext context)
        {
            m_ModelContext = context;
        }

        protected FoundationItem(SerializationInfo info, StreamingContext context)
        {
            m_ModelContext = context.Context as IModelContext;
            SerializationInfoEnumerator entries = info.GetEnumerator();
            while (entries.MoveNext())
            {
                if (entries.Current.Name == "Key")
                {
                    m_Key = entries.Current.Value as string;
                }
            }
        }

        #endregion

        #region Properties

        [XmlIgnore]
        [JsonIgnore]
        [Browsable(false)]
        public virtual IModelContext ModelContext
        {
            get { return m_ModelContext; }
            set { m_ModelContext = value; }
        }

        [JsonProperty]
        public virtual string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        [Browsable(false)]
        public virtual bool Modified
        {
            get { return m_Modified; }
            set { m_Modified = value; }
        }

        #endregion

        #region Methods

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Key", m_Key);
        }

        /// <summary>
        /// Copies the base values (the key) into retval and returns it; overrides copy their own
        /// fields after calling this.
        /// </summary>
        public virtual object CopyTo(FoundationItem retval, IModelContext targetContext = null)
        {
            retval.m_Key = m_Key;
            return retval;
        }

        /// <summary>
        /// A copy in the same context.
        /// </summary>
        public virtual object Clone()
        {
            return Clone(m_ModelContext);
        }

        /// <summary>
        /// A new item of the same type in targetContext (made with its (IModelContext) constructor
        /// when it has one), filled by CopyTo.
        /// </summary>
        public virtual object Clone(IModelContext targetContext)
        {
            ConstructorInfo ctor = GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(IModelContext) }, null);
            FoundationItem retval;
            if (ctor != null)
            {
                retval = (FoundationItem)ctor.Invoke(new object[] { targetContext });
            }
            else
            {
                retval = (FoundationItem)Activator.CreateInstance(GetType(), true);
                retval.m_ModelContext = targetContext;
            }
            return CopyTo(retval, targetContext);
        }

        /// <summary>
        /// Drops the references other items hold to this one (called when a collection that owns
        /// the item removes it); the item itself stays intact.
        /// </summary>
        public virtual void CleanUp()
        {
        }

        /// <summary>
        /// Reconnects the item to its model after loading (called by the collection's
        /// FinalizeDeSerialization once the context is set).
        /// </summary>
        public virtual void Rewire()
        {
        }

        public virtual void CheckConsistency()
        {
        }

        /// <summary>
        /// Repairs references that point at items no longer in the model (called by the
        /// collection's FixConsistency).
        /// </summary>
        public virtual void FixConsistency()
        {
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
