/*
 * Keeps the display list for a resource view: each visible resource with at least one shown
 * allocation gets a row, and when it is expanded the row is followed by copies of its allocated
 * tasks. RebuildItems builds, under SyncObject, the row list, the cumulative row offsets, a
 * date-range tree and a dictionary keyed by resource and task key, then swaps them all into the
 * base fields together. ResetItems disposes the copies flagged ViewModelClone before rebuilding.
 * Hit testing maps a mouse Y to a row and then checks that row's bounds and its split children.
 * Selection keeps SelectedRowIndices and m_SelectedItems in step by draining a queue of pending
 * changes.
 */
using IS.Foundation;
using IS.Gantt.Renderer;
using IS.Gantt.Trees;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using System.Collections;
using GanttResources = IS.Gantt.Properties.Resources;

namespace IS.Gantt.Controller
{
	public class ResourceViewModelClass:ViewModelBase
	{
		#region Fields

		/// <summary>
		/// When null, a resource counts as visible only if its ChildCountVisible is above zero.
		/// </summary>
		protected Predicate<ResourceItem> m_ResourceItemFilter;
		/// <summary>
		/// Set on every rebuild by wrapping SortComparer, so a null sort comparer leaves the
		/// resource and task order unchanged.
		/// </summary>
		protected IComparer<GanttItem> m_Comparer;

		#endregion Fields

		public override bool SupportsMultipleRowItems { get => false; }

		#region Properties
		public Predicate<ResourceItem> ResourceItemFilter
		{
			get => m_ResourceItemFilter;
			set
			{
				// Assigning a delegate equal to the current filter does not trigger an items
				// update.
				if (m_ResourceItemFilter != value)
				{
					m_ResourceItemFilter = value;
					LayoutLogicController.NeedsItemsUpdate();
				}
			}
		}
		#endregion Properties


