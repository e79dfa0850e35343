using System;
using System.Collections.Generic;
using System.Linq;
using IS.Gantt.Extensions;
using IS.Foundation;

namespace IS.Gantt.Solver
{
	public static class IndividualExtensions
	{
		#region Calculations
		#region Fitness Functions

		public static BigDecimal TotalCost(this Individual Indi)
		{
			// The null second argument is passed through to the shared cost calculation as given.
			return (BigDecimal)CalculationExtensions.TotalCost(Indi.Tasks, null);
		}

		private static bool CanMove(TaskItem task, bool[] StatusFilter)
		{
			// A task can be moved only if it exists, has resources, its status passes the filter
			// and it is not a milestone.
			return task != null && task.Resources.Any() && StatusFilter[(int)task.Status] && !task.IsMilestone;
		}

		private static bool HasCriticalTaskWithSlapBack(IEnumerable<TaskItem> Tasks, bool[] StatusFilter)
		{
			return Tasks.Where(t => CanMove(t, StatusFilter)).Any(t => t.IsCriticalPath && t.CPM_SlackBackward != TimeSpan.Zero);
		}

		/// <summary>
		/// Returns 1 unless the plan has a movable critical task with backward slack; then critical
		/// tasks get 0.0001, 0.001 or 0.01, the smallest when they have slack and a movable
		/// predecessor.
		/// </summary>
		private static double CriticalPathFactor(TaskItem task, bool hasCriticalTaskWithSlapBack, int maxTopo, bool[] StatusFilter)
		{
			if (hasCriticalTaskWithSlapBack && task.IsCriticalPath)
			{
				if (task.CPM_SlackBackward != TimeSpan.Zero && task.Predecessors.Any(t => t.Predecessor != null && CanMove(t.Predecessor, StatusFilter)))
					return 0.0001d;
				else
				{
					if (task.CPM_SlackBackward != TimeSpan.Zero)
						return 0.001d;
					else
						return 0.01d;
				}
			}
			else
				return 1;
		}

		public static BigDecimal TotalDistanceLinear(this Individual Indi)
		{
			DateTime minDate = Indi.SolverOptions.MinDate;
			// Sums absolute days from the minimum date to each filtered task's end, so a task
			// ending 3 days before or after adds 3.
			return Indi.Tasks.Where(t => Indi.SolverOptions.StatusFilter[(int)t.Status]).Select(task => BigDecimal.Abs((BigDecimal)(task.EndDate.Subtract(minDate).TotalDays))).Sum();
		}

		public static BigDecimal TotalDistanceSquare(this Individual Indi)
		{
			DateTime minDate = Indi.SolverOptions.MinDate;
			// Squared day distance weighted by topological index, with index 0 treated as 1; 4
			// days at index 3 gives 48.
			var TaskDistancesSquared = Indi.Tasks.Where(t => Indi.SolverOptions.StatusFilter[(int)t.Status]).Select(task => BigDecimal.Abs((BigDecimal)(task.EndDate.Subtract(minDate).TotalDays.Square(true) * Math.Max(task.TopoIndex, 1)))).Sum();
			var ResourceDistancesSquared = ResourcesTotalDistanceSquare(Indi);
			return TaskDistancesSquared + ResourceDistancesSquared;
		}

		public static BigDecimal ResourcesTotalDistanceSquare(this Individual Indi)
		{
			// Each resource span is capped at 1 day before squaring, so every resource adds at
			// most 1.
			return Indi.Resources.Select(resource => BigDecimal.Abs((BigDecimal)Math.Min(1, resource.EndDate.Subtract(resource.StartDate).TotalDays).Square(true))).Sum();
		}

		public static BigDecimal ResourceOverlaps(this Individual Indi)
		{
			BigDecimal xDaysFactor = (BigDecimal)GranularityHelpers.GetDayFactor(Indi.SolverContext.Granularity);
			// Only resources with children are counted; overlapping days are scaled by the
			// granularity day factor.
			return Indi.SolverContext.Resources.Where(r => r.ChildCount > 0)
				.Select(resource => (BigDecimal)resource.CalcTotalOvarlappingDays(Indi.SolverContext.Granularity)).Sum() * xDaysFactor;

		}

