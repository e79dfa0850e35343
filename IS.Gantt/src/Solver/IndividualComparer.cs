/*
 * Orders individuals ascending by overlap fitness and compares plain fitness only when overlaps
 * tie.
 */
using System.Collections.Generic;

namespace IS.Gantt.Solver
{
	public class IndividualComparer : IComparer<Individual>
	{
		public int Compare(Individual item1, Individual item2)
		{
			// For example, overlaps 2 and 5 give a negative result whatever Fitness holds.
			return item1.FitnessOverlap == item2.FitnessOverlap ? item1.Fitness.CompareTo(item2.Fitness) : item1.FitnessOverlap.CompareTo(item2.FitnessOverlap);
		}
	}

}
