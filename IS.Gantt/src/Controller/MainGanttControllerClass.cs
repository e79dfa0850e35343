/*
 * Acts as the root controller of a Gantt view: it registers subcontrollers by type (model, layout
 * logic, metrics, suspension, settings, and once a GanttControl is attached, the header manager
 * and view models) and looks them up again through typed properties. Most state changes are turned
 * into named messages built by MessageFactory and passed to SendMessage. Which view model is
 * current is held in CurrentViewModelKey, and ViewMode maps onto that key. Selection requests
 * reach the current view only while ControllerStatus is "Interactive", and a worker started in the
 * constructor sets model undo points until cleanup.
 */
using IS.Foundation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using IS.Gantt.CommandApi;
using Newtonsoft.Json;

namespace IS.Gantt.Controller
{
	public class MainGanttControllerClass : MainControllerFoundation, IObservable<MainControllerMessage>
	{
		private GanttControl m_GanttControl;
		/// <summary>
		/// Only the first non-null assignment takes effect; later assignments, including null, are
		/// ignored, so the attached control cannot be swapped. On that first assignment, view
		/// models are built for Model.DiagramType, so Model must already resolve to a ModelClass.
		/// </summary>
		public virtual GanttControl GanttControl
		{
			get { return m_GanttControl; }
			set
			{
				if (m_GanttControl == null && value != null)
				{
					m_GanttControl = value;
					if (m_GanttControl != null)
					{
						InitViewModels(Model.DiagramType);
						AddSubcontroller(new Headers.HeaderManager());
					}
				}
			}
		}

		public LayoutLogicControllerClass LayoutLogicController => SubController<LayoutLogicControllerClass>();
		public ModelClass Model => m_Model as ModelClass;
		public MetricsControllerClass MetricsController => SubController<MetricsControllerClass>();
		public SuspensionControllerClass SuspensionController => SubController<SuspensionControllerClass>();
		public SplitViewControllerClass SplitViewController => SubController<SplitViewControllerClass>();

		public PulsedWorkerThread HistoryPulser { get; private set; }

		/// <summary>
		/// Looks up the subcontroller registered under CurrentViewModelKey; the cast yields null if
		/// that entry is not a ViewModelBase.
		/// </summary>
		public ViewModelBase CurrentView => SubController(CurrentViewModelKey) as ViewModelBase;
		public GanttViewModelClass GanttViewModel => SubController<GanttViewModelClass>();
		public ResourceViewModelClass ResourceViewModel => SubController<ResourceViewModelClass>();
		public ResourcePlanViewModelClass ResourcePlanViewModel => SubController<ResourcePlanViewModelClass>();
		/// <summary>
		/// Takes the first registered subcontroller implementing IPersistencyManager, or null if
		/// there is none.
		/// </summary>
		public IPersistencyManager PersistencyManager => SubControllers.Values.OfType<IPersistencyManager>().FirstOrDefault();
		public GanttSettingsController SettingsController => SubController<GanttSettingsController>();

		public GanttControl.ViewModes ViewMode
		{
			get
			{
				// Any key other than ResourceViewModelClass reports Tasks, including the resource
				// plan view model used by non-Gantt diagrams.
				return (CurrentViewModelKey == typeof(ResourceViewModelClass)) ? GanttControl.ViewModes.Resources : GanttControl.ViewModes.Tasks;
			}
			set
			{
				// Enum values other than Tasks and Resources leave the key unchanged. The scroll
				// offset is still reset and ViewModeChanged is still sent. The same happens when
				// the target view model is not registered, because the key setter then ignores the
				// change.
				switch (value)
				{
					case GanttControl.ViewModes.Tasks: CurrentViewModelKey = typeof(GanttViewModelClass); break;
					case GanttControl.ViewModes.Resources: CurrentViewModelKey = typeof(ResourceViewModelClass); break;
				}
				if (GanttControl != null) GanttControl.ScrollOffsetY = CurrentView.InitialScrollOffsetY;
				OnViewModeChanged();
			}
		}

		protected Type m_CurrentViewModelKey = typeof(GanttViewModelClass);
		public Type CurrentViewModelKey
		{
			get
			{
				return m_CurrentViewModelKey;
			}
			set
			{
				// Assigning the current value does nothing. A type with no registered
				// subcontroller is silently ignored. On a real switch, the newly current view
				// resets its items and rebuilds its selection.
				if (m_CurrentViewModelKey != value)
				{
					ISubController target = SubController(value);
					if (target != null)
					{
						m_CurrentViewModelKey = value;
						CurrentView.ResetItems(true);
						CurrentView.RebuildSelectedItems();
					}
				}
			}
		}

