/*
 * Runs sweep-line calculations over resource allocations. Each routine walks ranges in the order a
 * tree hands them out. It keeps the still-open ranges in a SortedAllocationList, treating its Last
 * entry as the next one to close, along with a running sum of their units, and it acts on each
 * span between two consecutive start or end dates. CalcOverlaps sums the spans where that sum
 * exceeds one unit, GetLevelAllocationsForResource yields the spans where another task's units
 * still fit, and GetLevelAllocationsForTask keeps only the spans every resource shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Trees;

namespace IS.Gantt.Extensions
{
    /// <summary>
    /// This class provides extensions for the ResourceAllocationTree
    /// </summary>
    public static class ResourceAllocationExtensions
    {
        /// <summary>
        /// For a particular resource return the sum of all ResourceAllocation overlaps
        /// </summary>
        /// <param name="resource"></param>
        /// <returns></returns>
        public static decimal CalcTotalOverlaps(this ResourceAllocationTree coll, ResourceItem resource, Granularities granularity)
        {
            // Takes the overlap over every allocation and subtracts the overlap counted among
            // external allocations alone, so results of 3 and 1 give 2.
            return CalcOverlaps(coll, resource, granularity, p => true) - CalcOverlaps(coll, resource, granularity, item => item is ResourceAllocationExternal);
        }

        /// <summary>
        /// For a particular resource return the sum of all ResourceAllocation overlaps
        /// </summary>
        /// <param name="resource"></param>
        /// <returns></returns>
        public static decimal CalcOverlaps(this ResourceAllocationTree coll, ResourceItem resource, Granularities granularity, Predicate<IResourceAllocation> filter)
        {
            // A null or empty tree gives zero before any sweep starts.
            if ((coll == null) || (coll.Count == 0))
            {
                return decimal.Zero;
            }

            decimal retVal = default(decimal);
            double currUnits = 0;

            DateTime startEvent = DateTime.MinValue;
            // Holds the allocations open at startEvent; currUnits is the sum of their units and
            // startEvent is the last boundary reached.
            SortedAllocationList enddateslist = new SortedAllocationList();

            //nothing is overlapping initially
            coll.OverlappingItems(DateTime.MinValue, DateTime.MaxValue).Where(p => filter(p)).ForEach(item =>
            {
                // if we had an event before this event happened
                if (startEvent != DateTime.MinValue)
                {
                    // Are we still alive...?
                    while (enddateslist.Count > 0 && (enddateslist.Last.EndDate <= item.StartDate))
                    {
                        // Only spans of nonzero length booked beyond one full unit are counted,
                        // weighted by currUnits through TotalDaysUntil.
                        if ((startEvent != enddateslist.Last.EndDate) && currUnits > 1)
                        {
                            retVal += startEvent.TotalDaysUntil(enddateslist.Last.EndDate, currUnits);
                        }

                        // remove items from the queue
                        startEvent = enddateslist.Last.EndDate;
                        // Closing a range drops its units from the running load before the next
                        // span is measured.
                        currUnits -= enddateslist.Last.Units;
                        enddateslist.RemoveLast();
                    }

                    // busy with figuring out the overlaps
                    if (enddateslist.Count > 0 && (startEvent != item.StartDate) && (currUnits > 1))
                    {
                        // Counts the span from the last boundary up to where this item starts,
                        // while the load still exceeds one.
                        retVal += startEvent.TotalDaysUntil(item.StartDate, currUnits);
                    }
                }

                enddateslist.Add(new AllocationRange(item.StartDate, item.EndDate, item.Unit));
                currUnits += item.Unit;
                // The item's start becomes the left edge of the next span; for the first item
                // startEvent is still MinValue, so nothing is measured before it.
                startEvent = item.StartDate;
            });

            // Are we still alive...?
            while (enddateslist.Count > 0)
            {
                // Drains what is still open after the last item. For example, take A at 1.0 from
                // Mon to Fri and B at 0.5 from Wed to Thu, with B as Last: Wed–Thu at 1.5 is
                // counted here, Thu–Fri at 1.0 is skipped, and Mon–Wed at 1.0 was already skipped.
                if ((startEvent != enddateslist.Last.EndDate) && currUnits > 1)
                {
                    retVal += startEvent.TotalDaysUntil(enddateslist.Last.EndDate, currUnits);
                }
                // remove items from the queue
                startEvent = enddateslist.Last.EndDate;
                currUnits -= enddateslist.Last.Units;
                enddateslist.RemoveLast();
            }

            return retVal;
        }
       
        /// <summary>
        /// Add a collection to the Range
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="elems"></param>
        public static void AddRange(this DateRangeTree<IResourceAllocation> tree, IEnumerable<ResourceAllocation> elems) 
        {
            // Adds each allocation in turn through tree.Add.
            elems.ForEach( e => tree.Add(e));
        }

        /// <summary>
        /// Add a collection to the Range
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="elems"></param>
        public static void AddRange(this DateRangeTree<AllocationRange> tree, IEnumerable<AllocationRange> elems)
        {
            elems.ForEach(e => tree.Add(e));
        }

        /// <summary>
        /// As an iterator, nothing here runs until the result is enumerated, not even the key
        /// lookup. It yields the spans of the window where the units booked by other tasks leave
        /// room for this task's own units, and each span carries that other load.
        /// </summary>
        public static IEnumerable<AllocationRange> GetLevelAllocationsForResource(this ResourceAllocationTree coll, ResourceItem resource, string TaskKey, DateTime minDate, DateTime maxDate)
        {
            double thisUnits = 0;
            if (coll != null &&  coll.Count > 0)
            {
                // The task's own allocation sets how much room it needs; a null or empty tree or a
                // missing key leaves thisUnits at zero.
                IResourceAllocation thisAlloc = coll.FindItemByKey(TaskKey);
                if (thisAlloc != null)
                {
                    thisUnits = thisAlloc.Unit;
                }
            }

            // With no own units, the whole window comes back as one free range at 0.
            if (thisUnits == 0)
            {
                yield return new AllocationRange(minDate, maxDate, 0);
                yield break;
            }

           

            SortedAllocationList enddateslist = new SortedAllocationList();
            double currUnits = 0;

            DateTime startEvent = DateTime.MinValue;

            // This is the capacity left under one unit: with thisUnits at 0.5, spans where others
            // book up to 0.5 qualify.
            double maxUnits = 1-thisUnits;

            // coll is non-null here, since thisUnits can only be nonzero after the null check
            // above.
            Granularities granularity = coll.ModelContext.Granularity;

            // The task's own allocation is left out, so only competing load is summed.
            foreach (IResourceAllocation item in coll.OverlappingItems(minDate, maxDate).Where(v => v.TaskKey != TaskKey))
            {
                // if we had an event before this event happened
                if (startEvent != DateTime.MinValue)
                {
                    // Are we still alive...?
                    while (enddateslist.Count > 0 && (enddateslist.Last.EndDate <= item.StartDate))
                    {
                        if ((startEvent != enddateslist.Last.EndDate) && currUnits <= maxUnits)
                        {
                            yield return new AllocationRange(startEvent, enddateslist.Last.EndDate, currUnits);
                        }

                        // remove items from the queue
                        startEvent = enddateslist.Last.EndDate;
                        currUnits -= enddateslist.Last.Units;
                        enddateslist.RemoveLast();
                    }

                    // busy with figuring out the overlaps
                    if ((startEvent != item.StartDate) && (currUnits <= maxUnits))
                    {
                        // Unlike CalcOverlaps, this also fires after every open range has just
                        // closed, so gaps between allocations come back with the load left after
                        // closing.
                        yield return new AllocationRange(startEvent, item.StartDate, currUnits);
                    }
                }
                else if (minDate < item.StartDate)
                {
                    // Before the first allocation nothing is booked, so the lead-in from minDate
                    // is returned at 0.
                    yield return new AllocationRange(minDate, item.StartDate, currUnits);
                }

                enddateslist.Add(new AllocationRange(item.StartDate, item.EndDate, item.Unit));
                currUnits += item.Unit;
                startEvent = item.StartDate;
            }

            // No other allocation touched the window, so the whole window is free.
            if (enddateslist.Count == 0)
            {
                yield return new AllocationRange(minDate, maxDate, 0);
                yield break;
            }

            // Are we still alive...?
            while (enddateslist.Count > 0)
            {
                if ((startEvent != enddateslist.Last.EndDate) && currUnits <= maxUnits)
                {

                    yield return new AllocationRange(startEvent, enddateslist.Last.EndDate, currUnits);
                }
                // remove items from the queue
                startEvent = enddateslist.Last.EndDate;
                currUnits -= enddateslist.Last.Units;

                // When the final open range closes before maxDate, the tail up to maxDate is free.
                // For example, own units of 0.5, another task at 0.5 from Tue to Thu and a Mon–Fri
                // window yield Mon–Tue at 0, Tue–Thu at 0.5 and Thu–Fri at 0.
                if (enddateslist.Count == 1 && enddateslist.Last.EndDate < maxDate)
                {
                    yield return new AllocationRange(enddateslist.Last.EndDate, maxDate, 0);
                }
                enddateslist.RemoveLast();
            }
        }


        /// <summary>
        /// For one Task 
        /// </summary>
        /// <param name="Task"></param>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        public static IEnumerable<AllocationRange> GetLevelAllocationsForTask(this TaskItem Task, DateTime minDate, DateTime maxDate)
        {
            // Collects the ranges reported for this task by every relation with a non-null
            // Resource, so the sweep below can walk them together.
            DateRangeTree<AllocationRange> tree = new DateRangeTree<AllocationRange>();

            // Create a sorted tree of all resource overlaps
            Task.Resources.Where(rel => rel.Resource != null).ForEach(rel =>
            {
                tree.AddRange(rel.Resource.GetLevelAllocationsForResource(Task.Key, minDate, maxDate));
            });

            if (tree.Count == 0)
            {
                // No resource reported any range, so there is nothing to intersect.
                return Enumerable.Empty<AllocationRange>();
            }

            SortedAllocationList enddateslist = new SortedAllocationList();
            AllocationList units = new AllocationList();
            double currUnits = 0;

            DateTime startEvent = DateTime.MinValue;
            // A span counts only when this many ranges are open at once, one per resource
            // relation.
            int resourcecount = Task.Resources.Count();

            // Work off the resource overlaps
            foreach (AllocationRange range in tree.Values)
            {
                // if we had an event before this event happened
                if (startEvent != DateTime.MinValue)
                {
                    // Are we still alive...?
                    while (enddateslist.Count > 0 && (enddateslist.Last.EndDate <= range.StartDate))
                    {
                        // Emits the span only where every resource has a range open, which is the
                        // intersection; currUnits is the sum of their units.
                        if ((startEvent != enddateslist.Last.EndDate) && enddateslist.Count == resourcecount)
                        {
                            units.AddOrUpdateLast(new AllocationRange(startEvent, enddateslist.Last.EndDate, currUnits));
                        }

                        // remove Ranges from the queue
                        startEvent = enddateslist.Last.EndDate;
                        currUnits -= enddateslist.Last.Units;
                        enddateslist.RemoveLast();
                    }

                    // busy with figuring out the overlaps
                    if ((enddateslist.Count > 0) && (startEvent != range.StartDate) && (enddateslist.Count == resourcecount))
                    {
                        units.AddOrUpdateLast(new AllocationRange(startEvent, range.StartDate, currUnits));
                    }
                }

                enddateslist.Add(new AllocationRange(range.StartDate, range.EndDate, range.Units));
                currUnits += range.Units;
                startEvent = range.StartDate;
            }

            // Are we still alive...?
            while (enddateslist.Count > 0)
            {
                if ((startEvent != enddateslist.Last.EndDate) && enddateslist.Count == resourcecount)
                {
                    // Take two resources reporting Mon–Wed and Tue–Fri: both are open only from
                    // Tue to Wed, so that is the single span emitted, here as the first range
                    // closes.
                    units.AddOrUpdateLast(new AllocationRange(startEvent, enddateslist.Last.EndDate, currUnits));
                }

                // remove Ranges from the queue
                startEvent = enddateslist.Last.EndDate;
                currUnits -= enddateslist.Last.Units;

                enddateslist.RemoveLast();
            }

            // return the overlaps
            return units;
        }

        public static bool IsValidModelItem(this IResourceAllocation ra, IModelContext context)
        {
            // An allocation is valid when it is non-null, not disposed, in the given context, and
            // either tied to an existing, undisposed, visible task or external, which needs no
            // task.
            return (ra != null && !ra.IsDisposed && ra.ModelContext == context && ((ra.Task != null && !ra.Task.IsDisposed && ra.Task.Visible) || ra is ResourceAllocationExternal));
        }
    }
}