		#region Methods
		public override void ResetDataColumns()
		{
			// The collection is built anew from the model, and each column below is added only
			// when its key is not already present.
			DataColumns = new GanttDataColumnCollection(MainController.Model);

			if (!DataColumns.ContainsKey("Resource"))
			{
				var c = DataColumns.Add("Resource", GanttResources.ColumnHeader_Resource, 120, true);
				c.ValueType = typeof(string);
			}

			if (!DataColumns.ContainsKey("Role"))
			{
				var c = DataColumns.Add("Role", GanttResources.ColumnHeader_Role, 120);
				// Role values are shown and edited only on resource rows, not on task, milestone
				// or group rows.
				c.ShowValueForTaskItem = false;
				c.ShowValueForMilestone = false;
				c.ValueType = typeof(string);
				c.CanEdit = true;
				c.EditType = GanttEditTypes.Text;
				c.EditValueForResourceItem = true;
				c.EditValueForGroupItem = false;
				c.EditValueForTaskItem = false;
			}
			if (!DataColumns.ContainsKey("Icons"))
			{
				// The header is "*", and the values are typed as task priorities, so sorting on
				// this column orders by priority; resource rows show nothing here.
				var c = DataColumns.Add("Icons", "*", 16);
				c.Visible = true;
				c.CanEdit = false;
				c.AllowResize = true;
				c.AutoMinWidth = true;
				c.ShowValueForResourceItem = false;
				c.ValueType = typeof(TaskItem.TaskPriorities);
				c.AllowSort = true;
			}
			if (!DataColumns.ContainsKey("StartDate"))
			{
				var c = DataColumns.Add("StartDate", GanttResources.ColumnHeader_StartDate, 88);
				c.EditType = GanttEditTypes.Date;
				c.AllowNull = false;
				// Start and end values come from the allocated tasks and cannot be edited on a
				// resource row.
				c.EditValueForResourceItem = false;
				c.DisplayFormatString = "d";
				c.ValueType = typeof(DateTime);
			}
			if (!DataColumns.ContainsKey("StartTime"))
			{
				var c = DataColumns.Add("StartTime", GanttResources.ColumnHeader_StartTime, 64);
				c.EditType = GanttEditTypes.Time;
				c.AllowNull = false;
				c.EditValueForResourceItem = false;
				c.DisplayFormatString = "t";
				c.EditFormatString = "HH:mm";
				c.ValueType = typeof(DateTime);
			}
			if (!DataColumns.ContainsKey("EndDate"))
			{
				var c = DataColumns.Add("EndDate", GanttResources.ColumnHeader_EndDate, 88);
				c.EditType = GanttEditTypes.Date;
				c.AllowNull = false;
				c.EditValueForResourceItem = false;
				c.ShowValueForMilestone = false;
				c.DisplayFormatString = "d";
				c.ValueType = typeof(DateTime);
			}
			if (!DataColumns.ContainsKey("EndTime"))
			{
				var c = DataColumns.Add("EndTime", GanttResources.ColumnHeader_EndTime, 64);
				c.EditType = GanttEditTypes.Time;
				c.AllowNull = false;
				c.EditValueForResourceItem = false;
				c.ShowValueForMilestone = false;
				c.DisplayFormatString = "t";
				c.EditFormatString = "HH:mm";
				c.ValueType = typeof(DateTime);
			}
			if (!DataColumns.ContainsKey("Duration"))
			{
				var c = DataColumns.Add("Duration", GanttResources.ColumnHeader_Duration, 88);
				c.CanEdit = true;
				c.EditType = GanttEditTypes.Duration;
				c.AllowNull = false;
				c.EditValueForGroupItem = false;
				c.EditValueForResourceItem = false;
				c.ShowValueForMilestone = false;
				c.TextAlignment = StringAlignment.Far;
				c.ValueType = typeof(TimeSpan);
			}
			if (!DataColumns.ContainsKey("PercentDone"))
			{
				var c = DataColumns.Add("PercentDone", GanttResources.ColumnHeader_Done, 64);
				c.CanEdit = true;
				c.EditType = GanttEditTypes.NumericUpDown;
				c.TextAlignment = StringAlignment.Far;
				c.ShowValueForResourceItem = false;
				c.ShowValueForMilestone = false;
				c.DisplayFormatString = "n0";
				c.ValueType = typeof(double);
			}
			ResetSort();
		}

		public override void SetSort()
		{
			// The comparer is built from a snapshot of the current SortColumns, so later changes
			// to the list need another SetSort call.
			SortComparer = new GenericSortComparerResourceView(SortColumns.ToArray());
		}
		public ResourceViewModelClass()
		{
			GridLines = true;
			ShowDependencies = false;
			AllowEdit = true;
			AllowDelete = true;
			AllowAddNew = false;
			AllowItemMove = true;
			AllowItemResize = true;
			AllowTaskSplitting = true;
			InitialScrollOffsetY = 0;
			DefaultSortComparer = new ResourceViewComparerByName();
		}



		/// <summary>
		/// With a null parent neither the base handler runs nor is a renderer created.
		/// </summary>
		protected override void OnParentControllerChanged()
		{
			if (ParentController != null)
			{
				base.OnParentControllerChanged();
				Renderer = new ViewRendererResources(this);
			}
		}

		/// <summary>
		/// Task rows follow m_TaskItemFilter, resource rows follow the resource filter or the
		/// visible-child fallback, and any other item type is always visible.
		/// </summary>
		public override bool IsItemVisibleAndFiltered(GanttItem item)
		{
			switch (item.ItemType)
			{
				case GanttItemType.TaskItem:
					return m_TaskItemFilter != null ? m_TaskItemFilter(item as TaskItem) : true;
				case GanttItemType.ResourceItem:
					return m_ResourceItemFilter != null ? m_ResourceItemFilter(item as ResourceItem) : ((item as ResourceItem).ChildCountVisible > 0);
			}
			return true;
		}

