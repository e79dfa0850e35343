/*
 * Turns JSON baseline data into ProjectBaseline objects. ParseProjectBaselines maps each array
 * element through ParseProjectBaseline, which reads the baseline's own fields and then builds one
 * ProjectBaselineData per entry of its "Items" array, stored by task key. Enum and time-span
 * values arrive as strings and are converted with ToEnum and SafeTimeSpan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IS.Foundation;

namespace IS.Gantt.PppClient
{
	public static class JsonParsers
	{
		/// <summary>
		/// Returns null for a null array; otherwise the sequence is lazy, so tokens are parsed only
		/// when it is enumerated, and again on every enumeration.
		/// </summary>
		public static IEnumerable<ProjectBaseline> ParseProjectBaselines(this JArray array)
		{
			return array?.Select(token => token.ParseProjectBaseline());
		}

		public static ProjectBaseline ParseProjectBaseline(this JToken token)
		{
			if (token == null)
				return null;

			var baseline = new ProjectBaseline()
			{
				Key = token.Value<string>("Key"),
				Text = token.Value<string>("Text"),
				Description = token.Value<string>("Description"),
				Visible = token.Value<bool>("Visible"),
				SnapshotDate = token.Value<DateTime>("SnapshotDate"),
				BaselineType = token.Value<string>("BaselineType").ToEnum<ProjectBaselineTypes>()
			};

			// Makes sure a dictionary exists before items are added to it.
			if (baseline.Items == null)
				baseline.Items = new Dictionary<string, ProjectBaselineData>();

			token.Value<JArray>("Items")?.Do(arr =>
			{
				arr.ForEach(
					item => {
						// Unlike the other enum fields, TaskType passes FixedDuration to ToEnum as
						// an explicit default.
						var dataItem = new ProjectBaselineData()
						{
							BaselineKey = item.Value<string>("BaselineKey"),
							TaskKey = item.Value<string>("TaskKey"),
							SplitRootItemKey = item.Value<string>("SplitRootItemKey"),
							StartDate = item.Value<DateTime>("StartDate"),
							EndDate = item.Value<DateTime>("EndDate"),
							TotalWork = item.Value<string>("TotalWork").SafeTimeSpan(),
							TotalCost = item.Value<decimal>("TotalCost"),
							Duration = item.Value<string>("Duration").SafeTimeSpan(),
							DurationType = item.Value<string>("DurationType").ToEnum<TaskItem.DurationTypes>(),
							TaskType = item.Value<string>("TaskType").ToEnum<TaskItem.TaskTypes>(TaskItem.TaskTypes.FixedDuration),
							IsMilestone = item.Value<bool>("IsMilestone"),
							Status = item.Value<string>("Status").ToEnum<TaskItem.TaskStates>(),
							CalendarKey = item.Value<string>("CalendarKey"),
							ProjectCalendarCombinationMode = item.Value<string>("ProjectCalendarCombinationMode")
																	.ToEnum<Calendars.CalendarCombinationModes>(),
						};

						// Resources, Predecessors and Successors are each set only when their
						// array is present; otherwise the property keeps the value the object was
						// created with.
						var sub = item.Value<JArray>("Resources");
						if (sub != null)
						{
							dataItem.Resources = sub.Select(res => res.Value<string>())
															.ToList();
						}

						sub = item.Value<JArray>("Predecessors");
						if (sub != null)
						{
							dataItem.Predecessors = sub.Select(res => res.Value<string>())
															.ToList();
						}

						sub = item.Value<JArray>("Successors");
						if (sub != null)
						{
							dataItem.Successors = sub.Select(res => res.Value<string>())
															.ToList();
						}

						// Dictionary.Add throws on a null TaskKey or on a repeated one, so two
						// items for the same task stop the whole parse.
						baseline.Items.Add(dataItem.TaskKey, dataItem);
					}
				);
			});

			return baseline;
		}
	}
}
