#pragma warning disable 1591

using System;
using System.Linq;

using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization.Configuration;
using System.Xml.Serialization;

using IS.Foundation;

namespace IS.Gantt.Calendars
{
  /// <summary>
  /// CalendarCollection defines a collection of Calendars
  /// </summary>
  /// <seealso cref="Calendar">Calendar item</seealso>
  [Serializable]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  [XmlInclude( typeof( FoundationItemCollection<Calendar> ) )]
  [XmlInclude( typeof( Calendar ) )]
  [XmlInclude( typeof( ResourceCalendar ) )]
  [XmlInclude( typeof( Availability ) )]
  [XmlInclude( typeof( AvailabilityCollection ) )]
  public class CalendarCollection : FoundationItemCollection<Calendar>
  {
    #region Constructors

    /// <summary>
    /// CalendarCollection constructor (empty constructor)
    /// </summary>
    public CalendarCollection()
    {
    }

    /// <summary>
    /// CalendarCollection constructor (normal constructor)
    /// </summary>
    public CalendarCollection( IModelContext context , bool disposeItemsOnRemove )
      : base( context , disposeItemsOnRemove )
    {
    }

		#endregion Constructors

    #region Public Methods

    /// <summary>
    /// Add a default calendar to this CalendarList if the collection 
    /// does not already have the default calendar and ensures that 
    /// the default calendar has defined working hours.
    /// </summary>
    public virtual void AddDefaultCalendar()
    {
      // The default calendar is found by its empty-Guid key.
      Calendar dc = this.FindItemByKey( Guid.Empty.ToString() );

      if( dc == null )
      {
        dc = new Calendar();
        dc.InitDefaultCalendar();
        base.Add( dc );
      }
      else
      {
        // Check that there are working hours defined in the Default Calendar to prevent stack overflow errors
        WorkingDays dcWD = dc.WorkingDays;
        if( dcWD != null )
        {
          for( int i = 0 ; i < 7 ; i++ )
          {
            // Mask is indexed by the DayOfWeek value, 0 for Sunday through 6 for Saturday; one
            // working day with positive total hours is enough to keep the existing calendar.
            if( dcWD.Mask[ i ] && ( dcWD.WorkingHours( ( DayOfWeek )i ).TotalHours() > 0.0 ) )
            {
              return; // we found a valid non-zero hour
            }
          }
        }
        // We didn't find any working hours so use the default calendar set up
        IS.Foundation.Logging.LogWarning( this , "DefaultCalendar has zero WorkingHours defined. Creating new with default settings." );
        // A default calendar with no working time, or null WorkingDays, is reset to the built-in
        // defaults, which also renames it and clears its inheritance.
        dc.InitDefaultCalendar();
        // Set after InitDefaultCalendar, which clears Modified, so the repaired calendar is still
        // seen as needing to be saved.
        dc.Modified = true;
      }
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Perform one-time clean up on the provided object after removal from the collection
    /// </summary>
    protected override void CleanUpItem( Calendar item )
    {
      base.CleanUpItem( item );

      // removal of a calendar which has a key will require recursive updates
      if( String.IsNullOrEmpty( item.Key ) )
        return  ;

      // recursive fixups are:
			//   InheritedCalendar => item.InheritedCalendar
      foreach( Calendar c in this )
      {
        // Children of the removed calendar are re-parented to its own parent, keeping the chain
        // intact, for example C inherits B inherits A; removing B makes C inherit A.
        if( c.InheritedCalendarKey == item.Key )
        {
          // When the removed calendar was a base calendar, its children get the empty-Guid default
          // key instead of an empty key.
          c.InheritedCalendarKey = item.InheritedCalendarKey;

          // default key is the empty Guid
					if( string.IsNullOrEmpty( c.InheritedCalendarKey ) )
						c.InheritedCalendarKey = Guid.Empty.ToString();
        }
      }
    }

    #endregion Protected Methods 
  } // class CalendarCollection
} // namespace IS.Gantt.Calendars
#pragma warning restore 1591