		public IEnumerable<ViewModelBase> ViewModels => SubControllers.Values.OfType<ViewModelBase>();

		public Headers.HeaderManager HeaderManager => SubController<Headers.HeaderManager>();
		public float MessageQueueWorkload => MessageBroker.Value.Workload;

		// Optimally I'd prefer to be working with state machines rather than simple strings
		public bool IsRequesting => ControllerStatus == "Requesting";

		public MainGanttControllerClass()
			: this(null, null)
		{
		}

		/// <summary>
		/// When no model is given, a new ModelClass is created and registered first. View models
		/// and the header manager are added only if gantt is non-null; with the parameterless
		/// constructor they appear on the first later GanttControl assignment.
		/// </summary>
		public MainGanttControllerClass(ModelClass model, GanttControl gantt)
				: base(model)
		{
			ControllerStatus = "Initializing";
			if (model == null)
			{
				m_Model = new ModelClass();
				AddSubcontroller(m_Model);
			}

			AddSubcontroller(new LayoutLogicControllerClass());
			AddSubcontroller(new MetricsControllerClass());
			AddSubcontroller(new SuspensionControllerClass());
			AddSubcontroller(new GanttSettingsController());
			GanttControl = gantt;

			// Sets an undo point each time it is pulsed; the pulser runs from construction until
			// CleanupManagedResources disposes it.
			HistoryPulser = new PulsedWorkerThread(() =>
			{
				Model.HistorySetUndoPoint();
			}, 8000);

			HistoryPulser.Start();
		}

		public void ClearAllSelections()
		{
			// Clears selections in every registered view model, not only the current one.
			ViewModels.ForEach((view) => { view.ClearAllSelections(); });
		}
		/// <summary>
		/// Inside a critical section, any existing view model of each kind is disposed before a
		/// fresh one is added. A Gantt diagram gets both task and resource view models, with the
		/// task view current. Any other diagram type gets only the resource plan view model. The
		/// key field is written directly, which skips the ResetItems/RebuildSelectedItems calls the
		/// CurrentViewModelKey setter makes and sends no ViewModeChanged message.
		/// </summary>
		public void InitViewModels(GanttControl.DiagramTypes diagramType)
		{
			BeginCriticalSection();
			if (diagramType == GanttControl.DiagramTypes.Gantt)
			{
				SubController<GanttViewModelClass>().Do((sub) => { sub.Dispose(); });
				SubController<ResourceViewModelClass>().Do((sub) => { sub.Dispose(); });
				AddSubcontroller(new GanttViewModelClass());
				AddSubcontroller(new ResourceViewModelClass());
				m_CurrentViewModelKey = typeof(GanttViewModelClass);
			}
			else
			{
				SubController<ResourcePlanViewModelClass>().Do((sub) => { sub.Dispose(); });
				AddSubcontroller(new ResourcePlanViewModelClass());
				m_CurrentViewModelKey = typeof(ResourcePlanViewModelClass);
			}
			EndCriticalSection(false);
		}

		public override void Clear()
		{
			// The critical section is nested inside the layout suspension and unwound in reverse
			// order. While either is active, RaiseItemsChanged defers to RaiseItemsChangedOnResume
			// instead of sending ItemsChanged during the clear.
			SuspensionController.SuspendItemLayout(false);
			BeginCriticalSection();
			base.Clear();
			EndCriticalSection(false);
			SuspensionController.ResumeItemLayout(false);
		}
		protected override void CleanupManagedResources()
		{
			// The status moves to "Closing" before the undo-point worker is disposed. From then
			// on, SelectAndShowKeys and SelectNone no longer act.
			ControllerStatus = "Closing";
			if (HistoryPulser != null)
				HistoryPulser.Dispose();

			base.CleanupManagedResources();
		}

		/// <summary>
		/// Like most On* methods below, this only broadcasts a named message. Here the payload is
		/// null; overloads taking an argument pass it as the payload.
		/// </summary>
		public void OnGranularityChanged()
		{
			SendMessage(MessageFactory("GranularityChanged", null));
		}

