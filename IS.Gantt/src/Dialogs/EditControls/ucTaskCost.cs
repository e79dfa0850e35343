/*
 * A WinForms edit control that computes a task's cost from the task's resources and the task's own
 * three rates, and saves those rates back to the task. InitData loads the rates into three
 * NumericUpDown boxes and then calls CalcCost. CalcCost adds up the hourly, daily and fixed
 * resource costs over the relations, stores the result in m_ResourcesSubTotal and hands off to
 * UpdateTaskCost. UpdateTaskCost adds the task's own costs to that stored subtotal and refreshes
 * TotalCost and the labels. Rate edits rerun only UpdateTaskCost, and SaveValues copies the box
 * values back to the task once the base save succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Dialogs.Controls;
using System.Collections;
using IS.Gantt.Calendars;
using IS.Gantt.Extensions;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// Shows resource and task cost subtotals and their sum, and stores the task's three cost
    /// rates.
    /// </summary>
    public class ucTaskCost : ucEditControlBase
    {
        /// <summary>
        /// Resource subtotal plus task subtotal, rewritten by every UpdateTaskCost call. It stays 0
        /// until the first calculation.
        /// </summary>
        public decimal TotalCost { get; protected set; }
        /// <summary>
        /// Written only by CalcCost. It is 0 before CalcCost first runs, so any rate edit made
        /// earlier shows only the task part in the total.
        /// </summary>
        protected decimal m_ResourcesSubTotal = 0;

        #region Init & form elements

        public ucTaskCost()
        {
            // Must come first, because the three rate boxes whose events are wired below are
            // created here.
            InitializeComponent();

            // Set after InitializeComponent, so it replaces any text the resources gave this
            // separator label.
            lblTotalLine.Text = "=========================================";
            
            // All three rate boxes share one handler. Setting Value in code also raises
            // ValueChanged whenever the value actually changes, not only when the user types.
            txtTaskCostPerHour.ValueChanged += this.txtCostTask_ValueChanged;
            txtTaskCostFixed.ValueChanged += this.txtCostTask_ValueChanged;
            txtTaskCostPerCalendarDay.ValueChanged += this.txtCostTask_ValueChanged;
        }

        /// <summary>
        /// An edit to a task rate recomputes only the task part of the total, against the last
        /// resource subtotal.
        /// </summary>
        private void txtCostTask_ValueChanged( object sender, EventArgs e )
        {
            // The control is marked modified before the totals are refreshed.
            SetModified();
            UpdateTaskCost();
        }

        /// <summary>
        /// Subtotal labels get a bold font at the control's size, the grand total is bold and four
        /// points larger, and the notes are regular and two points smaller.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            var font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
            lblResourcesSubTotal.Font = font;
            lblResourcesSubTotalValue.Font = font;
            lblTaskSubTotal.Font = font;
            lblTaskSubTotalValue.Font = font;
            var font2 = new Font(this.Font.FontFamily, this.Font.Size + 4, FontStyle.Bold);
            lblTotalCost.Font = font2;
            lblTotalCostValue.Font = font2;
            var font3 = new Font(this.Font.FontFamily, this.Font.Size - 2, FontStyle.Regular);
            lblNotes.Font = font3;
        }

        #endregion

        #region Calc routines

        /// <summary>
        /// Needs m_Item to be a TaskItem, which InitData sets. Each call rebuilds all three
        /// resource amounts from zero, so repeated calls never add to earlier results.
        /// </summary>
        public void CalcCost(IEnumerable<ResourceRelation> relations = null)
        {
            var task = m_Item as TaskItem;
            decimal resourcesCostPerHour = 0;
            decimal resourcesCostPerDay = 0;
            decimal resourcesCostPerTask = 0;
            // Relations passed by the caller replace task.Resources for this calculation only.
            if (relations is null)
            {
                relations = task.Resources;
            }

            // With null or empty relations, all three resource amounts stay 0, but the labels and
            // the grand total are still refreshed.
            if (!relations.IsNullOrEmpty())
            {
                // Read once outside the loop, so every relation shares the same day count.
                double taskTotalCalendarDays = task.TotalCalendarDays;

                // For a canceled task, calendar days and, below, working hours are multiplied by
                // PercentDone before rates are applied.
                if (task.IsCanceled())
                {
                    // For example, 10 calendar days with PercentDone 0.4 become 4.
                    taskTotalCalendarDays *= task.PercentDone;
                }

                using (IGanttCalendar taskCalendar = task.CombinedCalendar)
                {
                    relations.ForEach(r =>
                    {
                        var resource = r.Resource;
                        // A relation without a resource adds nothing.
                        if (resource is object)
                        {
                            // Each resource gets its own combined calendar, disposed after use.
                            // The shared task calendar is disposed once all relations are done.
                            using (IGanttCalendar resourceCalendar = resource.CombinedCalendar)
                            using (IGanttCalendar calendar = new CombinedCalendar(resourceCalendar, taskCalendar, resource.TaskCalendarCombinationMode))
                            {
                                // Counts the working hours between StartDate and EndDate under the
                                // combined calendar and turns the resulting span into fractional
                                // hours as a double.
                                double totalHours = calendar.WorkingHoursInRangeTotalHours(task.StartDate, task.EndDate).TotalHours;

                                if (task.IsCanceled())
                                {
                                    totalHours *= task.PercentDone;
                                }

                                // Hourly resource cost is rate × working hours × r.Unit, where
                                // hours come from the resource and task calendars combined. For
                                // example, a rate of 50 over 16 hours with Unit 0.5 gives 400.
                                resourcesCostPerHour += Convert.ToDecimal(r.Resource.CostPerHour * totalHours * r.Unit);
                                // The daily resource cost ignores Unit and uses unrounded calendar
                                // days, while the task's own daily cost rounds days up. With 2.5
                                // days, resources are charged for 2.5 and the task for 3.
                                resourcesCostPerDay += Convert.ToDecimal(r.Resource.CostPerCalendarDay * taskTotalCalendarDays);
                                // Resource fixed fees count only while the task is not canceled.
                                // Otherwise they add nothing.
                                if (!task.IsCanceled())
                                {
                                    // The fee is added once per relation, so a resource that
                                    // appears in two relations is charged its fixed cost twice.
                                    resourcesCostPerTask += Convert.ToDecimal(r.Resource.FixedCost);
                                }
                            }
                        }
                    });
                }
            }

            // "n2" uses the current culture and gives two decimals with group separators, so
            // 1234.5 shows as "1,234.50" under en-US.
            lblResourcesCostPerHourValue.Text = resourcesCostPerHour.ToString("n2");
            lblResourcesCostPerCalendarDayValue.Text = resourcesCostPerDay.ToString("n2");
            lblResourcesCostPerTaskValue.Text = resourcesCostPerTask.ToString("n2");
            // This must be set before UpdateTaskCost, which reads it. Task-field edits reuse this
            // cached value and do not recompute resources.
            m_ResourcesSubTotal = resourcesCostPerHour + resourcesCostPerDay + resourcesCostPerTask;
            lblResourcesSubTotalValue.Text = m_ResourcesSubTotal.ToString("n2");

            UpdateTaskCost();
        }

        /// <summary>
        /// A negative argument means "read from the task". Zero is used as given, so 0 hours yields
        /// no hourly cost.
        /// </summary>
        protected void UpdateTaskCost(decimal durationHours = -1, double totalCalendarDays = -1)
        {
            // Unlike the resource hours, the task's own hours and days are not scaled by
            // PercentDone for a canceled task.
            if (durationHours < 0)
            {
                durationHours = Convert.ToDecimal((m_Item as TaskItem).DurationWorkingHours());
            }
            if (totalCalendarDays < 0)
            {
                totalCalendarDays = (m_Item as TaskItem).TotalCalendarDays;
            }

            // For example, a rate of 20 over 8 working hours gives 160.
            var CostByWorkHours = txtTaskCostPerHour.Value * Convert.ToDecimal(durationHours);
            // A partial calendar day is charged as a whole day, so 2.1 days gives 3.
            var CostCalendarDay = txtTaskCostPerCalendarDay.Value * Convert.ToDecimal(Math.Ceiling(totalCalendarDays));
            var CostFixed = txtTaskCostFixed.Value;

            lblTaskSubTotalValue.Text = (CostByWorkHours + CostCalendarDay + CostFixed).ToString("n2");
            // For example, a resource subtotal of 400 plus task costs of 160, 60 and 100 gives a
            // total of 720.
            TotalCost = m_ResourcesSubTotal + CostByWorkHours + CostCalendarDay + CostFixed;
            lblTotalCostValue.Text = TotalCost.ToString("n2");
        }

        #endregion

        #region Data Routines (Init, Save)

        /// <summary>
        /// Loads the task's rates into the boxes and computes the first totals.
        /// </summary>
        public override void InitData( GanttControl ganttControl, FoundationItemText item )
        {
            base.InitData( ganttControl, item );

            var task = m_Item as TaskItem;

            // Each assignment that changes a box's value runs txtCostTask_ValueChanged, which
            // updates the totals against whatever resource subtotal is stored at that moment.
            // CalcCost below then replaces them with correct totals.
            txtTaskCostPerHour.Value = task.CostPerHour.SafeDecimal();
            txtTaskCostFixed.Value = task.FixedCost.SafeDecimal();
            txtTaskCostPerCalendarDay.Value = task.CostPerCalendarDay.SafeDecimal();
            // Runs after the rate boxes are filled, so the first total uses the loaded rates.
            CalcCost();
        }

        public override bool SaveValues( bool FinalSave )
        {
            // Task rates are written back only when the base save succeeds.
            bool bReturn = base.SaveValues( FinalSave );

            if ( !bReturn )
            {
                return false;
            }

            // Only the three rates are written back. TotalCost and the subtotals stay on this
            // control and are not stored on the task.
            var task = m_Item as TaskItem;

            // Remember Costs
            task.CostPerHour = txtTaskCostPerHour.Value.SafeDouble();
            // Each box value is turned into the task's stored form with SafeDouble, the reverse of
            // the SafeDecimal calls in InitData.
            task.FixedCost = txtTaskCostFixed.Value.SafeDouble();
            task.CostPerCalendarDay = txtTaskCostPerCalendarDay.Value.SafeDouble();

            return true;
        }

        #endregion

        #region Designer stuff

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Frees the designer's component container when it exists, then lets the base class
            // finish disposing.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTaskCost));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblResourcesCostPerHour = new System.Windows.Forms.Label();
            this.lblResourcesCostPerHourValue = new System.Windows.Forms.Label();
            this.lblResourcesCostPerTask = new System.Windows.Forms.Label();
            this.lblResourcesCostPerTaskValue = new System.Windows.Forms.Label();
            this.lblTaskCostPerHour = new System.Windows.Forms.Label();
            this.txtTaskCostPerHour = new System.Windows.Forms.NumericUpDown();
            this.lblTaskFixedCost = new System.Windows.Forms.Label();
            this.txtTaskCostFixed = new System.Windows.Forms.NumericUpDown();
            this.lblTotalLine = new System.Windows.Forms.Label();
            this.lblTotalCost = new System.Windows.Forms.Label();
            this.lblTotalCostValue = new System.Windows.Forms.Label();
            this.lblResourcesSubTotal = new System.Windows.Forms.Label();
            this.lblResourcesSubTotalValue = new System.Windows.Forms.Label();
            this.lblTaskSubTotal = new System.Windows.Forms.Label();
            this.lblTaskSubTotalValue = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblTaskCostPerCalendarDay = new System.Windows.Forms.Label();
            this.txtTaskCostPerCalendarDay = new System.Windows.Forms.NumericUpDown();
            this.lblResourcesCostPerCalendarDay = new System.Windows.Forms.Label();
            this.lblResourcesCostPerCalendarDayValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskCostPerHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskCostFixed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskCostPerCalendarDay)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesCostPerHour, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesCostPerHourValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesCostPerTask, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesCostPerTaskValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTaskCostPerHour, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtTaskCostPerHour, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblTaskFixedCost, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtTaskCostFixed, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalLine, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalCost, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalCostValue, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesSubTotal, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesSubTotalValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblTaskSubTotal, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblTaskSubTotalValue, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblNotes, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblTaskCostPerCalendarDay, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtTaskCostPerCalendarDay, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesCostPerCalendarDay, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblResourcesCostPerCalendarDayValue, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblResourcesCostPerHour
            // 
            resources.ApplyResources(this.lblResourcesCostPerHour, "lblResourcesCostPerHour");
            this.lblResourcesCostPerHour.Name = "lblResourcesCostPerHour";
            this.lblResourcesCostPerHour.UseMnemonic = false;
            // 
            // lblResourcesCostPerHourValue
            // 
            resources.ApplyResources(this.lblResourcesCostPerHourValue, "lblResourcesCostPerHourValue");
            this.lblResourcesCostPerHourValue.Name = "lblResourcesCostPerHourValue";
            this.lblResourcesCostPerHourValue.UseMnemonic = false;
            // 
            // lblResourcesCostPerTask
            // 
            resources.ApplyResources(this.lblResourcesCostPerTask, "lblResourcesCostPerTask");
            this.lblResourcesCostPerTask.Name = "lblResourcesCostPerTask";
            this.lblResourcesCostPerTask.UseMnemonic = false;
            // 
            // lblResourcesCostPerTaskValue
            // 
            resources.ApplyResources(this.lblResourcesCostPerTaskValue, "lblResourcesCostPerTaskValue");
            this.lblResourcesCostPerTaskValue.Name = "lblResourcesCostPerTaskValue";
            this.lblResourcesCostPerTaskValue.UseMnemonic = false;
            // 
            // lblTaskCostPerHour
            // 
            resources.ApplyResources(this.lblTaskCostPerHour, "lblTaskCostPerHour");
            this.lblTaskCostPerHour.Name = "lblTaskCostPerHour";
            this.lblTaskCostPerHour.UseMnemonic = false;
            // 
            // txtTaskCostPerHour
            // 
            resources.ApplyResources(this.txtTaskCostPerHour, "txtTaskCostPerHour");
            this.txtTaskCostPerHour.DecimalPlaces = 2;
            this.txtTaskCostPerHour.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.txtTaskCostPerHour.Minimum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            -2147483648});
            this.txtTaskCostPerHour.Name = "txtTaskCostPerHour";
            // 
            // lblTaskFixedCost
            // 
            resources.ApplyResources(this.lblTaskFixedCost, "lblTaskFixedCost");
            this.lblTaskFixedCost.Name = "lblTaskFixedCost";
            this.lblTaskFixedCost.UseMnemonic = false;
            // 
            // txtTaskCostFixed
            // 
            resources.ApplyResources(this.txtTaskCostFixed, "txtTaskCostFixed");
            this.txtTaskCostFixed.DecimalPlaces = 2;
            this.txtTaskCostFixed.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.txtTaskCostFixed.Minimum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            -2147483648});
            this.txtTaskCostFixed.Name = "txtTaskCostFixed";
            // 
            // lblTotalLine
            // 
            resources.ApplyResources(this.lblTotalLine, "lblTotalLine");
            this.tableLayoutPanel1.SetColumnSpan(this.lblTotalLine, 2);
            this.lblTotalLine.Name = "lblTotalLine";
            // 
            // lblTotalCost
            // 
            resources.ApplyResources(this.lblTotalCost, "lblTotalCost");
            this.lblTotalCost.Name = "lblTotalCost";
            this.lblTotalCost.UseMnemonic = false;
            // 
            // lblTotalCostValue
            // 
            resources.ApplyResources(this.lblTotalCostValue, "lblTotalCostValue");
            this.lblTotalCostValue.Name = "lblTotalCostValue";
            this.lblTotalCostValue.UseMnemonic = false;
            // 
            // lblResourcesSubTotal
            // 
            resources.ApplyResources(this.lblResourcesSubTotal, "lblResourcesSubTotal");
            this.lblResourcesSubTotal.Name = "lblResourcesSubTotal";
            this.lblResourcesSubTotal.UseMnemonic = false;
            // 
            // lblResourcesSubTotalValue
            // 
            resources.ApplyResources(this.lblResourcesSubTotalValue, "lblResourcesSubTotalValue");
            this.lblResourcesSubTotalValue.Name = "lblResourcesSubTotalValue";
            this.lblResourcesSubTotalValue.UseMnemonic = false;
            // 
            // lblTaskSubTotal
            // 
            resources.ApplyResources(this.lblTaskSubTotal, "lblTaskSubTotal");
            this.lblTaskSubTotal.Name = "lblTaskSubTotal";
            this.lblTaskSubTotal.UseMnemonic = false;
            // 
            // lblTaskSubTotalValue
            // 
            resources.ApplyResources(this.lblTaskSubTotalValue, "lblTaskSubTotalValue");
            this.lblTaskSubTotalValue.Name = "lblTaskSubTotalValue";
            this.lblTaskSubTotalValue.UseMnemonic = false;
            // 
            // lblNotes
            // 
            resources.ApplyResources(this.lblNotes, "lblNotes");
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.UseMnemonic = false;
            // 
            // lblTaskCostPerCalendarDay
            // 
            resources.ApplyResources(this.lblTaskCostPerCalendarDay, "lblTaskCostPerCalendarDay");
            this.lblTaskCostPerCalendarDay.Name = "lblTaskCostPerCalendarDay";
            // 
            // txtTaskCostPerCalendarDay
            // 
            resources.ApplyResources(this.txtTaskCostPerCalendarDay, "txtTaskCostPerCalendarDay");
            this.txtTaskCostPerCalendarDay.DecimalPlaces = 2;
            this.txtTaskCostPerCalendarDay.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.txtTaskCostPerCalendarDay.Minimum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            -2147483648});
            this.txtTaskCostPerCalendarDay.Name = "txtTaskCostPerCalendarDay";
            // 
            // lblResourcesCostPerCalendarDay
            // 
            resources.ApplyResources(this.lblResourcesCostPerCalendarDay, "lblResourcesCostPerCalendarDay");
            this.lblResourcesCostPerCalendarDay.Name = "lblResourcesCostPerCalendarDay";
            // 
            // lblResourcesCostPerCalendarDayValue
            // 
            resources.ApplyResources(this.lblResourcesCostPerCalendarDayValue, "lblResourcesCostPerCalendarDayValue");
            this.lblResourcesCostPerCalendarDayValue.Name = "lblResourcesCostPerCalendarDayValue";
            this.lblResourcesCostPerCalendarDayValue.UseMnemonic = false;
            // 
            // ucTaskCost
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucTaskCost";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskCostPerHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskCostFixed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskCostPerCalendarDay)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Controls created and laid out by InitializeComponent. The column of each row in
        /// tableLayoutPanel1 sets where each label and box appears.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblResourcesCostPerHour;
        private System.Windows.Forms.Label lblResourcesCostPerHourValue;
        private System.Windows.Forms.Label lblResourcesCostPerTask;
        private System.Windows.Forms.Label lblResourcesCostPerTaskValue;
        private System.Windows.Forms.Label lblTaskCostPerHour;
        private System.Windows.Forms.Label lblTaskFixedCost;
        private System.Windows.Forms.Label lblTotalCost;
        private System.Windows.Forms.Label lblTotalCostValue;
        /// <summary>
        /// The rate boxes are public, so outside code can set their values. Doing so also runs the
        /// shared change handler and refreshes the totals.
        /// </summary>
        public System.Windows.Forms.NumericUpDown txtTaskCostPerHour;
        public System.Windows.Forms.NumericUpDown txtTaskCostFixed;
        public System.Windows.Forms.Label lblTotalLine;
        public System.Windows.Forms.Label lblTaskSubTotal;
        public System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblResourcesSubTotal;
        private System.Windows.Forms.Label lblResourcesSubTotalValue;
        public System.Windows.Forms.Label lblTaskSubTotalValue;
        public System.Windows.Forms.Label lblTaskCostPerCalendarDay;
        public System.Windows.Forms.NumericUpDown txtTaskCostPerCalendarDay;
        /// <summary>
        /// Shows the resource per-day amount that CalcCost writes in row 1.
        /// </summary>
        private Label lblResourcesCostPerCalendarDay;
        private Label lblResourcesCostPerCalendarDayValue;
    }
}
