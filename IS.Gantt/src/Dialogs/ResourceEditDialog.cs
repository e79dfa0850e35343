/*
 * Edits one Gantt resource in a tabbed dialog built on EditFormBase. The constructor fills the
 * type, flag and calendar-mode combos from their enums. Edit reshapes the tabs for the
 * resource-plan diagram and hooks up the icon combo before handing over to base.Edit. GetValues
 * copies the resource's fields into the controls, creating a new ResourceItem when there is none,
 * and only then attaches the change handlers that call SetModified. SaveValues runs the base save
 * with item layout suspended, writes the controls back to the item, and adds the item to the
 * control when it is new. Modified and ResetModified also cover the two text boxes' own flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using IS.Gantt.Dialogs.EditControls;
using IS.Gantt.Calendars;
using IS.Foundation;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// GetValues and SaveValues both cast m_Item to ResourceItem, so any other item type fails
    /// there with an InvalidCastException.
    /// </summary>
    public class ResourceEditDialog : EditFormBase
    {
        /// <summary>
        /// Holds the flag-state images drawn in cboFlagStatus. It must exist before the constructor
        /// calls FillFromEnumEx for that combo.
        /// </summary>
        private System.Windows.Forms.ImageList imlTaskFlagStates;

        protected Calendar m_Calendar;

        /// <summary>
        /// Original Calendar Item
        /// </summary>
        protected Calendar m_CalendarOriginal;
        protected List<TaskItem> m_TasksOriginal;

        /// <summary>
        /// False is returned only when all three flags are false. For example, an unmodified base
        /// with only txtRole typed into gives true.
        /// </summary>
        public override bool Modified
        {
            get
            {
                // Text boxes don't call SetModified, so their own Modified flags are checked here.
                // ResetModified clears them.
                if (!base.Modified && !txtDescription.Modified && !txtRole.Modified)
                {
                    return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// InitializeComponent has to run first, because the combos filled below are created there.
        /// </summary>
        public ResourceEditDialog()
        {
            InitializeComponent();
            DialogKey = "ResourceEditDialog";
            // The dialog owns this image list and releases it in Dispose.
            this.imlTaskFlagStates = BuiltInResourceProviderExtensions.CreateFlagStatesImageList(BuiltIn.Icons);
            ComboBoxHelpers.FillFromEnumEx(cboResourceType, typeof(ResourceTypes));
            ComboBoxHelpers.FillFromEnumEx(cboFlagStatus, typeof(GanttFlagStates), this.imlTaskFlagStates);
            // Both calendar-mode combos get the same enum list. GetValues relies on its order when
            // it sets SelectedIndex from the enum value.
            ComboBoxHelpers.FillFromEnumEx(cboProjectCalendarCombinationMode, typeof(CalendarCombinationModes));
            ComboBoxHelpers.FillFromEnumEx(cboTaskCalendarCombinationMode, typeof(CalendarCombinationModes));
        }

        /// <summary>
        /// Adjusts the dialog to the GanttControl it is opened from, then lets the base load the
        /// item. GanttControl may be null here.
        /// </summary>
        public override void Edit(
            GanttControl GanttControl, FoundationItemText Item)
        {
            // With no GanttControl, the tabs stay as designed and the icon combo gets no image
            // list.
            if (GanttControl != null)
            {
                // Resource-plan view swaps the Tasks tab for a Group tab. This must run before
                // base.Edit so the base sees the final set of pages.
                if (GanttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
                {
                    //Remove Tasks
                    tabMain.TabPages.Remove(this.tabPageTasks);

                    //Add Groups
                    this.tabMain.TabPages.Add("Group", Properties.Resources.GroupTabCaption);
                    // The page is looked up by the key passed to Add, so these two strings must
                    // stay the same.
                    TabPage tabPage = tabMain.TabPages["Group"];
                    tabPage.UseVisualStyleBackColor = true;

                    // The group editor is not part of the designer layout, so it is placed on the
                    // new page with fixed coordinates.
                    ucParentGroup ucParentGroup1 = new ucParentGroup();
                    tabPage.Controls.Add(ucParentGroup1);
                    ucParentGroup1.Location = new System.Drawing.Point(32, 40);
                    ucParentGroup1.Size = new System.Drawing.Size(368, 192);

                    //Move Tab to bottom
                    for (int i = 0; i < 3; i++)
                    {
                        // Every pass moves the page at index 2 to the end. Before the loop the
                        // order is Resource, Description, Availabilities, Calendar, Skills,
                        // Properties, Group. After three passes it is Resource, Description,
                        // Properties, Group, Availabilities, Calendar, Skills. The count 3 and the
                        // index 2 both depend on the designer's tab order and on Tasks already
                        // being removed.
                        TabPage tabMove = tabMain.TabPages[2];
                        tabMain.TabPages.Remove(tabMove);
                        tabMain.TabPages.Add(tabMove);
                    }
                }
                // The icon combo draws from the chart's shared item image list, taken from the
                // settings controller.
                cboIcon.FastImageList = GanttControl.Controller.SettingsController.GanttItemImages;
                cboIcon.SelectedIndexChanged += combobox_SelectedIndexChanged;
            }

            base.Edit(GanttControl, Item);
        }

        /// <summary>
        /// Shared handler for combo box changes. It only marks the dialog modified.
        /// </summary>
        private void combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }

        private void Checkbox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }

        /// <summary>
        /// m_IsNew picks the caption: the new-resource caption for a new item, the edit caption
        /// otherwise.
        /// </summary>
        protected override void SetCaption()
        {
            if (m_IsNew)
            {
                this.Text = Properties.Resources.ResourceNewCaption;
            }
            else
            {
                this.Text = Properties.Resources.ResourceEditCaption;
            }
        }

        /// <summary>
        /// Copies the resource into the controls. Each combo is selected by enum value, costs go
        /// through decimal, and the change handlers are attached at the end.
        /// </summary>
        protected override void GetValues()
        {
            //Create new Item, if is new
            if (m_Item == null)
            {
                // No item means create mode. A new ResourceItem is built on the current model, and
                // the title defaults to the new-resource caption.
                m_Item = new ResourceItem(m_GanttControl.Model);
                txtTitle.Text = Properties.Resources.ResourceNewCaption;
            }

            // Any m_Item that is not a ResourceItem fails here with an InvalidCastException.
            ResourceItem resourceItem = (ResourceItem)m_Item;

            //Set Values
            txtDescription.Text = (resourceItem).Description;
            ComboBoxHelpers.SelectEnumValue(cboResourceType, resourceItem.ResourceType);
            ComboBoxHelpers.SelectEnumValue(
                cboFlagStatus, this.GanttControl.Model.ItemFlagsProvider.GetFlag(resourceItem).Flag);
            cboIcon.ImageKey = resourceItem.ImageKey;
            txtRole.Text = resourceItem.Role;
            // The cost boxes accept only -999999999 to 999999999. A stored cost outside that range
            // makes the Value setter throw.
            txtCostPerHour.Value = Convert.ToDecimal(resourceItem.CostPerHour);
            txtCostPerTask.Value = Convert.ToDecimal(resourceItem.FixedCost);
            txtCostPerCalendarDay.Value = Convert.ToDecimal(resourceItem.CostPerCalendarDay);
            // The enum value is used directly as a combo index. This holds only while the items
            // are listed in enum value order starting at 0.
            cboProjectCalendarCombinationMode.SelectedIndex = (int)resourceItem.ProjectCalendarCombinationMode;
            cboTaskCalendarCombinationMode.SelectedIndex = (int)resourceItem.TaskCalendarCombinationMode;

            // Handlers are attached only after every control has been filled. Filling the controls
            // earlier would raise change events and mark a freshly opened dialog as modified.
            cboResourceType.SelectedIndexChanged += combobox_SelectedIndexChanged;
            cboProjectCalendarCombinationMode.SelectedIndexChanged += combobox_SelectedIndexChanged;
            cboTaskCalendarCombinationMode.SelectedIndexChanged += combobox_SelectedIndexChanged;
            cboFlagStatus.SelectedIndexChanged += combobox_SelectedIndexChanged;
            cboIcon.SelectedIndexChanged += combobox_SelectedIndexChanged;
            txtCostPerHour.ValueChanged += txtCost_ValueChanged;
            txtCostPerTask.ValueChanged += txtCost_ValueChanged;
            txtCostPerCalendarDay.ValueChanged += txtCost_ValueChanged;
            
            base.GetValues();
        }

        /// <summary>
        /// Returns false without writing any field when the base save fails. Otherwise it writes
        /// every control back to the resource and returns true. FinalSave is passed straight to the
        /// base.
        /// </summary>
        protected override bool SaveValues(bool FinalSave)
        {
            // The calendar flag is set before base.SaveValues runs, so it is already in place when
            // the base saves.
            if (ucCalendarEdit1.Modified || ucCalendarAvailabilities1.Modified)
            {
                m_CalendarChanged = true;
            }
            // Layout stays suspended while the item changes. Every return after this point must
            // call ResumeItemLayout, as the failure branch does.
            m_GanttControl.SuspendItemLayout();

            try
            {
                if (!base.SaveValues(FinalSave))
                {
                    m_GanttControl.ResumeItemLayout(false);
                    return false;
                }
            }
            catch
            {
                // A page that throws would leave the layout suspended, and new items would no
                // longer show for the rest of the session.
                m_GanttControl.ResumeItemLayout(false);
                throw;
            }

            // From here on the base save has succeeded, so the dialog's own fields are written.
            ResourceItem resourceItem = (ResourceItem)m_Item;
            // Description and role are saved trimmed, so surrounding whitespace or blank lines are
            // dropped.
            resourceItem.Description = txtDescription.Text.Trim();
            resourceItem.ResourceType = ComboBoxHelpers.SelectedEnumValue<ResourceTypes>(cboResourceType);
            // The selected flag goes back through ItemFlagsProvider, the same way GetValues read
            // it.
            this.GanttControl.Model.ItemFlagsProvider.SetFlag(resourceItem, ComboBoxHelpers.SelectedEnumValue<GanttFlagStates>(cboFlagStatus));
            resourceItem.ImageKey = cboIcon.ImageKey;
            resourceItem.Role = txtRole.Text.Trim();
            // Going from decimal back to double can pick up binary rounding, for example 0.1 is
            // not stored exactly.
            resourceItem.CostPerHour = (double)txtCostPerHour.Value;
            resourceItem.FixedCost = (double)txtCostPerTask.Value;
            resourceItem.CostPerCalendarDay = (double)txtCostPerCalendarDay.Value;
            // A calendar change is flagged only when the combination mode really differs. Choosing
            // the same mode again triggers no calendar recalculation.
            if (resourceItem.ProjectCalendarCombinationMode != ComboBoxHelpers.SelectedEnumValue<CalendarCombinationModes>(cboProjectCalendarCombinationMode))
            {
                this.m_CalendarChanged = true;
                resourceItem.ProjectCalendarCombinationMode = ComboBoxHelpers.SelectedEnumValue<CalendarCombinationModes>(cboProjectCalendarCombinationMode);
            }
            if (resourceItem.TaskCalendarCombinationMode != ComboBoxHelpers.SelectedEnumValue<CalendarCombinationModes>(cboTaskCalendarCombinationMode))
            {
                this.m_CalendarChanged = true;
                resourceItem.TaskCalendarCombinationMode = ComboBoxHelpers.SelectedEnumValue<CalendarCombinationModes>(cboTaskCalendarCombinationMode);
            }

            // The resource is added to the control only after all its fields are set, and only on
            // the first save of a new item.
            if (this.m_IsNew == true)
            {
                // A resource that already exists is updated in place and is not added again.
                m_GanttControl.AddResource(resourceItem);
            }
            // Layout is resumed with false, the same argument the failure paths use.
            m_GanttControl.ResumeItemLayout(false);
            return true;
        }

        public override void CancelChanges()
        {
            base.CancelChanges();
        }

        /// <summary>
        /// Adds no checks of its own, so the result is exactly base.IsValid.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid())
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Clears the base flag and both text box flags, so Modified returns false right after this
        /// call.
        /// </summary>
        public override void ResetModified()
        {
            base.ResetModified();

            // These flags have to be cleared by hand because base.ResetModified does not know
            // about these text boxes.
            txtDescription.Modified = false;
            txtRole.Modified = false;
        }

        /// <summary>
        /// Shared by all three cost boxes. Any value change marks the dialog modified.
        /// </summary>
        private void txtCost_ValueChanged(object sender, EventArgs e)
        {
            this.SetModified();
        }

        /// <summary>
        /// Releases the designer container, drops the original task list and frees the flag image
        /// list, then lets the base dispose the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_TasksOriginal != null)
                {
                    // The list is cleared only to drop its references. The TaskItems in it are not
                    // disposed.
                    m_TasksOriginal.Clear();
                }
                if (imlTaskFlagStates != null)
                {
                    this.imlTaskFlagStates.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Container for designer-created components. Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public System.Windows.Forms.TabPage tabPageResource;
        public System.Windows.Forms.TabPage tabPageDescription;

        public System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.Label lblCostPerHour;
        public System.Windows.Forms.Label lblRole;
        public System.Windows.Forms.Label lblResourceType;
        public System.Windows.Forms.ComboBox cboResourceType;
        public System.Windows.Forms.NumericUpDown txtCostPerHour;
        public System.Windows.Forms.TextBox txtRole;

        #region Tasks
        public TabPage tabPageTasks;
        public ucResourceTasks ucResourceTasks1;
        #endregion

        #region Calendar
        public TabPage tabPageCalendar;
        public ucCalendarEdit ucCalendarEdit1;
        #endregion

        #region Skills
        public System.Windows.Forms.TabPage tpSkills;
        public ucResourceSkills ucResourceSkills1;
        #endregion

        #region Properties
        public System.Windows.Forms.TabPage tabPageProperties;
        public ucPropertiesEdit ucPropertiesEdit1;
        #endregion
        public System.Windows.Forms.Label lblProjectCalendarCombinationMode;
        public System.Windows.Forms.ComboBox cboProjectCalendarCombinationMode;
        public System.Windows.Forms.ComboBox cboTaskCalendarCombinationMode;
        public System.Windows.Forms.Label lblTaskCalendarCombinationMode;
        private System.Windows.Forms.TableLayoutPanel tlpResource;
        public System.Windows.Forms.TabPage tapPageAvailabilities;
        private ucCalendarAvailabilities ucCalendarAvailabilities1;
        private System.Windows.Forms.Label lblCostPerTask;
        private System.Windows.Forms.NumericUpDown txtCostPerTask;
        public System.Windows.Forms.Label lblCostPerCalendarDay;
        public System.Windows.Forms.NumericUpDown txtCostPerCalendarDay;
        public Controls.GanttImageComboBox cboFlagStatus;
        public Controls.FastGanttImageComboBox cboIcon;
        public System.Windows.Forms.Label lblFlagStatus;
        public System.Windows.Forms.Label lblIcon;

        /// <summary>
        /// Builds the controls. tabMain receives the pages in the order Resource, Description,
        /// Tasks, Availabilities, Calendar, Skills, Properties, and the reorder loop in Edit
        /// depends on that order. The cost boxes show two decimals. Their limits use the
        /// decimal(int[]) form lo, mid, hi, flags. A flags value of -2147483648 sets only the sign
        /// bit, so the minimum is -999999999.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceEditDialog));
            this.tabPageResource = new System.Windows.Forms.TabPage();
            this.tlpResource = new System.Windows.Forms.TableLayoutPanel();
            this.cboTaskCalendarCombinationMode = new System.Windows.Forms.ComboBox();
            this.lblTaskCalendarCombinationMode = new System.Windows.Forms.Label();
            this.cboProjectCalendarCombinationMode = new System.Windows.Forms.ComboBox();
            this.lblRole = new System.Windows.Forms.Label();
            this.lblProjectCalendarCombinationMode = new System.Windows.Forms.Label();
            this.txtRole = new System.Windows.Forms.TextBox();
            this.lblCostPerTask = new System.Windows.Forms.Label();
            this.txtCostPerTask = new System.Windows.Forms.NumericUpDown();
            this.lblCostPerHour = new System.Windows.Forms.Label();
            this.txtCostPerHour = new System.Windows.Forms.NumericUpDown();
            this.lblCostPerCalendarDay = new System.Windows.Forms.Label();
            this.txtCostPerCalendarDay = new System.Windows.Forms.NumericUpDown();
            this.lblResourceType = new System.Windows.Forms.Label();
            this.cboResourceType = new System.Windows.Forms.ComboBox();
            this.cboFlagStatus = new IS.Gantt.Dialogs.Controls.GanttImageComboBox();
            this.cboIcon = new IS.Gantt.Dialogs.Controls.FastGanttImageComboBox();
            this.lblFlagStatus = new System.Windows.Forms.Label();
            this.lblIcon = new System.Windows.Forms.Label();
            this.tabPageDescription = new System.Windows.Forms.TabPage();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.tabPageTasks = new System.Windows.Forms.TabPage();
            this.ucResourceTasks1 = new IS.Gantt.Dialogs.EditControls.ucResourceTasks();
            this.tabPageCalendar = new System.Windows.Forms.TabPage();
            this.ucCalendarEdit1 = new IS.Gantt.Dialogs.EditControls.ucCalendarEdit();
            this.tpSkills = new System.Windows.Forms.TabPage();
            this.ucResourceSkills1 = new IS.Gantt.Dialogs.EditControls.ucResourceSkills();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.ucPropertiesEdit1 = new IS.Gantt.Dialogs.EditControls.ucPropertiesEdit();
            this.tapPageAvailabilities = new System.Windows.Forms.TabPage();
            this.ucCalendarAvailabilities1 = new IS.Gantt.Dialogs.EditControls.ucCalendarAvailabilities();
            this.tabMain.SuspendLayout();
            this.tabPageResource.SuspendLayout();
            this.tlpResource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPerTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPerHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPerCalendarDay)).BeginInit();
            this.tabPageDescription.SuspendLayout();
            this.tabPageTasks.SuspendLayout();
            this.tabPageCalendar.SuspendLayout();
            this.tpSkills.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.tapPageAvailabilities.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageResource);
            this.tabMain.Controls.Add(this.tabPageDescription);
            this.tabMain.Controls.Add(this.tabPageTasks);
            this.tabMain.Controls.Add(this.tapPageAvailabilities);
            this.tabMain.Controls.Add(this.tabPageCalendar);
            this.tabMain.Controls.Add(this.tpSkills);
            this.tabMain.Controls.Add(this.tabPageProperties);
            resources.ApplyResources(this.tabMain, "tabMain");
            // 
            // tabPageResource
            // 
            this.tabPageResource.Controls.Add(this.tlpResource);
            resources.ApplyResources(this.tabPageResource, "tabPageResource");
            this.tabPageResource.Name = "tabPageResource";
            this.tabPageResource.UseVisualStyleBackColor = true;
            // 
            // tlpResource
            // 
            resources.ApplyResources(this.tlpResource, "tlpResource");
            this.tlpResource.Controls.Add(this.cboTaskCalendarCombinationMode, 2, 10);
            this.tlpResource.Controls.Add(this.lblTaskCalendarCombinationMode, 2, 9);
            this.tlpResource.Controls.Add(this.cboProjectCalendarCombinationMode, 2, 8);
            this.tlpResource.Controls.Add(this.lblRole, 0, 2);
            this.tlpResource.Controls.Add(this.lblProjectCalendarCombinationMode, 2, 7);
            this.tlpResource.Controls.Add(this.txtRole, 0, 3);
            this.tlpResource.Controls.Add(this.lblCostPerTask, 0, 9);
            this.tlpResource.Controls.Add(this.txtCostPerTask, 0, 10);
            this.tlpResource.Controls.Add(this.lblCostPerHour, 0, 5);
            this.tlpResource.Controls.Add(this.txtCostPerHour, 0, 6);
            this.tlpResource.Controls.Add(this.lblCostPerCalendarDay, 0, 7);
            this.tlpResource.Controls.Add(this.txtCostPerCalendarDay, 0, 8);
            this.tlpResource.Controls.Add(this.lblResourceType, 0, 0);
            this.tlpResource.Controls.Add(this.cboResourceType, 0, 1);
            this.tlpResource.Controls.Add(this.cboFlagStatus, 2, 1);
            this.tlpResource.Controls.Add(this.cboIcon, 4, 1);
            this.tlpResource.Controls.Add(this.lblFlagStatus, 2, 0);
            this.tlpResource.Controls.Add(this.lblIcon, 4, 0);
            this.tlpResource.Name = "tlpResource";
            // 
            // cboTaskCalendarCombinationMode
            // 
            resources.ApplyResources(this.cboTaskCalendarCombinationMode, "cboTaskCalendarCombinationMode");
            this.tlpResource.SetColumnSpan(this.cboTaskCalendarCombinationMode, 3);
            this.cboTaskCalendarCombinationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaskCalendarCombinationMode.FormattingEnabled = true;
            this.cboTaskCalendarCombinationMode.Name = "cboTaskCalendarCombinationMode";
            // 
            // lblTaskCalendarCombinationMode
            // 
            resources.ApplyResources(this.lblTaskCalendarCombinationMode, "lblTaskCalendarCombinationMode");
            this.tlpResource.SetColumnSpan(this.lblTaskCalendarCombinationMode, 3);
            this.lblTaskCalendarCombinationMode.Name = "lblTaskCalendarCombinationMode";
            // 
            // cboProjectCalendarCombinationMode
            // 
            resources.ApplyResources(this.cboProjectCalendarCombinationMode, "cboProjectCalendarCombinationMode");
            this.tlpResource.SetColumnSpan(this.cboProjectCalendarCombinationMode, 3);
            this.cboProjectCalendarCombinationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjectCalendarCombinationMode.FormattingEnabled = true;
            this.cboProjectCalendarCombinationMode.Name = "cboProjectCalendarCombinationMode";
            // 
            // lblRole
            // 
            resources.ApplyResources(this.lblRole, "lblRole");
            this.tlpResource.SetColumnSpan(this.lblRole, 5);
            this.lblRole.Name = "lblRole";
            // 
            // lblProjectCalendarCombinationMode
            // 
            resources.ApplyResources(this.lblProjectCalendarCombinationMode, "lblProjectCalendarCombinationMode");
            this.tlpResource.SetColumnSpan(this.lblProjectCalendarCombinationMode, 3);
            this.lblProjectCalendarCombinationMode.Name = "lblProjectCalendarCombinationMode";
            // 
            // txtRole
            // 
            resources.ApplyResources(this.txtRole, "txtRole");
            this.tlpResource.SetColumnSpan(this.txtRole, 5);
            this.txtRole.Name = "txtRole";
            // 
            // lblCostPerTask
            // 
            resources.ApplyResources(this.lblCostPerTask, "lblCostPerTask");
            this.lblCostPerTask.Name = "lblCostPerTask";
            // 
            // txtCostPerTask
            // 
            resources.ApplyResources(this.txtCostPerTask, "txtCostPerTask");
            this.txtCostPerTask.DecimalPlaces = 2;
            this.txtCostPerTask.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtCostPerTask.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtCostPerTask.Name = "txtCostPerTask";
            // 
            // lblCostPerHour
            // 
            resources.ApplyResources(this.lblCostPerHour, "lblCostPerHour");
            this.lblCostPerHour.Name = "lblCostPerHour";
            // 
            // txtCostPerHour
            // 
            resources.ApplyResources(this.txtCostPerHour, "txtCostPerHour");
            this.txtCostPerHour.DecimalPlaces = 2;
            this.txtCostPerHour.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtCostPerHour.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtCostPerHour.Name = "txtCostPerHour";
            // 
            // lblCostPerCalendarDay
            // 
            resources.ApplyResources(this.lblCostPerCalendarDay, "lblCostPerCalendarDay");
            this.lblCostPerCalendarDay.Name = "lblCostPerCalendarDay";
            // 
            // txtCostPerCalendarDay
            // 
            resources.ApplyResources(this.txtCostPerCalendarDay, "txtCostPerCalendarDay");
            this.txtCostPerCalendarDay.DecimalPlaces = 2;
            this.txtCostPerCalendarDay.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtCostPerCalendarDay.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtCostPerCalendarDay.Name = "txtCostPerCalendarDay";
            // 
            // lblResourceType
            // 
            resources.ApplyResources(this.lblResourceType, "lblResourceType");
            this.lblResourceType.Name = "lblResourceType";
            // 
            // cboResourceType
            // 
            resources.ApplyResources(this.cboResourceType, "cboResourceType");
            this.cboResourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResourceType.FormattingEnabled = true;
            this.cboResourceType.Name = "cboResourceType";
            // 
            // cboFlagStatus
            // 
            resources.ApplyResources(this.cboFlagStatus, "cboFlagStatus");
            this.cboFlagStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFlagStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFlagStatus.FormattingEnabled = true;
            this.cboFlagStatus.Name = "cboFlagStatus";
            // 
            // cboIcon
            // 
            this.cboIcon.AddEmptyItem = true;
            resources.ApplyResources(this.cboIcon, "cboIcon");
            this.cboIcon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIcon.FormattingEnabled = true;
            this.cboIcon.Name = "cboIcon";
            // 
            // lblFlagStatus
            // 
            resources.ApplyResources(this.lblFlagStatus, "lblFlagStatus");
            this.lblFlagStatus.Name = "lblFlagStatus";
            // 
            // lblIcon
            // 
            resources.ApplyResources(this.lblIcon, "lblIcon");
            this.lblIcon.Name = "lblIcon";
            // 
            // tabPageDescription
            // 
            this.tabPageDescription.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.tabPageDescription, "tabPageDescription");
            this.tabPageDescription.Name = "tabPageDescription";
            this.tabPageDescription.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.AcceptsTab = true;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // tabPageTasks
            // 
            this.tabPageTasks.Controls.Add(this.ucResourceTasks1);
            resources.ApplyResources(this.tabPageTasks, "tabPageTasks");
            this.tabPageTasks.Name = "tabPageTasks";
            this.tabPageTasks.UseVisualStyleBackColor = true;
            // 
            // ucResourceTasks1
            // 
            this.ucResourceTasks1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucResourceTasks1, "ucResourceTasks1");
            this.ucResourceTasks1.Name = "ucResourceTasks1";
            // 
            // tabPageCalendar
            // 
            this.tabPageCalendar.Controls.Add(this.ucCalendarEdit1);
            resources.ApplyResources(this.tabPageCalendar, "tabPageCalendar");
            this.tabPageCalendar.Name = "tabPageCalendar";
            this.tabPageCalendar.UseVisualStyleBackColor = true;
            // 
            // ucCalendarEdit1
            // 
            this.ucCalendarEdit1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucCalendarEdit1, "ucCalendarEdit1");
            this.ucCalendarEdit1.Name = "ucCalendarEdit1";
            // 
            // tpSkills
            // 
            this.tpSkills.Controls.Add(this.ucResourceSkills1);
            resources.ApplyResources(this.tpSkills, "tpSkills");
            this.tpSkills.Name = "tpSkills";
            this.tpSkills.UseVisualStyleBackColor = true;
            // 
            // ucResourceSkills1
            // 
            this.ucResourceSkills1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucResourceSkills1, "ucResourceSkills1");
            this.ucResourceSkills1.Name = "ucResourceSkills1";
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.ucPropertiesEdit1);
            resources.ApplyResources(this.tabPageProperties, "tabPageProperties");
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // ucPropertiesEdit1
            // 
            this.ucPropertiesEdit1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucPropertiesEdit1, "ucPropertiesEdit1");
            this.ucPropertiesEdit1.Name = "ucPropertiesEdit1";
            // 
            // tapPageAvailabilities
            // 
            this.tapPageAvailabilities.Controls.Add(this.ucCalendarAvailabilities1);
            resources.ApplyResources(this.tapPageAvailabilities, "tapPageAvailabilities");
            this.tapPageAvailabilities.Name = "tapPageAvailabilities";
            this.tapPageAvailabilities.UseVisualStyleBackColor = true;
            // 
            // ucCalendarAvailabilities1
            // 
            this.ucCalendarAvailabilities1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucCalendarAvailabilities1, "ucCalendarAvailabilities1");
            this.ucCalendarAvailabilities1.Name = "ucCalendarAvailabilities1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "ResourceEditDialog";
            this.tabMain.ResumeLayout(false);
            this.tabPageResource.ResumeLayout(false);
            this.tlpResource.ResumeLayout(false);
            this.tlpResource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPerTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPerHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostPerCalendarDay)).EndInit();
            this.tabPageDescription.ResumeLayout(false);
            this.tabPageDescription.PerformLayout();
            this.tabPageTasks.ResumeLayout(false);
            this.tabPageCalendar.ResumeLayout(false);
            this.tpSkills.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tapPageAvailabilities.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
