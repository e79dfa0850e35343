#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

using Newtonsoft.Json;

using IS.Foundation;
using IS.Gantt.Trees;

namespace IS.Gantt.Calendars
{
  /// <summary>
  /// AvailabilityCollection contains availability time periods which represent times when a resource is available for work.
  /// </summary>
  [Serializable]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  [DataContract]
  [XmlRoot( "Availabilities" )]
  public class AvailabilityCollection : FoundationItemCollection<Availability>
  {
    #region Class Properties

    /// <summary>
    /// The AvailabilityTree
    /// </summary>
    [NonSerialized]
    private AvailabilityTree m_AvailTree;

    #endregion

    #region Public Properties

    /// <summary>
    /// The AvailabilityTree (an IntervalTree implementation).
    /// </summary>
    [XmlIgnore]
    [IgnoreDataMember]
    internal AvailabilityTree AvailTree
    {
      // Lazily creates the tree under SyncObject so two threads adding the first item cannot each
      // build their own tree.
      get { lock( SyncObject ) { return m_AvailTree ?? (m_AvailTree = new AvailabilityTree()); } }
    }

    /// <summary>
    /// Gets the count of hard available items.
    /// </summary>
    /// <value>The count of hard available items.</value>
    public int AvailableHardCount
    {
      // Reads the field without creating the tree, so querying counts on an empty collection does
      // not allocate one.
      get { return m_AvailTree == null ? 0 : m_AvailTree.AvailableHardCount; }
    }

    /// <summary>
    /// Gets the count of hard unavailable items.
    /// </summary>
    /// <value>The count of hard unavailable items.</value>
    public int UnavailableHardCount
    {
      get { return m_AvailTree == null ? 0 : m_AvailTree.UnavailableHardCount; }
    }

#endregion

#region Constructors

    /// <summary>
    /// Construct an empty AvailabilityCollection
    /// </summary>
    public AvailabilityCollection()
    {
    }

    /// <summary>
    /// Construct an AvailabilityCollection with the given context and disposeOnRemove parameters.
    /// </summary>
/// <param name="context">The context.</param>
    /// <param name="disposeItemsOnRemove">if set to <c>true</c> [dispose items on remove].</param>
    public AvailabilityCollection( IModelContext context , bool disposeItemsOnRemove )
      : base( context , disposeItemsOnRemove )
    {
    }
    #endregion Constructors

#region protected methods


    /// <summary>
    /// Perform one-time additional setup on the provided item 
    /// </summary>
/// <param name="item">The item.</param>
    protected override void SetUpItem( Availability item )
    {
      lock( SyncObject )
      {
        base.SetUpItem( item );
        // Every item added to the collection is also indexed in the tree; the tree is what the
        // overlap queries below search.
        this.AvailTree.Add( item );
      }
    }

    /// <summary>
    /// Perform one-time clean up on the provided object after removal from the collection
    /// </summary>
/// <param name="item">The item.</param>
    protected override void CleanUpItem( Availability item )
    {
      lock( SyncObject )
      {
        base.CleanUpItem( item );
        // If the item cannot be found in the tree (for instance its dates changed after it was
        // added), the tree is rebuilt from the collection's current contents, which also
        // recomputes the hard counts.
        if( !this.AvailTree.Delete( item ) )
        {
          this.m_AvailTree = new AvailabilityTree( this , false );
        }
      }
    }

    /// <summary>
    /// Clear all elements.
    /// </summary>
    protected override void ClearItems()
    {
      // Clears the tree only if it was ever built; an untouched collection stays without a tree.
      base.ClearItems();
      if( this.m_AvailTree != null )
      {
        this.m_AvailTree.Clear();
      }
    }


#endregion

#region Public Methods
    
    /// <summary>
    /// Returns hard periods with Units 1.0 that overlap the range. The count check skips the tree
    /// walk entirely when no hard available period exists.
    /// </summary>
    public IEnumerable<Availability> HardOverlappingAvailabilities( DateTime startDate , DateTime endDate )
    {
      if( this.AvailableHardCount == 0 )
      {
        return Enumerable.Empty<Availability>();
      }

      return from a in this.AvailTree.GetIntervalsOverlappingWith( startDate , endDate )
             where a.IsAvailable
                 && a.AvailabilityMode == CalendarAvailabilityModes.Hard
             select a;
    }

    /// <summary>
    /// Hards the overlapping unavailabilities.
    /// </summary>
/// <param name="startDate">The start date.</param>
    /// <param name="endDate">The end date.</param>
    /// <returns></returns>
    public IEnumerable<Availability> HardOverlappingUnavailabilities( DateTime startDate , DateTime endDate )
    {
      // Same lookup for hard periods with Units 0.0, used to find times a resource is blocked.
      if( this.UnavailableHardCount == 0 )
      {
        return Enumerable.Empty<Availability>();
      }

      return from a in this.AvailTree.GetIntervalsOverlappingWith( startDate , endDate )
             where !a.IsAvailable
                 && a.AvailabilityMode == CalendarAvailabilityModes.Hard
             select a;
    }


#endregion
  }
}
#pragma warning restore 1591
