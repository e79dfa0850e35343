/*
 * Hosts the Gantt chart as a Windows Forms control, holding its drag, print and selection state
 * and exposing properties that mostly forward to m_Controller and its CurrentView, Model,
 * SettingsController and SplitViewController. The visible time span is the pair
 * m_StartDate/m_EndDate, and together with the client width it sets PixelsPerDay and whether the
 * horizontal scrollbar is needed. Vertical position comes from vScrollBar, except while
 * m_PrintingFlag is set, when m_PrintingScrollOffsetY and fixed row bounds are used instead.
 * Changing StartDate or EndDate reruns FixDateSpan, SetupHScrollBar and Invalidate unless item
 * layout is suspended, which is also reported while no controller exists. MainControllerOnNext
 * takes controller messages by subject name and hands the matching scrollbar, zoom or repaint work
 * to SafeBeginInvoke.
 */
using IS.Foundation;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using IS.Gantt;
using IS.Gantt.Calendars;
using IS.Gantt.Controller;
using IS.Gantt.Search;
using IS.Gantt.Solver;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Concurrent;

namespace IS.Gantt
{
	[Guid("35af01b7-dcc6-40f8-a5aa-290bbfd56c3a")]
    [System.Drawing.ToolboxBitmap(typeof(GanttControl), "EldeTro.png")]
    public partial class GanttControl : Control, System.ComponentModel.ISupportInitialize
    {
        const string ItemsClipboardFormat = "IS.Gantt.Items";
        #region "variables"

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// When positive, overrides the horizontal scrollbar height reported by HScrollBarHeight;
        /// zero means the real hScrollBar height is used.
        /// </summary>
        private int m_HScrollBarHeight = 0;
        /// <summary>
        /// Y coordinate where the bar area begins below the header; VerticalOffset, DrawArea,
        /// FirstRowOnScreen, vScrollWindowSize and NeedsVScrollbar all subtract or add it.
        /// </summary>
        private int m_BarAreaTop;
        private int m_BarAreaHeight;


        #region mouse-move variables

        // Moving TaskItems
        private bool bBarMoving = false;
        /// <summary>
        /// Drag-move state; bBarMoving is exposed read-only through IsBarMoving so callers can tell
        /// a move is in progress.
        /// </summary>
        private GanttItem BarMovingItem;
        private int BarMovingStartRowIndex;
        private int BarMovingMaxRowIndex;
        private List<DateTime> BarMovingStartDates;
        private List<int> BarMovingRowIndices;

        // Resizing task span
        private bool bBarSizing = false;
        /// <summary>
        /// Resize state; bBarSizing is exposed read-only through IsBarSizing, and bBarSizingLeft
        /// tells which edge of the bar is being dragged.
        /// </summary>
        private GanttItem BarSizingItem;
        private bool bBarSizingLeft;
        private List<DateTime> BarSizingDates;


        // show tooltips
        IToolTipManager m_TooltipManager;

        // move on mouse-down
        private bool bRectangleSelection = false;
        bool bTooltipShown = false;
        int TooltipX = 0;
        int TooltipY = 0;
        bool bSetHistoryOnFirstMoveResizeFlag = false;

        System.Windows.Forms.Timer tmrMove;
        int tmrMoveDirection = 0;

        #endregion


        /// <summary>
        /// Stands in for the scrollbar position while m_PrintingFlag is set, so printing can step
        /// through the diagram vertically without moving the on-screen vScrollBar.
        /// </summary>
        int m_PrintingScrollOffsetY;

        /// <summary>
        /// Local copy of the view mode; the ViewMode setter compares against it and pushes changes
        /// on to Controller.ViewMode.
        /// </summary>
        private ViewModes m_ViewMode;
        /// <summary>
        /// Source of the model, views, settings and split-view state that nearly every property
        /// here reads; most getters throw if it is null, IsItemLayoutSuspended and ActiveGantt
        /// being the checked exceptions.
        /// </summary>
        internal MainGanttControllerClass m_Controller;
        private static bool scrolling;

        // Printing
        private bool m_PrintingFlag;
        private bool m_FullRangePrinting = false;
        private DateTime m_FullRangePrintingOriginalStartDate;
        private DateTime m_FullRangePrintingOriginalEndDate;

        // Rectangle selection
        private bool m_MouseMoving;
        private int m_MouseStartX;
        private int m_MouseStartY;
        private DateTime m_MouseStartDate;
        private bool m_MouseDownFlag;

