#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

using Newtonsoft.Json;

using IS.Foundation;
using IS.Gantt.Properties;
using IS.Gantt.Extensions;

namespace IS.Gantt.Calendars
{
  #region Enums

  #endregion Enums

  /// <summary>
  /// Calendar contains a name, an inheritted calendar key, working days directory
  /// and a list of Exceptions.
  /// </summary>
  /// <remarks>
  /// The WorkingDays directory defines which weekdays are working days and
  /// the hours each workingday.
  /// 
  /// The Exceptions list may be empty;
  /// otherwise, it contains Exception items that are either weekends or holidays.
  /// </remarks>
  [Serializable]
	[TypeConverter( typeof ( ExpandableObjectConverter ) )]
  [DataContract]
  [KnownType(typeof(ResourceCalendar))]
  [XmlInclude(typeof(ResourceCalendar))]
  [JsonObject(MemberSerialization.OptIn, ItemTypeNameHandling=TypeNameHandling.Auto)]
  public class Calendar : FoundationItemText, IGanttCalendar, ICloneable,
		/* interfaces for special serialization treatment */
		ISerializable,
		IComparable<Calendar>
  {
    #region enum DurationShiftModes
    
    public enum DurationShiftModes
    {
      /// <summary>
      /// Shift the start date of an activity which is longer than a workday 
      /// </summary>
      ShiftStartDate,
      /// <summary>
      /// Shift the end date of an activity which is longer than a workday 
      /// </summary>
      ShiftEndDate
    }
    #endregion enum DurationShiftModes

    #region const _max_loop
    /// <summary>
    /// Upper bound for iteration loops; not referenced within this class.
    /// </summary>
    private const int _max_loop = 10000;
    #endregion const _max_loop

    #region Class Properties
    [Browsable( false )]
    private bool m_IsResourceCalendar;

    /// <summary>
    /// The inherited calendar key.
    /// </summary>
    protected string m_InheritedCalendarKey = "";

    /// <summary>
    /// The working days.
    /// </summary>
    [DataMember( Name = "WorkingDays" )]
    protected WorkingDays m_WorkingDays;

    /// <summary>
    /// The deep exception inheritance.
    /// </summary>
    [DataMember( Name = "DeepExceptionInheritance" )] private bool m_DeepExceptionInheritance = true;

    /// <summary>
    /// The exceptions.
    /// </summary>
    [DataMember( Name = "Exceptions" )]
    protected CalendarExceptionCollection m_Exceptions;
    #endregion Class Properties

    #region Public Properties

    /// <summary>
    /// The GanttModelContext to which this Calendar belongs
    /// </summary>
    [XmlIgnore]
    [Browsable( false )]
    public IGanttModelContext GanttModelContext { get { return this.ModelContext as IGanttModelContext; } }

    /// <summary>
    /// The CalendarList to which the Calendar belongs
    /// </summary>
    [XmlIgnore]
    public CalendarCollection CalendarList { get { return ( m_ModelContext == null ) ? null : this.GanttModelContext.CalendarList; } }

		/// <summary>
		/// Used to determine if this calendar is a ResourceCalendar or standard Calendar
		/// </summary>
    virtual public bool IsResourceCalendar
    {
      // Stored flag only; CheckConsistency tests the runtime type ResourceCalendar instead of this
      // value.
      get { return (this.m_IsResourceCalendar); }
      set { m_IsResourceCalendar = value; }
    }

    /// <summary>
		/// Minimum date of this instance
		/// </summary>
		[Browsable( false )]
		virtual public System.DateTime MinDate
		{
			get { return( System.DateTime.MinValue ); }
		}

    /// <summary>
    /// Maximum date of this instance
    /// </summary>
    [Browsable( false )]
    virtual public System.DateTime MaxDate
		{
			get { return( System.DateTime.MaxValue ); }
		}

    /// <summary>
    /// Returns true if this calendar is a BaseCalendar or false if it has an 
    /// InheritedCalendarKey
    /// </summary>
		[Browsable( false )]
    virtual public bool IsBaseCalendar
		{
			// A null or empty key means no inheritance; the setter and FixConsistency turn unknown
			// or legacy keys into the empty-Guid default key instead.
			get { return( string.IsNullOrEmpty( this.m_InheritedCalendarKey ) ); }
		}

    /// <summary>
    /// Returns true if this is the default calendar, i.e. its Key is the empty Guid.
    /// </summary>
		[Browsable( false )]
    virtual public bool IsDefaultCalendar
		{
			// The default calendar is recognised purely by key, the empty Guid string, which
			// InitDefaultCalendar assigns.
			get { return( this.Key == Guid.Empty.ToString() ); }
		}

    /// <summary>
    /// Returns true if both WorkingHours and Exceptions are inherited
    /// </summary>
		[Browsable( false )]
    virtual public bool IsTotallyInherited
		{
			get
			{
        // Null WorkingDays or Exceptions means "take them from the inherited calendar", so both
        // null means nothing is defined locally.
        return ( ( m_WorkingDays == null ) && ( m_Exceptions == null ) );
      }
		}

    /// <summary>
    /// Gets or sets the inherited calendar key.
    /// </summary>
/// <value>The inherited calendar key.</value>
    [DataMember( Name = "InheritedCalendar" )]
    virtual public String InheritedCalendarKey
		{
			get { return( m_InheritedCalendarKey ); }
			set
			{
				// bail out if nothing has changed
				if( m_InheritedCalendarKey != value ) 
				{
					// We've got a change
					if( value == "" )
					{
						// Empty uses the default calendar as the base
						// This always prevents recursion and is a good default;
						// The Gantt application may change the default, e.g. in DLT.
						m_InheritedCalendarKey = "";
					}
					else
					{
						// Any non-empty key is accepted as is; whether it names an existing
						// calendar is only checked in FixConsistency.
						m_InheritedCalendarKey = value;

						// Work-around for legacy files produced by Umbrella.
						if( m_InheritedCalendarKey == "Default" )
							m_InheritedCalendarKey = Guid.Empty.ToString();
					}

					// Without a model context the change is applied silently, which keeps loading
					// and copying from marking the calendar modified.
					if( m_ModelContext != null )
					{
						this.Modified = true;
						this.NotifyPropertyChanged( "InheritedCalendarKey" );
					}
				}
			}
		}

    /// <summary>
    /// Gets or sets the working days.
    /// </summary>
/// <value>The working days.</value>
		virtual public WorkingDays WorkingDays 
		{
			get { return( m_WorkingDays ); }
			set
			{
				// Reference comparison: assigning a different object with equal content still
				// counts as a change, and edits inside the same object are only seen through
				// WorkingDays.Modified.
				if( m_WorkingDays != value )
				{
					m_WorkingDays = value;
					this.Modified = true;
					NotifyPropertyChanged( "WorkingDays" );
				}
			}
		}

    /// <summary>
    /// Gets or sets the exceptions.
    /// </summary>
/// <value>The exceptions.</value>
    virtual public CalendarExceptionCollection Exceptions
		{
			get { return( m_Exceptions ); }
			set
			{
				if( m_Exceptions != value )
				{
					m_Exceptions = value;
					this.Modified = true;
					NotifyPropertyChanged( "Exceptions" );
				}
			}
		}

    /// <summary>
    /// Gets or sets a value indicating whether [deep exception inheritance].
    /// </summary>
/// <value><c>true</c> if [deep exception inheritance]; otherwise, <c>false</c>.</value>
    virtual public bool DeepExceptionInheritance
    {
      get { return m_DeepExceptionInheritance; }
      set
      {
        if (m_DeepExceptionInheritance != value)
        {
          m_DeepExceptionInheritance = value;
          this.Modified = true;
          this.NotifyPropertyChanged("DeepExceptionInheritance");
        }
      }
    }

    /// <summary>
		/// True if this Calendar has been modified; otherwise, false.
		/// </summary>
		public override bool Modified
		{
			get
			{
				// A calendar also reports modified when its owned WorkingDays or Exceptions were
				// edited directly, not only when its own properties changed.
				if( m_Exceptions != null && m_Exceptions.Modified ) 
					return( true );
				if( ( m_WorkingDays != null ) && m_WorkingDays.Modified ) 
					return( true );
				return( base.Modified );
			}
      set
      {
        base.Modified = value;
        // Clearing the flag cascades to the children, otherwise the getter above would keep
        // reporting true.
        if( !value )
        {
          if( m_Exceptions != null )
            m_Exceptions.ResetModified();
          if( m_WorkingDays != null )
            m_WorkingDays.ResetModified();
        }
      }
    }

    #endregion Public properties

    #region Constructors

    /// <summary>
    /// Create a new Calendar (empty constructor).
    /// </summary>
    public Calendar()
    {
    }

    /// <summary>
    /// Create a new Calendar (normal constructor)
    /// </summary>
    public Calendar( IModelContext context )
      : base( context )
    {
    }

    #endregion Constructors

    #region Serialization
    /// <summary>
    /// Populates a SerializationInfo with the data needed to serialize the target object.
    /// </summary>
    /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
    /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
    public override void GetObjectData( SerializationInfo info , StreamingContext context )
    {
      base.GetObjectData( info , context );

      info.AddValue( "InheritedCalendarKey" , m_InheritedCalendarKey );
      info.AddValue( "WorkingDays" , m_WorkingDays , typeof( WorkingDays ) );
      info.AddValue( "Exceptions" , m_Exceptions , typeof( CalendarExceptionCollection ) );
      info.AddValue( "IsResourceCalendar" , this.m_IsResourceCalendar );
      info.AddValue( "DeepExceptionInheritance" , this.m_DeepExceptionInheritance );

			// The Modified flag is written only for the Other streaming state, and the constructor
			// reads it back only in that same state so the two stay paired.
			if( context.State == StreamingContextStates.Other )
			{
				info.AddValue( "Modified", this.Modified );
			}
    }

    /// <summary>
    /// Initializes a new instance of the Calendar class.
    /// </summary>
/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
    /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    public Calendar( SerializationInfo info , StreamingContext context )
      : base( info , context )
    {
      // work-around for legacy files produced by Umbrella.
      if (m_Key == "Default")
        m_Key = Guid.Empty.ToString();

      SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
      while( infoEnumerator.MoveNext() )
      {
        SerializationEntry entry = infoEnumerator.Current;
        switch( entry.Name )
        {
          case "InheritedCalendarKey":
						m_InheritedCalendarKey = (String)entry.Value;
						// Work-around for legacy files produced by Umbrella.
						if( m_InheritedCalendarKey == "Default" )
							m_InheritedCalendarKey = Guid.Empty.ToString();
            break;

          case "WorkingDays":
            // The "as" casts leave the field null when the entry has another type, which then
            // means inherited.
            m_WorkingDays = entry.Value as WorkingDays;
            break;

          case "Exceptions":
            m_Exceptions = entry.Value as CalendarExceptionCollection;
            break;
          case "IsResourceCalendar" :
            m_IsResourceCalendar = info.GetBoolean( "IsResourceCalendar" );
            break;

          case "DeepExceptionInheritance" :
            this.m_DeepExceptionInheritance = (bool)entry.Value;
            break;
        }
      } // while( infoEnumerator.MoveNext() )

			if( context.State == StreamingContextStates.Other )
			{
				// GetBoolean throws if "Modified" is absent, so a payload written in another state
				// must not be read with state Other.
				base.Modified = info.GetBoolean( "Modified" );
			}
    }

    /// <summary>
    /// WorkingDays and Exceptions are complete only once the whole graph is read, so an
    /// unmodified calendar clears their flags here rather than in the constructor.
    /// </summary>
    [OnDeserialized]
    private void OnDeserialized( StreamingContext context )
    {
      if( context.State == StreamingContextStates.Other && !base.Modified )
        this.Modified = false;
    }
    #endregion  Serialization

    #region Public Methods

    /// <summary>
    /// Return the root calendar that lends its properties to this one.
    /// </summary>
    /// <returns>the inherited Calendar (if any)</returns>
    public virtual Calendar InheritedCalendar()
    {
      return CalendarExtensions.InheritedCalendar( this );
    }

    /// <summary>
    /// Return the root Calendar that lends its properties to a given input Calendar.
    /// </summary>
    /// <param name="baseCalendar">The base Calendar</param>
    /// <returns>The inherited Calendar</returns>
    /// <remarks>
    /// This function is intended to be used in the following idiom:
    ///    Calendar call( this.InheritedCalendar( baseCalendar ) );
    /// so that we obtain the calendar that has the effective WorkingDays ( or Exceptions )
    /// </remarks>
    public virtual Calendar InheritedCalendar( Calendar baseCalendar )
    {
      return CalendarExtensions.InheritedCalendar( this , baseCalendar );
    }

    /// <summary>
    /// Return the working days of the root calendar
    /// </summary>
    /// <returns>The working days</returns>
    public virtual WorkingDays InheritedWorkingDays()
    {
      return CalendarExtensions.InheritedWorkingDays( this );
    }

    /// <summary>
    /// Return the working days of the root calendar that would be
    /// inherited by this calendar.
    /// </summary>
    /// <param name="c">Calendar to examine that may have an inherted calendar</param>
    /// <returns>The working days</returns>
    /// <remarks>
    /// If WorkingDays is non-null, this function returns a reference to it.
    /// This is guaranteed to be non-null; otherwise, we return InheritedWorkingDays.
    /// This function should be used when finding WorkingDays of an input calendar; e.g.
    ///   WorkingDays InheritedWorkingDays( Calendar c );
    ///   c.WorkingDays = donorCalendar.WorkingDays.Clone(); // continue iteration with c
    /// </remarks>
    public virtual WorkingDays InheritedWorkingDays( Calendar c )
    {
      return CalendarExtensions.InheritedWorkingDays( c );
    }

    /// <summary>
    /// Return exceptions from the root Calendar that lends its Exceptions
    /// </summary>
    /// <returns>The inherited Exceptions</returns>
    public virtual CalendarExceptionCollection InheritedExceptions()
    {
      return CalendarExtensions.InheritedExceptions( this );
    }

    /// <summary>
    /// Return the exceptions from the Calendar that provides them
    /// </summary>
    /// <param name="c">child calendar is an output reference that returns the Calendar that lends exceptions</param>
    /// <returns>The Exceptions of calendar providing them</returns>
    /// <remarks>
    /// If Exceptions is non-null, this function returns a reference to it.
    /// This guaranteed to be non-null; otherwise, we call the first InheritedExceptions.
    /// ( e.g., on the base calendar ).
    /// This function should be used when finding exceptions of an input calendar.
    /// 
    ///   // visit all the exceptions of a calendar c
    ///   CalendarExceptionCollection ExpandedExceptions( Calendar c )
    ///   {
    ///     Calendar d;
    ///     CalendarExceptionCollection cec = c.InheritedExceptions( out d );
    ///     if( cec == null )
    ///       return;
    ///     foreach( CalendarException ce in cec )
    ///     {
    ///       this.foo( ce );
    ///
    ///       // Optionally we could visit the calendar itself.
    ///       this.foo( ce ); 
    ///     }
    ///   }
    /// </remarks>
    public virtual CalendarExceptionCollection InheritedExceptions( ref Calendar c )
    {
      return CalendarExtensions.InheritedExceptions( this , ref c );
    }
    #endregion Public Methods

    #region Inherited virtual methods

    /// <summary>
    /// Return the working hours for a given day
    /// </summary>
    /// <param name="date">The Date for which want WorkingHours</param>
    /// <returns>The WorkingHours for a date</returns>
    /// <remarks>This function takes Exceptions into account.</remarks>
    public virtual WorkingHourCollection InheritedWorkingHours( DateTime date )
    {
      return CalendarExtensions.InheritedWorkingHours( this , date );
    }

    /// <summary>
    /// Indicates if a given Date is a working day on this calendar.
    /// </summary>
    /// <param name="date">The Date which we want to check</param>
    /// <returns>True if it is a working Day</returns>
    /// <remarks>This function takes Exceptions into account.</remarks>
    public virtual bool IsWorkingDay( DateTime date )
    {
      return CalendarExtensions.IsWorkingDay( this , date );
    }

    /// <summary>
    /// Returns true if the provided day is a working day and is not blocked
    /// out by working hours.
    /// </summary>
    /// <param name="date">The date</param>
    /// <returns>Is true if its a working day</returns>
    public virtual bool IsWorkingHour( DateTime date )
    {
      return CalendarExtensions.IsWorkingHour( this , date );
    }

    /// <summary>
    /// Inits the default calendar.
    /// </summary>
    public virtual void InitDefaultCalendar()
    {
      this.InitDefaultWorkingDays();
      // Fields are set directly so no change notifications fire, and Modified is cleared last so
      // the fresh default does not look edited.
      this.m_Text = Properties.Resources.DefaultCalendarTitle;
      this.m_Key = Guid.Empty.ToString();
      this.m_InheritedCalendarKey = "";
      // The default calendar is the root of inheritance, so there is nothing deeper to inherit
      // exceptions from.
      this.DeepExceptionInheritance = false;
      this.Modified = false;
    }

    /// <summary>
    /// Inits the default working days.
    /// </summary>
    public virtual void InitDefaultWorkingDays()
    {
      m_WorkingDays = new WorkingDays();
      m_WorkingDays.InitDefaultWorkingHours();
      // The freshly built hours are reported unmodified, matching InitDefaultCalendar's reset.
      m_WorkingDays.ResetModified();
    }

    /// <summary>
    /// Sets the working day.
    /// </summary>
    /// <param name="dayOfWeek">Day of the week.</param>
    /// <param name="value">The value.</param>
    public virtual void SetWorkingDay( DayOfWeek dayOfWeek , bool value )
    {
      // Creating WorkingDays here turns an inheriting calendar into one with its own working days
      // from this point on, with whatever WorkingDays' constructor holds for the other days.
      if( m_WorkingDays == null )
      {
        m_WorkingDays = new WorkingDays();
      }
      m_WorkingDays.SetWorkingDay( dayOfWeek, value );
      this.Modified = true;
      // Notifies "WorkingHours", not "WorkingDays", for all three working-hour edits; listeners
      // must subscribe to that name.
      this.NotifyPropertyChanged( "WorkingHours" );
    }

    /// <summary>
    /// Adds a working hour to the given day.
    /// </summary>
    /// <param name="dayOfWeek">Day of the week.</param>
    /// <param name="item">The working hour.</param>
    public virtual void AddWorkingHour( DayOfWeek dayOfWeek , WorkingHour item )
    {
      if( m_WorkingDays == null )
      {
        m_WorkingDays = new WorkingDays();
      }
      // Adding hours to a day also marks that day as working.
      m_WorkingDays.SetWorkingDay( dayOfWeek , true );
      m_WorkingDays.AddWorkingHour( dayOfWeek, item );
      this.Modified = true;
      this.NotifyPropertyChanged( "WorkingHours" );
    }

    /// <summary>
    /// Clears the working hours.
    /// </summary>
    /// <param name="dayOfWeek">Day of the week.</param>
    public virtual void ClearWorkingHours( DayOfWeek dayOfWeek )
    {
      // With inherited working days there is nothing local to clear, so nothing changes and no
      // notification fires.
      if( m_WorkingDays != null )
      {
        m_WorkingDays.ClearWorkingHours( dayOfWeek );
        this.Modified = true;
        this.NotifyPropertyChanged( "WorkingHours" );
      }
    }

    /// <summary>
    /// Clears all working hours.
    /// </summary>
    public virtual void ClearAllWorkingHours()
    {
      if( m_WorkingDays != null )
      {
        m_WorkingDays.ClearWorkingHours();
        this.Modified = true;
        this.NotifyPropertyChanged( "WorkingHours" );
      }
    }

    /// <summary>
    /// Adds the exception.
    /// </summary>
    /// <param name="item">The CalendarException to add</param>
    public virtual void AddException( CalendarException item )
    {
      // The first exception added to an inheriting calendar creates a local collection, after
      // which IsTotallyInherited is false.
      if( m_Exceptions == null )
      {
        m_Exceptions = new CalendarExceptionCollection();
      }
      m_Exceptions.Add(item);
      this.Modified = true;
      this.NotifyPropertyChanged( "Exceptions" );
    }

    /// <summary>
    /// Finds the exception that applies to a given Date
    /// </summary>
    /// <param name="date">The date</param>
    /// <returns>The matching CalendarException</returns>
    public virtual CalendarException FindException( DateTime date )
    {
      // Only this calendar's own exceptions are searched; inherited exceptions are not consulted.
      if( m_Exceptions == null )
      {
        return null;
      }
      return m_Exceptions.FindException( date );
    }

    /// <summary>
    /// Removes the exception.
    /// </summary>
    /// <param name="item">The item.</param>
    public virtual void RemoveException( CalendarException item )
    {
      if( m_Exceptions != null )
      {
        m_Exceptions.Remove( item );
        Modified = true;
        NotifyPropertyChanged( "Exceptions" );
      }
    }

    /// <summary>
    /// Copies values from this item to a paired object in the target context by Key.
    /// </summary>
    public override object CopyTo( FoundationItem retval , IModelContext targetContext = null )
    {
      // note: no consistency checking available, as the target is not complete yet...

      // copy FoundationItemText stuff
      base.CopyTo( retval , targetContext );

      ( ( Calendar )retval ).m_IsResourceCalendar = this.m_IsResourceCalendar;
      ( ( Calendar )retval ).m_InheritedCalendarKey = this.m_InheritedCalendarKey;

      ( ( Calendar )retval ).m_WorkingDays = null;
      // WorkingDays is cloned so edits to the copy do not reach the source; null is kept to
      // preserve inheritance.
      if( this.m_WorkingDays != null )
      {
        ( ( Calendar )retval ).m_WorkingDays = ( WorkingDays )this.m_WorkingDays.Clone();
      }

      ( ( Calendar )retval ).m_Exceptions = null;
      if( this.m_Exceptions != null )
      {
        ( ( Calendar )retval ).m_Exceptions = new CalendarExceptionCollection();
        // Each exception is cloned into a new collection, so the copy shares no exception objects
        // with the source.
        foreach( CalendarException ce in this.m_Exceptions )
        {
          ( ( Calendar )retval ).m_Exceptions.Add( ( CalendarException )ce.Clone() );
        }
      }

      ( ( Calendar )retval ).m_DeepExceptionInheritance = this.m_DeepExceptionInheritance;

      return ( retval );
    }

    /// <summary>
    /// Returns a  <see cref="T:System.String" /> that represents this instance.
    /// </summary>
    /// <returns>Returns a  <see cref="T:System.String" /> that represents this instance.</returns>
    public override string ToString()
    {
      return Text + " (" + Key + ")";
    }

    /// <summary>
    /// Compares to other
    /// </summary>
    /// <param name="other">The calendar with which we're comparing ourselves</param>
    /// <returns>Integer representing comparison</returns>
    public int CompareTo( Calendar other )
    {
      if( other == null )
      {
        // A null other compares as equal rather than ordered before or after.
        return 0;
      }
      return ( this.Key.CompareTo( other.Key ) );
    }

    #region Destructor and Dispose Pattern Implementation
    /// <summary>
    /// Cleanups the managed resources.
    /// </summary>
    protected override void CleanupManagedResources()
    {
      base.CleanupManagedResources();
    }
    #endregion Destructor and Dispose Pattern Implementation

    #endregion Inherited virtual methods

    #region Fixup
    /// <summary>
    /// Logs errors and warnings about this Calendar
    /// </summary>
    public override void CheckConsistency()
    {
      base.CheckConsistency();

      // Only ResourceCalendar instances in a model context scan the resources; the scan itself
      // reports nothing.
      if( !( this is ResourceCalendar ) || m_ModelContext == null )
        return; // nothing more to do here for standard Calendar

      foreach( ResourceItem ri in this.GanttModelContext.Resources )
      {
        if( ( ri.Calendar != null ) && ( ri.Calendar.Key == this.Key ) )
				{
					// This maybe a this == (ri.Calendar as Calendar) test;
					// It's hard to say for sure what incorrect dereferencing could introduce;
					// I don't want to take a chance either, since problems would be difficult to notice.
					// Note that Resources must be checked before the CalendarList.
					break;
				}
      }
    }
    /// <summary>
    /// Fixes any consistency problems in the Calendar
    /// </summary>
    public override void FixConsistency()
    {
      base.FixConsistency();

			// If the InheritedCalendarKey is non-empty yet not contained in ModelContext, revert to the default.
			if( !string.IsNullOrEmpty( this.InheritedCalendarKey ) &&
				  !this.CalendarList.ContainsKey( this.InheritedCalendarKey ) )
      {
        // Falls back to the default calendar's key when the inherited key is unknown. CalendarList
        // is null without a model context, so this assumes one is set.
        this.InheritedCalendarKey = Guid.Empty.ToString();
      }
    }
    #endregion Fixup
  } // class Calendar
} // namespace IS.Gantt.Calendars
#pragma warning restore 1591