		public void RaiseItemsChanged()
		{
			// While a critical section or layout suspension is active, the notification is handed
			// to the suspension controller for resume instead of being sent now.
			if (IsCriticalSection || SuspensionController.IsItemLayoutSuspended)
				SuspensionController.RaiseItemsChangedOnResume();
			else
				SendMessage(MessageFactory("ItemsChanged", null));
		}
		public void Invalidate()
		{
			SendMessage(MessageFactory("Invalidate", null));
		}
		public void Update()
		{
			SendMessage(MessageFactory("Update", null));
		}

		public void SetupHScrollBar(bool value)
		{
			SendMessage(MessageFactory("SetupHScrollBar", value));
		}
		public void SetupVScrollBar(bool value)
		{
			SendMessage(MessageFactory("SetupVScrollBar", value));
		}
		public void OnHistoryChanged()
		{
			SendMessage(MessageFactory("HistoryChanged", null));
		}
		public void OnUndoRedoCalled()
		{
			SendMessage(MessageFactory("UndoRedoCalled", null));
		}
		public void StartItemsChangedEventTimer()
		{
			// Sends ItemsChanged immediately, without the critical-section and suspension check
			// that RaiseItemsChanged applies.
			SendMessage(MessageFactory("ItemsChanged", null));
		}
		public void OnItemClick(GanttItemEventArgs args)
		{
			SendMessage(MessageFactory("ItemClick", args));
		}
		public void OnItemDoubleClick(GanttItemEventArgs args)
		{
			SendMessage(MessageFactory("ItemDoubleClick", args));
		}
		public void OnViewModeChanged()
		{
			SendMessage(MessageFactory("ViewModeChanged", null));
		}
		public void OnDiagramTypeChanged()
		{
			SendMessage(MessageFactory("DiagramTypeChanged", null));
		}
		public void OnTaskLayoutUserModeChanged()
		{
			SendMessage(MessageFactory("TaskLayoutUserModeChanged", null));
		}
		public void OnBaselinesChanged()
		{
			SendMessage(MessageFactory("BaselinesChanged", null));
		}
		public void OnMinMaxDateChanged()
		{
			SendMessage(MessageFactory("MinMaxDateChanged", null));
		}
		public void OnMaxRowIndexChanged()
		{
			SendMessage(MessageFactory("MaxRowIndexChanged", null));
		}
		public void OnBeforeSaveProject()
		{
			SendMessage(MessageFactory("BeforeSaveProject", null));
		}
		public void OnBeforeLoadProject()
		{
			SendMessage(MessageFactory("BeforeLoadProject", null));
		}
		public void OnAfterLoadProject(ProjectSettings settings)
		{
			SendMessage(MessageFactory("AfterLoadProject", settings));
		}
		public void OnProjectSettingsChanged(ProjectSettings settings)
		{
			SendMessage(MessageFactory("ProjectSettingsChanged", settings));
		}
		public void OnAfterLoadSettings(GanttSettings settings)
		{
			SendMessage(MessageFactory("AfterLoadSettings", settings));
		}
		public void OnGanttSettingsChanged(GanttSettings settings)
		{
			SendMessage(MessageFactory("GanttSettingsChanged", settings));
		}
		public void OnLayoutPerformed()
		{
			SendMessage(MessageFactory("LayoutPerformed", null));
		}
		/// <summary>
		/// Shares its message name with the parameterless overload, which sends a null payload
		/// instead of the item.
		/// </summary>
		public void OnAfterItemCollapseExpand(GanttItem item)
		{
			SendMessage(MessageFactory("AfterItemCollapseExpand", item));
		}
		public void OnFlagsChanged()
		{
			SendMessage(MessageFactory("FlagsChanged", null));
		}
		public void OnInvalidateDataGrid()
		{
			SendMessage(MessageFactory("InvalidateDataGrid", null));
		}
		public void OnGanttControlFocused(GanttControl sender)
		{
			SendMessage(MessageFactory("GanttControlFocused", sender));
		}
		public void ZoomToFit()
		{
			SendMessage(MessageFactory("ZoomToFit", null));
		}

		public void SelectAndShowKeys(NotificationDataItem[] items)
		{
			// Calls made while the status is anything other than "Interactive" are dropped.
			if (ControllerStatus == "Interactive")
			{
				CurrentView.Do((view) => { view.SelectAndShowKeys(items); });
			}
		}

		public void SelectNone()
		{
			// As with SelectAndShowKeys, this acts only in the "Interactive" status. It passes
			// true to the view's SelectNone.
			if (ControllerStatus == "Interactive")
			{
				CurrentView.Do((view) => { view.SelectNone(true); });
			}
		}

