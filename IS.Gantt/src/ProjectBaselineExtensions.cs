/*
 * Builds baselines by copying every task of the model context into ProjectBaselineData entries
 * keyed by task key.
 */
using IS.Foundation;
using System;
using System.Collections.Generic;

namespace IS.Gantt
{
    public static class ProjectBaselineExtensions
    {
        #region Taking Snapshot

        /// <summary>
        /// The new baseline shares the collection's model context and is filled before it is added.
        /// </summary>
        public static ProjectBaseline TakeSnapshot(this ProjectBaselineCollection coll, string text, string description, ProjectBaselineTypes baselineType)
        {
            ProjectBaseline baseline = new ProjectBaseline(coll.ModelContext);
            baseline.Text = text;
            baseline.Description = description;
            baseline.BaselineType = baselineType;

            TakeSnapshot(baseline);

            coll.Add(baseline);

            return baseline;
        }
        
        public static void TakeSnapshot(this ProjectBaseline baseline)
        {
            // Replaces any earlier items; Dictionary.Add throws if two tasks share a key, and each
            // entry records baseline.Key, so that key must be set first.
            baseline.Items = new Dictionary<string, ProjectBaselineData>();
            (baseline.ModelContext as IGanttModelContext).Tasks.ForEach((task) =>
            {
                baseline.Items.Add(task.Key, new ProjectBaselineData(baseline.Key, task));
            });

            // Marks the baseline as changed and makes it visible.
            baseline.SnapshotDate = DateTime.Now;
            baseline.Modified = true;

            baseline.Visible = true;
        }
        #endregion
    }
}
