/*
 * Models a weekly working-time calendar: a seven-slot flag array marks which days are working
 * days, and a parallel seven-slot array holds each day's list of working-hour ranges, both indexed
 * by the integer value of DayOfWeek. Callers edit hours per day, query whether a day or a moment
 * counts as working time, and copy or clone the whole week with independent hour objects. Three
 * serialization paths share the same state. Binary serialization uses GetObjectData and the
 * matching constructor, the DataContract and XML paths go through one adapter property per
 * weekday, and the deserialization callbacks repair missing arrays afterwards. A hash snapshot
 * lets callers ask whether the hours changed since the last ResetModified.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using IS.Foundation;
using JsonIgnoreAttribute = Newtonsoft.Json.JsonIgnoreAttribute;
using MemberSerialization = Newtonsoft.Json.MemberSerialization;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace IS.Gantt.Calendars
{
	/// <summary>
	/// Determines the working days of a week and the according working hours
	/// </summary>

	[Serializable, TypeConverter(typeof(ExpandableObjectConverter)), Newtonsoft.Json.JsonObject( MemberSerialization.OptIn ),DataContract ]
	public class WorkingDays : ICloneable, ISerializable, INotifyPropertyChanged
	{
        /// <summary>
        /// Snapshot of CurrentHash taken by ResetModified; Modified compares against it.
        /// </summary>
        private int m_UnmodifiedHash;
        /// <summary>
        /// Seeds 17 and combines it with the working-hour array only, so m_Mask does not feed this
        /// value.
        /// </summary>
        private int CurrentHash => 17.CombineHash( m_WorkingHourArray );

        /// <summary>
        /// Call after loading or defaulting, so that later edits report Modified as true.
        /// </summary>
        public void ResetModified()
        {
            m_UnmodifiedHash = CurrentHash;
        }

        /// <summary>
        /// True once the hash of the working hours differs from the last snapshot.
        /// </summary>
        public bool Modified => !(CurrentHash == m_UnmodifiedHash );

        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        public WorkingDays()
		{
			// default initialisation
			this.m_Mask = new bool[ 7 ];
			// Index 0 is Sunday and index 6 is Saturday, following the DayOfWeek enum values.
			m_WorkingHourArray = new WorkingHourCollection[7];
            
            for (int d = 0; d < 7; d++)
                m_WorkingHourArray[d] = new WorkingHourCollection();

            // A freshly built week with seven empty collections counts as unmodified.
            ResetModified();
		}

        /// <summary>
        /// Override the current working hour setting and default to 8:00-12:00 and 13:00-17:00.
        /// </summary>
        public void InitDefaultWorkingHours()
        {
            // Monday - Friday, 08:00 - 12:00 and 13:00 - 17:00
            for (int a = 1; a < 6; a++)
            {
                // Indices 1 to 5 are Monday to Friday; Sunday and Saturday keep their current
                // flags.
                this.m_Mask[a] = true;
            }
            
            // Existing entries are kept and the two ranges are appended on weekdays only, so the
            // result is 8–12 and 13–17 only on a week whose hours were empty.
            for (int a = 0; a < 7; a++)
            {
                if (a > 0 && a < 6)
                {
                    this.m_WorkingHourArray[a].Add(new WorkingHour(8, 12));
                    this.m_WorkingHourArray[a].Add(new WorkingHour(13, 17));
                }
            }
            // Re-baselines the snapshot so the defaults themselves do not count as a modification.
            ResetModified();
        }

		/// <summary>
		/// Adds a new working hour to this instance.
		/// </summary>
		/// <param name="dayOfWeek"></param>
		/// <param name="item"></param>
		public void AddWorkingHour( DayOfWeek dayOfWeek, WorkingHour item )
		{
            // The enum value is the array index, so Sunday adds to slot 0; the day's mask flag is
            // left untouched.
            m_WorkingHourArray[(int)dayOfWeek].Add( item );
		}

		/// <summary>
		/// Removes a working hour from a given day of week
		/// </summary>
		/// <param name="dayOfWeek"></param>
		/// <param name="item"></param>
		public void RemoveWorkingHour( DayOfWeek dayOfWeek, WorkingHour item )
        {
            m_WorkingHourArray[(int)dayOfWeek].Remove( item );
		}

        /// <summary>
        /// Clears all working hours in this instance
        /// </summary>
        public void ClearWorkingHours()
        {
            // Only the hour lists are emptied; the mask flags stay as they are.
            for (int d = 0; d < 7; d++)
                ClearWorkingHours((DayOfWeek)d);
        }

        /// <summary>
        /// Clears all working hours associated with the given day of the week
        /// </summary>
        /// <param name="dayOfWeek"></param>
        public void ClearWorkingHours( DayOfWeek dayOfWeek )
        {
            m_WorkingHourArray[(int)dayOfWeek].Clear();
        }

        /// <summary>
        /// Copies the working days and copies of the working hours of this instance to the given instance.
        /// </summary>
        /// <returns></returns>
        public virtual object CopyTo(WorkingDays retval)
        {
            // The flags are cloned so that source and target never share one mask array.
            retval.m_Mask = (bool[])m_Mask.Clone();

            // Empties or creates every target slot first, so the target ends up with exactly the
            // source's hours and none of its own.
            for (int i = 0; i < 7; i++)
                if (retval.m_WorkingHourArray[i] == null)
                    retval.m_WorkingHourArray[i] = new WorkingHourCollection();
                else
                    retval.m_WorkingHourArray[i].Clear();

            // Each hour is cloned, so later edits to one week's hours do not show up in the copy.
            for (int dow = 0; dow < 7; dow++)
                foreach (WorkingHour wh in m_WorkingHourArray[dow])
                    retval.m_WorkingHourArray[dow].Add((WorkingHour)wh.Clone());

            return retval;
        }

		/// <summary>
		/// Custom serialization
		/// </summary>
		/// <remarks>Any changes must be compatible with the constructor for serialization below.</remarks>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Advanced)]
        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
        public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The key names written here must match the names read by the deserialization
            // constructor.
            if (info == null)
                throw new ArgumentNullException( "info" );

            // Both arrays are written whole, with all seven slots.
            info.AddValue( "Mask", m_Mask, typeof( bool[] ) );
            info.AddValue( "WorkingHourArray", m_WorkingHourArray, typeof( WorkingHourCollection[] ) );
        }
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Advanced )]
        public WorkingDays( SerializationInfo info, StreamingContext context )
        {
            if( info == null )
                throw new ArgumentNullException( "info" );

            // Iterates over whatever entries exist, so a missing or unknown key is not an error; a
            // missing array stays null until OnDeserialized replaces it.
            var enumerator = info.GetEnumerator();
            while( enumerator.MoveNext() )
            {
                switch( enumerator.Current.Name )
                {
                    case "Mask":
                        // The "as" cast yields null for a value of the wrong type, and the null is
                        // later handled by OnDeserialized.
                        m_Mask = enumerator.Current.Value as bool[];
                        break;
                    case "WorkingHourArray":
                        m_WorkingHourArray = enumerator.Current.Value as WorkingHourCollection[];
                        break;
                }
            }
        }
        /// <summary>
        /// Mixes the mask array's own hash code with the working-hour array.
        /// </summary>
        public override int GetHashCode() => m_Mask.GetHashCode().CombineHash( m_WorkingHourArray );

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // The new instance already has seven empty collections, which CopyTo clears and
            // refills.
            return CopyTo( new WorkingDays() );
        }


        #region Serialisazion Dependend Stuff

        /// <summary>
        /// The field behind the event is excluded from serialization, so subscribers are not
        /// written out with the data.
        /// </summary>
        [field: System.NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>Raises the <see cref="PropertyChanged"/> event. Call this, whenever you change any visible property of your class.</summary>
        protected void NotifyPropertyChanged( string info )
        {
            if( this.PropertyChanged != null )
                this.PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( info ) );
        }

        [Newtonsoft.Json.JsonIgnore]
        protected bool[] m_Mask;

        /// <summary>
        /// Set only between the OnDeserializing and OnDeserialized callbacks.
        /// </summary>
        private bool isSerializing;

        [System.ComponentModel.Browsable( false )]
        [DataMember( Name = "Monday" )]
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
        [System.Xml.Serialization.XmlElementAttribute( "Monday" )]
        public WorkingDayAdapter WorkingDayMonday
        {
            // Each weekday property bundles that day's flag and hours into one serializable
            // element named after the day.
            get { return GetAdapter( DayOfWeek.Monday ); }
            set { SetAdapter( DayOfWeek.Monday, value ); }
        }

        [System.ComponentModel.Browsable( false )]
        [System.Xml.Serialization.XmlElementAttribute( "Tuesday" )]
        [DataMember( Name = "Tuesday" )]
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
        public WorkingDayAdapter WorkingDayTuesday
        {
            get { return GetAdapter( DayOfWeek.Tuesday); }
            set { SetAdapter( DayOfWeek.Tuesday, value); }
        }

        [System.ComponentModel.Browsable( false )]
        [System.Xml.Serialization.XmlElementAttribute( "Wednesday" )]
        [DataMember( Name = "Wednesday" )]
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
        public WorkingDayAdapter WorkingDayWednesday
        {
            get { return GetAdapter( DayOfWeek.Wednesday); }
            set { SetAdapter( DayOfWeek.Wednesday, value); }
        }

        [System.ComponentModel.Browsable( false )]
        [System.Xml.Serialization.XmlElementAttribute( "Thursday" )]
        [DataMember( Name = "Thursday" )]
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
        public WorkingDayAdapter WorkingDayThursday
        {
            get { return GetAdapter( DayOfWeek.Thursday); }
            set { SetAdapter( DayOfWeek.Thursday, value); }
        }

        [System.ComponentModel.Browsable( false )]
        [System.Xml.Serialization.XmlElementAttribute( "Friday" )]
        [DataMember( Name = "Friday" )]
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
        public WorkingDayAdapter WorkingDayFriday
        {
            get { return GetAdapter( DayOfWeek.Friday); }
            set { SetAdapter( DayOfWeek.Friday, value); }
        }

        [System.ComponentModel.Browsable( false )]
        [System.Xml.Serialization.XmlElementAttribute( "Saturday" )]
        [DataMember( Name = "Saturday" )]
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
        public WorkingDayAdapter WorkingDaySaturday
        {
            get { return GetAdapter( DayOfWeek.Saturday); }
            set { SetAdapter( DayOfWeek.Saturday, value); }
        }

        [System.ComponentModel.Browsable( false )]
        [System.Xml.Serialization.XmlElementAttribute( "Sunday" )]
        [DataMember( Name = "Sunday" )]
        [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
        public WorkingDayAdapter WorkingDaySunday
        {
            get { return GetAdapter( DayOfWeek.Sunday); }
            set { SetAdapter( DayOfWeek.Sunday, value); }
        }

        /// <summary>
        /// Builds a fresh adapter holding the day's flag and that day's hour collection object.
        /// </summary>
        private WorkingDayAdapter GetAdapter( DayOfWeek dow )
        {
            // While deserializing, the getter returns null instead of reading arrays that may not
            // exist yet.
            if( isSerializing )
                return null;

            var retval = new WorkingDayAdapter();
            retval.IsWorkingDay = this.m_Mask[ (int)dow ];
            retval.WorkingHours = this.m_WorkingHourArray[ (int)dow ];
            return retval;
        }
        private void SetAdapter( DayOfWeek dow, WorkingDayAdapter value )
        {
            // A null value is ignored; otherwise the flag is overwritten and the incoming hours
            // are appended to the day's existing collection rather than replacing it.
            if( value != null )
            {
                m_Mask[ (int)dow ] = value.IsWorkingDay;
                m_WorkingHourArray[(int)dow].AddRange(value.WorkingHours);
            }
        }

        /// <summary>
        /// Raises the flag before any adapter property is touched by the deserializer.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing( StreamingContext context )
        {
            this.isSerializing = true;
        }

        [OnDeserialized]
        void OnDeserialized( StreamingContext context )
        {
            isSerializing = false;

            // Fills in arrays that the stream did not provide, so the indexed lookups elsewhere do
            // not hit null.
            if( m_Mask == null )
                this.m_Mask = new bool[ 7 ];

            if( this.m_WorkingHourArray == null )
            {
                this.m_WorkingHourArray = new WorkingHourCollection[ 7 ];

                for( int d = 0; d < 7; d++ )
                    this.m_WorkingHourArray[ d ] = new WorkingHourCollection();
            }
            // Null entries inside a deserialized array are skipped by the null-conditional call.
            foreach( var wh in this.m_WorkingHourArray )
                wh?.FinalizeDeSerialization();
        }

        protected WorkingHourCollection[] m_WorkingHourArray;

        #endregion


        #region IWorkingDays Members

        public WorkingHourCollection WorkingHours(DayOfWeek dayOfWeek)
        {
            // Returns the stored collection itself, so changes made through it alter this week
            // without raising PropertyChanged.
            return m_WorkingHourArray[ (int)dayOfWeek];
        }

        /// <summary>
        /// Compares the fractional hour of the time of day against each range, with the start
        /// inclusive and the end exclusive. With the default hours, 08:00 gives 8.0 and is inside
        /// 8–12, while 12:00 gives 12.0 and falls in neither range. The mask is not consulted.
        /// </summary>
        public bool IsWorkingHour( DateTime date )
        {
            var whc = WorkingHours(date.DayOfWeek);
            var doubleTime = date.TimeOfDay.TotalHours;
            foreach (WorkingHour wh in whc)
                if (doubleTime >= wh.StartHour && doubleTime < wh.EndHour)
                    return true;

            return false;
        }

        /// <summary>
        /// Raises PropertyChanged with the name "Mask" even when the flag already had that value.
        /// </summary>
        public void SetWorkingDay(DayOfWeek dayOfWeek, bool value)
        {
            this.m_Mask[ (int)dayOfWeek ] = value;
            NotifyPropertyChanged( "Mask" );
        }

        /// <summary>
        /// A day counts as working only if its flag is set and it has at least one hour range. A
        /// flagged day with an empty list returns false.
        /// </summary>
        public bool IsWorkingDay(DayOfWeek dayOfWeek)
        {
            if( this.m_Mask[ (int)dayOfWeek ] )
                return this.m_WorkingHourArray[ (int)dayOfWeek].Count > 0;

            return false;
        }

        /// <summary>
        /// A bitmask to fatsten queries on holiday and working days
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public bool[] Mask
        {
            get
            {
                return m_Mask;
            }
            set
            {
                // Compares references, so assigning the same array again, or editing elements
                // through the getter, raises no notification.
                if (m_Mask != value)
                {
                    m_Mask = value;
                    NotifyPropertyChanged("Mask");
                }
            }
        }

        #endregion
    }
}
