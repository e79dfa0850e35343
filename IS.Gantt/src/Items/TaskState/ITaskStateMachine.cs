/*
 * Exposes a task's current state, its change flags and the notifications that drive it. The
 * lifecycle calls cover load, edit (begin, end, cancel), context change and disposal. The change
 * calls report edits to dates, duration, constraints, work, units and resource or work items.
 * Callers read the Changed flags and RequiresRecalculation to see what an edit touched.
 */
using IS.Foundation;
using System;

namespace IS.Gantt.Items.TaskState
{
	/// <summary>
	/// This provides the public interface for the task state machine.
	/// </summary>
	public interface ITaskStateMachine
	{
		StateMachine<TaskStateMachine>.State CurrentState { get; }
		Boolean RequiresRecalculation { get; }
		Boolean StartDateChanged { get; }
		Boolean EndDateChanged { get; }
		Boolean DurationChanged { get; }
		Boolean ConstraintsChanged { get; }
		Boolean WorkChanged { get; }
		Boolean UnitsChanged { get; }
		Boolean ResourceItemsChanged { get; }
		Boolean WorkItemsChanged { get; }
		Boolean PreferredResourcesChanged { get; }

		void OnContextChange();
		void OnBeginLoad();
		void OnEndLoad();
		void OnBeginEdit();
		/// <summary>
		/// KeepDuration, TaskShiftMode and Recalculate are all passed when an edit ends.
		/// </summary>
		void OnEndEdit(Boolean KeepDuration, GanttItem.TaskShiftModes TaskShiftMode, Boolean Recalculate);
		void OnCancelEdit();
		void OnDisposing();
		void OnStartDateChanged();
		void OnEndDateChanged();
		void OnDurationChanged();
		void OnConstraintsChanged();
		void OnWorkChanged();
		void OnUnitsChanged();
		void OnResourceItemsChanged();
		void OnWorkItemsChanged();
		void FreeResources();
		void SetStartDateDirty();
		void SetEndDateDirty();
	}
}
