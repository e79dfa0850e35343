/*
 * Lets the user edit a group item's flag status and icon while showing task and cost figures for
 * the group, split into the group itself (Direct) and the group with everything below it (Deep).
 * The constructor fills the flag combo once. InitData then selects the item's current values and
 * starts a thread-pool task that gathers all figures into captured locals. A continuation copies
 * them into the labels on the UI thread. SaveValues writes the flag and icon back to the item, and
 * Dispose cancels the token handed to that task.
 */
namespace IS.Gantt.Dialogs.EditControls {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Windows.Forms;

    using global::IS.Foundation;
    using global::IS.Gantt.Dialogs.Controls;

    using global::System.Threading.Tasks;
    using global::System.Threading;
    using global::IS.Gantt.Extensions;

    public partial class ucGroupSummary : ucEditControlBase {
        ImageList imlTaskFlagStates;
        protected CancellationTokenSource m_TokenSource;
        
        public ucGroupSummary() {
            InitializeComponent();

            // The image list is created and owned here and released in Dispose; the flag combo
            // draws its entries from it.
            imlTaskFlagStates = BuiltInResourceProviderExtensions.CreateFlagStatesImageList(BuiltIn.Icons);
            ComboBoxHelpers.FillFromEnumEx(cboFlagStatus, typeof(GanttFlagStates), imlTaskFlagStates);
        }

        protected override void OnFontChanged(EventArgs e) {
            base.OnFontChanged(e);

            // The caption gets a bold font built from the control's current family and size, so it
            // follows every later font change.
            Font boldFont = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
            lblSummaryCaption.Font = boldFont;
        }