        private bool m_LastMouseDownWasItem;
        /// <summary>
        /// Returned by SolverDialog only while it exists and is not disposed; otherwise
        /// SolverDialog yields null.
        /// </summary>
        private SolverDialog m_SolverDlg;



		#endregion


		#region "properties"

		/// <summary>
		/// Changing the style needs RecreateHandle because CreateParams is only read when the
		/// window handle is created; assigning the same value does nothing.
		/// </summary>
		[Description("The border style"), Category("Appearance"), DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get
			{
				return this._borderStyle;
			}
			set
			{
				if (_borderStyle != value)
				{
					this._borderStyle = value;
					this.RecreateHandle();
					this.Invalidate();
				}
			}
		}
		/// <summary>
		/// Override CreateParams to set the border style
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				// Starts from the base parameters and ORs in one extra bit depending on
				// _borderStyle; BorderStyle.None adds nothing, so the window has no border.
				CreateParams cp = base.CreateParams;
				switch (_borderStyle)
				{
					case BorderStyle.FixedSingle:
						// FixedSingle sets a bit in the window Style, while Fixed3D sets one in
						// ExStyle instead.
						cp.Style |= 0x00800000;
						break;
					case BorderStyle.Fixed3D:
						cp.ExStyle |= 0x00020000;
						break;
				}
				return cp;
			}
		}

        public SizeF ScaleFactor
        {
            get { return m_ScaleFactor; }
        }
       

        /// <summary>
        /// Obsolete and inert: the getter always returns null and the setter discards the value, so
        /// assigning a comparer has no effect on ordering.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Obsolete()]
        [Browsable(false)]
        public System.Collections.Generic.IComparer<ResourceItem> ResourceViewItemComparer
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reports height plus one pixel: an override of 5 yields 6, a visible 17-pixel bar yields
        /// 18, and a hidden bar with no override yields 0.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int HScrollBarHeight
        {
            // the exposing of the control height messes up the splitter handling for the SplitViewContainerMode=MyOwn
            get
            {
                if (m_HScrollBarHeight > 0) return m_HScrollBarHeight + 1;
                else if ((this.hScrollBar != null) && this.hScrollBar.Visible)
                {
                    return this.hScrollBar.Height + 1;
                }
                return 0;
            }
            set
            {
                // Only a real change reruns SetUpScrollbars, so repeated assignment of the same
                // height does not rebuild the scrollbars.
                if (m_HScrollBarHeight != value)
                {
                    m_HScrollBarHeight = value;
                    SetUpScrollbars();
                }
            }
        }

        /// <summary>
        /// Returns 0 while printing or when the bar is hidden, so printed layout uses the full
        /// width.
        /// </summary>
        public int VScrollBarWidth
        {
            // the exposing of the control height messes up the splitter handling for the SplitViewContainerMode=MyOwn
            get
            {
                if (this.vScrollBar.Visible && !this.m_PrintingFlag)
                {
                    return this.vScrollBar.Width;
                }
                return 0;
            }
        }

        [Browsable(false)]
        public DateTime MinDate
        {
            get { return this.m_Controller.MetricsController.MinDate; }
        }

        [Browsable(false)]
        public DateTime MaxDate
        {
            get { return this.m_Controller.MetricsController.MaxDate; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public GanttItem LastHoverItem
        {
            get
            {
                return this.Controller.CurrentView.LastHoverItem;
            }
            private set
            {
                if (this.Controller.CurrentView != null)
                {
                    this.Controller.CurrentView.LastHoverItem = value;
                }
            }
        }
        
        [Browsable(false)]
        public GanttItem LastSelectedItem
        {
            get
            {
                return this.Controller.CurrentView.LastSelectedItem;
            }
        }
        

        /// <summary>
        /// Absolute span of the visible range in days, so a reversed range still gives a positive
        /// value; 1 Jan to 31 Jan gives 30.
        /// </summary>
        [Browsable(false)]
        public double DeltaDays
        {
            get
            {
                return Math.Abs(this.m_EndDate.Subtract(this.m_StartDate).TotalDays);
            }
        }

        /// <summary>
        /// Width divided by DeltaDays: 900 pixels over 30 days gives 30 pixels per day; with equal
        /// start and end the double division gives infinity instead of throwing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public double PixelsPerDay
        {
            get
            {
                return this.ClientRectangle.Width / this.DeltaDays;
            }
            set
            {
                // Keeps StartDate fixed and moves the end: at 900 pixels and 30 per day the end
                // becomes start plus 30 days. Ignored for non-positive values, zero width or no
                // handle yet.
                if ((value > 0 && this.ClientRectangle.Width > 0) && this.IsHandleCreated)
                {
                    // Writes the field directly rather than through EndDate, so FixDateSpan and
                    // SetupHScrollBar are not run here, only Invalidate.
                    this.m_EndDate = this.m_StartDate.AddDays(this.ClientRectangle.Width / value);
                    this.Invalidate();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IToolTipManager TooltipManager
        {
            get
            {
                return m_TooltipManager;
            }
            // Replacing the manager disposes the previous one when it reports IsDisposable, so the
            // control owns the manager it was given; assigning the same instance keeps it alive.
            set
            {
                if (m_TooltipManager != value)
                {
                    if (m_TooltipManager != null)
                    {
                        if (m_TooltipManager.IsDisposable())
                        {
                            (m_TooltipManager as IDisposable).Dispose();
                        }
                    }
                    m_TooltipManager = value;
                }
            }
        }

        [Browsable(false)]
        public bool IsBarMoving
        {
            get
            {
                return bBarMoving;
            }
        }

        [Browsable(false)]
        public bool IsBarSizing
        {
            get
            {
                return bBarSizing;
            }
        }


        [Browsable(false)]
        public bool Modified
        {
            get
            {
                return this.Model.Modified;
            }
        }

        [Browsable(false)]
        public int BarAreaTop { get { return m_BarAreaTop; } }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BarAreaHeight
		{
			get
			{
				return m_BarAreaHeight;
			}
			set
			{
                m_BarAreaHeight = value;
			}
		}


        /// <summary>
        /// specifies the difference between the top of the control's displayable area and the uppermost part of a gantt
        /// diagram which is scrolled up from the top of the control's displayable area
        /// I.e. if ScrollOffsetY is 0 the Gantt diagram is not scrolled at all and the uppermost
        /// part is visible in vertical direction. Existing upper diagram area of ClientRectangle is hidden.
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(0)]
        public int ScrollOffsetY
        {
            // While printing the stored print offset is returned; on screen it is the negated
            // scrollbar value, so a scrollbar at 120 gives -120.
            get
            {
                if (m_PrintingFlag)
                {
                    return m_PrintingScrollOffsetY;
                }
                else
                {
                    return -vScrollBar.Value;
                }
            }
            set
            {
                if (m_PrintingFlag)
                {
                    m_PrintingScrollOffsetY = value;
                }
                else
                {
                    // SetupVScrollBar runs first so the range matches the current rows before
                    // clamping; -value is clamped into Minimum to Maximum - LargeChange + 1, so
                    // with 0, 1000 and 200 a request of -900 lands on 801. Any exception is
                    // swallowed and the position stays as it was.
                    try
                    {
                        this.SetupVScrollBar(false);
                        vScrollBar.Value = Math.Max(vScrollBar.Minimum, Math.Min(vScrollBar.Maximum - vScrollBar.LargeChange + 1, -value));
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Screen Y of the top of the first row: with a bar area top of 40 and ScrollOffsetY of
        /// -120 the result is -80, meaning the first row lies above the visible area.
        /// </summary>
        [Browsable(false)]
        public int VerticalOffset
        {
            get { return m_BarAreaTop + ScrollOffsetY; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SolverSettings SolverSettings
        {
            get
            {
                return GanttSettings.SolverSettings;
            }
        }

        [Browsable(false)]
        public int MaxRowIndex
        {
            get
            {
                return m_Controller.CurrentView.MaxRowIndex;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GanttControl.SelectionModes SelectionMode
        {
            get
            {
                return m_SelectionMode;
            }
            // Changing the mode clears selection in the current view and the selected flags on all
            // tasks and groups, so nothing selected under the old mode survives into the new one.
            set
            {
                if (m_SelectionMode != value)
                {
                    m_SelectionMode = value;
                    m_Controller.CurrentView.ClearSelectedItems();
                    Model.Tasks.ResetSelected();
                    Model.Groups.ResetSelected();
                    Invalidate();
                }
            }
        }
   
        /// <summary>
        /// Returns every selected item of the current view regardless of its type, as a new list
        /// each call.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<GanttItem> SelectedResources
        {
            get
            {
                return (from t in Controller.CurrentView.Items where t.Selected select t).ToList();
            }
        }

        private bool HasSelectedResources
        {
            get
            {
                return (from t in Controller.CurrentView.Items where t.Selected select t).Any();
            }
        }

        /// <summary>
        /// Writing true marks the model modified and false resets it; reading just forwards
        /// Model.Modified.
        /// </summary>
        private bool bModified
        {
            get
            {
                return Model.Modified;
            }
            set
            {
                if (value)
                {
                    Model.SetModified();
                }
                else
                {
                    Model.ResetModified();
                }
            }
        }
        

        [DefaultValue(true), Description("Allow to change of ViewMode by Ctrl-t/r"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Edit Gantt-Bars")]
        public bool AllowChangeViewMode
        {
            get
            {
                return this.m_AllowChangeViewMode;
            }
            set
            {
                m_AllowChangeViewMode = value;
            }
        }


        [Description("Max undo/redo levels")]
        [Category("Edit Gantt-Bars")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(100)]
        public int MaxUndoLevels
        {
            get
            {
                return Model.MaxUndoLevels;
            }
            set
            {
                Model.MaxUndoLevels = value;
            }
        } 


        [Description("Start Date"), Category("Date Range")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            // Setting the same date does nothing; the field is always stored, but FixDateSpan, the
            // horizontal scrollbar update and the repaint run only when item layout is not
            // suspended.
            set
            {
                if (m_StartDate != value)
                {
                    m_StartDate = value;
                    if (!IsItemLayoutSuspended)
                    {
                        FixDateSpan();
                        SetupHScrollBar(false, true);
                        Invalidate();
                    }
                }
            }
        }

        [Description("End Date"), Category("Date Range")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            // Mirrors StartDate: value is stored, and span fixing, scrollbar update and repaint
            // run only when layout is not suspended.
            set
            {
                if (m_EndDate != value)
                {
                    m_EndDate = value;
                    if (!IsItemLayoutSuspended)
                    {
                        FixDateSpan();
                        SetupHScrollBar(false, true);
                        Invalidate();
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Task items collection"), Category("Gantt Bars")]
        public TaskItemCollection Tasks
        {
            get { return Model.Tasks; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Group items collection"), Category("Gantt Bars")]
        public GroupItemCollection Groups
        {
            get { return Model.Groups; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Resource items collection"), Category("Gantt Bars")]
        public ResourceItemCollection Resources
        {
            get { return Model.Resources; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Skill items collections"), Category("Resource-Planning")]
        public SkillItemCollection Skills
        {
            get { return Model.Skills; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Diagram Type (Gantt/ResourceTable)")]
        [Category("Common")]
        [DefaultValue(GanttControl.DiagramTypes.Gantt)]
        public GanttControl.DiagramTypes DiagramType
        {
            get { return Model.DiagramType; }
            set { Model.DiagramType = value; }
        }

        [Category("Resources View")]
        [DefaultValue(GanttControl.ViewModes.Tasks)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("View mode (Tasks/Resources)")]
        public GanttControl.ViewModes ViewMode
        {
            get
            {
                return this.m_ViewMode;
            }
            // Ignored while the control is disposing. LastHoverItem writes into
            // Controller.CurrentView, which may be a different view once Controller.ViewMode
            // changes, so it is cleared both before and after the switch.
            set
            {
                if ((this.m_ViewMode != value) && !Disposing)
                {
                    this.m_ViewMode = value;
                    this.LastHoverItem = null;
                    if (this.Controller != null)
                    {
                        this.Controller.ViewMode = this.m_ViewMode;
                    }
                    this.LastHoverItem = null;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CalendarCollection CalendarList
        {
            get { return Model.CalendarList; }
            set { Model.CalendarList = value; }
        }


        [Browsable(false)]
        // this is not accessible to the user currently since it is deemed to be dangerous
        public Calendar DefaultCalendar
        {
            get { return Model.CalendarList.FindItemByKey(Guid.Empty.ToString()); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IGanttCalendar ActiveCalendar
        {
            get
            {
                return CurrentView.ActiveCalendar;
            }
        }

        // make this available to client for use within undo/sync/...
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ProjectSettings Project
        {
            get { return Model.Project; }
            set { Model.Project = value; }
        }


        /// <summary>
        /// Prefers the persistency manager when one is set and falls back to the model's own undo
        /// stack otherwise.
        /// </summary>
        [Browsable(false)]
        public bool CanUndo
        {
            get
            {
                return this.Controller.PersistencyManager?.CanUndo ?? this.Model.CanUndo;
            }
        }

        /// <summary>
        /// Same fallback as CanUndo: the persistency manager if present, else the model.
        /// </summary>
        [Browsable(false)]
        public bool CanRedo
        {
            get
            {
                return this.Controller.PersistencyManager?.CanRedo ?? this.Model.CanRedo;
            }
        }

        protected Observable<MainControllerMessage>.Observer MainControllerObserver { get; set; }

        #endregion


        #region "functions"

        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GanttSettings GanttSettings
        {
            get
            {
                return this.Controller.SettingsController.Settings;
            }
            // Same instance returns at once. Settings whose DiagramType differs from the model's
            // raise an error box, are disposed and rejected, leaving the old settings in place.
            // Null is replaced by fresh settings for the model.
            set
            {
                GanttSettings old_settings = this.Controller.SettingsController.Settings;
                if (old_settings == value)
                {
                    return;
                }
                else if ((value != null) && (value.DiagramType != this.DiagramType))
                {
                    // this is allowed only on initial deserialization
                    Helpers.ErrMsgBox("Invalid DiagramType in settings file.");
                    (value as DisposableObject).Dispose();
                    value = null;
                    return;
                }
                var settings = value;
                if (settings == null)
                {
                    settings = new GanttSettings(this.Model);
                }
                // Settings are bound to the model and this control before scaling is applied, and
                // only then installed in the settings controller.
                settings.FinalizeDeSerialization(this.Model, this);
                settings.ApplyScaling();
                this.Controller.SettingsController.SetSettings(settings);
            }
        }

        /// <summary>
        /// Lets a host control that does the actual scrolling be registered, so the inner visual
        /// components are updated even when this control itself is not scrolled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Control ScrollBuddy
        {
            // sometimes we're hosted inside other controls like SplitViewContainerHorizontal which in turn is hosted in YieldControl
            // If GanttControl itself is not scrolled anywhere while our inner controls are the ones we need to update
            // E.g. one can scroll GanttChart horizontally on the right half of the control where SplitViewContainerHorizontal is hosted in
            // By setting ScrollBuddy we can have our visual components updated in any case
            get;
            set;
        }

        public Controller.MainGanttControllerClass Controller
        {
            get
            {
                return m_Controller;
            }
        }

        [Obsolete("Use Controller.ViewModel.Items instead", false)]
        public IEnumerable<GanttItem> RowIndexCache
        {
            get
            {
                return this.m_Controller.CurrentView.Items;
            }
        }

        // all items which can actually can be seen, either fully or paritally
        public IEnumerable<GanttItem> ItemsOnScreen
        {
            // Row count is end minus start plus one: rows 3 through 10 give 8 items starting at
            // row 3.
            get
            {
                int start = this.FirstRowOnScreen;
                int end = this.LastRowOnScreen;
                return this.m_Controller.CurrentView.ItemsRowRange(start, end - start + 1);
            }
        }

        public int FirstRowOnScreen
        {
            get
            {
                // Printing treats the whole diagram as on screen, starting from row 0.
                if (this.m_PrintingFlag)
                {
                    return 0;
                }
                return this.m_Controller.CurrentView.RowIndexFromPoint(this.m_BarAreaTop, this);
            }
        }

        public int LastRowOnScreen
        {
            get
            {
                if (this.m_PrintingFlag)
                {
                    return this.Controller.CurrentView.MaxRowIndex;
                }
                // A negative index means the client bottom lies below the last row, so the last
                // item index is used instead; printing returns MaxRowIndex so every row is
                // included.
                int ret = this.m_Controller.CurrentView.RowIndexFromPoint(this.ClientRectangle.Bottom, this);
                if (ret < 0)
                {
                    ret = this.m_Controller.CurrentView.ItemCount - 1;
                }
                return ret;
            }
        }

        public List<GanttItem> SelectedItems
        {
            get
            {
                return this.m_Controller.CurrentView.SelectedItems.ToList();
            }
        }

        public IEnumerable<TaskItem> SelectedTasks
        {
            get
            {
                return this.m_Controller.CurrentView.SelectedTasks;
            }
        }

        public int SelectedItemsCount
        {
            get
            {
                return this.m_Controller.CurrentView.SelectedItemsCount;
            }
        }

        [Browsable(false)]
        public Boolean IsItemLayoutSuspended
        {
            get
            {
                // Reports suspended while no controller or suspension controller exists, so date
                // setters during construction only store their values.
                if ((this.m_Controller == null) || (this.m_Controller.SuspensionController == null))
                {
                    return true;
                }
                return this.m_Controller.SuspensionController.IsItemLayoutSuspended;
            }
        }

        public Rectangle DrawArea
        {
            get
            {
                // Client area below the header: a 800 by 600 client with a bar area top of 40
                // gives (0, 40, 800, 560).
                return new Rectangle(this.ClientRectangle.X, this.m_BarAreaTop, this.ClientRectangle.Width, this.ClientRectangle.Height - this.m_BarAreaTop);
            }
        }

        private bool NeedsVScrollbar
        {
            get
            {
                // A slave control in a vertical split never shows its own vertical bar;
                // CanScrollUp and CanScrollDown send it to the main control instead.
                if (this.IsSlaveControl && this.Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Vertical)
                {
                    return false;
                }
                // Uses the real hScrollBar height when a horizontal bar is needed, otherwise
                // HScrollBarHeight, which may be an override or 0.
                int h = 0;
                if (this.NeedsHScrollbar && (this.hScrollBar != null))
                {
                    h = this.hScrollBar.Height;
                }
                else
                {
                    h = this.HScrollBarHeight;
                }
                // Variable-height rows use the bottom of the last row; an empty view needs no bar.
                if (this.m_Controller.CurrentView.HasVariableHeightRows)
                {
                    if (this.Controller.CurrentView.ItemCount > 0)
                    {
                        return (this.Controller.CurrentView.LastRowBottom + h) >= (this.ClientRectangle.Height - this.m_BarAreaTop);
                    }
                    return false;
                }
                // Fixed rows: 20 rows of 24 pixels give 480, plus a 17-pixel bar gives 497, which
                // is below a 560-pixel area, so no bar is needed.
                return (((this.MaxRowIndex + 1) * this.GanttSettings.RowHeight) + h) >= (this.ClientRectangle.Height - this.m_BarAreaTop);
            }
        }

        internal int vScrollWindowSize
        {
            get
            {
                // Client height minus header and horizontal bar: 600 - 40 - 18 = 542, never below
                // 0.
                return Math.Max(0, this.ClientRectangle.Height - this.m_BarAreaTop - this.HScrollBarHeight);
            }
        }

        private int RightScrollMargin
        {
            get
            {
                return 12;
            }
        }

        private int LeftScrollMargin
        {
            get
            {
                // Adds 24 pixels (0x18) for gantt icons, giving a left margin of 36 instead of 12.
                if (this.GanttSettings.IconFlags.HasFlag(IconDisplayFlags.ShowIconsOnGantt))
                {
                    return this.RightScrollMargin + 0x18;
                }
                return this.RightScrollMargin;
            }
        }

        private bool NeedsHScrollbar
        {
            get
            {
                // A non-positive scale means no usable range, so no horizontal bar.
                double ppd = this.PixelsPerDay;
                if (ppd <= 0)
                {
                    return false;
                }
                int rsmOffset = this.RightScrollMargin;

                // A visible vertical bar widens the right margin by its width, since it covers the
                // right edge of the chart.
                if (vScrollBar.Visible)
                {
                    rsmOffset += vScrollBar.Width;
                }
                // Margins become days at the current scale: at 30 pixels per day a 36-pixel left
                // margin gives 34/30, about 1.13 days, and a 29-pixel right margin gives 27/30,
                // about 0.9 days.
                double leftoverDays = (double)(this.LeftScrollMargin - 2) / ppd;
                double rightoverDays = (double)(rsmOffset - 2) / ppd;
                // A bar is needed when the view's earliest date, less the left margin, falls
                // before StartDate, or its latest date plus the right margin falls after EndDate.
                if (this.Controller.CurrentView.MinDate.AddDays(0 - leftoverDays) < this.m_StartDate)
                {
                    return true;
                }
                return (this.Controller.CurrentView.MaxDate.AddDays(rightoverDays) > this.m_EndDate);
            }
        }

        /// <summary>
        /// True only when the split-view controller names this control as its slave; no split
        /// controller means false.
        /// </summary>
        public bool IsSlaveControl
        {
            get
            {
                SplitViewControllerClass splitController = this.Controller.SplitViewController;
                if (splitController == null)
                {
                    return false;
                }
                return (splitController.SlaveGanttControl == this);
            }
        }

        /// <summary>
        /// True for any split mode other than None.
        /// </summary>
        public bool HasSlaveModul
        {
            get
            {
                SplitViewControllerClass splitController = this.Controller.SplitViewController;
                if (splitController == null)
                {
                    return false;
                }
                return (splitController.SplitViewMode != SplitViewControllerClass.SplitViewModes.None);
            }
        }

        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Transparent is replaced by white with zero alpha, and the base is only assigned
                // when the color really changes.
                if (value == System.Drawing.Color.Transparent)
                {
                    value = System.Drawing.Color.FromArgb(0x0, 0xff, 0xff, 0xff);
                }
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                }
            }
        }

        [DefaultValue(GanttControl.ResizeModes.Zoom)]
        public GanttControl.ResizeModes ResizeMode { get; set; }

        public bool IsPrinting
        {
            get { return m_PrintingFlag; }
        }

        public bool CanScrollUp
        {
            get
            {
                // A slave in a vertical split answers with the main control's state, since the
                // main control's vertical bar is the one used.
                if (this.IsSlaveControl && this.Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Vertical)
                {
                    return this.Controller.GanttControl.CanScrollUp;
                }
                if (this.vScrollBar.Enabled && this.vScrollBar.Visible)
                {
                    // Scrolling up is possible only while the bar is enabled, visible and above
                    // its minimum.
                    return this.vScrollBar.Value > this.vScrollBar.Minimum;
                }
                return false;
            }
        }
        public bool CanScrollDown
        {
            get
            {
                if (this.IsSlaveControl && this.Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Vertical)
                {
                    return this.Controller.GanttControl.CanScrollDown;
                }
                if (this.vScrollBar.Enabled && this.vScrollBar.Visible)
                {
                    // Down stops at Maximum - LargeChange, the last position at which a full page
                    // is still shown.
                    return this.vScrollBar.Value < (this.vScrollBar.Maximum - this.vScrollBar.LargeChange);
                }
                return false;
            }
        }

        public Form SolverDialog
        {
            get
            {
                if ((this.m_SolverDlg != null) && !this.m_SolverDlg.IsDisposed)
                {
                    return this.m_SolverDlg;
                }
                return null;
            }
        }

        GanttControl ActiveGantt
        {
            get
            {
                // Without a controller this control is used; otherwise the split view's last
                // active gantt is preferred, so toolbar actions reach the pane the user last
                // worked in, not both.
                if (this.Controller == null)
                {
                    return this;
                }
                // when Splitview container they're two Gantts involved
                // the action should always affect only the active one not both. So return the last one
                // this applies also for toolbar actions - the active one is the one not the toolbar!
                GanttControl ret = null;
                SplitViewControllerClass srv = this.Controller.SplitViewController;
                if (srv != null)
                {
                    ret = srv.LastActiveGantt;
                }
                if (ret == null)
                {
                    ret = this;
                }
                return ret;
            }
        }

        public bool HasVariableHeightRows { get { return this.m_Controller.CurrentView.HasVariableHeightRows; } }

        public ModelClass Model
        {
            get { return this.Controller.Model; }
        }

        public ViewModelBase CurrentView
        {
            get { return this.Controller.CurrentView; }
        }

        [Browsable(false)]
        public PrintProcessor Printing
        {
            get { return this.GanttSettings.PrintSettings; }
        }


        private bool HasSelectedItems
        {
            get { return this.SelectedItemsCount > 0; }
        }


        /// <summary>
        /// Needs an editable view with at least one row; a MaxRowIndex of -1 counts as empty.
        /// </summary>
        [Browsable(false)]
        public Boolean CanSelectAll
        {
            get
            {
                return (this.CurrentView.AllowEdit && (this.MaxRowIndex >= 0));
            }
        }

        [Browsable(false)]
        public bool CanInverseSelection
        {
            get
            {
                return this.CurrentView.AllowEdit ? this.HasSelectedItems : false;
            }
        }
        /// <summary>
        /// Cut and delete share the rule: edit and delete both allowed, and at least one item
        /// selected.
        /// </summary>
        [Browsable(false)]
        public bool CanCut
        {
            get
            {
                return (this.CurrentView.AllowEdit && this.CurrentView.AllowDelete) ? this.HasSelectedItems : false;
            }
        }

        [Browsable(false)]
        public bool CanCopy
        {
            get
            {
                return this.HasSelectedItems;
            }
        }

        /// <summary>
        /// Edit and add-new flags are checked first, so the clipboard is only queried when pasting
        /// is allowed; any exception while querying yields false.
        /// </summary>
        [Browsable(false)]
        public Boolean CanPaste
        {
            get
            {
                try
                {
                    return (this.CurrentView.AllowEdit && this.CurrentView.AllowAddNew) && this.ClipboardItemsAvailable();
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        [Browsable(false)]
        public bool CanDelete
        {
            get
            {
                return (this.CurrentView.AllowEdit && this.CurrentView.AllowDelete) ? this.HasSelectedItems : false;
            }
        }

        [Browsable(false)]
        public SearchSettings SearchSettings
        {
            get
            {
                return this.m_SearchSettings;
            }
        }

        [Browsable(false)]
        public Boolean CanSearch
        {
            get
            {
                return (this.Controller.CurrentView.ItemCount > 0);
            }
        }

        /// <summary>
        /// More searching needs items in the view and a non-empty search string from a previous
        /// search.
        /// </summary>
        [Browsable(false)]
        public Boolean CanSearchMore
        {
            get
            {
                if (this.CanSearch)
                {
                    return (this.m_SearchSettings.SearchString.Length > 0);
                }
                else
                {
                    return false;
                }
            }
        }


        #endregion

        #region "events"

        public event GanttControl.BeforeDeleteEventHandler BeforeDelete;
        public event GanttControl.DeletingItemEventHandler DeletingItem;
        public event GanttControl.BeforeAddEventHandler BeforeAdd;
        public event GanttControl.BeforeAddItem2GroupEventHandler BeforeAddItem2Group;
        public event GanttControl.AfterAddItem2GroupEventHandler AfterAddItem2Group;
        public event GanttControl.BeforeRemoveItemFromGroupEventHandler BeforeRemoveItemFromGroup;
        public event GanttControl.AfterRemoveItemFromGroupEventHandler AfterRemoveItemFromGroup;
        public event GanttControl.BeforeAddDependencyEventHandler BeforeAddDependency;
        public event GanttControl.AfterAddDependencyEventHandler AfterAddDependency;
        public event GanttControl.BeforeRemoveDependencyEventHandler BeforeRemoveDependency;
        public event GanttControl.AfterRemoveDependencyEventHandler AfterRemoveDependency;
        public event GanttControl.BeforeDrawHeaderEventHandler BeforeDrawHeader;
        public event GanttControl.AfterDrawHeaderEventHandler AfterDrawHeader;
        public event GanttControl.ShowContextMenuEventHandler ShowContextMenu;

        /// <summary>
        /// Null messages, or messages arriving while the control is disposing or disposed, are
        /// dropped. Each known subject hands its work as a lambda to SafeBeginInvoke; unknown
        /// subjects are ignored.
        /// </summary>
        public void MainControllerOnNext(MainControllerMessage value)
        {
            if ((value == null) || this.Disposing || this.IsDisposed)
            {
                return;
            }
            try
            {
                switch (value.Subject)
                {
                    case "SetupHScrollBar":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            // Data must hold a boxed bool, passed as the first SetupHScrollBar
                            // argument; the second is always true.
                            gantt.SetupHScrollBar((bool)value.Data, true);
                        }
                            );
                        break;

                    case "SetupVScrollBar":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            gantt.SetupVScrollBar((bool)value.Data);
                        }
                            );
                        break;

                    case "SetUpScrollbars":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            gantt.SetUpScrollbars();
                        }
                            );
                        break;

                    case "GranularityChanged":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            gantt.OnGranularityChanged();
                        }
                            );
                        break;

                    // Collapses first, then zooms, so ZoomToFit runs on the collapsed rows when
                    // the solver opens.
                    case "SolverOpened":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            gantt.CollapseAll();
                            gantt.ZoomToFit();
                        }
                            );
                        break;

                    case "ZoomToFit":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            gantt.ZoomToFit();
                        }
                            );
                        break;

                    case "Invalidate":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            gantt.Invalidate();
                        }
                            );
                        break;

                    case "AfterDelete":
                        this.SafeBeginInvoke((gantt) =>
                        {
                            // Acts only when the last task is gone: StartDate is reset to
                            // DateTime.MinValue and FixDateSpan is called explicitly, because the
                            // StartDate setter skips it while layout is suspended.
                            if (gantt.Tasks.Count == 0)
                            {
                                gantt.StartDate = DateTime.MinValue;
                                gantt.FixDateSpan();
                            }
                        }
                            );
                        break;
                }
            }
            catch (Exception exc)
            {
                // Exceptions thrown while dispatching are logged rather than passed back to the
                // controller's observable.
                Logging.LogError(exc, "Inline");
            }
        }
        #endregion
    }

}
