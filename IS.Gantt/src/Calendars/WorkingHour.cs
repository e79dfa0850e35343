using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;
using JsonObject = Newtonsoft.Json.JsonObjectAttribute;
using MemberSerialization = Newtonsoft.Json.MemberSerialization;
using EditorBrowsable = System.ComponentModel.EditorBrowsableAttribute;
using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;
using SecurityAction = System.Security.Permissions.SecurityAction;
using SecurityPermission = System.Security.Permissions.SecurityPermissionAttribute;
using SecurityPermissionFlag = System.Security.Permissions.SecurityPermissionFlag;
using XmlAttributeAttribute = System.Xml.Serialization.XmlAttributeAttribute;
using IS.Foundation;


namespace IS.Gantt.Calendars
{

	/// <summary>
	/// Represents a working hour of specific day of a week.
	/// </summary>
	/// <remarks>Can be used in other instances so there is decoupling between the week itself and the working attirbutes.</remarks>
	[Serializable, TypeConverter( typeof( ExpandableObjectConverter ) ), JsonObject( MemberSerialization.OptIn ), DataContract]
	public class WorkingHour : ICloneable, ISerializable, INotifyPropertyChanged
    {
        #region Notiufy Property Changed

        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>Raises the <see cref="PropertyChanged"/> event. Call this, whenever you change any visible property of your class.</summary>
        protected void NotifyPropertyChanged( string info )
        {
            if( this.PropertyChanged != null )
                this.PropertyChanged( this, new PropertyChangedEventArgs( info ) );
        }

        #endregion

        #region Properties impl.

        /// <summary>
        /// Values are clamped to 0 to 24, e.g. 25 is stored as 24 and -1 as 0. The inequality check
        /// runs before clamping, so assigning 30 while 24 is stored still raises the event.
        /// </summary>
        public double StartHour
        {
            get { return m_StartHour; }
            set
            {
                if (m_StartHour != value)
                {
                    this.m_StartHour = Math.Min(Math.Max(value, 0.0), 24.0);
                    NotifyPropertyChanged("StartHour");
                }
            }
        }

        /// <summary>
        /// Clamped like StartHour. Nothing keeps EndHour above StartHour.
        /// </summary>
        public double EndHour
        {
            get { return m_EndHour; }
            set
            {
                if (m_EndHour != value)
                {
                    this.m_EndHour = Math.Min(Math.Max(value, 0.0), 24.0);
                    NotifyPropertyChanged("EndHour");
                }
            }
        }

        /// <summary>
        /// Negative when EndHour is below StartHour, e.g. 17 to 13 gives minus four hours.
        /// </summary>
        public TimeSpan Duration => TimeSpan.FromHours( m_EndHour - m_StartHour );

        #endregion

        #region Fields

        /// <summary>
        /// The data contract writes the fields directly, bypassing the setters' clamping. The same
        /// holds for CopyTo and the serialization constructor.
        /// </summary>
        [DataMember( Name = "StartHour" )]
        protected double m_StartHour = 8.0;
        [DataMember( Name = "EndHour" )]
        protected double m_EndHour = 16.0;

        #endregion

        /// <summary>
		/// Initializes a new instance.
		/// </summary>
		public WorkingHour()
		{
		}

		/// <summary>
		/// Initializes a new instance with the given values.
		/// </summary>
		/// <param name="startHour"></param>
		/// <param name="endHour"></param>
		public WorkingHour(double startHour, double endHour)
		{
			// Goes through the setters so both values are clamped.
			StartHour = startHour;
			EndHour = endHour;
		}

		/// <summary>
		/// Customizes the serialization.
		/// </summary>
		[EditorBrowsableAttribute( EditorBrowsableState.Advanced )]
        [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if (info == null)
                throw new ArgumentNullException( "info" );

            info.AddValue( "StartHour", m_StartHour );
			info.AddValue( "EndHour", m_EndHour );
        }
        /// <summary>
        /// Customizes the deserialization.
        /// </summary>
        [EditorBrowsableAttribute( EditorBrowsableState.Advanced )]
        public WorkingHour( SerializationInfo info, StreamingContext context )
        {
            if( info == null )
                throw new ArgumentNullException( "info" );

            // Field initializers still run, so a missing entry keeps 8 or 16. An entry stored as a
            // type other than double makes the cast throw InvalidCastException.
            var enumerator = info.GetEnumerator();
            while( enumerator.MoveNext() )
            {
                switch( enumerator.Current.Name )
                {
                    case "StartHour":
                        m_StartHour = (double)enumerator.Current.Value;
                        break;
                    case "EndHour":
                        m_EndHour = (double)enumerator.Current.Value;
                        break;
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Copies this instance to the given instance.
        /// </summary>
        /// <param name="retval"></param>
        /// <remarks>This is usefull for sub-classes. Override to change behaviour.</remarks>
        /// <returns></returns>
        public virtual object CopyTo(WorkingHour retval)
        {
            retval.m_StartHour = this.m_StartHour;
            retval.m_EndHour = this.m_EndHour;
            return retval;
        }

        /// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			return CopyTo( new WorkingHour() );
		}

		#endregion

		#region Hash Code

		/// <summary>
		/// Depends only on the two hours, so equal ranges give equal hashes.
		/// </summary>
		public override int GetHashCode() => m_StartHour.GetHashCode().CombineHash( m_EndHour.GetHashCode() );

		#endregion

		#region ToString()

		public override string ToString()
		{
			// Uses TimeSpan formatting, e.g. 8.5 to 17 gives "08:30:00 - 17:00:00", and 24 shows
			// as "1.00:00:00".
			return TimeSpan.FromHours( m_StartHour ).ToString() + " - " + TimeSpan.FromHours( m_EndHour ).ToString();
		}
		#endregion

	}
}
