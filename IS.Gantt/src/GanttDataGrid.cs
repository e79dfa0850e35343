/*
 * Implements the data-grid control that sits beside a Gantt chart. The grid holds no row data of
 * its own: the current row, current column, selection, columns and vertical scroll offset are all
 * read from and written to the owning GanttControl and its CurrentView. The fields keep per-grid
 * interaction state for tooltips, column resizing and moving, and in-place editing. A change of
 * the current row selects the matching item in the chart only after the 100 ms selection timer
 * fires, so quick row changes collapse into one selection. Controller messages are received only
 * while the grid is visible, and column layout is suspended between BeginInit and EndInit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IS.Foundation;

using Foundation = IS.Foundation;
using Main = IS.Gantt.Controller;

namespace IS.Gantt
{
    [
          ToolboxBitmap(typeof(GanttControl), "EldeTroDataGrid.png")
    ]
    public partial class GanttDataGrid : Control, ISupportInitialize
    {
        protected ToolTip tooltip = new ToolTip();
        protected RectangleF LastTooltipBounds = RectangleF.Empty;
        /// <summary>
        /// Polling timer for cell tooltips, set to 100 ms in the constructor. OnShowContextMenu
        /// stops it and hides the tooltip before a context menu opens.
        /// </summary>
        protected Timer tmrToolTip = new Timer();
        protected string TooltipText = "";
        /// <summary>
        /// Debounces row-driven selection. StartSelectionTimer restarts it, and m_TimerSelect_Tick
        /// runs only after 100 ms pass with no further restart.
        /// </summary>
        protected Timer m_TimerSelect;
        /// <summary>
        /// Holds the horizontal scroll amount as a positive Value. ScrollOffsetX exposes the same
        /// amount negated.
        /// </summary>
        protected ScrollBar hScrollBar = new HScrollBar();

        protected Foundation.QuadTree ControlItems;
        protected bool bTooltipShown;
        protected int TooltipX;
        protected int TooltipY;
        protected CheckBox m_CheckboxPainting;
        protected bool m_CheckCheckboxesOnFirstClick = true;

        protected bool m_ShowItemCalendarOnRowChange;

        protected int m_MaxColumnWidth = 0; // only needed to determine hscroll bar
        protected int m_MaxColumnIndex = -1;
        /// <summary>
        /// Width of the row header strip to the left of the first column. The RowHeaderWidth setter
        /// clamps negative values to 0, and NeedsHScrollbar adds it to the column width.
        /// </summary>
        protected int m_RowHeaderWidth = 12;
        protected int m_HeaderHeight = 21;

        protected int MouseX;
        protected int MouseY;
        protected MouseButtons MouseButton;

        /// <summary>
        /// Column resize state. While m_ColumnResizingFlag or m_ColumnMovingFlag is set,
        /// OnShowContextMenu opens no menu.
        /// </summary>
        protected GanttDataColumn m_ColumnResizingColumn;
        protected int m_ColumnResizingXStart;
        protected int m_ColumnResizingWidthStart;
        protected bool m_ColumnResizingFlag;

        // column moving
        protected GanttDataColumn m_ColumnMovingColumn;
        protected bool m_ColumnMovingFlag;
        protected ImageList m_ImageListDrag;
        protected GanttDataColumn m_LastDragHoverColumn;
        protected bool m_LastAllowDrop;

        /// <summary>
        /// In-place edit state. SetIsEditing updates m_IsEditing and raises IsEditingChanged. The
        /// menu-support properties check m_IsEditing together with m_EditControl.
        /// </summary>
        protected bool m_IsEditing;
        protected Control m_EditControl;
        protected GanttItem m_EditItem;
        protected GanttDataColumn m_EditDataColumn;
        protected Rectangle m_EditControlTextBounds = Rectangle.Empty;
        protected int m_EditControlTop;
        protected int m_EditControlScrollY;
        protected int m_EditControlRowIndex;
        protected int m_EditControlIndent;
        /// <summary>
        /// Nesting depth of SuspendAllowEdit calls. IsAllowEditSuspended is true while it is above
        /// 0, and ResumeAllowEdit never lets it drop below 0.
        /// </summary>
        private int m_AllowEditSuspendCounter;
        protected bool m_IsEditDirty;
        protected bool m_IsDragging;

        protected bool m_AllowEdit = true;
        protected bool m_AllowRowReorder = true;
        protected bool m_AllowColumnReorder = true;
        protected bool m_AllowSort = true;
        protected GanttDataGridSelectionModes m_SelectionMode = GanttDataGridSelectionModes.Cell;

        protected BackgroundStyle m_RowColor;
        protected BackgroundStyle m_GroupRowColor;
        protected BackgroundStyle m_SelectedRowColor = null;
        protected BackgroundStyle m_SelectedRowColorInactive = null;
        protected LineStyle m_RowBorder = null;
        private bool m_HighlightSelection;
        protected HeaderFormatStyle m_ColumnHeaderStyle = null;
        protected GlossyBackgroundStyle m_HeaderBackground = null;
        protected ForegroundStyle m_HeaderForeground = null;
        protected LineStyle m_HeaderBorder = null;
        protected int m_GroupIndent = 16;
        protected int m_TaskIndent = 16;
        protected bool m_CellToolTips = true;
        protected BorderStyle m_BorderStyle = BorderStyle.Fixed3D;

        protected int OldVscrollbarValue = -1;
        /// <summary>
        /// Nesting depth of column-layout suspension. IsColumnLayoutSuspended is true while it is
        /// above 0, and ISupportInitialize.BeginInit raises it through SuspendColumnLayout.
        /// </summary>
        protected int iColumnsLayoutSuspended;
        protected bool m_PrintingFlag = false;

        private StringFormat m_TextCellStringFormat;
        private SizeF m_ScaleFactor = SizeF.Empty;

        #region ' Public properties '
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false)
        ]
        public virtual int ScrollOffsetX
        {
            get
            {
                // Negates the scrollbar value, so a bar scrolled 40 pixels to the right reports an
                // offset of -40.
                return -hScrollBar.Value;
            }
            set
            {
                try
                {
                    // Sets up the scrollbar first so its range matches the current columns, then
                    // clamps -value into [Minimum, Maximum - LargeChange], the highest value a
                    // scrollbar thumb can reach. For example, with Minimum 0, Maximum 500 and
                    // LargeChange 200, setting -400 gives Value = min(300, 400) = 300. Any
                    // exception is swallowed, which leaves the value unchanged.
                    SetupHScrollBar(false);
                    hScrollBar.Value = Math.Max(hScrollBar.Minimum, Math.Min(hScrollBar.Maximum - hScrollBar.LargeChange, -value));

                }
                catch
                {
                }
            }
        }

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual int ScrollOffsetY
        {
            get
            {
                // The grid and the chart share one vertical offset kept on GanttControl. Without a
                // control the getter reports 0 and the setter does nothing.
                if (GanttControl != null)
                {
                    return GanttControl.ScrollOffsetY;
                }
                return 0;
            }
            private set
            {
                if (GanttControl != null)
                {
                    GanttControl.ScrollOffsetY = value;
                }
            }
        }

        [
            DefaultValue(false)
        ]
        public virtual bool ShowItemCalendarOnRowChange
        {
            get
            {
                return m_ShowItemCalendarOnRowChange;
            }
            set
            {
                if (m_ShowItemCalendarOnRowChange != value)
                {
                    // The flag affects both views, so the grid repaints and the chart repaints as
                    // well, unless there is no control or it is printing.
                    m_ShowItemCalendarOnRowChange = value;

                    Invalidate();
                    if (! (GanttControl == null || GanttControl.IsPrinting))
                    {
                        GanttControl.Invalidate();
                    }

                }
            }
        }

        [
            DefaultValue(12)
        ]
        public virtual int RowHeaderWidth
        {
            get
            {
                return m_RowHeaderWidth;
            }
            set
            {
                // A negative width is stored as 0. A repaint happens only when the width actually
                // changes.
                if (value < 0)
                {
                    value = 0;
                }
                if (m_RowHeaderWidth != value)
                {
                    m_RowHeaderWidth = value;
                    Invalidate();
                }
            }
        }

        public int[] SelectedRowIndices
        {
            get
            {
                if (GanttControl != null)
                {
                    // Returns a new array built from the current view's selection, or null when no
                    // GanttControl is attached.
                    return GanttControl.CurrentView.SelectedRowIndices.ToArray();
                }
                return null;
            }
        }

        public IEnumerable<GanttItem> SelectedRowItems
        {
            get
            {
                // Runs as a lazy iterator, so the selection is read when the sequence is
                // enumerated, not when the property is fetched. Each selected index is mapped to
                // its item through ItemByRowIndex.
                if (GanttControl != null)
                {
                    foreach(var i in GanttControl.CurrentView.SelectedRowIndices)
                    {
                        yield return GanttControl.ItemByRowIndex(i);
                    }
                }
                yield break;
            }
        }

        [
         Browsable(false),
          DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual int RowIndex
        {
            get
            {
                if (GanttControl == null)
                {
                    return -1;
                }
                return this.GanttControl.CurrentView.CurrentRowIndex;
            }
            set
            {
                // The remembered collapsed-item key is cleared on every assignment, even when the
                // row does not change. A new value of 0 or less also scrolls the chart to the top
                // before the row is set, and SelectionChanged is raised only on an actual change.
                lastCollapsedItemKey = "";
                if (value != this.GanttControl.CurrentView.CurrentRowIndex)
                {
                    if (value <= 0) this.GanttControl.ScrollToTop();
                    this.GanttControl.CurrentView.CurrentRowIndex = value;
                    OnSelectionChanged();
                }
            }
        }

        [
         Browsable(false)
        ]
        public virtual int ColumnIndex
        {
            get
            {
                if(GanttControl==null)
                {
                    return -1;
                }
                return this.GanttControl.CurrentView.CurrentDataGridColumnIndex;
            }
            set
            {
                // SelectionChanged is raised only when the column index actually changes.
                if (value != this.GanttControl.CurrentView.CurrentDataGridColumnIndex)
                {
                    this.GanttControl.CurrentView.CurrentDataGridColumnIndex = value;
                    OnSelectionChanged();
                }
            }
        }

        [
        Browsable(false)
        ]
        public bool IsEditing { get { return m_IsEditing; } }

        public Control EditControl { get { return m_EditControl; } }

        public GanttItem EditItem { get { return m_EditItem; } }

        public GanttDataColumn EditDataColumn { get { return m_EditDataColumn; } }

        [
         Category("Editing"),
         DefaultValue(true),
         Description("Allow edit")
        ]
        public bool AllowEdit
        {
            get
            {
                return m_AllowEdit;
            }
            set
            {
                m_AllowEdit = value;
            }
        }

        [
         Category("Editing"),
         Description("Allow Row-Reorder in ResourcePlan-Type"),
         DefaultValue(true)
        ]
        public bool AllowRowReorder
        {
            get
            {
                return m_AllowRowReorder;
            }
            set
            {
                m_AllowRowReorder = value;
            }
        }

        [
         Description("Allow Column-Reorder"),
         DefaultValue(true),
         Category("Editing")
        ]
        public bool AllowColumnReorder
        {
            get
            {
                return m_AllowColumnReorder;
            }
            set
            {
                m_AllowColumnReorder = value;
            }
        }

        [
         DefaultValue(true),
         Description("Allow Sort"),
         Category("Editing")
        ]
        public bool AllowSort
        {
            get
            {
                return m_AllowSort;
            }
            set
            {
                m_AllowSort = value;
            }
        }

        [
         Description("Selection Mode"),
         Category("Editing"),
         DefaultValue(GanttDataGridSelectionModes.Cell)
        ]
        public GanttDataGridSelectionModes SelectionMode
        {
            get
            {
                return m_SelectionMode;
            }
            set
            {
                if (m_SelectionMode != value)
                {
                    m_SelectionMode = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region ' Public events '

        public event BeforeEditEventHandler BeforeEdit;

        public event ItemDoubleClickEventHandler ItemDoubleClick;

        public event ItemRightClickEventHandler ItemRightClick;

        public event UpdatingItemEventHandler UpdatingItem;

        public event ItemUpdatedEventHandler ItemUpdated;

        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raises SelectionChanged. The RowIndex and ColumnIndex setters call it after they change
        /// the current cell.
        /// </summary>
        public void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsEditingChanged;

        public event EventHandler UpdateEditMenu;
        public void OnUpdateEditMenu()
        {
            if (UpdateEditMenu != null)
            {
                UpdateEditMenu(this, EventArgs.Empty);
            }
        }

        public event ShowContextMenuEventHandler ShowContextMenu;

        #endregion

        #region ' Public properties '

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public BackgroundStyle RowColor { get { return m_RowColor; } }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public BackgroundStyle GroupRowColor { get { return m_GroupRowColor; } }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public BackgroundStyle SelectedRowColor { get { return m_SelectedRowColor; } }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public BackgroundStyle SelectedRowColorInactive { get { return m_SelectedRowColorInactive; } }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public LineStyle RowBorder { get { return m_RowBorder; } }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HighlightSelection { get { return m_HighlightSelection; } }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public HeaderFormatStyle ColumnHeaderStyle
        {
            set
            {
                // The grid owns its header style: a replaced style is disposed, so callers must
                // not keep using the old instance. Unlike the HeaderBackground, HeaderForeground
                // and HeaderBorder setters, this one does not repaint.
                if (m_ColumnHeaderStyle != value)
                {
                    if (m_ColumnHeaderStyle != null)
                    {
                        m_ColumnHeaderStyle.Dispose();
                    }
                    m_ColumnHeaderStyle = value;
                }
            }
            get { return m_ColumnHeaderStyle; }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false)
        ]
        public GlossyBackgroundStyle HeaderBackground
        {
            get { return m_HeaderBackground; }
            set
            {
                // Disposes the previous background when a different one is assigned, then
                // repaints. The same pattern is used by HeaderForeground and HeaderBorder.
                if (m_HeaderBackground != value)
                {
                    if (m_HeaderBackground != null)
                    {
                        m_HeaderBackground.Dispose();
                    }
                    m_HeaderBackground = value;
                    Invalidate();
                }
            }
        }

        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false)
        ]
        public ForegroundStyle HeaderForeground
        {
            get { return m_HeaderForeground; }
            set
            {
                if (m_HeaderForeground != value)
                {
                    if (m_HeaderForeground != null)
                    {
                        m_HeaderForeground.Dispose();
                    }
                    m_HeaderForeground = value;
                    Invalidate();
                }
            }
        }

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public LineStyle HeaderBorder
        {
            get { return m_HeaderBorder; }
            set
            {
                if (m_HeaderBorder != value)
                {
                    if (m_HeaderBorder != null)
                    {
                        m_HeaderBorder.Dispose();
                    }
                    m_HeaderBorder = value;
                    Invalidate();
                }
            }
        }


        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public int GroupIndent
        {
            get { return m_GroupIndent; }
            set
            {
                // Repaints on every assignment, even when the indent is unchanged. The same
                // applies to TaskIndent.
                m_GroupIndent = value;
                Invalidate();
            }
        }

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public int TaskIndent
        {
            get { return m_TaskIndent; }
            set
            {
                m_TaskIndent = value;
                Invalidate();
            }
        }

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool CellToolTips
        {
            get { return m_CellToolTips; }
            set
            {
                // Only the flag is stored. No repaint is needed, because the flag concerns
                // tooltips rather than painted cells.
                if (m_CellToolTips != value)
                {
                    m_CellToolTips = value;
                }
            }
        }

        [
            Browsable(false)
        ]
        public virtual FastGanttImageList GanttItemsImageList 
        {
            get
            {
                if (GanttControl != null)
                {
                    return GanttControl.Controller.SettingsController.GanttItemImages;
                }
                return null;
            }
        }

        [
         Category("Appearance"),
         DefaultValue(BorderStyle.Fixed3D),
         Description("The border style")
        ]
        public BorderStyle BorderStyle
        {
            get
            {
                return m_BorderStyle;
            }
            set
            {
                if (m_BorderStyle != value)
                {
                    m_BorderStyle = value;
                    // The border is produced by window styles in CreateParams, which Windows reads
                    // only when the handle is created. Without RecreateHandle, a new border style
                    // would not appear.
                    RecreateHandle();
                    Invalidate();
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // BorderStyle.None matches neither case, so both style words keep their base
                // values.
                switch (m_BorderStyle)
                {
                    case BorderStyle.FixedSingle:
                        cp.Style |= 0x00800000; // WS_BORDER
                        break;
                    case BorderStyle.Fixed3D:
                        cp.ExStyle |= 0x00020000; // WS_EX_STATICEDGE
                        break;
                }
                return cp;
            }
        }

        #endregion

        #region ' Private '

        /// <summary>
        /// Observer for controller messages, routed to MainControllerOnNext, MainControllerOnError
        /// and MainControllerOnCompleted. OnVisibleChanged subscribes it while the grid is visible
        /// and unsubscribes it while hidden.
        /// </summary>
        protected IS.Foundation.Observable<IS.Foundation.MainControllerMessage>.Observer MainControllerObserver { get; set; }

        private IS.Foundation.IModelContext ModelContext
        {
            get
            {
                if(GanttControl == null)
                {
                    return null;
                }
                return this.GanttControl.Model;
            }
        }


        /// <summary>
        /// Prefers the split-view controller's last active chart, so scrolling goes to the pane the
        /// user last worked in. It falls back to the grid's own GanttControl when there is no split
        /// view or no active pane.
        /// </summary>
        private GanttControl ActiveGantt
        {
            get
            {
                GanttControl gantt = null;

                Main.SplitViewControllerClass controller = GanttControl.Controller.SplitViewController;
                if(controller != null)
                {
                    gantt = controller.LastActiveGantt;
                }

                if(gantt == null)
                {
                    gantt = GanttControl;
                }

                return gantt;
            }
        }

        /// <summary>
        /// Cleared by the RowIndex setter on every assignment.
        /// </summary>
        private string lastCollapsedItemKey = "";
        private string m_RememberedItemKey = "";

        /// <summary>
        /// Returning false keeps the designer from writing the runtime row position into form code.
        /// ShouldSerializeColumnIndex does the same for the column.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRowIndex()
        {
            return false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeColumnIndex()
        {
            return false;
        }

        public GanttControl GanttControl { get; private set; }

        [
         Browsable(false)
        ]
        public bool IsColumnLayoutSuspended => iColumnsLayoutSuspended > 0;

        public bool IsAllowEditSuspended => m_AllowEditSuspendCounter > 0;

        private int m_LastSeekedRow = -1;
        /// <summary>
        /// Adds 8 pixels of slack. With m_MaxColumnWidth 480 and a row header of 12, the total is
        /// 500, so the bar is needed only when the client width is below 500.
        /// </summary>
        protected virtual bool NeedsHScrollbar { get { return m_MaxColumnWidth + m_RowHeaderWidth + 8 > ClientRectangle.Width; } }

        public override Color BackColor 
        { 
            get
            {
                return base.BackColor;
            }
            set
            {
                // Color.Transparent is swapped for an unnamed color with alpha 0 and white
                // components. The base property is assigned only when the color differs.
                if (value == Color.Transparent)
                {
                    value = Color.FromArgb(0, 255, 255, 255);
                }
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                }
            }
        }

        [
         Browsable(false)
        ]
        public GanttDataColumnCollection Columns
        {
            get
            {
                if(GanttControl==null)
                {
                    return null;
                }
                // The columns belong to the current view, so switching views changes this
                // collection. Without a control it is null.
                return this.GanttControl.CurrentView.DataColumns;
            }
        }

        internal bool IsCriticalSection
        {
            get
            {
                if( GanttControl!= null)
                {
                    return GanttControl.Controller.IsCriticalSection;
                }
                return false;
            }
        }

        [
          Browsable(false)
        ]
        public PrintProcessor Printing
        {
            get
            {
                if (GanttControl != null)
                {
                    return GanttControl.Printing;
                }
                return null;
            }
        }
        #endregion

        #region ' Menue Support '
        [
         Browsable(false)
        ]
        public bool CanSelectAll
        {
            get 
            {
                // The menu-support properties share one rule. While a TextBox edits a cell, they
                // reflect that text box; any other editor disables the command; outside editing,
                // the GanttControl decides.
                if (m_IsEditing && m_EditControl != null)
                {
                    if (m_EditControl is TextBox)
                    {
                        return (((TextBox)m_EditControl).Text.Length > 0);
                    }
                    return false;
                }
                if(GanttControl!=null)
                {
                    return GanttControl.CanSelectAll;
                }
                return false;
            }
        }

        [
         Browsable(false)
        ]
        public bool CanInverseSelection
        {
            get
            {
                if (GanttControl != null)
                {
                    return GanttControl.CanInverseSelection;
                }
                return false;
            }
        }

        [
         Browsable(false)
        ]
        public bool CanCut
        {
            get
            {
                if (m_IsEditing && m_EditControl != null)
                {
                    if (m_EditControl is TextBox)
                    {
                        return (((TextBox)m_EditControl).SelectedText.Length > 0);
                    }
                    return false;
                }
                if (GanttControl != null)
                {
                    return GanttControl.CanCut;
                }
                return false;
            }
        }

        [
         Browsable(false)
        ]
        public bool CanCopy
        {
            get 
            {
                if (m_IsEditing && m_EditControl != null)
                {
                    if (m_EditControl is TextBox)
                    {
                        return (((TextBox)m_EditControl).SelectedText.Length > 0);
                    }
                    return false;
                }
                if(GanttControl!=null)
                {
                    return GanttControl.CanCopy;
                }
                return false;
            }
        }

        [
         Browsable(false)
        ]
        public bool CanPaste
        {
            get 
            {
                if (m_IsEditing && m_EditControl != null)
                {
                    if (m_EditControl is TextBox)
                    {
                        // Paste is offered for any text-box editor, even an empty one. The
                        // clipboard is not checked here.
                        return true;
                    }
                    return false;
                }
                if (GanttControl != null)
                {
                    return GanttControl.CanPaste;
                }
                return false;
            }
        }

        [
         Browsable(false)
        ]
        public bool CanDelete
        {
            get
            {
                if (m_IsEditing && m_EditControl != null)
                {
                    if (m_EditControl is TextBox)
                    {
                        return (((TextBox)m_EditControl).SelectedText.Length > 0);
                    }
                    return false;
                }
                if (GanttControl != null)
                {
                    return GanttControl.CanDelete;
                }
                return false;
            }
        }

        [
         Browsable(false)
        ]
        public bool CanUndo
        {
            get
            {
                if (m_IsEditing && m_EditControl != null)
                {
                    if (m_EditControl is TextBox)
                    {
                        return (((TextBox)m_EditControl).CanUndo);
                    }
                    return false;
                }
                if (GanttControl != null)
                {
                    return GanttControl.CanUndo;
                }
                return false;
            }
        }

        [
         Browsable(false)
        ]
        public bool CanRedo
        {
            get 
            {
                // Redo is always disabled during in-place editing, whatever the editor type.
                if (m_IsEditing && m_EditControl != null)
                {
                    return false;
                }
                if (GanttControl != null)
                {
                    return GanttControl.CanRedo;
                }
                return false;
            }
        }
        #endregion

        protected bool m_AutoscaleColumns = true;

        [
            DefaultValue(true)
        ]
        public bool AutoscaleColumns
        {
            get
            {
                return m_AutoscaleColumns;
            }
            set
            {
                m_AutoscaleColumns = value;
            }
        }

        #region ctor
        public GanttDataGrid(GanttControl gantt)
        {
            // Must be assigned first, because ModelContext and GetRowSelectionSettings both read
            // GanttControl further down.
            this.GanttControl = gantt;

            // Paints everything itself with double buffering, and repaints the whole control on
            // resize.
            SetStyle(
                (ControlStyles.AllPaintingInWmPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.UserPaint |
                ControlStyles.OptimizedDoubleBuffer),
                true);

            m_TimerSelect = new Timer();
            m_TimerSelect.Interval = 100;
            m_TimerSelect.Tick += new EventHandler(m_TimerSelect_Tick);

            MainControllerObserver = new IS.Foundation.Observable<IS.Foundation.MainControllerMessage>.Observer(
                  MainControllerOnNext, MainControllerOnError, MainControllerOnCompleted
                );


            // The tooltip stays up 15 s and waits 20 s before its own automatic popup. With
            // ShowAlways false, it shows only while the owning form is active.
            tooltip.AutoPopDelay = 15000;
            tooltip.InitialDelay = 20000;
            tmrToolTip.Interval = 100;
            tmrToolTip.Tick += new EventHandler(tmrToolTip_Tick);
            tooltip.ShowAlways = false;

            // The header styles are created against ModelContext, which is null when no
            // GanttControl was passed. Three of them go through their property setters, which
            // dispose nothing here because the fields start out null.
            m_ColumnHeaderStyle = new HeaderFormatStyle(ModelContext);
            HeaderBackground = new GlossyBackgroundStyle(ModelContext);
            HeaderForeground = new ForegroundStyle(ModelContext);
            HeaderBorder = new LineStyle(ModelContext);
            // Each style gets its starting colors and then SetDefault. The ShouldSerializeHeader*
            // methods later serialize a style only when IsDefault returns false.
            m_ColumnHeaderStyle.BackgroundStyle.Color = Color.FromArgb(206, 212, 223);
            m_ColumnHeaderStyle.VerticalLineStyle.Color = Color.Gray;
            m_ColumnHeaderStyle.VerticalLineStyle.DashStyle = DashStyle.Solid;
            m_ColumnHeaderStyle.VerticalLineStyle.LineWidth = 1.0F;
            m_ColumnHeaderStyle.BackgroundStyle.GlossGradient = true;
            m_ColumnHeaderStyle.BackgroundStyle.GlossBlendStyle = GradientBlendStyle.BlendBarEx;
            m_ColumnHeaderStyle.BackgroundStyle.GlossColor = Color.FromArgb(220, Color.WhiteSmoke);
            m_ColumnHeaderStyle.ForegroundStyle.Color = Color.Black;
            m_ColumnHeaderStyle.SetDefault();
            m_HeaderBackground.Color = Color.FromArgb(206, 212, 223);
            m_HeaderBackground.GlossBlendStyle = GradientBlendStyle.BlendBarEx;
            m_HeaderBackground.GlossGradient = true;
            m_HeaderBackground.GlossColor = Color.FromArgb(180, Color.WhiteSmoke);
            m_HeaderBackground.SetDefault();
            m_HeaderBorder.Color = Color.Gray;
            m_HeaderBorder.SetDefault();
            m_HeaderForeground.Color = SystemColors.ControlText;
            // Copies only the family and size of the control font, so the header text starts out
            // regular whatever style the control font has.
            m_HeaderForeground.Font = new Font(Font.FontFamily, Font.Size);
            m_HeaderForeground.SetDefault();

            // Copies the row, group-row, selected-row and border styles and the highlight flag
            // from the settings controller's RowSelectionSettings.
            GetRowSelectionSettings();

            // Runs last, after the styles exist.
            SetupHScrollBar(true);
        }

        protected void StartSelectionTimer()
        {
            // Turning the timer off and on restarts its 100 ms count. Each call therefore pushes
            // the tick back, and only the last of a quick series of row changes triggers a
            // selection.
            m_TimerSelect.Enabled = false;
            m_TimerSelect.Enabled = true;
        }

        private void InvalidateGantt()
        {
            if (this.GanttControl != null)
            {
                this.GanttControl.Controller.Invalidate();
            }
        }


        private void m_TimerSelect_Tick(object sender, EventArgs e)
        {
            GanttItem itm;

            // One-shot: the timer is switched off at once, so each restart yields at most one
            // tick.
            m_TimerSelect.Enabled = false;

            if ((ModifierKeys & Keys.Down) == Keys.Down || (ModifierKeys & Keys.Up) == Keys.Up)
            {
                return;
            }

            // Only Gantt diagrams scroll the chart; in the Gantt case the item is brought into
            // view in the active pane, which may be another split view.
            itm = GanttControl.ItemByRowIndex(RowIndex);

            if (itm != null && GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                ActiveGantt.Do(gantt =>
                {
                    gantt.EnsureItemVisible(itm);
                });
            }

            // Item layout is suspended so that clearing and setting the selection are applied
            // together before the single resume. Without Shift, the current row's item replaces
            // the selection; with Shift, it is added to it.
            GanttControl.SuspendItemLayout(false);
            if (!((ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                GanttControl.SelectNone(true);
            }
            if (itm != null)
            {
                GanttControl.SelectItem(itm, true);
            }

            GanttControl.Controller.SuspensionController.ResetSelectionChangedOnResume();
            GanttControl.ResumeItemLayout(false);
            // Both the chart, through its controller, and the grid are repainted to show the new
            // selection.
            InvalidateGantt();
            Invalidate();
        }

        #endregion

        public void OnShowContextMenu(GanttItem item, MouseEventArgs mouse)
        {
            // The menu is suppressed while item layout is suspended, while dragging, while
            // printing, and during a column resize or move. Any pending or visible tooltip is
            // cleared first, so it does not overlap the menu.
            if (ShowContextMenu != null && GanttControl != null && !GanttControl.IsItemLayoutSuspended && !m_IsDragging && !GanttControl.IsPrinting && !(m_ColumnMovingFlag || m_ColumnResizingFlag))
            {
                if(tmrToolTip!=null)
                { 
                    tmrToolTip.Stop();
                    HideTooltip();
                }
                ShowContextMenu(this, new GanttItemMouseEventArgs(item, mouse));
            }
        }

        protected virtual void SetIsEditing(bool bEditing)
        {
            // IsEditingChanged fires only on an actual change, so repeated calls with the same
            // state stay silent.
            if (m_IsEditing != bEditing)
            {
                m_IsEditing = bEditing;
                if (IsEditingChanged != null)
                {
                    IsEditingChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if(this.GanttControl == null)
            {
                return;
            }
            try
            { 
                // Hidden grids do not receive controller messages. Exceptions from subscribing or
                // unsubscribing are swallowed, so a visibility change never fails because of the
                // observer.
                if(Visible)
                {
                    MainControllerObserver.Subscribe(this.GanttControl.Controller);
                }
                else
                {
                    MainControllerObserver.Unsubscribe(this.GanttControl.Controller);
                }
            }
            catch(Exception)
            {

            }
         }

        public void SuspendAllowEdit()
        {
            // Only the outermost suspension ends an active edit, via EndEdit(false); nested calls
            // just count. For example, Suspend, Suspend, Resume leaves the counter at 1, so
            // editing stays suspended.
            if (m_AllowEditSuspendCounter == 0)
            {
                EndEdit(false);
            }
            ++m_AllowEditSuspendCounter;
        }

        public void ResumeAllowEdit()
        {
            // Extra resumes floor the counter at 0, so an unbalanced resume cannot leave it
            // negative.
            --m_AllowEditSuspendCounter;
            if (m_AllowEditSuspendCounter < 0)
            {
                m_AllowEditSuspendCounter = 0;
            }
        }

        /// <summary>
        /// Repaints, fits the tree column and the WBS column to their content, then calls Update so
        /// the pending paint happens at once rather than later.
        /// </summary>
        public void OnLayoutPerformed()
        {
            Invalidate();
            BestFitTreeColumn();
            BestFitWbsColumn();
            Update();
        }

        private void GetRowSelectionSettings()
        {
            // Each stage runs only through Do on the gantt, its controller and its
            // RowSelectionSettings in turn; the fields are assigned inside the innermost stage.
            GanttControl.Do(gantt => {
                gantt.Controller.Do(controller =>
                {
                    controller.SettingsController.RowSelectionSettings.Do(RSS => {
                        m_RowColor = RSS.RowColor;
                        m_GroupRowColor = RSS.GroupRowColor;
                        m_SelectedRowColor = RSS.SelectedRowColor;
                        m_SelectedRowColorInactive = RSS.SelectedRowColorInactive;
                        m_RowBorder = RSS.RowBorder;
                        m_HighlightSelection = RSS.HighlightSelection;
                    });
                });
            });
        }

        public bool ShouldSerializeHeaderBackground()
        {
            if (m_HeaderBackground != null)
            {
                return !m_HeaderBackground.IsDefault();
            }
            return false;
        }

        private void FormatStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Repaints the grid whenever a style it handles reports a property change.
            Invalidate();
        }

        public bool ShouldSerializeHeaderForeground()
        {
            if (m_HeaderForeground != null)
            {
                return !m_HeaderForeground.IsDefault();
            }
            return false;
        }

        public bool ShouldSerializeHeaderBorder()
        {
            if (m_HeaderBorder != null)
            {
                return !m_HeaderBorder.IsDefault();
            }
            return false;
        }

        #region ' ISupportInitialize Member '
        #region Implementation of ISupportInitialize

        /// <summary>
        /// The designer brackets property loading with BeginInit and EndInit. Column layout stays
        /// suspended in between and is resumed with true at the end, so the columns are laid out
        /// once after all properties are set.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
            SuspendColumnLayout();
        }

        void ISupportInitialize.EndInit()
        {

            ResumeColumnLayout(true);
        }

        #endregion

        protected override void WndProc(ref Message m)
        {
            // The base class handles the message first. On WM_VSCROLL, Refresh repaints at once so
            // rows follow the scroll; this is skipped when no handle exists or the control is
            // being disposed.
            base.WndProc(ref m);
            
            const int WM_VSCROLL = 0x115;
            if (m.Msg == WM_VSCROLL && IsHandleCreated && !Disposing)
            {
                Refresh();
            }
        }

        #endregion ' ISupportInitialize Member '
    }
}
