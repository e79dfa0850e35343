/*
 * Edits a GanttSettings item through the controls built in InitializeComponent. The constructor
 * fills the combo boxes from enums and only then attaches change handlers, so filling them does
 * not call SetModified. InitData copies the item's values into the controls, and SaveValues writes
 * them back, rebuilding the icon flags from the check boxes. Both rely on m_Item and
 * m_GanttControl, which the base InitData sets. The two height handlers keep the bar height no
 * larger than the row height.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using static IS.Foundation.Logging;

namespace IS.Gantt.Dialogs.EditControls
{
	public partial class ucGanttSettings : ucEditControlBase
	{
		/// <summary>
		/// Set by the granularity selection handler and cleared the first time InitData runs.
		/// </summary>
		private bool m_GranularityChanged;
		/// <summary>
		/// Granularity of the model when InitData first ran; m_GranularityOriginalSet stops later
		/// InitData calls from overwriting it.
		/// </summary>
		protected Granularities m_GranularityOriginal;
		protected bool m_GranularityOriginalSet;

		// ReSharper disable InconsistentNaming
        public CheckBox chkShowWeeks;
        public Label lblBarToolTips;
        public ComboBox cboBarTooltips;
        public GroupBox grpIcons;
        public CheckBox chkOverdueIcon;
        public CheckBox chkStatusIcons;
        public CheckBox chkPriorityIcons;
        public NumericUpDown txtRowHeight;
        public NumericUpDown txtBarHeight;
        public Label lblRowHeight;
        public Label lblBarHeight;
        public ComboBox cboItemTextDisplay;
        public Label lblItemTextDisplay;
        public CheckBox chkAlignmentIcon;
        public CheckBox chkHappinessIcon;
        private TableLayoutPanel tlpIcons;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        public ComboBox cboMouseWheelMode;
        public GroupBox grpBehaviorOptions;
        public Label lblMouseWheelMode;
        private GroupBox grpDisplayOptions;
        private TableLayoutPanel tlpBehavior;
        public Label lblResourceViewFilter;
        public ComboBox cboResourceViewFilter;
        public Label lblMaxZoomLevel;
        public ComboBox cboMaxZoomLevel;
        public CheckBox chkPathDimming;
		private GroupBox grpLogging;
		private TableLayoutPanel tlpLogging;
		private CheckBox chkEnableLogging;
		private Label lblLogLevel;
		private Label lblLogTarget;
		private ComboBox cboLogLevel;
		private ComboBox cboLogTarget;
		private Label lblLoggingInfo;
		private GroupBox grpDefaults;
		public Button cmdResetAllSettings;
		// ReSharper restore InconsistentNaming

		// NOT in designer
		public bool GranularityChanged => m_GranularityChanged;

		public override bool Modified => base.Modified;

		public ucGanttSettings()
		{
			InitializeComponent();

			ComboBoxHelpers.FillFromEnum(cboLogLevel, typeof(LogLevels));
			ComboBoxHelpers.FillFromEnum(cboLogTarget, typeof(LogTargets));
			// SaveValues casts SelectedValue straight to these enum types, so the fill must make
			// each item's value the enum member.
			ComboBoxHelpers.FillFromEnumEx(cboBarTooltips, typeof(GanttControl.TooltipDisplayOptions));
			ComboBoxHelpers.FillFromEnumEx(cboItemTextDisplay, typeof(GanttControl.ItemTextDisplayModes));
			ComboBoxHelpers.FillFromEnumEx(cboMouseWheelMode, typeof(GanttControl.MouseWheelModes));
			ComboBoxHelpers.FillFromEnumEx(cboMaxZoomLevel, typeof(GanttControl.ZoomLevels));
			ComboBoxHelpers.FillFromEnumEx(cboResourceViewFilter, typeof(GanttControl.ResourceViewFilters));

			cboBarTooltips.SelectedIndexChanged += CBO_SelectedIndexChanged;
			cboItemTextDisplay.SelectedIndexChanged += CBO_SelectedIndexChanged;
			cboMouseWheelMode.SelectedIndexChanged += CBO_SelectedIndexChanged;
			cboMaxZoomLevel.SelectedIndexChanged += CBO_SelectedIndexChanged;
			cboResourceViewFilter.SelectedIndexChanged += CBO_SelectedIndexChanged;
			chkShowWeeks.CheckedChanged += CHK_CheckedChanged;
			chkPathDimming.CheckedChanged += CHK_CheckedChanged;

			// Each height handler may change the other box, which fires that box's own handler;
			// the second handler then finds the pair consistent and only marks the control
			// modified.
			txtBarHeight.ValueChanged += txtBarHeight_ValueChanged;
			txtRowHeight.ValueChanged += txtRowHeight_ValueChanged;

			chkPriorityIcons.CheckedChanged += CHK_CheckedChanged;
			chkStatusIcons.CheckedChanged += CHK_CheckedChanged;
			chkOverdueIcon.CheckedChanged += CHK_CheckedChanged;
			chkAlignmentIcon.CheckedChanged += CHK_CheckedChanged;
			chkHappinessIcon.CheckedChanged += CHK_CheckedChanged;
			chkEnableLogging.CheckedChanged += chkEnableLogging_CheckedChanged;
		}

		/// <summary>
		/// Marks the control modified and refreshes the enabled state of the log level and target
		/// controls.
		/// </summary>
		private void chkEnableLogging_CheckedChanged(object sender, EventArgs e)
		{
			SetModified();
			EnableControls();
		}

		private void CHK_CheckedChanged(object sender, EventArgs e)
		{
			SetModified();
		}

		private void CBO_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetModified();
		}

		private void numeric_ValueChanged(object sender, EventArgs e)
		{
			SetModified();
		}

		private void cboGranularities_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetModified();
			m_GranularityChanged = true;
		}

		/// <summary>
		/// Raises the row height to match a taller bar, e.g. row 24 and bar set to 30 gives row 30.
		/// </summary>
		private void txtBarHeight_ValueChanged(object sender, EventArgs e)
		{
			if (txtRowHeight.Value < txtBarHeight.Value)
			{
				txtRowHeight.Value = txtBarHeight.Value;
			}

			SetModified();
		}

		/// <summary>
		/// Lowers the bar height to match a shorter row, e.g. bar 20 and row set to 16 gives bar
		/// 16.
		/// </summary>
		private void txtRowHeight_ValueChanged(object sender, EventArgs e)
		{
			if (txtBarHeight.Value > txtRowHeight.Value)
			{
				txtBarHeight.Value = txtRowHeight.Value;
			}

			SetModified();
		}

		public override void InitData(GanttControl ganttControl, FoundationItemText item)
		{
			base.InitData(ganttControl, item);

			// A direct cast, so an item of another type throws here, whereas SaveValues returns
			// false for it.
			var ganttSettings = (GanttSettings)m_Item;

			// Captures the starting granularity only once, so reloading the data does not hide a
			// change made since.
			if (m_GranularityOriginalSet == false)
			{
				m_GranularityOriginal = m_GanttControl.Model.Granularity;
				m_GranularityOriginalSet = true;
				m_GranularityChanged = false;
			}

			cboBarTooltips.SelectedValue = ganttSettings.BarTooltips;
			cboItemTextDisplay.SelectedValue = ganttSettings.ItemTextDisplay;
			cboMouseWheelMode.SelectedValue = ganttSettings.MouseWheelMode;
			cboMaxZoomLevel.SelectedValue = ganttSettings.MaxZoomLevel;
			cboResourceViewFilter.SelectedValue = ganttSettings.ResourceViewFilter;
			chkPathDimming.Checked = ganttSettings.PathDimming;

			// The filter is hidden for resource plans but its combo value is still written by
			// SaveValues.
			if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
			{
				lblResourceViewFilter.Visible = false;
				cboResourceViewFilter.Visible = false;
			}

			chkShowWeeks.Checked = ganttSettings.ShowWeekHeader;

			// Setting a NumericUpDown outside Minimum..Maximum throws, so stored heights are
			// clamped first, e.g. a bar height of 200 becomes 128 and 2 becomes 4. Bar is set
			// before row: a stored pair of bar 40 and row 30 first raises the row to 40, then
			// setting the row to 30 pulls the bar down to 30. If either assignment still fails,
			// the boxes keep whatever values they already held.
			try
			{
				txtBarHeight.Value = Math.Min(txtBarHeight.Maximum, Math.Max(txtBarHeight.Minimum, ganttSettings.UnscaledBarHeight));
				txtRowHeight.Value = Math.Min(txtRowHeight.Maximum, Math.Max(txtRowHeight.Minimum, ganttSettings.UnscaledRowHeight));
			}
			catch (Exception)
			{
				// ignored
			}

			// Each of the five check boxes mirrors one bit of IconFlags.
			chkPriorityIcons.Checked = ganttSettings.IconFlags.HasFlag(IconDisplayFlags.Priority);
			chkStatusIcons.Checked = ganttSettings.IconFlags.HasFlag(IconDisplayFlags.Status);
			chkOverdueIcon.Checked = ganttSettings.IconFlags.HasFlag(IconDisplayFlags.OverDue);
			chkAlignmentIcon.Checked = ganttSettings.IconFlags.HasFlag(IconDisplayFlags.ASAP);
			chkHappinessIcon.Checked = ganttSettings.IconFlags.HasFlag(IconDisplayFlags.Happiness);

			chkEnableLogging.Checked = ganttSettings.LoggingEnabled;
			// Without detailed options, level and target are forced to Information and File and
			// hidden; SaveValues still writes these forced values to the item.
			if (Logging.ShowDetailedLoggingOptions)
			{
				cboLogLevel.SelectEnumValue(ganttSettings.LogLevel);
				cboLogTarget.SelectEnumValue(ganttSettings.LogTarget);
			}
			else
			{
				cboLogLevel.SelectEnumValue(LogLevels.Information);
				cboLogTarget.SelectEnumValue(LogTargets.File);
				cboLogLevel.Visible = false;
				cboLogTarget.Visible = false;
				lblLogLevel.Visible = false;
				lblLogTarget.Visible = false;
			}
		}

		public override void ResetModified()
		{
			base.ResetModified();
		}

		/// <summary>
		/// Level and target controls are usable only while logging is ticked.
		/// </summary>
		public override void EnableControls()
		{
			var enable = chkEnableLogging.Checked;
			lblLogLevel.Enabled = enable;
			cboLogLevel.Enabled = enable;
			lblLogTarget.Enabled = enable;
			cboLogTarget.Enabled = enable;
			
			base.EnableControls();
		}

		/// <summary>
		/// Returns false without writing anything if the base rejects the save or the item is not a
		/// GanttSettings.
		/// </summary>
		public override bool SaveValues(bool FinalSave)
		{
			if (!base.SaveValues(FinalSave))
			{
				return false;
			}

			if (!(m_Item is GanttSettings ganttSettings))
			{
				return false;
			}

			ganttSettings.LoggingEnabled = chkEnableLogging.Checked;
			ganttSettings.LogLevel = cboLogLevel.SelectedEnumValue<LogLevels>();
			ganttSettings.LogTarget = cboLogTarget.SelectedEnumValue<LogTargets>();

			ganttSettings.BarTooltips = (GanttControl.TooltipDisplayOptions)cboBarTooltips.SelectedValue;
			ganttSettings.ItemTextDisplay = (GanttControl.ItemTextDisplayModes)cboItemTextDisplay.SelectedValue;
			ganttSettings.MouseWheelMode = (GanttControl.MouseWheelModes)cboMouseWheelMode.SelectedValue;
			ganttSettings.MaxZoomLevel = (GanttControl.ZoomLevels)cboMaxZoomLevel.SelectedValue;
			ganttSettings.ResourceViewFilter = (GanttControl.ResourceViewFilters)cboResourceViewFilter.SelectedValue;
			ganttSettings.PathDimming = chkPathDimming.Checked;
			ganttSettings.ShowWeekHeader = chkShowWeeks.Checked;
			// Both height boxes step by 2 from an even minimum, so the cast to int does not
			// truncate for values set through the box.
			ganttSettings.UnscaledBarHeight = (int)txtBarHeight.Value;
			ganttSettings.UnscaledRowHeight = (int)txtRowHeight.Value;
			// Called after both unscaled heights are assigned, so it works from the new pair.
			ganttSettings.ApplyScaling();

			// Built up from None, so unticked boxes clear their bits and any IconFlags bits
			// outside these five are dropped.
			var flags = IconDisplayFlags.None;
			if (chkPriorityIcons.Checked)
			{
				flags |= IconDisplayFlags.Priority;
			}

			if (chkStatusIcons.Checked)
			{
				flags |= IconDisplayFlags.Status;
			}

			if (chkOverdueIcon.Checked)
			{
				flags |= IconDisplayFlags.OverDue;
			}

			if (chkAlignmentIcon.Checked)
			{
				flags |= IconDisplayFlags.ASAP;
			}

			if (chkHappinessIcon.Checked)
			{
				flags |= IconDisplayFlags.Happiness;
			}

			ganttSettings.IconFlags = flags;
			return true;
		}
	}
}
