/*
 * Lets the user edit a GanttSettings object on a tabbed form. GetValues fills the controls from
 * m_Item, and SaveValues writes them back, finalizes the settings against the model and control,
 * and notifies the controller. The first ApplyChanges clones the live settings so that
 * CancelChanges can restore them after edits were pushed. Reset builds a replacement object,
 * refills the controls from it and applies at once, using m_WasResetToDefault to make SaveValues
 * copy it into the live settings. Check boxes switch their style editors on and off through
 * EnableControls, and the bar height on the general tab caps the vertical deflate box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.Gantt.Dialogs.EditControls;
using IS.Foundation;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Members used here but not declared, such as m_Item, m_GanttControl, m_ApplyCalled, tabMain
    /// and SetModified, are inherited from EditFormBase.
    /// </summary>
    public class GanttSettingsDialog : EditFormBase
    {
        /// <summary>
        /// Snapshot of the live control's settings. It stays null until the first apply runs with a
        /// GanttSettings item, and CancelChanges restores it only when it is set.
        /// </summary>
        protected GanttSettings m_OldSettings = null;
        /// <summary>
        /// Set only by the reset handler and cleared by SaveValues right after it copies the
        /// replacement into the live settings, so it affects exactly one save.
        /// </summary>
        private bool m_WasResetToDefault = false;

        public GanttSettingsDialog()
            : base()
        {
            // InitializeComponent must run first, because every control that the lines below
            // configure or subscribe to is created there.
            this.InitializeComponent();
            DialogKey = "GanttSettingsDialog";
            SetHistoryUndoPoint = false;

            // The title row from the base form is hidden, because this dialog edits settings
            // rather than a named item.
            lblTitle.Visible = false;
            txtTitle.Visible = false;

            // The bar height box lives on the general-settings user control, but it limits the
            // deflate-Y box on this form.
            ucGanttSettings1.txtBarHeight.ValueChanged += new EventHandler(txtBarHeight_ValueChanged);

            // The 0..255 range makes the byte cast of the opacity in SaveValues fit.
            txtBarOpacity.Minimum = 0;
            txtBarOpacity.Maximum = 255;
            // The combo box is filled with BarStyles values, which lets GetValues assign an enum
            // to SelectedValue and SaveValues cast it back. The handler is attached only after the
            // fill, so filling the list does not mark the dialog modified.
            ComboBoxHelpers.FillFromEnumEx(cboBarStyle, typeof(GanttControl.BarStyles));
            cboBarStyle.SelectedIndexChanged += new EventHandler(cboBarStyle_SelectedIndexChanged);

            // The numeric boxes share one handler that only marks the dialog modified.
            txtPercentBarDeflateX.ValueChanged += new EventHandler(numeric_ValueChanged);
            txtPercentBarDeflateY.ValueChanged += new EventHandler(numeric_ValueChanged);
            
            txtBarOpacity.ValueChanged += new EventHandler(numeric_ValueChanged);
            txtRelationLineArrowWidth.ValueChanged += new EventHandler(numeric_ValueChanged);

            // The six check boxes share a handler that also runs EnableControls, so each matching
            // style editor follows its box.
            chkMinMaxLineVisible.CheckedChanged += new EventHandler(Check_CheckedChanged);
            chkTodayLineVisible.CheckedChanged += new EventHandler(Check_CheckedChanged);
            chkCriticalPathVisible.CheckedChanged += new EventHandler(Check_CheckedChanged);
            chkShowWeekends.CheckedChanged += new EventHandler(Check_CheckedChanged);
            chkShowNonWorkingTime.CheckedChanged += new EventHandler(Check_CheckedChanged);
            chkGridLines.CheckedChanged += new EventHandler(Check_CheckedChanged);

            // The reset button belongs to the general-settings user control, but its click is
            // handled here because the reset replaces the whole object that the dialog edits.
            ucGanttSettings1.cmdResetAllSettings.Click += new EventHandler(cmdResetDefaults_Click);
        }


        private void cmdResetDefaults_Click(object sender, EventArgs e)
        {
            // With no Gantt control attached nothing happens, since the replacement needs the
            // control's model and its current logging options.
            if (m_GanttControl != null)
            {
                // Reset builds fresh settings on the model, but the logging options carry over, so
                // a reset does not switch logging off or send it somewhere else.
                GanttSettings oldSettings = m_GanttControl.GanttSettings;
                // The new object is built against the control's model, so later finalizing and
                // copying resolve against the same model.
                GanttSettings newSettings = new GanttSettings(m_GanttControl.Model);
                // Copy default List Item Styles
                newSettings.FormatStyleTemplates = new GanttDiagramFormatStyleProvider();
                newSettings.FormatStyleTemplates.AddDefaultFormatStyles();
                // And preserver some settings
                newSettings.LoggingEnabled = oldSettings.LoggingEnabled;
                newSettings.LogLevel = oldSettings.LogLevel;
                newSettings.LogTarget = oldSettings.LogTarget;
                // Copy/set to the dialog
                newSettings.Modified = true;
                // Both the settings and their style templates are flagged as modified, so the
                // default templates count as a change as well.
                newSettings.FormatStyleTemplates.SetModified();
                // The dialog is repointed at the fresh object, and the controls are refilled from
                // it before the apply.
                m_Item = newSettings;
                // GetValues now reads from the replacement, which puts default values into every
                // control before the apply writes them back.
                GetValues();

                SetModified();
                // This flag makes SaveValues copy the replacement object into the live control's
                // settings. Without it, edits would land on a detached object that the chart never
                // reads. SaveValues clears it after one copy.
                m_WasResetToDefault = true;
                // ApplyChanges clones m_GanttControl.GanttSettings, not m_Item, so on a first
                // apply the snapshot still holds the settings from before the reset and a cancel
                // can undo it.
                ApplyChanges();
            }
        }



        public override void ApplyChanges()
        {
            // The settings are cloned only on the first apply, so they hold the state from before
            // the dialog changed anything. Later applies leave that snapshot alone, and a cancel
            // goes back past all of them.
            if (!m_ApplyCalled)
                if (m_Item != null)
                    if (m_Item is GanttSettings)
                        m_OldSettings = (GanttSettings)m_GanttControl.GanttSettings.Clone();
            // The snapshot is taken before base.ApplyChanges runs, so it cannot contain any of
            // this apply's edits.
            base.ApplyChanges();
        }

        public override void CancelChanges()
        {
            if (m_Item != null)
                if ((m_Item is GanttSettings)
                    && (m_OldSettings != null)
                    && m_ApplyCalled
                    )
                {
                    // Cancel restores the snapshot only if an apply already pushed edits into the
                    // live control. Without an apply the live settings were never touched, and
                    // base.CancelChanges is enough.
                    m_OldSettings.CopyTo(m_GanttControl.GanttSettings);
                    // The restored copy is finalized against the model and control before
                    // listeners are told, the same way SaveValues does it, so the notification
                    // sees resolved settings.
                    m_GanttControl.GanttSettings.FinalizeDeSerialization(m_GanttControl.Model, m_GanttControl);
                    
                    m_GanttControl.Controller.OnGanttSettingsChanged(m_GanttControl.GanttSettings);
                }
            // The base cancel runs in every case, whether or not the snapshot was restored.
            base.CancelChanges();
        }

        private void cboBarStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        private void Check_CheckedChanged(object sender, EventArgs e)
        {
            // SetModified runs before EnableControls, so the modified state is already recorded
            // when the editors are enabled or disabled.
            SetModified();
            EnableControls();
        }

        private void numeric_ValueChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        void txtBarHeight_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the percent bar's vertical inset below the bar height, leaving at least one
            // pixel above and below: a bar height of 20 allows an inset of at most 18. The new
            // maximum is set before SetModified so the box already has the right limit when the
            // change is marked.
            txtPercentBarDeflateY.Maximum = (ucGanttSettings1.txtBarHeight.Value - 2);
            SetModified();
        }



        public override void EnableControls()
        {
            // This is skipped until the handle exists, because the check handlers can fire while
            // controls are being filled before the form is shown. It runs again later, once the
            // handle has been created.
            if (this.IsHandleCreated)
            {
                // Base enabling runs first, and the per-option rules below then override it for
                // the style editors.
                base.EnableControls();

                // Layout is suspended so the six Enabled changes cost one layout pass.
                // ResumeLayout(false) does not force an immediate relayout.
                SuspendLayout();

                // Each style editor is enabled only while its check box is checked. For example,
                // clearing Grid Lines disables ucGridLineStyle, but the style it holds stays as it
                // was.
                ucLineStyleMinMax.Enabled = chkMinMaxLineVisible.Checked;
                ucLineStyleToday.Enabled = chkTodayLineVisible.Checked;
		        ucGridLineStyle.Enabled = chkGridLines.Checked;
		        ucCriticalPathLineStyle.Enabled = chkCriticalPathVisible.Checked;
                ucWeekendFormatStyle.Enabled = chkShowWeekends .Checked;
                ucNonWorkingTimeFormatStyle.Enabled = chkShowNonWorkingTime.Checked;

                ResumeLayout(false);
            }
            
        }

        protected override void GetValues()
        {
            // The cast assumes that m_Item is a GanttSettings. Any other item type throws here
            // before a single control is filled.
            GanttSettings grpItem = (GanttSettings)m_Item;

            // The controls are filled while layout is suspended. The Checked assignments below
            // raise CheckedChanged, and through it SetModified and EnableControls.
            SuspendLayout();

            // SelectedValue works only because the constructor filled the list with BarStyles
            // values.
            cboBarStyle.SelectedValue = grpItem.BarStyle;
            txtBarOpacity.Value = (decimal)grpItem.BarOpacity;
            try
            {
                txtRelationLineArrowWidth.Value = (decimal)grpItem.TaskRelationLineArrowWidth;
                // Deflate values from stored settings are clamped into the spin boxes' range,
                // because setting Value outside Minimum..Maximum throws. The try block keeps one
                // bad stored value from stopping the rest of the dialog loading.
                txtPercentBarDeflateX.Value = Math.Min(txtPercentBarDeflateX.Maximum, Math.Max(txtPercentBarDeflateX.Minimum, (decimal)grpItem.PercentBarDeflate.Width));
                txtPercentBarDeflateY.Value = Math.Min(txtPercentBarDeflateY.Maximum, Math.Max(txtPercentBarDeflateY.Minimum, (decimal)grpItem.PercentBarDeflate.Height));
                // The maximum is set here only after the value, so the clamp on the line before
                // uses the earlier limit. With a bar height below 2 the new maximum is negative,
                // which can throw and is swallowed by the catch.
                txtPercentBarDeflateY.Maximum = (decimal)(grpItem.BarHeight  - 2);
            }
            catch (Exception)
            {
            }
            chkMinMaxLineVisible.Checked = grpItem.MinMaxLinesVisible;
            ucLineStyleMinMax.FormatStyle = grpItem.MinMaxLineStyle;
            // Each visibility box is set next to its style editor. Its CheckedChanged handler runs
            // EnableControls, which does nothing until the handle exists.
            chkTodayLineVisible.Checked = grpItem.TodayLineVisible;
            ucLineStyleToday.FormatStyle = grpItem.TodayLineStyle;
            chkGridLines.Checked = grpItem.GridLines;
            ucGridLineStyle.FormatStyle = grpItem.GridLineStyle;
            ucRelationLineStyle.FormatStyle = grpItem.RelationLineStyle ;

            // Set a second time outside the try so an exception thrown earlier in the block does
            // not leave the arrow width unset.
            txtRelationLineArrowWidth.Value = (decimal)grpItem.TaskRelationLineArrowWidth;

            ucCriticalPathLineStyle.FormatStyle = grpItem.CriticalPathLineStyle;
	        chkCriticalPathVisible.Checked = grpItem.ShowCriticalPath;

            // Each box is checked from its own flag. With Weekends | NonWorkingTime both are
            // checked, and with None both are cleared, which overrides the designer default of
            // checked.
            chkShowWeekends.Checked = grpItem.NonWorkingTimeDisplay.HasFlag(NonWorkingTimeDisplayFlags.Weekends);
            chkShowNonWorkingTime.Checked = grpItem.NonWorkingTimeDisplay.HasFlag(NonWorkingTimeDisplayFlags.NonWorkingTime);
            // The glossy background editors receive only the BackgroundStyle part of each format
            // style.
            ucWeekendFormatStyle.FormatStyle = grpItem.WeekendFormatStyle.BackgroundStyle;
            ucNonWorkingTimeFormatStyle.FormatStyle = grpItem.NonWorkingTimeFormatStyle.BackgroundStyle;

            
            ResumeLayout(false);
            // The base GetValues runs only after every control has been filled.
            base.GetValues();
        }



        protected override bool SaveValues(bool FinalSave)
        {
            // Item layout is suspended across the whole save, so the many property changes cause
            // only one relayout. The failure path resumes it before returning, so it is never left
            // suspended.
            m_GanttControl.SuspendItemLayout();

            // When base validation fails, grpItem is left unchanged and item layout is resumed
            // before returning.
            if (!base.SaveValues(FinalSave))
            {
                m_GanttControl.ResumeItemLayout(false);
                return false;
            }

            // grpItem starts as the object the dialog is editing, which after a reset is the
            // detached replacement and not the live settings.
            GanttSettings grpItem = (GanttSettings)m_Item;

            // SelectedValue is cast straight to the enum. This relies on FillFromEnumEx having
            // bound the combo box to BarStyles values.
            grpItem.BarStyle = (GanttControl.BarStyles)cboBarStyle.SelectedValue;
            // The cast to byte cannot overflow, because the constructor limits opacity to 0..255.
            grpItem.BarOpacity = (byte)txtBarOpacity.Value;
            // The X box becomes the width and the Y box the height, the reverse of how GetValues
            // reads them.
            grpItem.PercentBarDeflate = new System.Drawing.Size((int)txtPercentBarDeflateX.Value, (int)txtPercentBarDeflateY.Value);
            grpItem.MinMaxLinesVisible = chkMinMaxLineVisible.Checked;
            grpItem.TodayLineVisible = chkTodayLineVisible.Checked;
            grpItem.GridLines = chkGridLines.Checked;

            // The flags are rebuilt from None, so an unchecked box clears its flag rather than
            // leaving an old value in place.
            NonWorkingTimeDisplayFlags nonWorkingTimeDisplay = NonWorkingTimeDisplayFlags.None;
            // For example, with only Show Weekends checked the result is Weekends. With neither
            // box checked it is None.
            if (chkShowWeekends.Checked == true) nonWorkingTimeDisplay |= NonWorkingTimeDisplayFlags.Weekends;
            if (chkShowNonWorkingTime.Checked == true) nonWorkingTimeDisplay |= NonWorkingTimeDisplayFlags.NonWorkingTime;
            grpItem.NonWorkingTimeDisplay = nonWorkingTimeDisplay;
            
	        grpItem.ShowCriticalPath = chkCriticalPathVisible.Checked;

            grpItem.TaskRelationLineArrowWidth = (int)txtRelationLineArrowWidth.Value;

            // Finalizing runs before the reset copy, so the values copied into the live settings
            // are already resolved.
            grpItem.FinalizeDeSerialization(m_GanttControl.Model, m_GanttControl);


            if (m_WasResetToDefault)
            {
                // After copying, both m_Item and grpItem point at the live settings. Later applies
                // then edit the live object directly, and the notification below passes the live
                // settings.
                grpItem.CopyTo(m_GanttControl.GanttSettings, m_GanttControl.Model);
                m_Item = m_GanttControl.GanttSettings;
                grpItem = m_GanttControl.GanttSettings;
                m_WasResetToDefault = false;
            }

            // This resume pairs with the suspend at the top and is reached on every successful
            // save.
            m_GanttControl.ResumeItemLayout(false);

            // Listeners are told only after layout resumes, so they see the finished settings.
            m_GanttControl.Controller.OnGanttSettingsChanged(grpItem);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed from the child control, which the constructor subscribed
                // to.
                ucGanttSettings1.txtBarHeight.ValueChanged -= new EventHandler(txtBarHeight_ValueChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base dispose runs whether disposing is true or false.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanttSettingsDialog));
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.ucGanttSettings1 = new IS.Gantt.Dialogs.EditControls.ucGanttSettings();
            this.tpBarStyles = new System.Windows.Forms.TabPage();
            this.grpTaskItemStyles = new System.Windows.Forms.GroupBox();
            this.tlpBarOptions = new System.Windows.Forms.TableLayoutPanel();
            this.grpPercentBarDeflate = new System.Windows.Forms.GroupBox();
            this.tlpPercentBarDeflate = new System.Windows.Forms.TableLayoutPanel();
            this.txtPercentBarDeflateY = new System.Windows.Forms.NumericUpDown();
            this.lblPercentBarDeflateX = new System.Windows.Forms.Label();
            this.lblPercentBarDeflateY = new System.Windows.Forms.Label();
            this.txtPercentBarDeflateX = new System.Windows.Forms.NumericUpDown();
            this.lblBarStyle = new System.Windows.Forms.Label();
            this.cboBarStyle = new System.Windows.Forms.ComboBox();
            this.lblBarOpacity = new System.Windows.Forms.Label();
            this.txtBarOpacity = new System.Windows.Forms.NumericUpDown();
            this.tpTaskRelations = new System.Windows.Forms.TabPage();
            this.tlpCriticalPath = new System.Windows.Forms.TableLayoutPanel();
            this.chkCriticalPathVisible = new System.Windows.Forms.CheckBox();
            this.ucCriticalPathLineStyle = new IS.Gantt.Dialogs.EditControls.ucLineStyle();
            this.ucRelationLineStyle = new IS.Gantt.Dialogs.EditControls.ucLineStyle();
            this.lblRelationLineStyle = new System.Windows.Forms.Label();
            this.lblRelationLineArrowWidth = new System.Windows.Forms.Label();
            this.txtRelationLineArrowWidth = new System.Windows.Forms.NumericUpDown();
            this.tpRangeLines = new System.Windows.Forms.TabPage();
            this.tlpRangeLines = new System.Windows.Forms.TableLayoutPanel();
            this.chkMinMaxLineVisible = new System.Windows.Forms.CheckBox();
            this.ucLineStyleMinMax = new IS.Gantt.Dialogs.EditControls.ucLineStyle();
            this.chkTodayLineVisible = new System.Windows.Forms.CheckBox();
            this.chkGridLines = new System.Windows.Forms.CheckBox();
            this.ucLineStyleToday = new IS.Gantt.Dialogs.EditControls.ucLineStyle();
            this.ucGridLineStyle = new IS.Gantt.Dialogs.EditControls.ucLineStyle();
            this.tpWeekends = new System.Windows.Forms.TabPage();
            this.tlpWeekends = new System.Windows.Forms.TableLayoutPanel();
            this.tabWeekends = new System.Windows.Forms.TabControl();
            this.tabPageWeekends = new System.Windows.Forms.TabPage();
            this.ucWeekendFormatStyle = new IS.Gantt.Dialogs.EditControls.ucGlossyBackgroundStyle();
            this.tabPageNonWorkingTime = new System.Windows.Forms.TabPage();
            this.ucNonWorkingTimeFormatStyle = new IS.Gantt.Dialogs.EditControls.ucGlossyBackgroundStyle();
            this.chkShowWeekends = new System.Windows.Forms.CheckBox();
            this.chkShowNonWorkingTime = new System.Windows.Forms.CheckBox();
            this.tpMoreStyles = new System.Windows.Forms.TabPage();
            this.ucStyleTemplates1 = new IS.Gantt.Dialogs.EditControls.ucDiagramStyleTemplates();
            this.tabMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpBarStyles.SuspendLayout();
            this.grpTaskItemStyles.SuspendLayout();
            this.tlpBarOptions.SuspendLayout();
            this.grpPercentBarDeflate.SuspendLayout();
            this.tlpPercentBarDeflate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentBarDeflateY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentBarDeflateX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarOpacity)).BeginInit();
            this.tpTaskRelations.SuspendLayout();
            this.tlpCriticalPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRelationLineArrowWidth)).BeginInit();
            this.tpRangeLines.SuspendLayout();
            this.tlpRangeLines.SuspendLayout();
            this.tpWeekends.SuspendLayout();
            this.tlpWeekends.SuspendLayout();
            this.tabWeekends.SuspendLayout();
            this.tabPageWeekends.SuspendLayout();
            this.tabPageNonWorkingTime.SuspendLayout();
            this.tpMoreStyles.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpGeneral);
            this.tabMain.Controls.Add(this.tpBarStyles);
            this.tabMain.Controls.Add(this.tpTaskRelations);
            this.tabMain.Controls.Add(this.tpRangeLines);
            this.tabMain.Controls.Add(this.tpWeekends);
            this.tabMain.Controls.Add(this.tpMoreStyles);
            resources.ApplyResources(this.tabMain, "tabMain");
            // 
            // InfoControl
            // 
            resources.ApplyResources(this.InfoControl, "InfoControl");
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ucGanttSettings1);
            resources.ApplyResources(this.tpGeneral, "tpGeneral");
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // ucGanttSettings1
            // 
            this.ucGanttSettings1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucGanttSettings1, "ucGanttSettings1");
            this.ucGanttSettings1.Name = "ucGanttSettings1";
            // 
            // tpBarStyles
            // 
            this.tpBarStyles.Controls.Add(this.grpTaskItemStyles);
            resources.ApplyResources(this.tpBarStyles, "tpBarStyles");
            this.tpBarStyles.Name = "tpBarStyles";
            this.tpBarStyles.UseVisualStyleBackColor = true;
            // 
            // grpTaskItemStyles
            // 
            resources.ApplyResources(this.grpTaskItemStyles, "grpTaskItemStyles");
            this.grpTaskItemStyles.Controls.Add(this.tlpBarOptions);
            this.grpTaskItemStyles.Name = "grpTaskItemStyles";
            this.grpTaskItemStyles.TabStop = false;
            // 
            // tlpBarOptions
            // 
            resources.ApplyResources(this.tlpBarOptions, "tlpBarOptions");
            this.tlpBarOptions.Controls.Add(this.grpPercentBarDeflate, 1, 2);
            this.tlpBarOptions.Controls.Add(this.lblBarStyle, 0, 0);
            this.tlpBarOptions.Controls.Add(this.cboBarStyle, 1, 0);
            this.tlpBarOptions.Controls.Add(this.lblBarOpacity, 0, 1);
            this.tlpBarOptions.Controls.Add(this.txtBarOpacity, 1, 1);
            this.tlpBarOptions.Name = "tlpBarOptions";
            // 
            // grpPercentBarDeflate
            // 
            resources.ApplyResources(this.grpPercentBarDeflate, "grpPercentBarDeflate");
            this.grpPercentBarDeflate.Controls.Add(this.tlpPercentBarDeflate);
            this.grpPercentBarDeflate.Name = "grpPercentBarDeflate";
            this.grpPercentBarDeflate.TabStop = false;
            // 
            // tlpPercentBarDeflate
            // 
            resources.ApplyResources(this.tlpPercentBarDeflate, "tlpPercentBarDeflate");
            this.tlpPercentBarDeflate.Controls.Add(this.txtPercentBarDeflateY, 1, 1);
            this.tlpPercentBarDeflate.Controls.Add(this.lblPercentBarDeflateX, 0, 0);
            this.tlpPercentBarDeflate.Controls.Add(this.lblPercentBarDeflateY, 0, 1);
            this.tlpPercentBarDeflate.Controls.Add(this.txtPercentBarDeflateX, 1, 0);
            this.tlpPercentBarDeflate.Name = "tlpPercentBarDeflate";
            // 
            // txtPercentBarDeflateY
            // 
            resources.ApplyResources(this.txtPercentBarDeflateY, "txtPercentBarDeflateY");
            this.txtPercentBarDeflateY.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtPercentBarDeflateY.Name = "txtPercentBarDeflateY";
            // 
            // lblPercentBarDeflateX
            // 
            resources.ApplyResources(this.lblPercentBarDeflateX, "lblPercentBarDeflateX");
            this.lblPercentBarDeflateX.Name = "lblPercentBarDeflateX";
            // 
            // lblPercentBarDeflateY
            // 
            resources.ApplyResources(this.lblPercentBarDeflateY, "lblPercentBarDeflateY");
            this.lblPercentBarDeflateY.Name = "lblPercentBarDeflateY";
            // 
            // txtPercentBarDeflateX
            // 
            resources.ApplyResources(this.txtPercentBarDeflateX, "txtPercentBarDeflateX");
            this.txtPercentBarDeflateX.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtPercentBarDeflateX.Name = "txtPercentBarDeflateX";
            // 
            // lblBarStyle
            // 
            resources.ApplyResources(this.lblBarStyle, "lblBarStyle");
            this.lblBarStyle.Name = "lblBarStyle";
            // 
            // cboBarStyle
            // 
            resources.ApplyResources(this.cboBarStyle, "cboBarStyle");
            this.cboBarStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBarStyle.FormattingEnabled = true;
            this.cboBarStyle.Name = "cboBarStyle";
            // 
            // lblBarOpacity
            // 
            resources.ApplyResources(this.lblBarOpacity, "lblBarOpacity");
            this.lblBarOpacity.Name = "lblBarOpacity";
            // 
            // txtBarOpacity
            // 
            resources.ApplyResources(this.txtBarOpacity, "txtBarOpacity");
            this.txtBarOpacity.Name = "txtBarOpacity";
            // 
            // tpTaskRelations
            // 
            this.tpTaskRelations.Controls.Add(this.tlpCriticalPath);
            resources.ApplyResources(this.tpTaskRelations, "tpTaskRelations");
            this.tpTaskRelations.Name = "tpTaskRelations";
            this.tpTaskRelations.UseVisualStyleBackColor = true;
            // 
            // tlpCriticalPath
            // 
            resources.ApplyResources(this.tlpCriticalPath, "tlpCriticalPath");
            this.tlpCriticalPath.Controls.Add(this.chkCriticalPathVisible, 1, 0);
            this.tlpCriticalPath.Controls.Add(this.ucCriticalPathLineStyle, 1, 1);
            this.tlpCriticalPath.Controls.Add(this.ucRelationLineStyle, 0, 1);
            this.tlpCriticalPath.Controls.Add(this.lblRelationLineStyle, 0, 0);
            this.tlpCriticalPath.Controls.Add(this.lblRelationLineArrowWidth, 0, 2);
            this.tlpCriticalPath.Controls.Add(this.txtRelationLineArrowWidth, 0, 3);
            this.tlpCriticalPath.Name = "tlpCriticalPath";
            // 
            // chkCriticalPathVisible
            // 
            resources.ApplyResources(this.chkCriticalPathVisible, "chkCriticalPathVisible");
            this.chkCriticalPathVisible.Name = "chkCriticalPathVisible";
            this.chkCriticalPathVisible.UseVisualStyleBackColor = true;
            // 
            // ucCriticalPathLineStyle
            // 
            resources.ApplyResources(this.ucCriticalPathLineStyle, "ucCriticalPathLineStyle");
            this.ucCriticalPathLineStyle.BackColor = System.Drawing.Color.Transparent;
            this.ucCriticalPathLineStyle.Name = "ucCriticalPathLineStyle";
            this.tlpCriticalPath.SetRowSpan(this.ucCriticalPathLineStyle, 4);
            // 
            // ucRelationLineStyle
            // 
            resources.ApplyResources(this.ucRelationLineStyle, "ucRelationLineStyle");
            this.ucRelationLineStyle.BackColor = System.Drawing.SystemColors.Window;
            this.ucRelationLineStyle.Name = "ucRelationLineStyle";
            // 
            // lblRelationLineStyle
            // 
            resources.ApplyResources(this.lblRelationLineStyle, "lblRelationLineStyle");
            this.lblRelationLineStyle.Name = "lblRelationLineStyle";
            // 
            // lblRelationLineArrowWidth
            // 
            resources.ApplyResources(this.lblRelationLineArrowWidth, "lblRelationLineArrowWidth");
            this.lblRelationLineArrowWidth.Name = "lblRelationLineArrowWidth";
            // 
            // txtRelationLineArrowWidth
            // 
            resources.ApplyResources(this.txtRelationLineArrowWidth, "txtRelationLineArrowWidth");
            this.txtRelationLineArrowWidth.Name = "txtRelationLineArrowWidth";
            // 
            // tpRangeLines
            // 
            this.tpRangeLines.Controls.Add(this.tlpRangeLines);
            resources.ApplyResources(this.tpRangeLines, "tpRangeLines");
            this.tpRangeLines.Name = "tpRangeLines";
            this.tpRangeLines.UseVisualStyleBackColor = true;
            // 
            // tlpRangeLines
            // 
            resources.ApplyResources(this.tlpRangeLines, "tlpRangeLines");
            this.tlpRangeLines.Controls.Add(this.chkMinMaxLineVisible, 0, 0);
            this.tlpRangeLines.Controls.Add(this.ucLineStyleMinMax, 0, 1);
            this.tlpRangeLines.Controls.Add(this.chkTodayLineVisible, 1, 0);
            this.tlpRangeLines.Controls.Add(this.chkGridLines, 2, 0);
            this.tlpRangeLines.Controls.Add(this.ucLineStyleToday, 1, 1);
            this.tlpRangeLines.Controls.Add(this.ucGridLineStyle, 2, 1);
            this.tlpRangeLines.Name = "tlpRangeLines";
            // 
            // chkMinMaxLineVisible
            // 
            resources.ApplyResources(this.chkMinMaxLineVisible, "chkMinMaxLineVisible");
            this.chkMinMaxLineVisible.Name = "chkMinMaxLineVisible";
            this.chkMinMaxLineVisible.UseVisualStyleBackColor = true;
            // 
            // ucLineStyleMinMax
            // 
            resources.ApplyResources(this.ucLineStyleMinMax, "ucLineStyleMinMax");
            this.ucLineStyleMinMax.BackColor = System.Drawing.Color.Transparent;
            this.ucLineStyleMinMax.Name = "ucLineStyleMinMax";
            // 
            // chkTodayLineVisible
            // 
            resources.ApplyResources(this.chkTodayLineVisible, "chkTodayLineVisible");
            this.chkTodayLineVisible.Name = "chkTodayLineVisible";
            this.chkTodayLineVisible.UseVisualStyleBackColor = true;
            // 
            // chkGridLines
            // 
            resources.ApplyResources(this.chkGridLines, "chkGridLines");
            this.chkGridLines.Name = "chkGridLines";
            this.chkGridLines.UseVisualStyleBackColor = true;
            // 
            // ucLineStyleToday
            // 
            resources.ApplyResources(this.ucLineStyleToday, "ucLineStyleToday");
            this.ucLineStyleToday.BackColor = System.Drawing.Color.Transparent;
            this.ucLineStyleToday.Name = "ucLineStyleToday";
            // 
            // ucGridLineStyle
            // 
            resources.ApplyResources(this.ucGridLineStyle, "ucGridLineStyle");
            this.ucGridLineStyle.BackColor = System.Drawing.Color.Transparent;
            this.ucGridLineStyle.Name = "ucGridLineStyle";
            // 
            // tpWeekends
            // 
            this.tpWeekends.Controls.Add(this.tlpWeekends);
            resources.ApplyResources(this.tpWeekends, "tpWeekends");
            this.tpWeekends.Name = "tpWeekends";
            this.tpWeekends.UseVisualStyleBackColor = true;
            // 
            // tlpWeekends
            // 
            resources.ApplyResources(this.tlpWeekends, "tlpWeekends");
            this.tlpWeekends.Controls.Add(this.tabWeekends, 0, 1);
            this.tlpWeekends.Controls.Add(this.chkShowNonWorkingTime, 0, 0);
            this.tlpWeekends.Controls.Add(this.chkShowWeekends, 1, 0);
            this.tlpWeekends.Name = "tlpWeekends";
            // 
            // tabWeekends
            // 
            this.tlpWeekends.SetColumnSpan(this.tabWeekends, 2);
            this.tabWeekends.Controls.Add(this.tabPageNonWorkingTime);
            this.tabWeekends.Controls.Add(this.tabPageWeekends);
            resources.ApplyResources(this.tabWeekends, "tabWeekends");
            this.tabWeekends.Name = "tabWeekends";
            this.tabWeekends.SelectedIndex = 0;
            // 
            // tabPageWeekends
            // 
            resources.ApplyResources(this.tabPageWeekends, "tabPageWeekends");
            this.tabPageWeekends.Controls.Add(this.ucWeekendFormatStyle);
            this.tabPageWeekends.Name = "tabPageWeekends";
            this.tabPageWeekends.UseVisualStyleBackColor = true;
            // 
            // ucWeekendFormatStyle
            // 
            resources.ApplyResources(this.ucWeekendFormatStyle, "ucWeekendFormatStyle");
            this.ucWeekendFormatStyle.BackColor = System.Drawing.SystemColors.Window;
            this.ucWeekendFormatStyle.Name = "ucWeekendFormatStyle";
            // 
            // tabPageNonWorkingTime
            // 
            resources.ApplyResources(this.tabPageNonWorkingTime, "tabPageNonWorkingTime");
            this.tabPageNonWorkingTime.Controls.Add(this.ucNonWorkingTimeFormatStyle);
            this.tabPageNonWorkingTime.Name = "tabPageNonWorkingTime";
            this.tabPageNonWorkingTime.UseVisualStyleBackColor = true;
            // 
            // ucNonWorkingTimeFormatStyle
            // 
            resources.ApplyResources(this.ucNonWorkingTimeFormatStyle, "ucNonWorkingTimeFormatStyle");
            this.ucNonWorkingTimeFormatStyle.BackColor = System.Drawing.SystemColors.Window;
            this.ucNonWorkingTimeFormatStyle.Name = "ucNonWorkingTimeFormatStyle";
            // 
            // chkShowWeekends
            // 
            resources.ApplyResources(this.chkShowWeekends, "chkShowWeekends");
            this.chkShowWeekends.Name = "chkShowWeekends";
            this.chkShowWeekends.UseVisualStyleBackColor = true;
            // 
            // chkShowNonWorkingTime
            // 
            resources.ApplyResources(this.chkShowNonWorkingTime, "chkShowNonWorkingTime");
            this.chkShowNonWorkingTime.Checked = true;
            this.chkShowNonWorkingTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowNonWorkingTime.Name = "chkShowNonWorkingTime";
            this.chkShowNonWorkingTime.UseVisualStyleBackColor = true;
            // 
            // tpMoreStyles
            // 
            this.tpMoreStyles.Controls.Add(this.ucStyleTemplates1);
            resources.ApplyResources(this.tpMoreStyles, "tpMoreStyles");
            this.tpMoreStyles.Name = "tpMoreStyles";
            this.tpMoreStyles.UseVisualStyleBackColor = true;
            // 
            // ucStyleTemplates1
            // 
            this.ucStyleTemplates1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ucStyleTemplates1, "ucStyleTemplates1");
            this.ucStyleTemplates1.Name = "ucStyleTemplates1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "GanttSettingsDialog";
            this.tabMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpBarStyles.ResumeLayout(false);
            this.tpBarStyles.PerformLayout();
            this.grpTaskItemStyles.ResumeLayout(false);
            this.grpTaskItemStyles.PerformLayout();
            this.tlpBarOptions.ResumeLayout(false);
            this.tlpBarOptions.PerformLayout();
            this.grpPercentBarDeflate.ResumeLayout(false);
            this.grpPercentBarDeflate.PerformLayout();
            this.tlpPercentBarDeflate.ResumeLayout(false);
            this.tlpPercentBarDeflate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentBarDeflateY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentBarDeflateX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarOpacity)).EndInit();
            this.tpTaskRelations.ResumeLayout(false);
            this.tlpCriticalPath.ResumeLayout(false);
            this.tlpCriticalPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRelationLineArrowWidth)).EndInit();
            this.tpRangeLines.ResumeLayout(false);
            this.tlpRangeLines.ResumeLayout(false);
            this.tlpRangeLines.PerformLayout();
            this.tpWeekends.ResumeLayout(false);
            this.tlpWeekends.ResumeLayout(false);
            this.tlpWeekends.PerformLayout();
            this.tabWeekends.ResumeLayout(false);
            this.tabPageWeekends.ResumeLayout(false);
            this.tabPageWeekends.PerformLayout();
            this.tabPageNonWorkingTime.ResumeLayout(false);
            this.tabPageNonWorkingTime.PerformLayout();
            this.tpMoreStyles.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpGeneral;
        /// <summary>
        /// General tab editor. The constructor subscribes to its bar height box and reset button,
        /// so this form reacts to both.
        /// </summary>
        private IS.Gantt.Dialogs.EditControls.ucGanttSettings ucGanttSettings1;
        private System.Windows.Forms.TabPage tpBarStyles;
        private System.Windows.Forms.TabPage tpTaskRelations;
        private System.Windows.Forms.TabPage tpRangeLines;
        private System.Windows.Forms.TabPage tpWeekends;
        private System.Windows.Forms.TabPage tpMoreStyles;
        private System.Windows.Forms.GroupBox grpTaskItemStyles;
        private System.Windows.Forms.TableLayoutPanel tlpBarOptions;
        public System.Windows.Forms.GroupBox grpPercentBarDeflate;
        private System.Windows.Forms.TableLayoutPanel tlpPercentBarDeflate;
        /// <summary>
        /// Its Maximum is changed at runtime to bar height minus 2, both by GetValues and by the
        /// bar height handler. The designer sets its Increment to 2.
        /// </summary>
        public System.Windows.Forms.NumericUpDown txtPercentBarDeflateY;
        public System.Windows.Forms.Label lblPercentBarDeflateX;
        public System.Windows.Forms.Label lblPercentBarDeflateY;
        /// <summary>
        /// Read as the width of PercentBarDeflate. Stored values outside its range are clamped when
        /// it is loaded.
        /// </summary>
        public System.Windows.Forms.NumericUpDown txtPercentBarDeflateX;
        public System.Windows.Forms.Label lblBarStyle;
        /// <summary>
        /// Holds BarStyles values, and its drop-down-list style means only those values can be
        /// selected.
        /// </summary>
        public System.Windows.Forms.ComboBox cboBarStyle;
       
        
        public System.Windows.Forms.Label lblBarOpacity;
        /// <summary>
        /// Limited to 0..255 by the constructor, so SaveValues can cast its value to byte.
        /// </summary>
        public System.Windows.Forms.NumericUpDown txtBarOpacity;
        private System.Windows.Forms.TableLayoutPanel tlpCriticalPath;
        public System.Windows.Forms.CheckBox chkCriticalPathVisible;
        public ucLineStyle ucCriticalPathLineStyle;
        public ucLineStyle ucRelationLineStyle;
        private System.Windows.Forms.Label lblRelationLineStyle;
        public System.Windows.Forms.Label lblRelationLineArrowWidth;
        /// <summary>
        /// Read in SaveValues as an int arrow width. GetValues sets it both inside and outside its
        /// try block.
        /// </summary>
        public System.Windows.Forms.NumericUpDown txtRelationLineArrowWidth;
        private System.Windows.Forms.TableLayoutPanel tlpRangeLines;
        public System.Windows.Forms.CheckBox chkMinMaxLineVisible;
        public ucLineStyle ucLineStyleMinMax;
        public System.Windows.Forms.CheckBox chkTodayLineVisible;
        public System.Windows.Forms.CheckBox chkGridLines;
        public ucLineStyle ucLineStyleToday;
        public ucLineStyle ucGridLineStyle;
        public ucDiagramStyleTemplates ucStyleTemplates1;
        private System.Windows.Forms.TableLayoutPanel tlpWeekends;
        private System.Windows.Forms.TabControl tabWeekends;
        private System.Windows.Forms.TabPage tabPageWeekends;
        private System.Windows.Forms.TabPage tabPageNonWorkingTime;
        /// <summary>
        /// Enabled only while chkShowWeekends is checked, and shows the weekend style's
        /// BackgroundStyle.
        /// </summary>
        private IS.Gantt.Dialogs.EditControls.ucGlossyBackgroundStyle ucWeekendFormatStyle;
        /// <summary>
        /// Enabled only while chkShowNonWorkingTime is checked, and shows the non-working-time
        /// style's BackgroundStyle.
        /// </summary>
        private IS.Gantt.Dialogs.EditControls.ucGlossyBackgroundStyle ucNonWorkingTimeFormatStyle;
        private CheckBox chkShowWeekends;
        /// <summary>
        /// Starts checked in the designer, but GetValues overwrites it from the NonWorkingTime flag
        /// before the user sees it.
        /// </summary>
        private CheckBox chkShowNonWorkingTime;
        
    }
}