		public static int UnhappyItems(this Individual Indi)
		{
			return Indi.Tasks.Where(task => Indi.SolverOptions.StatusFilter[(int)task.Status]
				&& task.Happiness == TaskItem.TaskHappiness.unhappy).Count();
		}

		public static T RandomElementByWeight<T>(this IEnumerable<T> sequence, Func<T, double> weightSelector)
		{
			// The sequence is enumerated several times, so it should be a stable collection.
			double totalWeight = sequence.Sum(weightSelector);

			// The weight we are after...
			if (totalWeight == 0)
				return sequence.OneRandomItem().FirstOrDefault();

			// Heaviest items come first; the first item whose running total reaches the random
			// point wins. Negative weights break this.
			double itemWeightIndex = (ThreadSafeRandom.NextDouble() * totalWeight);
			double currentWeightIndex = 0;

			foreach (var weightedItem in from weightedItem in sequence.OrderByDescending(t => weightSelector(t)) select new { Value = weightedItem, Weight = weightSelector(weightedItem) })
			{
				currentWeightIndex += weightedItem.Weight;

				// If we've hit or passed the weight we are after for this item then it's the one we want....
				if (currentWeightIndex >= itemWeightIndex)
					return weightedItem.Value;

			}

			// Reached only for an empty sequence or when the running total never reaches the
			// random point.
			return default(T);

		}

		public static T RandomElementByWeightBigDecimal<T>(this IEnumerable<T> sequence, Func<T, BigDecimal> weightSelector)
		{
			BigDecimal totalWeight = 0;
			sequence.ForEach(t => totalWeight += weightSelector(t));

			// The weight we are after...
			if (totalWeight == 0)
				return sequence.OneRandomItem().FirstOrDefault();

			BigDecimal itemWeightIndex = ((BigDecimal)ThreadSafeRandom.NextDouble() * totalWeight);
			BigDecimal currentWeightIndex = 0;

			foreach (var weightedItem in from weightedItem in sequence.OrderByDescending(t => weightSelector(t))
										 select new { Value = weightedItem, Weight = weightSelector(weightedItem) })
			{
				currentWeightIndex += weightedItem.Weight;

				// If we've hit or passed the weight we are after for this item then it's the one we want....
				if (currentWeightIndex >= itemWeightIndex)
					return weightedItem.Value;

			}

			return default(T);

		}

		/// <summary>
		/// With BeSquare false this returns the absolute value, not the square.
		/// </summary>
		public static double Square(this double d, bool BeSquare)
		{
			if (BeSquare)
				return d * d;
			return Math.Abs(d);
		}

		public static decimal Square(this decimal d, bool BeSquare)
		{
			if (BeSquare)
				return d * d;
			return Math.Abs(d);
		}

		public static BigDecimal Square(this BigDecimal d, bool BeSquare)
		{
			if (BeSquare)
				return d * d;
			return BigDecimal.Abs(d);
		}

		/// <summary>
		/// Get task resource rels as a hash
		/// </summary>
		public static int ResourcesHash(this TaskItem task)
		{
			// Tasks without resources all share the hash 5.
			if (task == null || task.Resources.IsNullOrEmpty())
				return 5;

			return 17.CombineHash(task.Resources.SelectMany(rel => rel.ResourceKey));
		}

		/// <summary>
		/// Combine two input values and ensure the result is no less than one.
		/// </summary>
		/// <param name="val1">The first input value.</param>
		/// <param name="val2">The second input value.</param>
		/// <returns>
		/// The combined value of the two input values, ensuring the result is no less than one.
		/// </returns>
		public static double CombineValues(double val1, double val2, double rate)
		{
			double healthCheckFactor = 1.0;

			// Calculate the average
			var result = Math.Max(healthCheckFactor, (val1 + val2) / 2.0);

			// Make sure result isn't less than health check factor.
			return result;
		}

		#endregion
		#endregion

	}

}