		public void OnIconSettingsChanged()
		{
			SendMessage(MessageFactory("IconSettingsChanged", null));
		}
		public void OnSetUpScrollbars()
		{
			SendMessage(MessageFactory("SetUpScrollbars", null));
		}
		public void OnHorizontalScrollChanged()
		{
			SendMessage(MessageFactory("HorizontalScrollChanged", null));
		}

		public void OnScrollChanged(object sender)
		{
			// The split view controller is notified before the ScrollChanged message goes out;
			// OnZoomChanged and OnSelectionChanged follow the same order.
			SplitViewController.Do((split) => { split.OnScrollChanged(sender); });
			SendMessage(MessageFactory("ScrollChanged", null));
		}

		public void OnZoomChanged(object sender)
		{
			SplitViewController.Do((split) => { split.OnZoomChanged(sender); });
			SendMessage(MessageFactory("ZoomChanged", null));
		}
		public void OnSelectionChanged()
		{
			SplitViewController.Do((split) =>
			{
				split.OnSelectionChanged();
			});
			SendMessage(MessageFactory("SelectionChanged", null));
		}
		public void OnBarAreaTopChanged()
		{
			SendMessage(MessageFactory("BarAreaTopChanged", null));
		}
		public void OnBeforeClearData()
		{
			// Only the current view's selected row indices are cleared, and this happens before
			// BeforeClearData is sent.
			CurrentView.ClearSelectedRowIndices();
			SendMessage(MessageFactory("BeforeClearData", null));
		}

		public void OnAfterClearData()
		{
			SendMessage(MessageFactory("AfterClearData", null));
		}

		public void OnBarHeightChanged()
		{
			SendMessage(MessageFactory("BarHeightChanged", null));
		}
		public void OnRowHeightChanged()
		{
			SendMessage(MessageFactory("RowHeightChanged", null));
		}
		public void OnAfterAdd(GanttItem item)
		{
			SendMessage(MessageFactory("AfterAdd", item));
		}
		public void OnAfterDelete()
		{
			SendMessage(MessageFactory("AfterDelete", null));
		}
		public void OnAfterCollapseAll()
		{
			SendMessage(MessageFactory("AfterCollapseAll", null));
		}
		public void OnAfterExpandAll()
		{
			SendMessage(MessageFactory("AfterExpandAll", null));
		}

		public void OnAfterItemCollapseExpand()
		{
			SendMessage(MessageFactory("AfterItemCollapseExpand", null));
		}

		public void OnSolverOpened()
		{
			SendMessage(MessageFactory("SolverOpened", null));
		}

		public void OnSolverClosed()
		{
			SendMessage(MessageFactory("SolverClosed", null));
		}

		public void OnItemsMoved()
		{
			SendMessage(MessageFactory("ItemsMoved", null));
		}

		public void OnItemsResized()
		{
			SendMessage(MessageFactory("ItemsResized", null));
		}

		public void OnItemHover(GanttItemEventArgs args)
		{
			SendMessage(MessageFactory("ItemHover", args));
		}

		public void OnSplitViewChanged()
		{
			SendMessage(MessageFactory("SplitViewChanged", null));
		}

		public void OnShowStatus()
		{
			SendMessage(MessageFactory("ShowStatus", null));
		}

		/// <summary>
		/// Uses the same "ShowStatus" message name as the parameterless overload, but carries the
		/// event args as payload.
		/// </summary>
		public void OnShowStatus(GanttStatusEventArgs args)
		{
			SendMessage(MessageFactory("ShowStatus", args));
		}

		public void OnClearStatus()
		{
			SendMessage(MessageFactory("ClearStatus", null));
		}

		public void DeliverNetworkMessage(string fromAddress, string toAddress, string body, UserConnectionStatus status)
		{
			// Throws a plain Exception when no persistency manager is registered or when it
			// reports CanSendNetworkMessage as false. Otherwise all four arguments are forwarded
			// unchanged.
			IPersistencyManager pers = PersistencyManager;
			if (pers == null)
			{
				throw new Exception("No IPersistencyManager was found to handle the request.");
			}
			else if (!pers.CanSendNetworkMessage)
			{
				throw new Exception("The IPersistencyManager is not in a state to handle the request.");
			}
			pers.SendNetworkMessage(fromAddress, toAddress, body, status);
		}
	}
}