        public override void InitData(IS.Gantt.GanttControl ganttControl, FoundationItemText item) {
            base.InitData(ganttControl, item);

            cboIcon.FastImageList = ganttControl.Controller.SettingsController.GanttItemImages;

            GroupItem dlgItem = item as GroupItem;
            // Assumes item is a GroupItem; the cast result is used without a null check.
            ComboBoxHelpers.SelectEnumValue<GanttFlagStates>(cboFlagStatus, m_GanttControl.Model.ItemFlagsProvider.GetFlag(dlgItem).Flag);
            cboIcon.ImageKey = dlgItem.ImageKey;

            // The handlers are attached only after both combos are set, so loading the current
            // values does not call SetModified.
            cboFlagStatus.SelectedIndexChanged += cbo_SelectedIndexChanged;
            cboIcon.SelectedIndexChanged += cbo_SelectedIndexChanged;

            int taskCount = 0;
            int taskCountDeep = 0;
            decimal totalCost = 0;
            decimal totalCostDeep = 0;
            bool hasPlannedCost = false;
            decimal plannedCost = 0;
            decimal plannedCostDeep = 0; ;
            decimal completedCost = 0;
            decimal completedCostDeep = 0;

            int completedTasks = 0;
            double totalDays = 0;
            double completedDays = 0;

            int completedTasksDeep = 0;
            double totalDaysDeep = 0;
            double completedDaysDeep = 0;
            // The token stops the task only if it is cancelled before the task starts, since the
            // body never checks it.
            m_TokenSource = new CancellationTokenSource();
            
            Task backgroundLoadTask = Task.Factory.StartNew((g) => {
                GroupItem gui = (g as GroupItem);
                completedTasks = gui.CompletedTasks();
                completedTasksDeep = gui.CompletedTasksDeep();
                totalDays = gui.TotalDays();
                // Completed days are read only when total days are positive, which is also the
                // condition for writing the percentage, so a division by zero never happens.
                if (totalDays > 0) {
                    completedDays = gui.CompletedDays();
                }
                totalDaysDeep = gui.TotalDaysDeep();
                if (totalDaysDeep > 0) {
                    completedDaysDeep = gui.CompletedDaysDeep();
                }
                taskCount = gui.TaskCount();
                taskCountDeep = gui.TaskCountDeep();

                totalCost = gui.TotalCost();
                totalCostDeep = gui.TotalCostDeep();

                // Planned costs need a start baseline; without one they stay zero and the labels
                // show "-".
                hasPlannedCost = (this.m_GanttControl.Model.ProjectBaselines != null && this.m_GanttControl.Model.ProjectBaselines.ProjectStartBaseLine != null);
                if (hasPlannedCost) {
                    plannedCost = gui.PlannedCost();
                    plannedCostDeep = gui.PlannedCostDeep();
                }

                completedCost = gui.CompletedCost();
                completedCostDeep = gui.CompletedCostDeep();
            }, dlgItem, m_TokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default).ContinueWith(a => {
                // The continuation runs whatever the task's outcome, but only a completed run
                // updates the labels; faulted or cancelled runs leave the designer texts in place.
                if (a.Status == TaskStatus.RanToCompletion && !this.IsDisposed) {
                    this.SafeInvoke((dlg2) => {
                        // Checked again because the control can be disposed between queueing the
                        // call and running it on the UI thread.
                        if (!this.IsDisposed) {
                            try {
                                dlg2.tlpSummary.SuspendLayout();
                                // "n0" gives whole numbers with group separators and "n2" two
                                // decimals, both in the current culture.
                                dlg2.lblTaskCountDirect.Text =taskCount.ToString("n0");
                                dlg2.lblTaskCountDeep.Text = taskCountDeep.ToString("n0");
                                dlg2.lblTotalCostDirect.Text = totalCost.ToString("n2");
                                dlg2.lblTotalCostDeep.Text = totalCostDeep.ToString("n2");
                                if (hasPlannedCost) {
                                    dlg2.lblPlannedCostDirect.Text = plannedCost.ToString("n2");
                                    dlg2.lblPlannedCostDeep.Text = plannedCostDeep.ToString("n2");
                                } else {
                                    dlg2.lblPlannedCostDirect.Text = "-";
                                    dlg2.lblPlannedCostDeep.Text = "-";
                                }
                                dlg2.lblCompletedCostDirect.Text = completedCost.ToString("n2");
                                dlg2.lblCompletedCostDeep.Text = completedCostDeep.ToString("n2");
                                dlg2.lblTasksCompletedDirect.Text = completedTasks.ToString("n0");
                                dlg2.lblTasksCompletedDeep.Text = completedTasksDeep.ToString("n0");
                                if (totalDays > 0) {
                                    // Example: 3 completed of 12 total days gives 100 * 3 / 12 =
                                    // 25, shown as "25.00 %"; with no days the label keeps its
                                    // designer text.
                                    dlg2.lblPercentCompletedDirect.Text = (100 * completedDays / totalDays).ToString("n2")+" %";
                                }
                                if (totalDaysDeep > 0) {
                                    dlg2.lblPercentCompletedDeep.Text = (100 * completedDaysDeep / totalDaysDeep).ToString("n2") + " %";
                                }
                            } catch (Exception) {
                            } finally {
                                // Resuming in finally restores layout even when an assignment
                                // throws and the exception is swallowed.
                                dlg2.tlpSummary.ResumeLayout(true);
                            }
                        }
                    });
                }
            });
        }

        private void cbo_SelectedIndexChanged(object sender, EventArgs e) {
            SetModified();
        }

        public override Boolean SaveValues(Boolean FinalSave) {
            // If the base rejects the save, neither flag nor icon is written.
            if (!base.SaveValues(FinalSave)) {
                return false;
            }

            GroupItem item = m_Item as GroupItem;

            m_GanttControl.Model.ItemFlagsProvider.SetFlag(item, ComboBoxHelpers.SelectedEnumValue<GanttFlagStates>(cboFlagStatus));

            item.ImageKey = cboIcon.ImageKey;
            
            return true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Cancel is skipped when cancellation was already requested.
                if (m_TokenSource != null && !m_TokenSource.IsCancellationRequested) {
                    m_TokenSource.Cancel();
                }
                if (components != null) { components.Dispose(); }
                if (imlTaskFlagStates != null) { imlTaskFlagStates.Dispose(); }
            }
            base.Dispose(disposing);
        }
    }
}
