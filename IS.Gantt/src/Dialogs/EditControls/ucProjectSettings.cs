/*
 * Edits a project's settings item and shows read-only statistics about the project next to the
 * editors. The constructor fills the combo boxes and wires the combo boxes and the check box to
 * SetModified. The manager text box is tracked instead through its own Modified flag, which the
 * Modified override reads. InitData copies the item into the editors, fills the quick counts and a
 * pie chart of task statuses, and starts a background task for the slower totals; its results are
 * posted back to the UI thread. SaveValues writes the editors back into the item. Dispose cancels
 * that background work if it has not yet started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Extensions;
using Helpers = IS.Gantt.Helpers;

namespace IS.Gantt.Dialogs.EditControls
{
	public class ucProjectSettings : ucEditControlBase
	{
		private System.ComponentModel.IContainer components;
		public Label lblGranularity;
		public ComboBox cboGranularities;
		public ComboBox cboTaskType;
		public Label lblTaskType;
		public ComboBox cboDefaultDurationType;
		public Label lblDefaultDurationType;
		private TableLayoutPanel tlpSettings;
		private ImageList imlProjectStates;
		/// <summary>
		/// Set by any granularity selection change after InitData has cleared it; read through
		/// GranularityChanged.
		/// </summary>
		private bool m_GranularityChanged;
		private TableLayoutPanel tlpMain;
		private GroupBox grpSettimgs;
		private GroupBox grpInfo;
		private Label lblStatus;
		private Label lblManager;
		private TableLayoutPanel tlpInfo;
		private Label lblStartDateCaption;
		private Label lblDurationCaption;
		private Label lblTasksCountCaption;
		private Label lblResourcesCountCaption;
		private Label lblTotalCostCaption;
		private Label lblTasksCompletedCaption;
		private Label lblEndDateCaption;
		private Label lblPercentCompletedCaption;
		private Label lblWbsNumberingMode;
		private Label lblColorPalette;
		public IS.Gantt.Dialogs.Controls.GanttImageComboBox cboProjectStatus;
		public Label lblStartDate;
		public Label lblEndDate;
		public Label lblDuration;
		public Label lblTasksCount;
		public Label lblResourcesCount;
		public Label lblTotalCost;
		public Label lblTasksCompleted;
		public Label lblPercentCompleted;
		public ComboBox cboWbsNumberingMode;
		public CheckBox chkRandomBarColors;
		public ComboBox cboColorPalette;
		public TextBox txtManager;
		private bool m_PieAnimationEnabled;
		/// <summary>
		/// Number of model tasks, captured in InitData; while it is zero the pie animation cannot
		/// be switched on.
		/// </summary>
		private int m_TaskCount;
		private Label lblCompletedCostCaption;
		private Label lblCompletedCost;
		private Label lblPlannedCostCaption;
		private Label lblPlannedCost;
		private Label lblGroupCountCaption;
		private Label lblGroupCount;
		private System.Drawing.PieChart.PieChartControl pieChartControl1;
		private System.Windows.Forms.Timer timer_AnimatePie;
		/// <summary>
		/// Pie start angle in degrees; the timer moves it by m_PieRotateRotation on each tick.
		/// </summary>
		private float m_PieAngle = -35;
		private float m_PieRotateRotation = -0.12f;
		private Label lblTotalWorkingHoursCaption;
		private Label lblTotalWorkingHours;
		/// <summary>
		/// Captured only on the first InitData call, guarded by m_GranularityOriginalSet.
		/// </summary>
		protected Granularities m_GranularityOriginal;
		protected bool m_GranularityOriginalSet;
		private bool m_OriginalRandomBarColors;
		/// <summary>
		/// Created in each InitData call and cancelled in Dispose.
		/// </summary>
		protected CancellationTokenSource m_TokenSource;

		public bool GranularityChanged
		{
			get
			{
				return m_GranularityChanged;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool PieAnimationEnabled
		{
			get
			{
				// With no tasks the pie is hidden, so the property reports false whatever was set.
				if (m_TaskCount == 0) return false;
				return m_PieAnimationEnabled;
			}
			set
			{
				// Ignored until InitData has counted at least one task. The 500 ms first interval
				// delays the first tick; the tick handler then drops it to 60 ms.
				if (m_TaskCount > 0)
				{
					m_PieAnimationEnabled = value;
					timer_AnimatePie.Interval = 500;
					timer_AnimatePie.Enabled = value;
				}
			}
		}

		public override bool Modified
		{
			get
			{
				if (base.Modified) return true;
				return txtManager.Modified;
			}
		}

		public ucProjectSettings()
		{
			InitializeComponent();
			ComboBoxHelpers.FillFromEnumEx(this.cboGranularities, typeof(Granularities));
			ComboBoxHelpers.FillFromEnumEx(this.cboTaskType, typeof(TaskItem.TaskTypes));
			ComboBoxHelpers.FillFromEnumEx(this.cboDefaultDurationType, typeof(TaskItem.DurationTypes));
			this.imlProjectStates = BuiltInResourceProviderExtensions.CreateProjectStatesImageList(BuiltIn.Icons);
			ComboBoxHelpers.FillFromEnumEx(this.cboProjectStatus, typeof(ProjectStates), imlProjectStates);
			ComboBoxHelpers.FillFromEnumEx(this.cboWbsNumberingMode, typeof(WbsNumberingModes));
			cboColorPalette.BeginUpdate();
			// Palette names are listed in the order of ColorPalettes.Palettes, and the first one
			// is preselected.
			ColorPalettes.Palettes.ForEach(p => cboColorPalette.Items.Add(p.Name));
			cboColorPalette.SelectedIndex = 0;
			cboColorPalette.EndUpdate();

			this.m_PieAngle = -35;
			pieChartControl1.ShadowStyle = System.Drawing.PieChart.ShadowStyle.GradualShadow;
			pieChartControl1.FitChart = true;
			pieChartControl1.InitialAngle = m_PieAngle;
			pieChartControl1.SliceRelativeHeight = .15f;
			pieChartControl1.EdgeColorType = System.Drawing.PieChart.EdgeColorType.DarkerThanSurface;
			pieChartControl1.EdgeLineWidth = 1f;
			pieChartControl1.LeftMargin = 10;
			pieChartControl1.RightMargin = 10;
			pieChartControl1.TopMargin = 0;
			pieChartControl1.BottomMargin = 10;

			pieChartControl1.ForeColor = Color.FromArgb(255, 0x11, 0x11, 0x22);
			IColorList colors = new DefaultColorList(60);
			// Takes one colour per TaskStates value from a 60-colour list.
			pieChartControl1.Colors = colors.Colors.Take(Enum.GetValues(typeof(TaskItem.TaskStates)).Length).ToArray();
			this.pieChartControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pieChartControl1_MouseMove);
			this.pieChartControl1.MouseLeave += new System.EventHandler(this.pieChartControl1_MouseLeave);

			timer_AnimatePie.Interval = 60;
			timer_AnimatePie.Tick += new System.EventHandler(this.timer_AnimatePie_Tick);           

			// Handlers are attached only after the combo boxes are filled, so the constructor's
			// own selections raise no SetModified.
			cboGranularities.SelectedIndexChanged += new EventHandler(cboGranularities_SelectedIndexChanged);
			cboTaskType.SelectedIndexChanged += new System.EventHandler(this.CBO_SelectedIndexChanged);
			cboDefaultDurationType.SelectedIndexChanged += new System.EventHandler(this.CBO_SelectedIndexChanged);
			cboProjectStatus.SelectedIndexChanged += new System.EventHandler(this.CBO_SelectedIndexChanged);
			cboWbsNumberingMode.SelectedIndexChanged += new System.EventHandler(this.CBO_SelectedIndexChanged);
			cboColorPalette.SelectedIndexChanged += new System.EventHandler(this.CBO_SelectedIndexChanged);
			chkRandomBarColors.CheckedChanged += new System.EventHandler(this.chkRandomBarColors_CheckedChanged);
		}

		private void chkRandomBarColors_CheckedChanged(object sender, System.EventArgs e)
		{
			SetModified();
		}

		private void pieChartControl1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Hovering over the pie pauses the rotation; leaving resumes it only if animation is
			// enabled.
			timer_AnimatePie.Enabled = false;
		}

		private void pieChartControl1_MouseLeave(object sender, System.EventArgs e)
		{
			timer_AnimatePie.Enabled = m_PieAnimationEnabled;
		}

		private void timer_AnimatePie_Tick(object sender, EventArgs e)
		{
			if (m_TaskCount == 0) return;
			// The angle swings back and forth. Starting at -35 and moving 0.12 per tick, it passes
			// -360 after about 2709 ticks (roughly 163 s at 60 ms), then climbs until it exceeds
			// 360.
			if (m_PieAngle < -360)
			{
				m_PieRotateRotation = 0.12f;
			}
			else if (m_PieAngle > 360)
			{
				m_PieRotateRotation = -0.12f;
			}
			m_PieAngle += m_PieRotateRotation;
			pieChartControl1.InitialAngle = m_PieAngle;
			// Restores the normal rate after the delayed first tick that the PieAnimationEnabled
			// setter scheduled.
			if (timer_AnimatePie.Interval == 500)
			{
				timer_AnimatePie.Interval = 60;
			}
		}

		private void cboManager_TextChanged(object sender, EventArgs e)
		{
			SetModified();
		}

		private void chkShowIcons_CheckedChanged(object sender, EventArgs e)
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
			this.SetModified();
			// Lets the caller tell that the granularity selection changed, separately from the
			// general Modified flag.
			m_GranularityChanged = true;
		}

		public override void InitData(GanttControl ganttControl, FoundationItemText item)
		{
			base.InitData(ganttControl, item);

			ProjectSettings s = (ProjectSettings)m_Item;
			// Later InitData calls leave the granularity combo box and the flag alone, so the
			// original value and the user's choice survive a reload.
			if (!m_GranularityOriginalSet)
			{
				m_GranularityOriginal = s.Granularity;
				m_GranularityOriginalSet = true;
				cboGranularities.SelectedValue = s.Granularity;
				m_GranularityChanged = false;
			}
			cboTaskType.SelectedValue = s.DefaultTaskType;
			cboDefaultDurationType.SelectedValue = s.DefaultDurationType;
			// The status index is the enum's integer value. SaveValues reverses this through the
			// item's ImageIndex.
			cboProjectStatus.SelectedIndex = Convert.ToInt32(s.ProjectState);
			txtManager.Text = s.Manager;
			txtManager.Modified = false;
			this.m_OriginalRandomBarColors = s.RandomBarColors;
			this.chkRandomBarColors.Checked = s.RandomBarColors;

			int i = 0;
			// Selects the palette whose name matches the model's colour cycler; if none matches,
			// the earlier selection stays.
			foreach (object item1 in this.cboColorPalette.Items)
			{
				if (item1.ToString() == ganttControl.Model.ColorCycler.ColorPalette)
				{
					this.cboColorPalette.SelectedIndex = i;
					break;
				}
				i++;
			}

			this.cboWbsNumberingMode.SelectedValue = s.WbsNumberingMode;			

			// Dates are shown only when both bounds are defined. If both fall exactly at midnight,
			// the short date format "d" is used; otherwise "g" adds the time.
			if (m_GanttControl.Controller.MetricsController.MinDate.IsDefined() && m_GanttControl.Controller.MetricsController.MaxDate.IsDefined())
			{
				string sf = "g";
				if (m_GanttControl.Controller.MetricsController.MinDate.TimeOfDay == TimeSpan.Zero && m_GanttControl.Controller.MetricsController.MaxDate.TimeOfDay == TimeSpan.Zero)
				{
					sf = "d";
				}

				lblStartDate.Text = m_GanttControl.Controller.MetricsController.MinDate.ToString(sf);
				lblEndDate.Text = m_GanttControl.Controller.MetricsController.MaxDate.ToString(sf);
				TimeSpan duration = m_GanttControl.Controller.MetricsController.MaxDate - m_GanttControl.Controller.MetricsController.MinDate;
				lblDuration.Text = Helpers.TimeSpan2String(duration, TaskItem.DurationTypes.FullWorkingDays);
			}
			m_TaskCount = m_GanttControl.Model.Tasks.Count;
			lblTasksCount.Text = m_TaskCount.ToString("n0");
			lblResourcesCount.Text = m_GanttControl.Model.Resources.Count.ToString("n0");
			lblGroupCount.Text = m_GanttControl.Model.Groups.Count.ToString("n0");
			// With no tasks the pie is hidden and the first layout row is shrunk to 16 pixels.
			if (m_TaskCount == 0)
			{
				pieChartControl1.Visible = false;
				this.tlpInfo.RowStyles[0].Height = 16;
				lblPercentCompleted.Text = "-";
			}
			else
			{
				List<KeyValuePair<TaskItem.TaskStates, decimal>> lstValues = new List<KeyValuePair<TaskItem.TaskStates, decimal>>();
				// One slice per status that occurs. For example, 10 tasks with 4 Done and 6 in
				// another state give the texts "… 40%" and "… 60%" and displacements 0.4 and 0.6.
				// Names are looked up by the enum's integer value.
				m_GanttControl.Tasks.GroupBy(t => t.Status).ForEach(r => lstValues.Add(new KeyValuePair<TaskItem.TaskStates, decimal>(r.Key, r.Count())));
				decimal[] values = lstValues.Select(kv => kv.Value).ToArray();
				string[] statusNames = ComboBoxHelpers.EnumToStringArray(typeof(TaskItem.TaskStates));
				pieChartControl1.Values = values;
				pieChartControl1.Texts = lstValues.Select(kv => string.Format("{0} {1}%", statusNames[(int)kv.Key], (kv.Value / Convert.ToDecimal(m_TaskCount) * 100).ToString("n0"))).ToArray();
				float[] d = new float[lstValues.Count];
				for (int idx = 0; idx < d.Length; idx++)
				{
					d[idx] = (float)values[idx] / m_TaskCount;
				}
				pieChartControl1.SliceRelativeDisplacements = d;
			}

			// These locals are written by the worker and read by the continuation only after the
			// worker has run to completion.
			int completedTasks = 0;
			double totalDays = 0;
			double completedDays = 0;
			decimal totalCost = 0;
			decimal plannedCost = 0;
			decimal currentCost = 0;
			bool hasPlannedCost = false;
			decimal totalWorkingHours = 0;
			m_TokenSource = new CancellationTokenSource();

			// The model is passed as the task state. The token stops the work only if it is
			// cancelled before the task starts.
			Task.Factory.StartNew(m =>
			{
				var mdl = m as IS.Gantt.Controller.ModelClass;
				completedTasks = mdl.Tasks.Where(t => t.Status == TaskItem.TaskStates.Done).Count();
				totalDays = mdl.Tasks.Sum(t => t.TotalCalendarDaysRespectingCancelledTasks());
				// completedDays stays 0 when there are no days, and the percentage label is then
				// left unchanged.
				if (totalDays > 0)
				{
					completedDays = mdl.Tasks.Sum(t => t.CompletedTotalCalendarDays());
				}
				totalCost = mdl.TotalCost();
				hasPlannedCost = mdl.ProjectBaselines != null && mdl.ProjectBaselines.ProjectStartBaseLine != null;
				if (hasPlannedCost)
				{
					plannedCost = mdl.PlannedCost();
				}
				currentCost = mdl.CompletedCost();
				totalWorkingHours = mdl.TotalWorkingHours();
			}, m_GanttControl.Model, this.m_TokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default).ContinueWith(a =>
				{
					// The continuation runs off the UI thread. SafeInvoke marshals the label
					// updates, and IsDisposed is checked again because the control may close in
					// between.
					if (a.Status == TaskStatus.RanToCompletion && !this.IsDisposed)
					{
						this.SafeInvoke(dlg =>
						{
							if (dlg.IsDisposed) return;
							try
							{
								dlg.tlpInfo.SuspendLayout();
								// Counts Done tasks again on the UI thread rather than using
								// completedTasks.
								dlg.lblTasksCompleted.Text = m_GanttControl.Model.Tasks.Where(t => t.Status == TaskItem.TaskStates.Done).Count().ToString("n0");
								if (totalDays > 0)
								{
									// Example: 15 completed days out of 60 gives "25.00%".
									dlg.lblPercentCompleted.Text = (100 * completedDays / totalDays).ToString("n2") + "%";
								}
								dlg.lblTotalCost.Text = totalCost.ToString("n2");
								if (hasPlannedCost)
								{
									dlg.lblPlannedCost.Text = plannedCost.ToString("n2");
								}
								else
								{
									dlg.lblPlannedCost.Text = "-";    
								}
								dlg.lblCompletedCost.Text = currentCost.ToString("n2");
								dlg.lblTotalWorkingHours.Text = totalWorkingHours.ToString("n0");
							}
							catch (Exception)
							{
							}
							finally
							{
								// Any exception from the label updates is swallowed, and layout is
								// resumed in either case.
								dlg.tlpInfo.ResumeLayout(true);
							}
						});
					}
			});

		}

		public override void ResetModified()
		{
			base.ResetModified();
			// The manager box keeps its own Modified flag, which must be cleared together with the
			// base state.
			txtManager.Modified = false;
		}

		public override void EnableControls()
		{
			base.EnableControls();
		}

		public override bool SaveValues(bool FinalSave)
		{
			base.SaveValues(FinalSave);
			ProjectSettings s = (ProjectSettings)m_Item;
			if (FinalSave)
			{
				// Granularity is written only on a final save; intermediate saves leave the item's
				// value as it was.
				s.Granularity = (Granularities)cboGranularities.SelectedValue;
			}
			s.DefaultTaskType = (TaskItem.TaskTypes)cboTaskType.SelectedValue;
			s.DefaultDurationType = (TaskItem.DurationTypes)cboDefaultDurationType.SelectedValue;
			// The status is stored as the selected item's image index, which matches the enum
			// order used by InitData.
			s.ProjectState = (ProjectStates)(((IS.Gantt.Dialogs.Controls.ImageComboBoxItem)cboProjectStatus.SelectedItem).ImageIndex);
			s.Manager = txtManager.Text.Trim();
			s.ColorPalette = cboColorPalette.Text;
			s.WbsNumberingMode = (WbsNumberingModes)cboWbsNumberingMode.SelectedValue;
			s.RandomBarColors = chkRandomBarColors.Checked;
			// Bar colours are touched only when the check box differs from the value loaded in
			// InitData. Switching on resets the colour cycler and gives each template-styled task
			// the next colour; switching off clears those tasks to Color.Empty.
			if (this.m_OriginalRandomBarColors != chkRandomBarColors.Checked)
			{
				if (s.RandomBarColors)
				{
					var cc = m_GanttControl.Model.ColorCycler;
					cc.Reset();
					m_GanttControl.Model.Tasks.Where(t => t.FormatStyle.IsTemplate).ForEach(t => t.SetBackColor(cc.PopColor()));
				}
				else
				{
					m_GanttControl.Model.Tasks.Where(t => t.FormatStyle.IsTemplate).ForEach(t => t.SetBackColor(Color.Empty));
				}
			}
			// Always reports success; the values here are not validated.
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Cancels the statistics task if it has not already been cancelled. The image list
				// was created in the constructor, outside components, so it is disposed
				// separately.
				if (m_TokenSource != null && !m_TokenSource.IsCancellationRequested)
				{
					this.m_TokenSource.Cancel();
				}
				if (components != null) components.Dispose();
				if (imlProjectStates != null) imlProjectStates.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code from Designer

		/// <summary>
		/// Builds the layout. Sizes, positions and texts come from the form's resources; settings
		/// controls sit in tlpSettings, and statistics labels and the pie sit in tlpInfo.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProjectSettings));
			this.lblGranularity = new System.Windows.Forms.Label();
			this.cboGranularities = new System.Windows.Forms.ComboBox();
			this.cboTaskType = new System.Windows.Forms.ComboBox();
			this.lblTaskType = new System.Windows.Forms.Label();
			this.cboDefaultDurationType = new System.Windows.Forms.ComboBox();
			this.lblDefaultDurationType = new System.Windows.Forms.Label();
			this.tlpSettings = new System.Windows.Forms.TableLayoutPanel();
			this.lblWbsNumberingMode = new System.Windows.Forms.Label();
			this.cboWbsNumberingMode = new System.Windows.Forms.ComboBox();
			this.chkRandomBarColors = new System.Windows.Forms.CheckBox();
			this.lblColorPalette = new System.Windows.Forms.Label();
			this.cboColorPalette = new System.Windows.Forms.ComboBox();
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.grpInfo = new System.Windows.Forms.GroupBox();
			this.tlpInfo = new System.Windows.Forms.TableLayoutPanel();
			this.lblStartDateCaption = new System.Windows.Forms.Label();
			this.lblDurationCaption = new System.Windows.Forms.Label();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.lblEndDateCaption = new System.Windows.Forms.Label();
			this.lblDuration = new System.Windows.Forms.Label();
			this.lblTasksCountCaption = new System.Windows.Forms.Label();
			this.lblTasksCount = new System.Windows.Forms.Label();
			this.lblResourcesCountCaption = new System.Windows.Forms.Label();
			this.lblResourcesCount = new System.Windows.Forms.Label();
			this.lblTotalCostCaption = new System.Windows.Forms.Label();
			this.lblTotalCost = new System.Windows.Forms.Label();
			this.lblPlannedCostCaption = new System.Windows.Forms.Label();
			this.lblPlannedCost = new System.Windows.Forms.Label();
			this.lblCompletedCostCaption = new System.Windows.Forms.Label();
			this.lblCompletedCost = new System.Windows.Forms.Label();
			this.lblTasksCompletedCaption = new System.Windows.Forms.Label();
			this.lblTasksCompleted = new System.Windows.Forms.Label();
			this.lblGroupCountCaption = new System.Windows.Forms.Label();
			this.lblGroupCount = new System.Windows.Forms.Label();
			this.pieChartControl1 = new System.Drawing.PieChart.PieChartControl();
			this.lblPercentCompletedCaption = new System.Windows.Forms.Label();
			this.lblPercentCompleted = new System.Windows.Forms.Label();
			this.lblTotalWorkingHoursCaption = new System.Windows.Forms.Label();
			this.lblTotalWorkingHours = new System.Windows.Forms.Label();
			this.grpSettimgs = new System.Windows.Forms.GroupBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblManager = new System.Windows.Forms.Label();
			this.cboProjectStatus = new IS.Gantt.Dialogs.Controls.GanttImageComboBox();
			this.txtManager = new System.Windows.Forms.TextBox();
			this.timer_AnimatePie = new System.Windows.Forms.Timer(this.components);
			this.tlpSettings.SuspendLayout();
			this.tlpMain.SuspendLayout();
			this.grpInfo.SuspendLayout();
			this.tlpInfo.SuspendLayout();
			this.grpSettimgs.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblGranularity
			// 
			resources.ApplyResources(this.lblGranularity, "lblGranularity");
			this.lblGranularity.Name = "lblGranularity";
			// 
			// cboGranularities
			// 
			resources.ApplyResources(this.cboGranularities, "cboGranularities");
			this.cboGranularities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGranularities.FormattingEnabled = true;
			this.cboGranularities.Name = "cboGranularities";
			// 
			// cboTaskType
			// 
			resources.ApplyResources(this.cboTaskType, "cboTaskType");
			this.cboTaskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTaskType.FormattingEnabled = true;
			this.cboTaskType.Name = "cboTaskType";
			// 
			// lblTaskType
			// 
			resources.ApplyResources(this.lblTaskType, "lblTaskType");
			this.lblTaskType.Name = "lblTaskType";
			// 
			// cboDefaultDurationType
			// 
			resources.ApplyResources(this.cboDefaultDurationType, "cboDefaultDurationType");
			this.cboDefaultDurationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDefaultDurationType.FormattingEnabled = true;
			this.cboDefaultDurationType.Name = "cboDefaultDurationType";
			// 
			// lblDefaultDurationType
			// 
			resources.ApplyResources(this.lblDefaultDurationType, "lblDefaultDurationType");
			this.lblDefaultDurationType.Name = "lblDefaultDurationType";
			// 
			// tlpSettings
			// 
			resources.ApplyResources(this.tlpSettings, "tlpSettings");
			this.tlpSettings.Controls.Add(this.lblGranularity, 0, 0);
			this.tlpSettings.Controls.Add(this.cboGranularities, 0, 1);
			this.tlpSettings.Controls.Add(this.lblTaskType, 0, 2);
			this.tlpSettings.Controls.Add(this.cboDefaultDurationType, 0, 5);
			this.tlpSettings.Controls.Add(this.cboTaskType, 0, 3);
			this.tlpSettings.Controls.Add(this.lblDefaultDurationType, 0, 4);
			this.tlpSettings.Controls.Add(this.lblWbsNumberingMode, 0, 6);
			this.tlpSettings.Controls.Add(this.cboWbsNumberingMode, 0, 7);
			this.tlpSettings.Controls.Add(this.chkRandomBarColors, 0, 8);
			this.tlpSettings.Controls.Add(this.lblColorPalette, 0, 9);
			this.tlpSettings.Controls.Add(this.cboColorPalette, 0, 10);
			this.tlpSettings.Name = "tlpSettings";
			// 
			// lblWbsNumberingMode
			// 
			resources.ApplyResources(this.lblWbsNumberingMode, "lblWbsNumberingMode");
			this.lblWbsNumberingMode.Name = "lblWbsNumberingMode";
			// 
			// cboWbsNumberingMode
			// 
			resources.ApplyResources(this.cboWbsNumberingMode, "cboWbsNumberingMode");
			this.cboWbsNumberingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWbsNumberingMode.FormattingEnabled = true;
			this.cboWbsNumberingMode.Name = "cboWbsNumberingMode";
			// 
			// chkRandomBarColors
			// 
			resources.ApplyResources(this.chkRandomBarColors, "chkRandomBarColors");
			this.chkRandomBarColors.Name = "chkRandomBarColors";
			this.chkRandomBarColors.UseVisualStyleBackColor = true;
			// 
			// lblColorPalette
			// 
			resources.ApplyResources(this.lblColorPalette, "lblColorPalette");
			this.lblColorPalette.Name = "lblColorPalette";
			// 
			// cboColorPalette
			// 
			resources.ApplyResources(this.cboColorPalette, "cboColorPalette");
			this.cboColorPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColorPalette.FormattingEnabled = true;
			this.cboColorPalette.Name = "cboColorPalette";
			// 
			// tlpMain
			// 
			resources.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.Controls.Add(this.grpInfo, 2, 2);
			this.tlpMain.Controls.Add(this.grpSettimgs, 0, 2);
			this.tlpMain.Controls.Add(this.lblStatus, 0, 0);
			this.tlpMain.Controls.Add(this.lblManager, 2, 0);
			this.tlpMain.Controls.Add(this.cboProjectStatus, 0, 1);
			this.tlpMain.Controls.Add(this.txtManager, 2, 1);
			this.tlpMain.Name = "tlpMain";
			// 
			// grpInfo
			// 
			this.grpInfo.Controls.Add(this.tlpInfo);
			resources.ApplyResources(this.grpInfo, "grpInfo");
			this.grpInfo.Name = "grpInfo";
			this.grpInfo.TabStop = false;
			// 
			// tlpInfo
			// 
			resources.ApplyResources(this.tlpInfo, "tlpInfo");
			this.tlpInfo.Controls.Add(this.lblStartDateCaption, 0, 1);
			this.tlpInfo.Controls.Add(this.lblDurationCaption, 0, 3);
			this.tlpInfo.Controls.Add(this.lblStartDate, 1, 1);
			this.tlpInfo.Controls.Add(this.lblEndDate, 1, 2);
			this.tlpInfo.Controls.Add(this.lblEndDateCaption, 0, 2);
			this.tlpInfo.Controls.Add(this.lblDuration, 1, 3);
			this.tlpInfo.Controls.Add(this.lblTasksCountCaption, 3, 1);
			this.tlpInfo.Controls.Add(this.lblTasksCount, 4, 1);
			this.tlpInfo.Controls.Add(this.lblResourcesCountCaption, 3, 2);
			this.tlpInfo.Controls.Add(this.lblResourcesCount, 4, 2);
			this.tlpInfo.Controls.Add(this.lblTotalCostCaption, 0, 5);
			this.tlpInfo.Controls.Add(this.lblTotalCost, 1, 5);
			this.tlpInfo.Controls.Add(this.lblPlannedCostCaption, 0, 6);
			this.tlpInfo.Controls.Add(this.lblPlannedCost, 1, 6);
			this.tlpInfo.Controls.Add(this.lblCompletedCostCaption, 0, 7);
			this.tlpInfo.Controls.Add(this.lblCompletedCost, 1, 7);
			this.tlpInfo.Controls.Add(this.lblGroupCountCaption, 3, 3);
			this.tlpInfo.Controls.Add(this.lblGroupCount, 4, 3);
			this.tlpInfo.Controls.Add(this.pieChartControl1, 0, 0);
			this.tlpInfo.Controls.Add(this.lblPercentCompletedCaption, 3, 7);
			this.tlpInfo.Controls.Add(this.lblPercentCompleted, 4, 7);
			this.tlpInfo.Controls.Add(this.lblTasksCompletedCaption, 3, 6);
			this.tlpInfo.Controls.Add(this.lblTasksCompleted, 4, 6);
			this.tlpInfo.Controls.Add(this.lblTotalWorkingHoursCaption, 3, 5);
			this.tlpInfo.Controls.Add(this.lblTotalWorkingHours, 4, 5);
			this.tlpInfo.Name = "tlpInfo";
			// 
			// lblStartDateCaption
			// 
			resources.ApplyResources(this.lblStartDateCaption, "lblStartDateCaption");
			this.lblStartDateCaption.Name = "lblStartDateCaption";
			// 
			// lblDurationCaption
			// 
			resources.ApplyResources(this.lblDurationCaption, "lblDurationCaption");
			this.lblDurationCaption.Name = "lblDurationCaption";
			// 
			// lblStartDate
			// 
			resources.ApplyResources(this.lblStartDate, "lblStartDate");
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.UseMnemonic = false;
			// 
			// lblEndDate
			// 
			resources.ApplyResources(this.lblEndDate, "lblEndDate");
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.UseMnemonic = false;
			// 
			// lblEndDateCaption
			// 
			resources.ApplyResources(this.lblEndDateCaption, "lblEndDateCaption");
			this.lblEndDateCaption.Name = "lblEndDateCaption";
			// 
			// lblDuration
			// 
			resources.ApplyResources(this.lblDuration, "lblDuration");
			this.lblDuration.Name = "lblDuration";
			this.lblDuration.UseMnemonic = false;
			// 
			// lblTasksCountCaption
			// 
			resources.ApplyResources(this.lblTasksCountCaption, "lblTasksCountCaption");
			this.lblTasksCountCaption.Name = "lblTasksCountCaption";
			// 
			// lblTasksCount
			// 
			resources.ApplyResources(this.lblTasksCount, "lblTasksCount");
			this.lblTasksCount.Name = "lblTasksCount";
			this.lblTasksCount.UseMnemonic = false;
			// 
			// lblResourcesCountCaption
			// 
			resources.ApplyResources(this.lblResourcesCountCaption, "lblResourcesCountCaption");
			this.lblResourcesCountCaption.Name = "lblResourcesCountCaption";
			// 
			// lblResourcesCount
			// 
			resources.ApplyResources(this.lblResourcesCount, "lblResourcesCount");
			this.lblResourcesCount.Name = "lblResourcesCount";
			this.lblResourcesCount.UseMnemonic = false;
			// 
			// lblTotalCostCaption
			// 
			resources.ApplyResources(this.lblTotalCostCaption, "lblTotalCostCaption");
			this.lblTotalCostCaption.Name = "lblTotalCostCaption";
			// 
			// lblTotalCost
			// 
			resources.ApplyResources(this.lblTotalCost, "lblTotalCost");
			this.lblTotalCost.Name = "lblTotalCost";
			this.lblTotalCost.UseMnemonic = false;
			// 
			// lblPlannedCostCaption
			// 
			resources.ApplyResources(this.lblPlannedCostCaption, "lblPlannedCostCaption");
			this.lblPlannedCostCaption.Name = "lblPlannedCostCaption";
			// 
			// lblPlannedCost
			// 
			resources.ApplyResources(this.lblPlannedCost, "lblPlannedCost");
			this.lblPlannedCost.Name = "lblPlannedCost";
			// 
			// lblCompletedCostCaption
			// 
			resources.ApplyResources(this.lblCompletedCostCaption, "lblCompletedCostCaption");
			this.lblCompletedCostCaption.Name = "lblCompletedCostCaption";
			// 
			// lblCompletedCost
			// 
			resources.ApplyResources(this.lblCompletedCost, "lblCompletedCost");
			this.lblCompletedCost.Name = "lblCompletedCost";
			// 
			// lblTasksCompletedCaption
			// 
			resources.ApplyResources(this.lblTasksCompletedCaption, "lblTasksCompletedCaption");
			this.lblTasksCompletedCaption.Name = "lblTasksCompletedCaption";
			// 
			// lblTasksCompleted
			// 
			resources.ApplyResources(this.lblTasksCompleted, "lblTasksCompleted");
			this.lblTasksCompleted.Name = "lblTasksCompleted";
			this.lblTasksCompleted.UseMnemonic = false;
			// 
			// lblGroupCountCaption
			// 
			resources.ApplyResources(this.lblGroupCountCaption, "lblGroupCountCaption");
			this.lblGroupCountCaption.Name = "lblGroupCountCaption";
			// 
			// lblGroupCount
			// 
			resources.ApplyResources(this.lblGroupCount, "lblGroupCount");
			this.lblGroupCount.Name = "lblGroupCount";
			// 
			// pieChartControl1
			// 
			resources.ApplyResources(this.pieChartControl1, "pieChartControl1");
			this.tlpInfo.SetColumnSpan(this.pieChartControl1, 5);
			this.pieChartControl1.Name = "pieChartControl1";
			this.pieChartControl1.ToolTips = null;
			// 
			// lblPercentCompletedCaption
			// 
			resources.ApplyResources(this.lblPercentCompletedCaption, "lblPercentCompletedCaption");
			this.lblPercentCompletedCaption.Name = "lblPercentCompletedCaption";
			// 
			// lblPercentCompleted
			// 
			resources.ApplyResources(this.lblPercentCompleted, "lblPercentCompleted");
			this.lblPercentCompleted.Name = "lblPercentCompleted";
			this.lblPercentCompleted.UseMnemonic = false;
			// 
			// lblTotalWorkingHoursCaption
			// 
			resources.ApplyResources(this.lblTotalWorkingHoursCaption, "lblTotalWorkingHoursCaption");
			this.lblTotalWorkingHoursCaption.Name = "lblTotalWorkingHoursCaption";
			// 
			// lblTotalWorkingHours
			// 
			resources.ApplyResources(this.lblTotalWorkingHours, "lblTotalWorkingHours");
			this.lblTotalWorkingHours.Name = "lblTotalWorkingHours";
			// 
			// grpSettimgs
			// 
			this.grpSettimgs.Controls.Add(this.tlpSettings);
			resources.ApplyResources(this.grpSettimgs, "grpSettimgs");
			this.grpSettimgs.Name = "grpSettimgs";
			this.grpSettimgs.TabStop = false;
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.Name = "lblStatus";
			// 
			// lblManager
			// 
			resources.ApplyResources(this.lblManager, "lblManager");
			this.lblManager.Name = "lblManager";
			// 
			// cboProjectStatus
			// 
			resources.ApplyResources(this.cboProjectStatus, "cboProjectStatus");
			this.cboProjectStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboProjectStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProjectStatus.FormattingEnabled = true;
			this.cboProjectStatus.Name = "cboProjectStatus";
			// 
			// txtManager
			// 
			resources.ApplyResources(this.txtManager, "txtManager");
			this.txtManager.Name = "txtManager";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpMain);
			this.Name = "ucProjectSettings";
			this.tlpSettings.ResumeLayout(false);
			this.tlpSettings.PerformLayout();
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			this.grpInfo.ResumeLayout(false);
			this.tlpInfo.ResumeLayout(false);
			this.tlpInfo.PerformLayout();
			this.grpSettimgs.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
