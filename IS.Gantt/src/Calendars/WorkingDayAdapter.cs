/*
 * Holds a working-day flag and its working hours as a plain serializable data object with no
 * logic.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel;
using IS.Foundation;

namespace IS.Gantt.Calendars
{
	[JsonObject]
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class WorkingDayAdapter
	{
		public bool IsWorkingDay { get; set; }
		
		/// <summary>
		/// Stays null until assigned, since the constructor does not create a collection.
		/// </summary>
		public WorkingHourCollection WorkingHours { get; set; }

		public WorkingDayAdapter()
		{
		}
	}
}
