/*
 * Exercises BinarySortedList: adding items under a custom comparer, moving an item whose sort key
 * changed with AddOrUpdate, finding a position by binary search with IndexOfElementOrSuccessor,
 * and removing items while the list is being enumerated. Range items are ordered by the comparer
 * below, so the latest End comes first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class BinarySortedListTests
    {
        private class Range
        {
            public string Name;
            public DateTime End;
        }

        /// <summary>
        /// Compares y to x rather than x to y, so the list sorts by End from latest to earliest;
        /// equal Ends compare as zero.
        /// </summary>
        private class ReverseEndComparer : IComparer<Range>
        {
            public int Compare(Range x, Range y)
            {
                return y.End.CompareTo(x.End);
            }
        }

        [Fact]
        public void AddKeepsTheOrderOfTheGivenComparer()
        {
            var list = new BinarySortedList<Range>(new ReverseEndComparer());
            var d = new DateTime(2024, 1, 1);
            list.Add(new Range { Name = "a", End = d.AddDays(3) });
            list.Add(new Range { Name = "b", End = d.AddDays(9) });
            list.Add(new Range { Name = "c", End = d.AddDays(1) });
            list.Add(new Range { Name = "d", End = d.AddDays(3) });

            // a and d share an End, and the expected order shows that an equal item added later
            // goes after the earlier one: b(+9), a(+3), d(+3), c(+1).
            Assert.Equal(new[] { "b", "a", "d", "c" }, list.Select(r => r.Name));
            Assert.Equal("c", list.Last.Name);
            // The last element is the one with the earliest End, c; removing it leaves d last.
            list.RemoveLast();
            Assert.Equal("d", list.Last.Name);
        }

        [Fact]
        public void AddOrUpdateMovesAChangedItem()
        {
            var list = new BinarySortedList<Range>(new ReverseEndComparer());
            var d = new DateTime(2024, 1, 1);
            var moving = new Range { Name = "m", End = d.AddDays(5) };
            list.Add(moving);
            list.Add(new Range { Name = "x", End = d.AddDays(2) });
            // Changing End after insertion leaves the list out of order until AddOrUpdate moves
            // the same instance to its new place; no second copy is added, since only x and m
            // remain.
            moving.End = d;
            list.AddOrUpdate(moving);

            Assert.Equal(new[] { "x", "m" }, list.Select(r => r.Name));
            Assert.Equal(1, list.IndexOf(moving));
        }

        [Fact]
        public void IndexOfElementOrSuccessorFindsTheRowOfAnOffset()
        {
            var rows = new BinarySortedList<int>();
            rows.AddLast(20);
            rows.AddLast(45);
            rows.AddLast(70);

            // The result is the index of an equal element or else of the first larger one: 5 gives
            // 0, 30 gives 1 (45), 45 gives 1, and 71, past every element, gives Count, 3.
            Assert.Equal(0, rows.IndexOfElementOrSuccessor(5));
            Assert.Equal(1, rows.IndexOfElementOrSuccessor(30));
            Assert.Equal(1, rows.IndexOfElementOrSuccessor(45));
            Assert.Equal(3, rows.IndexOfElementOrSuccessor(71));
        }

        [Fact]
        public void EnumerationMayChangeTheList()
        {
            var list = new BinarySortedList<int>();
            list.Add(3);
            list.Add(1);
            list.Add(2);
            // Removing the current item inside foreach must not throw, and every element is still
            // visited, so the list ends empty.
            foreach (var i in list)
            {
                list.Remove(i);
            }
            Assert.Equal(0, list.Count);
        }
    }
}