		protected override void RebuildItems()
		{
			lock (SyncObject)
			{
				base.RebuildItems();

				var lastSelectedItemKey = LastSelectedItem?.Key;

				m_SelectedItems.Clear();
				var displayCache = new List<GanttItem>();
				var rowoffsets = new BinarySortedList<int>();
				var tree = new DateRangeKeyTree<GanttItem>();
				var resolveitems = new Dictionary<string, GanttItem>();
				m_Comparer = new WrappedComparer(SortComparer);
				m_HasVariableHeightRows = false;

				int rowindex = 0;
				int rh = 0;


				// Task visibility is set first because the allocation query below reads
				// Task.Visible.
				if (m_TaskItemFilter != null)
				{
					Model.Tasks.ForEach(t => t.Visible = IsItemVisibleAndFiltered(t));
				}
				else
				{
					Model.Tasks.ForEach(t => t.Visible = true);
				}

				if (ResourceItemFilter != null)
				{
					Model.Resources.ForEach(g => g.Visible = IsItemVisibleAndFiltered(g));
				}
				else
				{

					Model.Resources.ForEach(g => g.Visible = IsItemVisibleAndFiltered(g));
				}


			var rvf = GanttControl.GanttSettings.ResourceViewFilter;

				IEnumerable<ResourceItem> enumerable = null;
				if (SortComparer != null)
				{
					// OrderBy is a stable sort, so resources that the wrapped comparer reports as
					// equal keep their model order.
					var orderedgroups = Model.Resources.Where(r => r.Visible).OrderBy(x => x, m_Comparer);
					enumerable = orderedgroups;
				}
				else
				{
					enumerable = Model.Resources.Where(r => r.Visible);
				}
				var dtMin = DateTime.MaxValue;
				var dtMax = DateTime.MinValue;
				var alienStyle = Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.TaskItemAlienProjectStyle);
				var defaultRowHeight = GanttControl.GanttSettings.RowHeight;
				enumerable.ForEach(r => 
				{
					lock (r.SyncObject)
					{
						// External allocations are always kept, and other allocations only if
						// their task is visible; the query is lazy and is evaluated again for the
						// expanded rows.
						var tasks = r.ResourceAllocations.Where(t => t is ResourceAllocationExternal || (t as ResourceAllocation).Task.Visible);
						if (tasks.Any())
						{
							// rowoffsets holds each row's bottom edge; with a row height of 20, a
							// resource gets 20 and its first two task rows get 40 and 60.
							r.RowIndex = rowindex++;
							rh += defaultRowHeight;
							r.GroupLevel = 0;
							displayCache.Add(r);
							rowoffsets.AddLast(rh);
							dtMin = dtMin.Min(r.StartDate);
							dtMax = dtMax.Max(r.EndDate);
						}

						if (r.IsExpanded)
						{
							// Tasks with a SplitRootItemKey are left out here and appear instead
							// as split children of their root task.
							tasks.Select(ra => ra.ToTask()).OfType<TaskItem>().Where(t=> t.SplitRootItemKey.IsNullOrEmpty()).OrderBy(t => t, m_Comparer).ForEach(task =>
						  {
							// Alien tasks are used as they are, while other tasks are cloned so
							// that the row index, group level and parent set here leave the model
							// task unchanged; the ViewModelClone flag marks the copies that
							// ResetItems disposes.
							var ta = task.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask) ? task : task.Clone(MainController.Model) as TaskItem;

							if (!task.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask))
							{
								ta.ItemFlags |= GanttItemFlags.ResourceAllocationTask | GanttItemFlags.ViewModelClone;
							}

							ta.RowIndex = rowindex++;
							ta.GroupLevel = 1;
							ta.SetParentItemWithoutUpdatingParent(r);
							ta.m_Selected = false;

							// Split children are cloned from the model task and share the parent
							// copy's row index, so they go into the tree and the dictionary but
							// get no row or offset of their own.
							if(task.SplitChildrenCount>0)
							{
								task.SplitChildren.ForEach(child=>
								{
									var tc = child.Clone(task.ModelContext) as TaskItem;
									tc.ItemFlags |= GanttItemFlags.ResourceAllocationTask | GanttItemFlags.ViewModelClone;
									tc.RowIndex = ta.RowIndex;
									tc.GroupLevel = 1;
									tc.SetParentItemWithoutUpdatingParent(r);
									tc.m_Selected = false;
									ta.AddSplitChild(tc);

									// Keys combine the resource key and the task key, so one task
									// allocated to two resources gets a separate entry under each;
									// a repeat within the same resource is skipped.
									var keyX = r.Key + "," + tc.Key;
									if (!resolveitems.ContainsKey(keyX)) 
									{
										tree.Add(tc);
										resolveitems.Add(r.Key + "," + tc.Key, tc);

									}
								});
							}


							var key = r.Key + "," + ta.Key;
							if (!resolveitems.ContainsKey(key))
							{
								{
									rh += defaultRowHeight;
									displayCache.Add(ta);
									rowoffsets.AddLast(rh);
									tree.Add(ta);
									resolveitems.Add(key, ta);

									var itemisselected = ta.Key == lastSelectedItemKey;
								}
							}
						  });
						}
					}

				});
				// Flags whether any row's height differs from the configured RowHeight.
				m_HasVariableHeightRows= rowoffsets.HasVariableRowHeights(GanttControl.GanttSettings.RowHeight);
				m_ItemsTree = tree;
				m_Items = displayCache;
				m_ItemsDictionary = resolveitems;
				m_RowOffsets = rowoffsets;
				// The time range handed to UpdateMetrics spans all model tasks, not just the rows
				// shown.
				Model.Tasks.CalcMinMaxDate();
				dtMin = Model.Tasks.MinDate;
				dtMax = Model.Tasks.MaxDate;
				UpdateMetrics(dtMin, dtMax);
			}
		}


		public override GanttItem ItemFromPoint(DateTime dateX, int mouseY, GanttControl gantt)
		{
			return ItemFromPoint(GanttControl.Date2x(dateX), mouseY, gantt);

		}

		public override GanttItem ItemFromPoint(int mouseX, int mouseY, GanttControl gantt)
		{
			var item = ItemByRowIndex(RowIndexFromPoint(mouseY, gantt));
			if (item == null || !item.IsVisibleExpanded) return null;
			var rect = new Rectangle(mouseX, mouseY, 1, 1);
			var rect1 = item.Bounds;
			// A selected task's hit area is widened by 2 pixels on each side, and selected split
			// children get the same margin.
			if (item is TaskItem && item.Selected) rect1.Inflate(2, 0);
			if (rect1.IntersectsWith(rect))
			{
				return item;
			}

			if (item.ItemType == GanttItemType.TaskItem && !((item as TaskItem).SplitChildren.IsNullOrEmpty()))
			{
				foreach (var child in (item as TaskItem).SplitChildren)
				{
					rect1 = child.Bounds;
					if (child.Selected) rect1.Inflate(2, 0);
					if (rect1.IntersectsWith(rect))
					{
						return child;
					}
				}
				return null;
			}

			return null;
		}

		public override void SelectItem(GanttItem item, bool select = true)
		{
			if (item == null) return;
			// Selecting the item that is already last selected does nothing, even when select is
			// false.
			if (item == LastSelectedItem) return;

			InSelect = true;

			lock (SyncSelectedItems)
			{

				int rowindex = item.RowIndex;
				// Deselecting leaves m_CurrentRowIndex unchanged, so LastSelectedItem stays on the
				// current row.
				if (select) m_CurrentRowIndex = rowindex;
				int currentrowindex = m_CurrentRowIndex;
				item.Selected = select;
				EnqueueItemToSelect(item, select);
				// The queue drains every pending change from EnqueueItemToSelect, adding a row
				// index and item on select and removing them on deselect.
				while (m_ItemsToSelect.Count > 0)
				{

					var result = m_ItemsToSelect.Dequeue();
					rowindex = result.Item1.RowIndex;
					if (result.Item2)
					{
						if (!SelectedRowIndices.Contains(rowindex)) SelectedRowIndices.Add(rowindex);
					}
					else if (SelectedRowIndices.Contains(rowindex))
						SelectedRowIndices.Remove(rowindex);

					if (result.Item2)
					{
						if (!m_SelectedItems.ContainsKey(result.Item1.Key)){

							m_SelectedItems.Add(result.Item1);
						}
					}else if (m_SelectedItems.ContainsKey(result.Item1.Key))	{

						m_SelectedItems.Remove(result.Item1);
					}

					result.Item1.Selected = result.Item2;
				}
				CurrentRowIndex = currentrowindex;
				LastSelectedItem = ItemByRowIndex(m_CurrentRowIndex);

				GanttParentController.OnSelectionChanged();
				InSelect = false;
			}
		}

		public override void RebuildSelectedItems()
		{
			// Only items in m_Items are scanned, so selected split-child copies are not added.
			m_SelectedItems.AddRange(m_Items.Where(t => t.Selected));
		}
		public override void RebuildSelectedItemsBack()
		{
		}
		public override void Clear()
		{
			// The resource filter is dropped before the base class clears its own state.
			m_ResourceItemFilter = null;
			base.Clear();
		}

		public override  void ResetItems(bool rebuild=true)
		{
			// Before the control is created, nothing is cleared or rebuilt.
			if (GanttControl?.Created != true) return;// If the control is not initialized we will not rebuild the items

			lock (SyncObject)
			{
				if (!m_ItemsDictionary.IsNullOrEmpty())
				{
					// Only view copies are disposed; resources and alien tasks belong to the
					// model.
					m_ItemsDictionary.Values.Where(t => t.ItemFlags.HasFlag(GanttItemFlags.ViewModelClone)).DisposeListObjects();
					m_ItemsDictionary.Clear();
				}

				if (m_Items != null) m_Items.Clear();
				if (m_ItemsTree != null) m_ItemsTree.Clear();
				if (rebuild)
				{
					RebuildItems();
				}
			}
		}


		public override void SelectNone(bool clearRowIndices=true)
		{
			// With nothing selected, only LastSelectedItem is cleared and the control is
			// repainted.
			if (m_SelectedItems.Count == 0 && m_SelectedRowIndices.Count == 0)
			{
				LastSelectedItem = null;
				GanttControl.Invalidate();
				return;
			}

			// Clearing happens between a layout suspend and resume, with a selection-changed
			// notice queued for the resume.
			SuspensionController.SuspendItemLayout(false);

			{
				// Going through the dictionary also clears split-child copies, which are not in
				// the row list.
				m_ItemsDictionary.Values.ForEach(t => t.Selected = false);
				if (clearRowIndices) ClearSelectedRowIndices();
				ClearSelectedItems();

			}
			SuspensionController.SelectionChangedOnResume();

			SuspensionController.ResumeItemLayout(false);
		}


		protected override void PerformCollapseAll()
		{
			Model.Resources.ForEach(t => t.Collapse());
		}

		protected override void PerformExpandAll()
		{
			Model.Resources.ForEach(t => t.Expand());
		}

		protected override void CleanupManagedResources()
		{
			base.CleanupManagedResources();
		}

		#endregion Methods

		#region Nested Types
		/// <summary>
		/// Required to successfully sort empty slots.
		/// Empty slots may not get sorted in Client/Server because they will be passed as null
		/// </summary>
		protected class WrappedComparer : IComparer<GanttItem>
		{
			IComparer<GanttItem> m_UserComparer;

			public WrappedComparer(IComparer<GanttItem> userComparer)
			{
				m_UserComparer = userComparer;
			}

			public Int32 Compare(GanttItem x, GanttItem y)
			{
				// A null user comparer or a null item compares as equal, so the sort leaves such
				// entries in place instead of calling the user comparer.
				if (m_UserComparer == null || x == null || y == null) return 0;
				return m_UserComparer.Compare(x, y);
			}
		}
		#endregion Nested Types
	}

}
