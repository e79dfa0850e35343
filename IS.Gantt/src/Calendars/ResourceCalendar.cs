using IS.Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Newtonsoft.Json;


namespace IS.Gantt.Calendars
{
	[Serializable]
	[DataContract]
	[JsonObject(MemberSerialization.OptIn)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ResourceCalendar : Calendar, IGanttCalendar
	{
		#region Private members

		[NonSerialized]
		[XmlIgnore]
		private AvailabilityCollection m_Availabilities = null;

		private Dictionary<DateTime, WorkingHourCollection> m_CachedInheritedWorkingHours;

		private DateTime m_CachedMinDate = DateTime.MinValue;
		private bool m_CachedMinDateDirty = true;
		private DateTime m_CachedMaxDate = DateTime.MinValue;
		private bool m_CachedMaxDateDirty = true;

		#endregion

		#region Constructors

		public ResourceCalendar()
		{
		}

		public ResourceCalendar(IModelContext context) : base(context)
		{
		}

		#endregion

		#region Serialization methods

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Availabilities are written here by hand, which is why the field is marked
			// NonSerialized. Nothing is written when the collection is empty.
			base.GetObjectData(info, context);

			// Save only those items that have been assigned OOB.
			if (m_Availabilities != null && m_Availabilities.Count > 0)
			{
				// Serialize the class type so that it is easy to parse.  Then serialize
				// the custom data as an Array. We will store this data in one
				// value, but in a extractable array.
				info.AddValue("aaa", new Availability());

				info.AddValue("Availabilities", m_Availabilities.ToArray());
			}
		}

		/// <summary>
		/// This constructor is used by serialization to setup the members in this class
		/// with custom data from the serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ResourceCalendar(SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Iterate saved items and populate instance variables
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;
				// Only the "Availabilities" entry is read here. All other entries are ignored.
				switch (entry.Name)
				{
					case "Availabilities":
						Availabilities = entry.Value as Availability[];
						break;

					default:
						break;
				}
			}
		}

		#endregion

		#region Override Methods

		/// <summary>
		/// Called after object was de-serialized.  Resets transient variables and such.
		/// </summary>
		public override void Rewire()
		{
			base.Rewire();

			#region Rewire Availabilities Collection

			// Change tracking is switched back on after deserialization.
			if (m_Availabilities != null)
			{
				// Mark the Availabilities as changed to trigger the collection to rebuild
				// after de-serialization
				m_Availabilities.TrackChanges = true;
			}

			#endregion
		}

		/// <summary>
		/// Checks to see if the passed in date is a working hour or not.
		/// </summary>
		/// <param name="date">The date and time to check in the calendar.</param>
		/// <returns></returns>
		public override bool IsWorkingHour(DateTime date)
		{
			lock (SyncObject)
			{
				// With no hard entries at all the base calendar decides alone.
				if (AvailColl.AvailableHardCount == 0 && AvailColl.UnavailableHardCount == 0)
					return base.IsWorkingHour(date);

				// A one-second window stands for the instant. When any hard availability exists,
				// time outside all of them is non-working, and a hard unavailability always
				// blocks. Only what passes both checks falls through to the base calendar.
				if (AvailColl.AvailableHardCount > 0 && !AvailColl.HardOverlappingAvailabilities(date, date.AddSeconds(1)).Any())
					return false;
				else if (AvailColl.UnavailableHardCount > 0 && AvailColl.HardOverlappingUnavailabilities(date, date.AddSeconds(1)).Any())
					return false;

				return base.IsWorkingHour(date);
			}
		}

		public void ResetCachedInheritedWorkingHours()
		{
			lock (SyncObject)
			{
				// Both date bounds are marked dirty as well, because they are derived from the
				// same availabilities.
				m_CachedInheritedWorkingHours = new Dictionary<DateTime, WorkingHourCollection>();
				m_CachedMinDateDirty = true;
				m_CachedMaxDateDirty = true;
				// Notify because those living in the calendar need to now
				NotifyPropertyChanged("Availabilities");
			}
		}

		public override WorkingHourCollection InheritedWorkingHours(DateTime date)
		{
			lock (SyncObject)
			{
				if (AvailColl.AvailableHardCount == 0 && AvailColl.UnavailableHardCount == 0)
					return base.InheritedWorkingHours(date);

				DateTime dtStart = date.Date;
				DateTime dtEnd = dtStart.AddDays(1);

				// Entries are keyed by the day's midnight, so every time within one day shares one
				// result. Cached entries stay until ResetCachedInheritedWorkingHours runs.
				if (m_CachedInheritedWorkingHours != null && m_CachedInheritedWorkingHours.ContainsKey(dtStart))
					return m_CachedInheritedWorkingHours[dtStart];

				AllocationList lstAvailableAllocations = AvailColl.HardOverlappingAvailabilities(dtStart, dtEnd).MergedAllocations();
				AllocationList lstUnavailableAllocations = AvailColl.HardOverlappingUnavailabilities(dtStart, dtEnd).MergedAllocations();

				if (lstAvailableAllocations.IsNullOrEmpty() && lstUnavailableAllocations.IsNullOrEmpty())
					return base.InheritedWorkingHours(date);

				WorkingHourCollection retVal = new WorkingHourCollection();
				// if the unavailability covers the whole day, track it as an unavailable date...
				if (!lstUnavailableAllocations.IsNullOrEmpty()
					&& lstUnavailableAllocations.Any(u => u.StartDate <= dtStart && u.EndDate >= dtEnd))
					return retVal;

				// The base hours are added with AddRangeCloned so that the trimming below works on
				// this collection's entries rather than on the objects the base calendar returned.
				retVal.AddRangeCloned(base.InheritedWorkingHours(date));

				// Trimming is skipped when any hard availability spans the whole day, because the
				// inherited hours then stand unchanged.
				if (!lstAvailableAllocations.IsNullOrEmpty() && !lstAvailableAllocations.Any(a => a.StartDate <= dtStart && a.EndDate >= dtEnd))
				{
					lstAvailableAllocations.ForEach(a =>
					{
						bool bDirty = false;
						// After each change the foreach stops and the scan starts again from the
						// first entry. This loop ends only once a full pass changes nothing.
						do
						{
							bDirty = false;
							// Hours are turned into times by adding StartHour and EndHour to
							// midnight of this day. An EndHour of 24 therefore means the next
							// midnight.
							foreach (WorkingHour h in retVal)
							{
								DateTime hStart = dtStart.AddHours(h.StartHour);
								DateTime hEnd = dtStart.AddHours(h.EndHour);

								if (a.StartDate <= hStart && a.EndDate >= hEnd)
								{
									// since we completely overlap then we are working all day, abort..
									break;
								}
								else if (a.StartDate > hStart && a.EndDate < hEnd)
								{
									// since we are within the working hours we just have to take
									// the range and update the working hours...
									h.StartHour = a.StartDate.TimeOfDay.TotalHours;
									h.EndHour = a.EndDate.TimeOfDay.TotalHours;
									bDirty = true;
									break;
								}
								else if (a.EndDate < hEnd && a.EndDate > hStart)
								{
									h.StartHour = KsFoundationExtensions.Max(a.StartDate, hStart).TimeOfDay.TotalHours;
									h.EndHour = KsFoundationExtensions.Min(a.EndDate, hEnd).TimeOfDay.TotalHours;
									bDirty = true;
									break;
								}
								else if (a.StartDate > hStart && a.StartDate < hEnd)
								{
									h.StartHour = KsFoundationExtensions.Max(a.StartDate, hStart).TimeOfDay.TotalHours;
									h.EndHour = (KsFoundationExtensions.Min(a.EndDate, hEnd) - dtStart).TotalHours;
									bDirty = true;
									break;
								}
							}
						} while (bDirty);
					});
				}

				if (!lstUnavailableAllocations.IsNullOrEmpty())
				{
					lstUnavailableAllocations.ForEach(a =>
					{
						bool bDirty = false;

						do
						{
							bDirty = false;

							// This loop may remove or add entries, so it leaves the foreach after
							// every change instead of going on with a stale enumerator.
							foreach (WorkingHour h in retVal)
							{
								DateTime hStart = dtStart.AddHours(h.StartHour);
								DateTime hEnd = dtStart.AddHours(h.EndHour);

								if (a.StartDate <= hStart && a.EndDate >= hEnd)
								{
									// since we completely overlap then we are working no time, abort..
									retVal.Remove(h);
									bDirty = true;
									break;
								}
								else if (a.StartDate > hStart && a.EndDate < hEnd)
								{
									double endHour = h.EndHour;
									h.EndHour = a.StartDate.TimeOfDay.TotalHours;
									// An unavailability strictly inside a working range splits it
									// in two. For example, hours 8 to 17 with an unavailability
									// from 12:00 to 13:00 become 8 to 12 and 13 to 17.
									retVal.Add(new WorkingHour(a.EndDate.TimeOfDay.TotalHours, endHour));
									bDirty = true;
									break;
								}
								else if (a.EndDate < hEnd && a.EndDate > hStart)
								{
									h.StartHour = a.EndDate.TimeOfDay.TotalHours;
									bDirty = true;
									break;
								}
								else if (a.StartDate > hStart && a.StartDate < hEnd)
								{
									h.EndHour = a.StartDate.TimeOfDay.TotalHours;
									bDirty = true;
									break;
								}
							}
						} while (bDirty);
					});
				}

				// The cache can be null on a fresh or deserialized instance, so it is created on
				// first use.
				if (m_CachedInheritedWorkingHours == null)
					m_CachedInheritedWorkingHours = new Dictionary<DateTime, WorkingHourCollection>();

				m_CachedInheritedWorkingHours.Add(dtStart, retVal);

				return retVal;
			}
		}

		/// <summary>
		/// Copies this instance to a new instance.
		/// </summary>
		/// <param name="retval"></param>
		/// <param name="targetContext"></param>
		/// <returns></returns>
		public override object CopyTo(FoundationItem retval, IModelContext targetContext)
		{
			ResourceCalendar c = base.CopyTo(retval, targetContext) as ResourceCalendar;
			// The getter returns a new array, which the setter copies into the target's own
			// collection. An empty source leaves the target's availabilities as they were.
			c.Availabilities = this.Availabilities;

			return c;
		}

		#endregion

		#region Public properties

		[XmlIgnore]
		[IgnoreDataMember]
		public AvailabilityCollection AvailColl
		{
			get
			{
				lock (SyncObject)
				{
					// The collection is created lazily under the lock, so this property never
					// returns null.
					InitAvailabilities();

					return m_Availabilities;
				}
			}
		}


		[DataMember]
		[XmlArray("Availabilities")]
		public Availability[] Availabilities
		{
			get
			{
				lock (SyncObject)
				{
					return m_Availabilities?.ToArray();
				}
			}
			set
			{
				lock (SyncObject)
				{
					// A null or empty array is ignored, so this setter cannot clear existing
					// availabilities.
					if (!value.IsNullOrEmpty())
					{
						InitAvailabilities();
						// Tracking is off while the contents are replaced in bulk, so the clear
						// and the adds are not recorded one by one.
						m_Availabilities.TrackChanges = false;

						m_Availabilities.Clear();
						m_Availabilities.AddRange(value);

						m_Availabilities.TrackChanges = true;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether this instances is dirty or not.
		/// 
		/// Clearing it also resets the modified state of the availabilities.
		/// </summary>
		public override bool Modified
		{
			get { return base.Modified; }
			// Clearing Modified also resets the availabilities' modified state and turns tracking
			// back on.
			set { base.Modified = value; if (!value && m_Availabilities != null) { m_Availabilities.ResetModified(); m_Availabilities.TrackChanges = true; } }
		}

		[Browsable(false)]
		public override bool IsResourceCalendar
		{
			get { return true; }
			// The setter ignores the value, so this is always true.
			set { }
		}

		public int AvailCount => AvailColl.Count;

		public DateTime AvailMinDate => AvailColl.AvailTree.MinValue;

		public DateTime AvailMaxDate => AvailColl.AvailTree.MaxValue;

		[Browsable(false)]
		public override DateTime MinDate
		{
			get
			{
				lock (SyncObject)
				{
					// The cached value is used until ResetCachedInheritedWorkingHours marks it
					// dirty.
					if (!m_CachedMinDateDirty)
						return m_CachedMinDate;

					if (AvailColl.AvailableHardCount == 0 && AvailColl.UnavailableHardCount == 0)
					{
						m_CachedMinDate = DateTime.MinValue;
						m_CachedMinDateDirty = false;
						return m_CachedMinDate;
					}

					DateTime newMinDate = DateTime.MinValue;

					/**
					 * Check to see if we have any infinite unlimited availability entries, if we do then we
					 * want to return this value as that becomes the minimum data range.
					 */
					Availability avail = AvailColl.AvailTree.Intervals.Where(a => a.IsAvailable && a.AvailabilityMode == CalendarAvailabilityModes.Hard && !a.StartDate.IsDefined()).LastOrDefault();

					if (avail != null)
					{
						newMinDate = avail.EndDate;
					}
					else
					{
						avail = AvailColl.AvailTree.Intervals.Where(a => a.IsAvailable && a.AvailabilityMode == CalendarAvailabilityModes.Hard && a.StartDate.IsDefined()).FirstOrDefault();
						if (avail != null)
						{
							newMinDate = avail.StartDate;
						}
					}

					// The result is raised to the latest end among all open-start hard entries,
					// whether they are available or not. If there are none, DateTime.MinValue
					// leaves it unchanged.
					newMinDate = m_CachedMinDate = newMinDate.Max(AvailColl.AvailTree.Intervals.Where(a => a.AvailabilityMode == CalendarAvailabilityModes.Hard && !a.StartDate.IsDefined()).Select(a => a.EndDate).DefaultIfEmpty(DateTime.MinValue).Max());
					m_CachedMinDateDirty = false;

					return newMinDate;
				}
			}
		}

		[Browsable(false)]
		public override DateTime MaxDate
		{
			get
			{
				lock (SyncObject)
				{
					if (!m_CachedMaxDateDirty)
						return m_CachedMaxDate;

					if (AvailColl.AvailableHardCount == 0 && AvailColl.UnavailableHardCount == 0)
					{
						m_CachedMaxDate = DateTime.MaxValue;
						m_CachedMaxDateDirty = false;
						return m_CachedMaxDate;
					}

					DateTime newMaxDate = DateTime.MaxValue;

					/**
					 * Check to see if we have any infinite unlimited availability entries, if we do then we
					 * want to return this value as that becomes the maximum data range.
					 */
					Availability avail = AvailColl.AvailTree.Intervals.Where(a => a.IsAvailable && a.AvailabilityMode == CalendarAvailabilityModes.Hard && !a.EndDate.IsDefined()).FirstOrDefault();

					if (avail != null)
					{
						newMaxDate = avail.StartDate;
					}
					else
					{
						avail = AvailColl.AvailTree.Intervals.Where(a => a.IsAvailable && a.AvailabilityMode == CalendarAvailabilityModes.Hard && a.EndDate.IsDefined()).LastOrDefault();
						if (avail != null)
						{
							newMaxDate = avail.EndDate;
						}
					}

					// The result is lowered to the earliest start among all open-ended hard
					// entries. If there are none, DateTime.MaxValue leaves it unchanged.
					newMaxDate = m_CachedMaxDate = newMaxDate.Min(AvailColl.AvailTree.Intervals.Where(a => a.AvailabilityMode == CalendarAvailabilityModes.Hard && !a.EndDate.IsDefined()).Select(a => a.StartDate).DefaultIfEmpty(DateTime.MaxValue).Min());
					m_CachedMaxDateDirty = false;

					return newMaxDate;
				}
			}
		}

		#endregion

		#region Private methods

		private void InitAvailabilities()
		{
			if (m_Availabilities == null)
			{
				// The collection is given this calendar's model context.
				m_Availabilities = new AvailabilityCollection(this.m_ModelContext, true);
				m_Availabilities.TrackChanges = true;
			}
		}

		#endregion
	}
}
