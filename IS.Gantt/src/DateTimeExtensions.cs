/*
 * Measures the span from start to end in days, hours or minutes, scaled by units and returned as
 * decimal; an end before the start gives zero. For six hours, TotalDaysUntil returns 0.25.
 */
using System;

namespace IS.Gantt {
	public static class DateTimeExtensions {
		public static decimal TotalDaysUntil( this DateTime dtStart, DateTime dtEnd, double units = 1 ) {
			if(dtStart > dtEnd) {
				return decimal.Zero;
				}
			else
				return (decimal)((dtEnd - dtStart).TotalDays * units);
			}
		public static decimal TotalHoursUntil( this DateTime dtStart, DateTime dtEnd, double units = 1 ) {
			if(dtStart > dtEnd) {
				return decimal.Zero;
				}
			else
				return (decimal)((dtEnd - dtStart).TotalHours * units);
			}
		public static decimal TotalMinutesUntil( this DateTime dtStart, DateTime dtEnd, double units = 1 ) {
			if(dtStart > dtEnd) {
				return decimal.Zero;
				}
			else
				return (decimal)((dtEnd - dtStart).TotalMinutes * units);
			}
		}
	}
