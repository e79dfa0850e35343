/*
 * Abstract base for one Gantt view's item model. It keeps the displayed rows in four forms: a
 * row-ordered list, a dictionary keyed "parentKey,key", a date-range tree, and cumulative row
 * offsets that map pixels to rows. It also owns the selection state. Bulk selection changes run
 * between SuspendItemLayout and ResumeItemLayout and then raise OnSelectionChanged once. When
 * ControllerStatus moves into Moving, ResizingLeft or ResizingRight, OnControllerStatusChanged
 * clones the selection into a separate model context so the drag edits copies. On the return to
 * Interactive, CloneBackSelectedItems writes those clones back into the main model and rebuilds
 * the live selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.CommandApi;
using IS.Gantt.Renderer;
using IS.Gantt.Trees;
using static IS.Gantt.GanttControl;

namespace IS.Gantt.Controller
{
	#region ViewModelBase

	public abstract class ViewModelBase : GanttSubControllerClass
	{
		#region Fields

		/// <summary>
		/// Pending (item, select) requests. EnqueueItemToSelect adds to this queue only while
		/// InSelect is true, so requests made during SelectItem are handled by its drain loop
		/// instead of starting a nested selection pass.
		/// </summary>
		protected Queue<Tuple<GanttItem, bool>> m_ItemsToSelect = new Queue<Tuple<GanttItem, bool>>();

		private GanttDataColumnCollection m_DataColumns;
		private ViewRendererBase m_Renderer;

		protected Predicate<TaskItem> m_TaskItemFilter;
		private IComparer<GanttItem> m_SortComparer;
		private IComparer<GanttItem> m_DefaultSortComparer;

		/// <summary>
		/// -1 means no current row. Clear resets it to 0, and UpdateMetrics clamps it to the
		/// highest row index.
		/// </summary>
		protected int m_CurrentRowIndex = -1;
		/// <summary>
		/// True while SelectItem is draining m_ItemsToSelect. It is the flag EnqueueItemToSelect
		/// checks.
		/// </summary>
		protected bool InSelect;

		private GanttItem m_LastSelectedItem;
		protected GanttItem m_LastHoverItem;
		protected SelectedItemsCollection m_SelectedItemsCloned;
		protected SelectedItemsCollection m_SelectedItems;
		/// <summary>
		/// Row indices of selected rows. SelectItem adds and removes entries in step with
		/// m_SelectedItems.
		/// </summary>
		protected HashSet<int> m_SelectedRowIndices;

		protected DateRangeKeyTree<GanttItem> m_ItemsTree;
		/// <summary>
		/// Keys have the form "parentKey,key", the same format ResolveViewModelItem builds for
		/// lookups.
		/// </summary>
		protected Dictionary<string, GanttItem> m_ItemsDictionary = new Dictionary<string, GanttItem>();
		protected List<GanttItem> m_Items = new List<GanttItem>();

		protected GanttControl.SelectionModes m_ItemSelectionMode = GanttControl.SelectionModes.MultipleSelection;
		protected GanttControl.SelectionModes m_RowSelectionMode = GanttControl.SelectionModes.MultipleSelection;

		private int m_CurrentDataGridColumnIndex = 0;

		/// <summary>
		/// Cumulative row bottoms. Row i spans from entry i-1 (0 for row 0) to entry i. Example:
		/// row heights 20, 30, 20 give {20, 50, 70}, so row 1 covers y 20..50.
		/// </summary>
		protected BinarySortedList<int> m_RowOffsets;
		protected bool m_HasVariableHeightRows;

		/// <summary>
		/// Model context that holds the clones during a move or resize. CloneSelectedItems creates
		/// it and CloneBackSelectedItems disposes it.
		/// </summary>
		protected ClonedItemsModelContext m_ClonedItemsContext;
		#endregion

		#region m_DataColumns
		/// <summary>
		/// Assigning a different collection clears the old one first, then binds the new one to the
		/// main model.
		/// </summary>
		public virtual GanttDataColumnCollection DataColumns
		{
			get { return m_DataColumns; }
			set
			{
				if (m_DataColumns != value)
				{
					if (m_DataColumns != null) m_DataColumns.Clear();

					m_DataColumns = value;
					m_DataColumns.ModelContext = this.MainController.Model;
				}
			}
		}

		/// <summary>
		/// Visible columns in their sorted order whose SortDirection is not None. It is empty when
		/// there are no columns. RebuildItems uses it to choose between SetSort and ResetSort.
		/// </summary>
		protected IEnumerable<GanttDataColumn> SortColumns
		{
			get
			{
				if (DataColumns.IsNullOrEmpty()) return Enumerable.Empty<GanttDataColumn>();

				return DataColumns.SortedVisibleColumns.Where(t => t.SortDirection != GanttSortDirections.None);
			}
		}
		#endregion

		#region Renderer
		/// <summary>
		/// The view owns its renderer. A replaced renderer is disposed here, and the current one is
		/// disposed in CleanupManagedResources.
		/// </summary>
		public virtual ViewRendererBase Renderer
		{
			get { return m_Renderer; }
			set
			{
				if (m_Renderer != value)
				{
					if (m_Renderer != null)
						m_Renderer.Dispose();

					m_Renderer = value;
				}
			}
		}
		#endregion
		#region Properties



		#region SelectionMode

		public GanttControl.SelectionModes SelectionMode
		{
			get;
			set;
		}
		#endregion

		#region GridLines

		public bool GridLines
		{
			get;
			set;
		}
		#endregion

		#region ShowDependencies

		public bool ShowDependencies
		{
			get;
			set;
		}
		#endregion

		#region AllowEdit

		public bool AllowEdit { get; set; }
		#endregion

		#region AllowDelete
		public bool AllowDelete { get; set; }
		#endregion

		#region AllowAddNew
		public bool AllowAddNew { get; set; }
		#endregion

		#region AllowItemMove
		public bool AllowItemMove { get; set; }
		#endregion

		#region AllowItemResize
		public bool AllowItemResize { get; set; }
		#endregion

		#region AllowTaskSplitting
		public bool AllowTaskSplitting { get; set; }

		#endregion

		#region InitialScrollOffsetY
		public int InitialScrollOffsetY { get; set; }

		#endregion

		#region IsActive
		/// <summary>
		/// True only when the parent controller's CurrentView is this instance.
		/// OnControllerStatusChanged clones and restores the selection only for the active view.
		/// </summary>
		public bool IsActive { get { return GanttParentController.CurrentView == this; } }



		#endregion

		#region MaxRowIndex
		public int MaxRowIndex { get { return GanttParentController.MetricsController.MaxRowIndex; } }


		#endregion

		#region MinDate
		public DateTime MinDate { get { return GanttParentController.MetricsController.MinDate; } }


		#endregion

		#region MaxDate
		public DateTime MaxDate { get { return GanttParentController.MetricsController.MaxDate; } }


		#endregion
		#region TaskItemFilter

		/// <summary>
		/// Assigning a different predicate flags the layout for an items update. Assigning the same
		/// instance does nothing.
		/// </summary>
		public Predicate<TaskItem> TaskItemFilter
		{
			get
			{
				return this.m_TaskItemFilter;
			}
			set
			{
				if (this.m_TaskItemFilter != value)
				{
					this.m_TaskItemFilter = value;
					LayoutLogicController.NeedsItemsUpdate();
				}
			}
		}

		#endregion

		#region SortComparer

		/// <summary>
		/// Falls back to DefaultSortComparer while no comparer is set, so ResetSort assigning null
		/// restores the default order. Changing the comparer flags an items update.
		/// </summary>
		public virtual IComparer<GanttItem> SortComparer
		{
			get
			{
				if (m_SortComparer == null) return DefaultSortComparer;
				return this.m_SortComparer;
			}
			set
			{
				if (this.m_SortComparer != value)
				{
					this.m_SortComparer = value;
					LayoutLogicController.NeedsItemsUpdate();
				}
			}
		}

		/// <summary>
		/// Unlike SortComparer, changing the default comparer does not request an items update by
		/// itself.
		/// </summary>
		public virtual IComparer<GanttItem> DefaultSortComparer
		{
			get
			{
				return this.m_DefaultSortComparer;
			}
			set
			{
				if (this.m_DefaultSortComparer != value)
				{
					this.m_DefaultSortComparer = value;

				}
			}
		}
		#endregion

		#region LastSelectedItem

		public virtual GanttItem LastSelectedItem
		{
			get { return this.m_LastSelectedItem; }
			protected internal set { this.m_LastSelectedItem = value; }
		}

		public virtual GanttItem LastHoverItem
		{
			get { return this.m_LastHoverItem; }
			internal set { this.m_LastHoverItem = value; }
		}
		#endregion

		#region SelectedRowIndices
		public HashSet<int> SelectedRowIndices { get { return m_SelectedRowIndices; } }
		#endregion

		#region CurrentRowIndex
		/// <summary>
		/// The getter prefers the last selected item's RowIndex and only falls back to the field.
		/// The setter writes just the field, so while an item is last selected, setting this does
		/// not change what the getter returns.
		/// </summary>
		public virtual int CurrentRowIndex
		{
			get
			{
				if (m_LastSelectedItem != null)
				{
					return m_LastSelectedItem.RowIndex;
				}

				return m_CurrentRowIndex;
			}
			set
			{
				if (value != m_CurrentRowIndex)
				{
					m_CurrentRowIndex = value;
				}
			}
		}
		#endregion

		#region SupportsMultipleRowItems

		public virtual bool SupportsMultipleRowItems { get { return false; } }
		#endregion

		#region ItemSelectionMode

		public GanttControl.SelectionModes ItemSelectionMode
		{
			get { return m_ItemSelectionMode; }
			set { m_ItemSelectionMode = value; }
		}
		#endregion

		#region RowSelectionMode

		public GanttControl.SelectionModes RowSelectionMode
		{
			get { return m_RowSelectionMode; }
			set { m_RowSelectionMode = value; }
		}
		#endregion

		#region CurrentDataGridColumnIndex

		public int CurrentDataGridColumnIndex
		{
			get { return m_CurrentDataGridColumnIndex; }
			set { m_CurrentDataGridColumnIndex = value; }
		}
		#endregion

		#region SelectedItems

		public readonly object SyncSelectedItems = new object();

		/// <summary>
		/// ControllerStatus decides the result: live selection for Interactive and Requesting, the
		/// cloned selection for Moving and the two resize statuses, and an empty sequence
		/// otherwise. The lock covers only picking the collection, not the caller's enumeration.
		/// </summary>
		public virtual IEnumerable<GanttItem> SelectedItems
		{
			get
			{
				lock (SyncSelectedItems)
				{
					switch (this.ControllerStatus)
					{
						case "Interactive":
						case "Requesting":
							return this.m_SelectedItems;

						case "Moving":
						case "ResizingLeft":
						case "ResizingRight":
							return this.m_SelectedItemsCloned;

						default:
							return Enumerable.Empty<GanttItem>();
					}

				}
			}
		}

		public virtual IEnumerable<TaskItem> SelectedTasks { get { return this.SelectedItems.OfType<TaskItem>(); } }

		/// <summary>
		/// Always counts the live selection, even while the clones are being dragged.
		/// </summary>
		public virtual int SelectedItemsCount
		{
			get
			{
				lock (SyncSelectedItems)
				{

					return this.m_SelectedItems.Count;

				}

			}
		}
		#endregion

		#region ActiveCalendar
		/// <summary>
		/// Combined calendar of the last selected task or resource. Any other item type, or no
		/// selection, gives the model's DefaultCalendar.
		/// </summary>
		public virtual IGanttCalendar ActiveCalendar
		{
			get
			{
				if (this.LastSelectedItem != null)
				{
					if (this.LastSelectedItem is TaskItem)
					{
						return ((TaskItem)this.LastSelectedItem).CombinedCalendar;
					}
					else if (this.LastSelectedItem is ResourceItem)
					{
						return ((ResourceItem)this.LastSelectedItem).CombinedCalendar;
					}
					else
					{
						return this.Model.DefaultCalendar;
					}
				}
				else
				{
					return this.Model.DefaultCalendar;
				}
			}
		}
		#endregion

		#region Items

		public readonly object SyncItemDisplayCache = new object();

		/// <summary>
		/// List order is row order. ItemByRowIndex and RowItemFromPoint index into it by row index.
		/// </summary>
		public virtual IEnumerable<GanttItem> Items => this.m_Items;

		internal List<GanttItem> ItemsList => this.m_Items;

		public virtual int ItemCount => this.m_Items.Count;

		#endregion

		#region ItemsTree

		public virtual DateRangeKeyTree<GanttItem> ItemsTree
		{
			get
			{
				return m_ItemsTree;
			}
			set
			{
				m_ItemsTree = value;
			}
		}



		#endregion

		#region RowOffsets

		/// <summary>
		/// Returns a new array each call, so callers cannot change the offsets through it.
		/// </summary>
		public int[] RowOffsets
		{
			get { return this.m_RowOffsets.ToArray(); }
		}
		#endregion

		#region LastRowBottom
		/// <summary>
		/// The last cumulative offset is the bottom of the last row, i.e. the total height of all
		/// rows. Returns 0 when there are no offsets.
		/// </summary>
		public int LastRowBottom
		{
			get
			{
				if (m_RowOffsets == null || m_RowOffsets.Count == 0)
				{
					return 0;
				}

				return m_RowOffsets.Last();
			}
		}
		#endregion

		#region HasVariableHeightRows
		public virtual bool HasVariableHeightRows { get { return m_HasVariableHeightRows; } }
		#endregion

		#region MouseRowOffset
		public virtual int MouseRowOffset { get { return 0; } }
		#endregion
		#endregion

		#region Constructors

		/// <summary>
		/// m_SelectedItems is not created here. OnParentControllerChanged creates it from the main
		/// model, so selection methods need a parent controller to be set first.
		/// </summary>
		public ViewModelBase()
		{
			m_SelectedRowIndices = new HashSet<int>();
			this.m_DefaultSortComparer = new GanttItemComparer();
			this.SelectionMode = GanttControl.SelectionModes.MultipleSelection;
		}

		#endregion

		#region Methods

		#region OnParentControllerChanged

		/// <summary>
		/// Runs when a parent is attached. It creates the live selection bound to the main model
		/// and rebuilds the data columns for that model.
		/// </summary>
		protected override void OnParentControllerChanged()
		{
			if (this.ParentController != null)
			{
				this.m_SelectedItems = new SelectedItemsCollection(this.MainController.Model, false);

				ResetDataColumns();
			}
		}
		#endregion

		#region SelectNone

		/// <summary>
		/// With nothing selected, it only drops the last selected item and returns. Otherwise, task
		/// view and resource plans reset Selected on model tasks and groups (and on resources in a
		/// resource plan), while other views unselect their own items. Passing false keeps the
		/// highlighted row indices.
		/// </summary>
		public virtual void SelectNone(bool clearRowIndices = true)
		{
			if (m_SelectedItems.Count == 0 && m_SelectedRowIndices.Count == 0)
			{
				m_LastSelectedItem = null;
				return;
			}

			SuspensionController.SuspendItemLayout(false);

			{
				if (GanttParentController.ViewMode == ViewModes.Tasks || GanttParentController.Model.DiagramType == DiagramTypes.ResourcePlan)
				{
					GanttParentController.Model.Tasks.ResetSelected();
					GanttParentController.Model.Groups.ResetSelected();

					if (this.GanttControl.DiagramType == DiagramTypes.ResourcePlan)
					{
						GanttParentController.Model.Resources.ResetSelected();
					}

					if (clearRowIndices)
					{
						ClearSelectedRowIndices();
					}

					ClearSelectedItems();
				}
				else
				{
					ResetSelectedResources();

					if (clearRowIndices)
					{
						ClearSelectedRowIndices();
					}

					ClearSelectedItems();
				}

				m_LastSelectedItem = null;

				// Marks the selection as changed before resuming, so the resume step handles the
				// notification.
				SuspensionController.SelectionChangedOnResume();

				SuspensionController.ResumeItemLayout(false);
			}
		}
		#endregion

		#region InverseSelection

		/// <summary>
		/// Only in multiple selection mode. It toggles Selected on model tasks (and on groups in a
		/// Gantt diagram) in task view, or on the view's task items in other views. Then it raises
		/// a single selection-changed notification after resuming layout.
		/// </summary>
		public void InverseSelection()
		{
			if (m_ItemSelectionMode != SelectionModes.MultipleSelection)
			{
				return;
			}

			SuspensionController.SuspendItemLayout(false);

			{
				// The current row is captured before toggling and restored afterwards, so the
				// cursor row stays where it was.
				var rowIndex = m_CurrentRowIndex;
				if (this.GanttControl.ViewMode == ViewModes.Tasks)
				{
					this.Model.Tasks.ForEach(t =>
					{
						t.Selected = !t.Selected;
					});

					if (this.Model.DiagramType == DiagramTypes.Gantt)
					{
						this.Model.Groups.ForEach(t =>
						{
							t.Selected = !t.Selected;
						});
					}
				}
				else
				{
					this.Items.Where(t => t.ItemType == GanttItemType.TaskItem).ForEach(t =>
					{
						t.Selected = !t.Selected;
					});
				}

				CurrentRowIndex = rowIndex;

				SuspensionController.ResumeItemLayout(false);

				GanttParentController.OnSelectionChanged();
			}
		}
		#endregion

		#region SelectAll
		/// <summary>
		/// Writes the m_Selected field directly instead of the Selected property, then fills
		/// m_SelectedItems itself. The resource-plan branch is checked before the view mode, so it
		/// wins even in task view.
		/// </summary>
		public void SelectAll()
		{
			if (m_ItemSelectionMode != SelectionModes.MultipleSelection)
			{
				return;
			}

			var parentController = GanttParentController;
			var model = parentController.Model;

			SuspensionController.SuspendItemLayout(false);

			{
				// Captured before the selection is rebuilt and restored after it.
				var rowIndex = m_CurrentRowIndex;

				m_SelectedItems.Clear();

				if (model.DiagramType == DiagramTypes.ResourcePlan)
				{
					model.Tasks.ForEach(t =>
					{
						t.m_Selected = true;
					});

					m_SelectedItems.AddRange(model.Tasks);
				}
				else if (this.GanttControl.ViewMode == ViewModes.Tasks)
				{

					model.Tasks.ForEach(t =>
					{
						t.m_Selected = true;
					});

					model.Groups.ForEach(t =>
					{
						t.m_Selected = true;
					});

					m_SelectedItems.AddRange(model.Tasks);
					m_SelectedItems.AddRange(model.Groups);

					SelectedRowIndices.AddDistinct(model.Tasks.Select(t => t.RowIndex));
					SelectedRowIndices.AddDistinct(model.Groups.Select(t => t.RowIndex));
				}
				else
				{
					var controller = parentController.CurrentView;

					controller.Items.OfType<TaskItem>().ForEach(t =>
					{
						t.m_Selected = true;
					});

					m_SelectedItems.AddRange(controller.Items.OfType<TaskItem>());

					SelectedRowIndices.AddDistinct(controller.Items.OfType<TaskItem>().Select(t => t.RowIndex));
				}

				CurrentRowIndex = rowIndex;

				SuspensionController.ResumeItemLayout(false);

				GanttParentController.OnSelectionChanged();
			}
		}
		#endregion

		#region SelectPath
		/// <summary>
		/// Selects the given task and every model task with the same ConnectedComponentIndex,
		/// clears every other task, and unselects all groups. Only allowed in multiple selection
		/// mode, and only in task view or a resource plan.
		/// </summary>
		public void SelectPath(TaskItem task)
		{
			if (m_ItemSelectionMode != SelectionModes.MultipleSelection)
			{
				return;
			}

			if(GanttParentController.ViewMode != ViewModes.Tasks && this.Model.DiagramType != DiagramTypes.ResourcePlan)
			{
				return;
			}

			SuspensionController.SuspendItemLayout();

			{
				var rowIndex = m_CurrentRowIndex;

				this.Model.Groups.ResetSelected();

				task.Selected = true;

				var componentIndex = task.ConnectedComponentIndex;

				this.Model.Tasks.ForEach(t =>
				{
					t.Selected = t.ConnectedComponentIndex == componentIndex;
				});

				CurrentRowIndex = rowIndex;

				SuspensionController.ResumeItemLayout(false);

				GanttParentController.OnSelectionChanged();
			}
		}
		#endregion

		#region EnqueueItemToSelect
		/// <summary>
		/// Outside a selection pass it selects immediately. During SelectItem it queues the request
		/// so the running loop applies it.
		/// </summary>
		public virtual void EnqueueItemToSelect(GanttItem item, bool select = true)
		{
			if (!InSelect)
			{
				SelectItem(item, select);
			}
			else
			{
				m_ItemsToSelect.Enqueue(new Tuple<GanttItem, bool>(item, select));
			}
		}
		#endregion

		#region SelectItem

		/// <summary>
		/// Sets the current row (only when selecting) and the item's flag, then queues the item.
		/// Because InSelect is already true, EnqueueItemToSelect queues instead of recursing. The
		/// loop then applies every queued request to the row indices and to m_SelectedItems by key.
		/// Example: selecting the item in row 5 sets the current row to 5, adds 5 to the indices,
		/// adds the item, and LastSelectedItem becomes m_Items[5]. Deselecting leaves the current
		/// row as it was.
		/// </summary>
		public virtual void SelectItem(GanttItem item, bool select = true)
		{
			if (item == null)
			{
				return;
			}

			InSelect = true;
			lock (SyncSelectedItems)
			{
				int rowIndex = item.RowIndex;

				{
					if (select)
					{
						m_CurrentRowIndex = rowIndex;
					}
				}


				var currentRowIndex = m_CurrentRowIndex;

				item.Selected = select;

				EnqueueItemToSelect(item, select);

				// Requests queued while this loop runs are picked up in the same pass.
				while (m_ItemsToSelect.Count > 0)
				{
					var tuple = m_ItemsToSelect.Dequeue();

					rowIndex = tuple.Item1.RowIndex;

					if (tuple.Item2 && !SelectedRowIndices.Contains(rowIndex))
					{
						SelectedRowIndices.Add(rowIndex);
					}
					else if (!tuple.Item2 && SelectedRowIndices.Contains(rowIndex))
					{
						SelectedRowIndices.Remove(rowIndex);
					}

					if(tuple.Item2)
					{
						if (!m_SelectedItems.ContainsKey(tuple.Item1.Key))
						{
							m_SelectedItems.Add(tuple.Item1);
						}
					}
					else
					{
						if (m_SelectedItems.ContainsKey(tuple.Item1.Key))
						{
							m_SelectedItems.Remove(tuple.Item1);
						}
					}

					tuple.Item1.Selected = tuple.Item2;
				}

				// The captured value is written back after the loop, so queued requests do not
				// move the current row.
				CurrentRowIndex = currentRowIndex;

				// LastSelectedItem is taken from the current row's position in m_Items, not from
				// the item passed in.
				m_LastSelectedItem = ItemByRowIndex(m_CurrentRowIndex);

				GanttParentController.OnSelectionChanged();

				InSelect = false;
			}
        }

        #endregion

        #region ResetSelectedResources

        /// <summary>
        /// Clears Selected on every view item that is currently selected.
        /// </summary>
        protected virtual void ResetSelectedResources()
		{
			lock (SyncSelectedItems)
			{
				m_Items.Where(t => t.Selected).ForEach(t =>
				{
					t.Selected = false;
				});

			}
		}
		#endregion

		#region InvalidateRow
		/// <summary>
		/// Repaints only the horizontal strip of that row. Negative indices are ignored.
		/// </summary>
		public void InvalidateRow(int rowIndex, GanttControl gantt)
		{
			if (rowIndex >= 0 && GanttControl != null)
			{
				gantt.Invalidate(RowBoundsByRowIndex(rowIndex, gantt));
			}
		}
		#endregion

		#region InvalidateCurrentRow
		public void InvalidateCurrentRow(GanttControl gantt)
		{
			InvalidateRow(m_CurrentRowIndex, gantt);
		}
		#endregion

		#region m_SelectedItems_CollectionChanged

		/// <summary>
		/// Reset actions, such as Clear, do not raise a selection-changed notification from here.
		/// </summary>
		private void m_SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action != NotifyCollectionChangedAction.Reset)
			{
				GanttParentController.OnSelectionChanged();
			}
		}
		#endregion

		#region RebuildSelectedItems
		/// <summary>
		/// Rebuilds the live selection from the Selected flags of the control's tasks and groups,
		/// sorted by RowIndex, and raises one notification after resuming layout.
		/// </summary>
		public virtual void RebuildSelectedItems()
		{
			SuspensionController.SuspendItemLayout(false);

			lock (SyncSelectedItems)
			{
				m_SelectedItems.Clear();

				m_SelectedItems.AddRange(this.GanttControl.Tasks.Where(t => t.Selected));
				m_SelectedItems.AddRange(this.GanttControl.Groups.Where(t => t.Selected));
				m_SelectedItems.Sort(p => p.RowIndex, false);

			}

			SuspensionController.ResumeItemLayout(false);

			GanttParentController.OnSelectionChanged();
		}
		#endregion

		#region RebuildSelectedItemsBack
		/// <summary>
		/// Maps each selected item to its view item by parent key and key and marks it Selected. It
		/// then rebuilds the collection from those flags. RebuildSelectedItems suspends layout and
		/// takes the same lock again inside this call.
		/// </summary>
		public virtual void RebuildSelectedItemsBack()
		{
			SuspensionController.SuspendItemLayout(false);

			lock (SyncSelectedItems)
			{
				m_SelectedItems.OfType<GanttItem>().ForEach(sel =>
				{
					var viewItem = ResolveViewModelItem(sel.ParentItemKey, sel.Key);

					if(viewItem != null)
					{
						viewItem.Selected = true;
					}
				});
				
				RebuildSelectedItems();
			}

			SuspensionController.ResumeItemLayout(false);

			GanttParentController.OnSelectionChanged();
		}
		#endregion

		#region CloneSelectedItems
		/// <summary>
		/// Called when a drag begins. Moving sorts the selection by row index and sizing sorts it
		/// by base duration before cloning. Each selected item is cloned into a new context. Tasks
		/// and groups collections are then built from the clones, and FinalizeDeSerialization runs
		/// last, after every collection is filled.
		/// </summary>
		public virtual void CloneSelectedItems()
		{
			lock (SyncSelectedItems)
			{
				if (this.GanttControl.IsBarMoving)
				{
					m_SelectedItems.Sort(new GanttItemComparerByRowIndex());
				}
				else if (this.GanttControl.IsBarSizing)
				{
					m_SelectedItems.Sort(new GanttItemComparerByBaseDuration());
				}

				m_ClonedItemsContext = ClonedItemsModelContext.GetModelContextForSelectedItems(this.Model);

				m_ClonedItemsContext.SetControllerStatus(ControllerStatus);

				m_SelectedItemsCloned = new SelectedItemsCollection(m_ClonedItemsContext, true);

				m_SelectedItems.ForEach(item =>
				{
					m_SelectedItemsCloned.Add(item.GetClonedItemForMoving(m_ClonedItemsContext, ControllerStatus, AllowTaskSplitting));
				});

				m_SelectedItemsCloned.ForEach(t =>
				{
					// A clone is added to the live selection only when no item with its key is
					// already present.
					if (!m_SelectedItems.ContainsKey(t.Key))
					{
						m_SelectedItems.Add(t);
					}
				});

				m_ClonedItemsContext.Tasks = new TaskItemCollection(m_ClonedItemsContext, true);
				m_ClonedItemsContext.Tasks.AssignBackColors = false;

				m_ClonedItemsContext.Tasks.AddRange(m_SelectedItemsCloned.OfType<TaskItem>());

				// Only when fewer than 9 tasks were cloned, each selected task's predecessors and
				// successors from the model are cloned into the context too, skipping keys that
				// are already there. Example: 3 tasks, each with one unselected predecessor, gives
				// up to 6 tasks in the context.
				if (m_ClonedItemsContext.Tasks.Count < 9)
				{
					this.m_SelectedItems.OfType<TaskItem>().ToList().ForEach(task =>
					{
						m_ClonedItemsContext.Tasks.AddRangeCloned(task.Predecessors.Select(t => this.Model.Tasks.FindItemByKey(t.PredecessorKey)).Where(t => t != null && !m_ClonedItemsContext.Tasks.ContainsKey(t.Key)), m_ClonedItemsContext);
						m_ClonedItemsContext.Tasks.AddRangeCloned(task.Successors.Select(t => this.Model.Tasks.FindItemByKey(t.SuccessorKey)).Where(t => t != null && !m_ClonedItemsContext.Tasks.ContainsKey(t.Key)), m_ClonedItemsContext);
					});
				}

				m_ClonedItemsContext.Groups = new GroupItemCollection(m_ClonedItemsContext, true);

				m_ClonedItemsContext.Groups.AssignDefaultFormatStyleOnAdd = false;


				m_ClonedItemsContext.Groups.AddRange(m_SelectedItemsCloned.OfType<GroupItem>());

				m_ClonedItemsContext.FinalizeDeSerialization();
			}
		}
		#endregion

		#region CloneBackSelectedItems
		/// <summary>
		/// Called when a drag ends. Each clone is converted back into the main model, and null
		/// results are dropped. The context is disposed and the clones are cleared. The restored
		/// items are made visible, and SelectItem then refreshes row indices and LastSelectedItem.
		/// If LastSelectedItem is null, SelectItem returns without doing anything.
		/// </summary>
		public virtual void CloneBackSelectedItems(string oldStatus)
		{
			lock (SyncSelectedItems)
			{
				m_SelectedItems.Clear();
				if (this.m_SelectedItemsCloned.Count > 0)
				{
					this.m_SelectedItemsCloned.ForEach(item =>
					{
						var cloned = item.CloneBackMovingItem(this.MainController.Model as ModelClass, oldStatus);

						if (cloned != null)
						{
							m_SelectedItems.Add(cloned);
						}
					});
				}

				if (m_ClonedItemsContext != null)
				{
					m_ClonedItemsContext.Dispose();
					m_ClonedItemsContext = null;
				}

				m_SelectedItemsCloned.Clear();

				this.m_SelectedItems.ForEach(t => t.Visible = true);

				SelectItem(LastSelectedItem, true);
			}
		}
		#endregion

		/// <summary>
		/// Looks the key up in the same collection SelectedItems would return for the current
		/// status. Returns null for any other status.
		/// </summary>
		public virtual GanttItem FindSelectedItem(string key)
		{
			lock (SyncSelectedItems)
			{
				switch (this.ControllerStatus)
				{
					case "Interactive":
					case "Requesting":
						return m_SelectedItems.FindItemByKey(key);

					case "Moving":
					case "ResizingLeft":
					case "ResizingRight":
						return m_SelectedItemsCloned.FindItemByKey(key);

					default:
						return null;
				}
			}

		}

		#region ClearSelectedItems
		/// <summary>
		/// Empties the collection and drops the hover and last selected items, but leaves the
		/// items' Selected flags unchanged.
		/// </summary>
		public virtual void ClearSelectedItems()
		{
			lock (SyncSelectedItems)
			{
				if (m_SelectedItems.Count > 0)
				{
					m_SelectedItems.Clear();
				}

				m_LastHoverItem = null;
                m_LastSelectedItem = null;
			}
		}
		#endregion

		#region ClearSelectedRowIndices
		public virtual void ClearSelectedRowIndices()
		{
			lock (SyncSelectedItems)
			{
				if (m_SelectedRowIndices.Count > 0)
				{
					m_SelectedRowIndices.Clear();
				}
			}
		}
        #endregion

        #region ClearAllSelections
        public virtual void ClearAllSelections()
        {
            ClearSelectedItems();
            ClearSelectedRowIndices();
        }
        #endregion

        #region ResolveViewModelItem
        /// <summary>
        /// Builds the same composite key used for m_ItemsDictionary. Example: parent "P1" and key
        /// "T3" look up "P1,T3". A null parentKey concatenates as empty, giving ",T3".
        /// </summary>
        public virtual GanttItem ResolveViewModelItem(string parentKey, string key)
		{
			var dictKey = parentKey + "," + key;

			if (m_ItemsDictionary != null && m_ItemsDictionary.TryGetValue(dictKey, out var item))
			{
				return item;
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region ResolveOriginalItem
		/// <summary>
		/// Looks the key up in the main model. Returns null when nothing is found or the result is
		/// not a GanttItem.
		/// </summary>
		public virtual GanttItem ResolveOriginalItem(string key)
		{
			return this.MainController.Model.ResolveItem(typeof(GanttItem), key) as GanttItem;
		}
		#endregion

		#region ItemsRowRange
		/// <summary>
		/// Selects by list position. A start past the end gives an empty sequence.
		/// </summary>
		public virtual IEnumerable<GanttItem> ItemsRowRange(int start, int count)
		{
			return this.m_Items.Skip(start).Take(count);
		}
		#endregion

		#region ResetItems

		/// <summary>
		/// Does nothing until the control exists and has been created. Only items flagged
		/// ViewModelClone are disposed; they are found through the dictionary when it has entries,
		/// otherwise through the list. Then all three item stores are cleared and optionally
		/// rebuilt.
		/// </summary>
		public virtual void ResetItems(bool rebuild = true)
		{
			if (GanttControl == null || !GanttControl.Created)
			{
				return;
			}

			lock (SyncObject)
			{
				if (!m_ItemsDictionary.IsNullOrEmpty())
				{
					m_ItemsDictionary.Values.Where(t => t.ItemFlags.HasFlag(GanttItemFlags.ViewModelClone))
						.DisposeListObjects();
				}
				else if (!m_Items.IsNullOrEmpty())
				{
					m_Items.Where(t => t.ItemFlags.HasFlag(GanttItemFlags.ViewModelClone)).DisposeListObjects();
				}

				if (m_ItemsDictionary != null)
				{
					m_ItemsDictionary.Clear();
				}

				if (m_Items != null)
				{
					m_Items.Clear();
				}

				if (m_ItemsTree != null)
				{
					m_ItemsTree.Clear();
				}

				if (rebuild)
				{
					RebuildItems();
				}
			}
		}

		#endregion

		#region IsItemVisibleAndFiltered

		public abstract bool IsItemVisibleAndFiltered(GanttItem item);
		#endregion

		#region ItemFromPoint

		public abstract GanttItem ItemFromPoint(int mouseX, int mouseY, GanttControl gantt);

		public abstract GanttItem ItemFromPoint(DateTime dateX, int mouseY, GanttControl gantt);
		#endregion

		#region RowInfoFromPoint

		public RowInfo RowInfoFromPoint(int y, GanttControl gantt)
		{
			return RowInfoByRowIndex(RowIndexFromPoint(y, gantt));
		}
		#endregion

		#region RowInfoByRowIndex

		/// <summary>
		/// Returns RowInfo.Empty for an index outside the offsets. Otherwise it passes the previous
		/// row's offset and this row's offset. Example: offsets {20, 50, 70} and row 2 give 50 and
		/// 70.
		/// </summary>
		public RowInfo RowInfoByRowIndex(int rowIndex)
		{
			if (m_RowOffsets.IsNullOrEmpty() || rowIndex < 0 || rowIndex >= m_RowOffsets.Count)
			{
				return RowInfo.Empty;
			}

			if (rowIndex == 0)
			{
				return new RowInfo(rowIndex, 0, m_RowOffsets[rowIndex]);
			}

			return new RowInfo(rowIndex, m_RowOffsets[rowIndex - 1], m_RowOffsets[rowIndex]);
		}
		#endregion

		#region RowBoundsByRowIndex

		public Rectangle RowBoundsByRowIndex(int rowIndex, GanttControl gantt)
		{
			var info = this.RowInfoByRowIndex(rowIndex);

			// The row's top is shifted by the control's VerticalOffset to convert it into client
			// coordinates.
			return new Rectangle(gantt.ClientRectangle.Left, info.RowTop + gantt.VerticalOffset, gantt.ClientRectangle.Width, info.RowHeight);
		}
		#endregion

		#region RowIndexFromPoint

		/// <summary>
		/// With fixed row heights this is plain integer division. Example: y 95, VerticalOffset
		/// -40, height 20 gives (95 + 40) / 20 = 6. With variable heights, the scroll offset is
		/// removed and y is looked up in the cumulative offsets. That path returns -1 when there
		/// are no offsets.
		/// </summary>
		public int RowIndexFromPoint(int y, GanttControl gantt)
		{
			if (!this.HasVariableHeightRows)
			{
				return (y - gantt.VerticalOffset) / gantt.GanttSettings.RowHeight;
			}

			if (m_RowOffsets == null || m_RowOffsets.Count == 0)
			{
				return -1;
			}

			y -= gantt.VerticalOffset;

			return m_RowOffsets.IndexOfElementOrSuccessor(y);
		}
		#endregion

		#region ItemByRowIndex

		/// <summary>
		/// Row index equals position in m_Items. Returns null outside 0..Count-1.
		/// </summary>
		public GanttItem ItemByRowIndex(int RowIndex)
		{
			if (RowIndex >= 0 && RowIndex < this.m_Items.Count)
			{
				return this.m_Items[RowIndex];
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region RowItemFromPoint

		/// <summary>
		/// Returns null when the point lies outside the rows that exist.
		/// </summary>
		public GanttItem RowItemFromPoint(int y, GanttControl gantt)
		{
			var rowIndex = RowIndexFromPoint(y, gantt);

			if (rowIndex >= 0 && rowIndex < m_Items.Count)
			{
				return m_Items[rowIndex];
			}

			return null;
		}
		#endregion

		#region RebuildItems

		/// <summary>
		/// Applies the column sort when any column has a direction, otherwise clears sorting. Then
		/// it advances the model's layout version.
		/// </summary>
		protected virtual void RebuildItems()
		{
			if (SortColumns.Any())
			{
				SetSort();
			}
			else
			{
				ResetSort();
			}

			this.MainController.Model.NextLayoutVersion();
		}
		#endregion
		#endregion

		#region ISerializeTypes

		#region ResetDataColumns
		public abstract void ResetDataColumns();
		#endregion

		#region ResetSort
		/// <summary>
		/// Clears the direction on every sorting column. Nulling the comparer restores
		/// DefaultSortComparer and, if a comparer was set, requests an items update.
		/// </summary>
		public virtual void ResetSort()
		{
			SortColumns.ForEach(col =>
			{
				col.SortDirection = GanttSortDirections.None;
			});

			this.SortComparer = null;
		}
		#endregion

		#region SetSort
		/// <summary>
		/// Has no effect here; derived views that sort by columns override it.
		/// </summary>
		public virtual void SetSort()
		{
		}
		#endregion
		#endregion

		#region SelectAndShowKeys
		/// <summary>
		/// The first delegate switches to resource view if any item is a ResourceItem (otherwise to
		/// task view) and focuses the control, ignoring any exception. The second delegate clears
		/// the selection, selects every item not marked Deleted, and then scrolls to the selection
		/// or repaints if nothing was found.
		/// </summary>
		public void SelectAndShowKeys(NotificationDataItem[] items)
		{
			this.GanttControl.SafeInvoke(gantt =>
			{
				if (items != null)
				{
					try
					{
						if (items.Any(item => item.ItemType == "ResourceItem"))
						{
							if (gantt.ViewMode != ViewModes.Resources)
							{
								gantt.ViewMode = ViewModes.Resources;
							}
						}
						else if (gantt.ViewMode != ViewModes.Tasks)
						{
							gantt.ViewMode = ViewModes.Tasks;
						}

						gantt.Focus();

					}
					catch (Exception)
					{

					}
				}
			});

			this.GanttControl.SafeBeginInvoke(gantt =>
			{
				gantt.SuspendItemLayout();

				try
				{
					this.SelectNone(true);

					// select
					if (items != null)
					{
						items.Where(item => item.ChangeType != NotificationDataItem.ChangeTypes.Deleted).ForEach(item =>
						{
							this.SelectItem(this.ResolveOriginalItem(item.ItemKey), true);
						});
					}

				}
				catch (Exception er)
				{
					Logging.LogError(er, "Inline");
				}
				finally
				{
					// Runs in finally so layout is resumed and the view refreshed even if
					// resolving or selecting an item throws.
					SuspensionController.SelectionChangedOnResume();
					gantt.ResumeItemLayout(false);


					if (this.SelectedItemsCount > 0)
					{
						gantt.EnsureSelectedItemsVisible();
					}
					else
					{
						gantt.Invalidate();
					}
				}
			});
		}
		#endregion

		#region Clear
		/// <summary>
		/// Filter and comparer are cleared through their fields, so no item update is requested.
		/// Items are cleared without a rebuild, the current row returns to 0, and data columns are
		/// rebuilt.
		/// </summary>
		public override void Clear()
		{
			lock (SyncObject)
			{
				m_TaskItemFilter = null;
				m_SortComparer = null;

				ResetItems(false);

				if (m_SelectedItems != null)
				{
					m_SelectedItems.Clear();
				}

				if (m_SelectedItemsCloned != null)
				{
					m_SelectedItemsCloned.Clear();
				}

				if (m_ItemsTree != null)
				{
					m_ItemsTree.Clear();
				}

				m_LastSelectedItem = null;
				m_LastHoverItem = null;

				m_CurrentRowIndex = 0;

				if (m_SelectedRowIndices != null)
				{
					m_SelectedRowIndices.Clear();
				}

				ResetDataColumns();

			}
		}
		#endregion

		#region UpdateMetrics
		/// <summary>
		/// With an empty tree, the inverted range MaxValue..MinValue is passed, meaning there are
		/// no dates.
		/// </summary>
		protected void UpdateMetrics()
		{
			if (m_ItemsTree != null && m_ItemsTree.Count > 0)
			{
				UpdateMetrics(m_ItemsTree.MinValue, m_ItemsTree.MaxValue);
			}
			else
			{
				UpdateMetrics(DateTime.MaxValue, DateTime.MinValue);
			}
		}

		/// <summary>
		/// MaxRowIndex comes from the last item's RowIndex, or -1 when there are none. Undefined
		/// dates map to the same inverted range. The current row is then clamped. Example: current
		/// row 12 with max 7 becomes 7, and with no items it becomes -1.
		/// </summary>
		public void UpdateMetrics(DateTime dtMin, DateTime dtMax)
		{
			var metricsController = GanttParentController.MetricsController;

			if (m_Items.Count > 0)
			{
				metricsController.MaxRowIndex = m_Items.Last().RowIndex;
			}
			else
			{
				metricsController.MaxRowIndex = -1;
			}

			if (!dtMin.IsDefined())
			{
				metricsController.MinDate = DateTime.MaxValue;
			}
			else
			{
				metricsController.MinDate = dtMin;
			}

			if (!dtMax.IsDefined())
			{
				metricsController.MaxDate = DateTime.MinValue;
			}
			else
			{
				metricsController.MaxDate = dtMax;
			}

			m_CurrentRowIndex = Math.Min(m_CurrentRowIndex, metricsController.MaxRowIndex);
		}
		#endregion

		#region CleanupManagedResources
		protected override void CleanupManagedResources()
		{
			if (m_Renderer != null)
				m_Renderer.Dispose();

			base.CleanupManagedResources();
		}
		#endregion

		#region CollapseAll
		/// <summary>
		/// Collapsing can leave the current row past the last visible row. In that case it resets
		/// to row 0 and clears the selection before scrolling to the top.
		/// </summary>
		public void CollapseAll()
		{
			SuspensionController.SuspendItemLayout();
			{
				PerformCollapseAll();

				LayoutLogicController.NeedsRowsUpdate();
			}
			SuspensionController.ResumeItemLayout(false);
			
			if (m_CurrentRowIndex < 0 || m_CurrentRowIndex > GanttParentController.MetricsController.MaxRowIndex)
			{
				m_CurrentRowIndex = 0;
				SelectNone(true);
			}

			GanttControl.ScrollToTop();
			GanttControl.EnsureRowindexVisible(m_CurrentRowIndex);

		}

		protected abstract void PerformCollapseAll();
		#endregion

		#region ExpandAll
		/// <summary>
		/// Only a negative current row is reset here. Afterwards the vertical scroll bar is
		/// recomputed and the current row is scrolled into view.
		/// </summary>
		public void ExpandAll()
		{
			SuspensionController.SuspendItemLayout();
			{
				PerformExpandAll();

				LayoutLogicController.NeedsRowsUpdate();

			}
			SuspensionController.ResumeItemLayout(false);

			if (m_CurrentRowIndex < 0)
			{
				m_CurrentRowIndex = 0;
				SelectNone(true);
			}

			GanttParentController.SetupVScrollBar(false);

			GanttControl.EnsureRowindexVisible(m_CurrentRowIndex);
		}

		protected abstract void PerformExpandAll();
		#endregion

		#region OnControllerStatusChanged

		/// <summary>
		/// For the active view, entering Moving, ResizingLeft or ResizingRight from any other
		/// status clones the selection once. Switching between those three statuses keeps the
		/// existing clones, and returning to Interactive from one of them writes the clones back.
		/// The base handler always runs afterwards.
		/// </summary>
		public override void OnControllerStatusChanged(string oldStatus, string newStatus)
		{
			if (IsActive)
			{
				switch (ControllerStatus)
				{
					case "Moving":
					case "ResizingLeft":
					case "ResizingRight":

						if (oldStatus != "Moving" && oldStatus != "ResizingLeft" && oldStatus != "ResizingRight")
						{
							CloneSelectedItems();
						}

						break;

					case "Interactive":

						if (oldStatus == "Moving" || oldStatus == "ResizingLeft" || oldStatus == "ResizingRight")
						{
							this.CloneBackSelectedItems(oldStatus);
						}

						break;
				}
			}

			base.OnControllerStatusChanged(oldStatus, newStatus);
		}

		#endregion

	}
	#endregion
}
