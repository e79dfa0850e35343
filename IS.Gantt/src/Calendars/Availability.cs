#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using IS.Foundation;
using IS.Gantt.Trees;

namespace IS.Gantt.Calendars
{
	/// <summary>
	/// An Avilability represents a time period during which a Resource is
	/// available for work. In this regard, Availabilities are similar to Allocations.
	/// However, Availabilities indicate available, rather than used time.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof ( ExpandableObjectConverter ) )]
  [DataContract]
  [JsonObject(MemberSerialization.OptIn)]
	public class Availability : FoundationItemTextProperties,
		/* Interfaces for Foundation stuff */
		ISerializable,
		/* Interfaces for various boundary semantics */
	  IDateRangeKey,
    IDateRange,
    IComparer<IDateRange>,
		IComparer<IDateRangeKey>,
    IComparable<IDateRange>,
		IAllocationRange,
		IComparer<IAllocationRange>
	{
		#region class data

		/// <summary>
		/// Used by CalendarAvailabilityModes
		/// </summary>
		protected CalendarAvailabilityModes m_AvailabilityMode = CalendarAvailabilityModes.Hard;
    /// <summary>
    /// The start date
    /// </summary>
    protected DateTime m_StartDate = System.DateTime.MaxValue;
    /// <summary>
    /// The end date
    /// </summary>
    protected DateTime m_EndDate = System.DateTime.MinValue;
    /// <summary>
    /// The units.
    /// </summary>
    protected double m_Units = 1.0;
    /// <summary>
    /// Index of image for UI.
    /// </summary>
    protected int m_ImageIndex = -1;

    /// <summary>
    /// Hours limit stored and serialized with the period; zero is the default and is left out of
    /// property-grid persistence through DefaultValue. Nothing in this class reads it beyond copy
    /// and serialization.
    /// </summary>
    protected double m_LimitedHours = 0;
#endregion

#region Public Properties

    /// <summary>
    /// Indicates whether allocations that do not fit within availability time periods are allowed
    /// </summary>
    [DataMember]
		[JsonConverter( typeof (StringEnumConverter) )]
		public CalendarAvailabilityModes AvailabilityMode
		{
			// Setters in this class only flag Modified and raise a change notification when the
			// value actually differs, so assigning the same value twice is silent.
			get { return( m_AvailabilityMode ); }

			set
			{
				if( m_AvailabilityMode != value )
				{
					m_AvailabilityMode = value;
					this.Modified = true;
					this.NotifyPropertyChanged( "AvailabilityMode" );
				}
			}
		}

    /// <summary>
    /// Gets or sets the start date.
    /// </summary>
/// <value>The start date.</value>
    [JsonProperty]
    public virtual System.DateTime StartDate
		{
			// A new Availability starts with StartDate at DateTime.MaxValue and EndDate at
			// DateTime.MinValue, an inverted range that the ShouldSerialize methods treat as "not
			// set" through IsDefined.
			get { return( m_StartDate ); }
			set
			{
				// The change is not pushed to any AvailabilityTree holding this item; a collection
				// that indexed it keeps the old position until the item is removed and re-added.
				if( m_StartDate != value )
				{
					m_StartDate = value;
					this.Modified = true;
					this.NotifyPropertyChanged( "StartDate" );
				}
			}
		}

    /// <summary>
    /// Gets or sets the end date.
    /// </summary>
    /// <value>The end date.</value>
    [JsonProperty]
    public virtual System.DateTime EndDate
		{
			get { return( m_EndDate ); }
			set
			{
				// Same as StartDate: the owning collection's interval tree is not told about the
				// new end.
				if( m_EndDate != value)
				{
					m_EndDate = value;
					this.Modified = true;
					this.NotifyPropertyChanged("EndDate");
				}
			}
		}

    /// <summary>
    /// Gets or sets the end date UTC.
    /// </summary>
    /// <value>The end date UTC.</value>
		[XmlIgnore]
		[JsonIgnore]
		[DataMember( EmitDefaultValue = false, Name = "EndDate" )]
		protected System.DateTime EndDateUTC
		{
			// Data-contract serialization writes the end date as UTC under the name "EndDate" and
			// converts back to local time on read, so a file moved between time zones keeps the
			// same instant.
			get { return( this.EndDate.ToUniversalTime() ); }
			set { this.EndDate = value.ToLocalTime(); }
		}

    /// <summary>
    /// Gets or sets the start date UTC.
    /// </summary>
/// <value>The start date UTC.</value>
		[JsonIgnore]
		[DataMember( EmitDefaultValue = false, Name = "StartDate" )]
		[XmlIgnore]
		protected System.DateTime StartDateUTC
		{
			// Mirror of EndDateUTC for the start date; both rely on
			// DateTime.ToUniversalTime/ToLocalTime, which treat an Unspecified kind as local.
			get { return( this.StartDate.ToUniversalTime() ); }
			set { this.StartDate = value.ToLocalTime(); }
		}

		/// <summary>
		/// The percent of the work day that a Resource is available
		/// </summary>
		[DefaultValue( 1.0d )]
		[DataMember( Name = "Units" )]
		virtual public double Units
		{
			get { return( m_Units ); }

			set
			{
				// Units is snapped to a flag: anything from 0.5 up becomes 1.0, anything below
				// (including negatives) becomes 0.0. For example 0.49 stores 0.0 and 0.75 stores
				// 1.0.
				value = value >= 0.5 ? 1.0d : 0.0d;

				if( m_Units != value )
				{
					// Changing Units flips IsAvailable, which decides which hard counter the tree
					// bumped on Add; the tree counts are not adjusted here.
					m_Units = value;
					this.Modified = true;
					this.NotifyPropertyChanged( "Units" );
				}
			}
		}

		/// <summary>
		/// True if the Resource is Available for the given time;
		/// otherwise, false.
		/// </summary>
		public bool IsAvailable
    {
      // Reads the field, so it agrees with the snapped Units value: true exactly when Units is 1.0
      // after any setter call.
      get { return (m_Units >= 0.5); }
    }

    /// <summary>
    /// Gets or sets the limited hours.
    /// </summary>
/// <value>The limited hours.</value>
    [DataMember]
    [DefaultValue(0.0d)]
    public double LimitedHours
    {
      get { return m_LimitedHours; }
      set
      {
        if (m_LimitedHours != value)
        {
          m_LimitedHours = value;
          this.Modified = true;
          this.NotifyPropertyChanged("LimitedHours");
        }
      }
    }


    #region Image for UI
    /// <summary>
    /// Gets or sets the index to the image list for UI.
    /// </summary>
/// <value>The image index.</value>
    [DataMember]
		[DefaultValue(-1)]
    public int ImageIndex
		{
			get { return m_ImageIndex; }
			set 
			{
        if (m_ImageIndex != value)
        {
          m_ImageIndex = value;
          this.Modified = true;
          this.NotifyPropertyChanged("ImageIndex");
        }
			}
		}
    #endregion

    #endregion

    #region Constructors
    /// <summary>
    /// Create a default Availability 
    /// </summary>
    public Availability()
    {
    }

    /// <summary>
    /// Create a default Availability with the given context.
    /// </summary>
    public Availability( IModelContext context )
      : base( context )
    {
    }

    /// <summary>
    /// Create an Availability with the given values
    /// </summary>
    public Availability( IModelContext context,
                         System.DateTime startDate,
                         System.DateTime endDate,
                         double units = 1.0d,
                         CalendarAvailabilityModes availabilityMode = CalendarAvailabilityModes.Hard,
                         string text = "",
                         int imageIndex = -1,
                         double limitedHours = 0 )
      : base( context )
    {
      // Fields are set directly so construction raises no change notifications and leaves Modified
      // untouched; Units goes through its setter only to get the 0.5 snapping.
      m_AvailabilityMode = availabilityMode;
      m_StartDate = startDate;
      m_EndDate = endDate;
      this.Units = units;
      m_Text = text;
      m_ImageIndex = imageIndex;
      this.m_LimitedHours = limitedHours;
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Populates a SerializationInfo with the data needed to serialize the target object.
    /// </summary>
    /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
    /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
    public override void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      // The base class writes its own entries first; the names added below must match the case
      // labels in the deserializing constructor.
      base.GetObjectData( info, context );

      info.AddValue( "AvailabilityMode", m_AvailabilityMode, typeof( CalendarAvailabilityModes ) );

      info.AddValue( "StartDate", m_StartDate );
      info.AddValue( "EndDate", m_EndDate );
      info.AddValue( "Units", m_Units );
      info.AddValue( "ImageIndex", m_ImageIndex );
      info.AddValue("LimitedHours", m_LimitedHours);
    }

    /// <summary>
    /// Initializes a new instance of the Availability class.
    /// </summary>
    /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
    /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    public Availability( SerializationInfo info, StreamingContext context )
      : base( info, context )
    {
      SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

      while( infoEnumerator.MoveNext() )
      {
        SerializationEntry entry = infoEnumerator.Current;

        String name = entry.Name;

        switch( name )
        {
          case "AvailabilityMode":
            // Entries are matched by name and unknown names are ignored, so older or newer
            // payloads with extra or missing fields still load; missing ones keep the field
            // initializers.
            m_AvailabilityMode = ( CalendarAvailabilityModes )( entry.Value );
            break;

          case "StartDate":
            m_StartDate = ( DateTime )entry.Value;
            break;

          case "EndDate":
            m_EndDate = ( DateTime )entry.Value;
            break;

          case "Units":
            // Routed through the setter so a stored value is snapped to 0.0 or 1.0 the same way as
            // a live assignment.
            this.Units = ( double )entry.Value;
            break;

          case "ImageIndex":
            // SafeInt with -1 falls back to the "no image" value when the stored entry cannot be
            // read as an int.
            m_ImageIndex = entry.Value.SafeInt(-1);
            break;

          case "LimitedHours":
            this.m_LimitedHours = (double)entry.Value;
            break;

          default:
            break;
        }
      }
    }
    #endregion Serialization 

    #region Support for serializing in Umbrella
    /// <summary>
    /// Determines whether this instance should serialize [start date].
    /// </summary>
    /// <returns>Determines whether we should serialize the dates</returns>
    [ Browsable( false )]
    [ EditorBrowsable( EditorBrowsableState.Never )]
    public bool ShouldSerializeStartDate()
    {
      // Used by serializers that honour the ShouldSerialize naming convention, so the placeholder
      // MinValue/MaxValue dates are not written out.
      return m_StartDate.IsDefined();
    }

    /// <summary>
    /// Determines whether this instance should serialize [start date UTC].
    /// </summary>
/// <returns>Determines whether we should serialize the dates</returns>
    [ Browsable( false )]
    [ EditorBrowsable( EditorBrowsableState.Never )]
    public bool ShouldSerializeStartDateUTC()
    {
      return this.StartDate.IsDefined();
    }

    /// <summary>
    /// Determines whether this instance should serialize [end date].
    /// </summary>
/// <returns>Determines whether we should serialize the dates</returns>
    [ Browsable( false )]
    [ EditorBrowsable( EditorBrowsableState.Never )]
    public bool ShouldSerializeEndDate()
    {
      return m_EndDate.IsDefined();
    }

    #endregion Support for serializing in Umbrella


    #region IDateRange_Implementations

    /// <summary>
    /// Implements IComparable of IDateRange based on start/end dates.
    /// </summary>
    /// <param name="other">The Availability against which we're comparing this instance </param>
    /// <returns>an integer indicating the comparison</returns>
    public int CompareTo( IDateRange other )
    {
      // The cast picks the IDateRange overload of Compare; without it the call would be ambiguous
      // because this class implements several range interfaces.
      return( this.Compare( ( IDateRange )this , other ) );
    }

    /// <summary>
    /// Implements IComparable of IDateRange based on start/end dates.
    /// </summary>
/// <param name="other">The Availability against which we're comparing this instance </param>
/// <returns>an integer indicating the comparison</returns>
		public int CompareTo( IDateRangeKey other )
		{
			return( this.Compare( ( IDateRangeKey ) this, other ) );
		}

    /// <summary>
    /// Implements IComparable of IDateRange based on start/end dates.
    /// </summary>
/// <param name="other">The Availability against which we're comparing this instance</param>
/// <returns>an integer indicating the comparison</returns>
		public int CompareTo( IAllocationRange other )
		{
			return( this.Compare( ( IAllocationRange ) this, other ) );
		}

    /// <summary>
    /// Implements IComparer of IDateRange based on start/end dates.
    /// </summary>
/// <param name="r1">The r1.</param>
/// <param name="r2">The r2.</param>
/// <returns>an integer indicating the comparison</returns>
    public int Compare( IDateRange r1 , IDateRange r2 )
    {
      // All three Compare overloads delegate to IDateRangeExtensions so ordering of availabilities
      // matches every other range in the model.
      return IDateRangeExtensions.Compare( r1 , r2 );
    }

    /// <summary>
    /// Implements IComparer of IDateRange based on start/end dates.
    /// </summary>
/// <param name="r1">The r1.</param>
/// <param name="r2">The r2.</param>
/// <returns>an integer indicating the comparison</returns>
		public int Compare( IDateRangeKey r1 , IDateRangeKey r2 )
		{
			return IDateRangeExtensions.Compare( r1 , r2 );
		}

    /// <summary>
    /// Implements IComparer of IDateRange based on start/end dates.
    /// </summary>
/// <param name="r1">The r1.</param>
/// <param name="r2">The r2.</param>
/// <returns>an integer indicating the comparison</returns>
		public int Compare( IAllocationRange r1, IAllocationRange r2 )
		{
			return IDateRangeExtensions.Compare( r1, r2 );
		}

#endregion 

#region IFoundationItem_Implementations
    /// <summary>
    /// Copies values from this item to a paired object in the target context by Key.
    /// </summary>
    /// <param name="retval">The ret val.</param>
    /// <param name="targetContext">The target context.</param>
    /// <returns></returns>
    public override object CopyTo( FoundationItem retval , IModelContext targetContext )
		{
			// The base copy is expected to return the same object as an Availability; a retval of
			// another type gives null here and the next assignment throws.
			Availability retAvail = base.CopyTo( retval , targetContext ) as Availability;

      // Copy the state variables
      retAvail.m_AvailabilityMode = m_AvailabilityMode;
      // Fields are written directly so the copy raises no notifications; Units is copied raw since
      // it is already snapped.
      retAvail.m_StartDate = m_StartDate;
      retAvail.m_EndDate = m_EndDate;
      retAvail.m_Units = m_Units;
      retAvail.m_LimitedHours = this.m_LimitedHours;

      // copy properties that maintain identity
      retAvail.m_ImageIndex = m_ImageIndex;            

			return( retAvail );
		}

    /// <summary>
    /// Returns a  <see cref="T:System.String" /> that represents this instance.
    /// </summary>
/// <returns>Returns a  <see cref="T:System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
      // Units is printed with one decimal, so it always reads "1.0" or "0.0".
      return ( this.StartDate.ToString() + " - " + this.EndDate.ToString() + ", Units: " + this.Units.ToString( "n1" ) );
    }

		#region Destructor and Dispose Pattern implementation

    /// <summary>
    /// Cleanups the managed resources.
    /// </summary>
    protected override void CleanupManagedResources()
		{
			base.CleanupManagedResources();
		}
		#endregion Destructor and Dispose Pattern implementation

#endregion 
	} // end of class Availability extends FoundationItem implements IComparer , IDateRange
} // end of namespace IS.Gantt.Calendars
#pragma warning restore 1591
