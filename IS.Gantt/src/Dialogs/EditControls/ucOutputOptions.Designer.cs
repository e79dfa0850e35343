namespace IS.Gantt.Dialogs.EditControls
{
    using System.Windows.Forms;
    partial class ucOutputOptions
    {
        #region IContainer implementation

        private System.ComponentModel.IContainer components;

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Component Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucOutputOptions));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpRowSelection = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.radRowsAll = new System.Windows.Forms.RadioButton();
            this.radRowsFromSelection = new System.Windows.Forms.RadioButton();
            this.lblFirstRow = new System.Windows.Forms.Label();
            this.lblLastRow = new System.Windows.Forms.Label();
            this.txtFirstRow = new System.Windows.Forms.NumericUpDown();
            this.txtLastRow = new System.Windows.Forms.NumericUpDown();
            this.grpDateSelection = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.radEntireRange = new System.Windows.Forms.RadioButton();
            this.radCustomRange = new System.Windows.Forms.RadioButton();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.lblScope = new System.Windows.Forms.Label();
            this.cboExportScope = new System.Windows.Forms.ComboBox();
            this.lblControls = new System.Windows.Forms.Label();
            this.cboExportControls = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpRowSelection.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastRow)).BeginInit();
            this.grpDateSelection.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpRowSelection, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.grpDateSelection, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblScope, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboExportScope, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblControls, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboExportControls, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grpRowSelection
            // 
            resources.ApplyResources(this.grpRowSelection, "grpRowSelection");
            this.grpRowSelection.Controls.Add(this.tableLayoutPanel2);
            this.grpRowSelection.Name = "grpRowSelection";
            this.grpRowSelection.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.radRowsAll, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.radRowsFromSelection, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblFirstRow, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblLastRow, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtFirstRow, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtLastRow, 1, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // radRowsAll
            // 
            resources.ApplyResources(this.radRowsAll, "radRowsAll");
            this.radRowsAll.Checked = true;
            this.tableLayoutPanel2.SetColumnSpan(this.radRowsAll, 2);
            this.radRowsAll.Name = "radRowsAll";
            this.radRowsAll.TabStop = true;
            this.radRowsAll.UseVisualStyleBackColor = true;
            // 
            // radRowsFromSelection
            // 
            resources.ApplyResources(this.radRowsFromSelection, "radRowsFromSelection");
            this.tableLayoutPanel2.SetColumnSpan(this.radRowsFromSelection, 2);
            this.radRowsFromSelection.Name = "radRowsFromSelection";
            this.radRowsFromSelection.UseVisualStyleBackColor = true;
            // 
            // lblFirstRow
            // 
            resources.ApplyResources(this.lblFirstRow, "lblFirstRow");
            this.lblFirstRow.Name = "lblFirstRow";
            // 
            // lblLastRow
            // 
            resources.ApplyResources(this.lblLastRow, "lblLastRow");
            this.lblLastRow.Name = "lblLastRow";
            // 
            // txtFirstRow
            // 
            resources.ApplyResources(this.txtFirstRow, "txtFirstRow");
            this.txtFirstRow.Name = "txtFirstRow";
            // 
            // txtLastRow
            // 
            resources.ApplyResources(this.txtLastRow, "txtLastRow");
            this.txtLastRow.Name = "txtLastRow";
            // 
            // grpDateSelection
            // 
            resources.ApplyResources(this.grpDateSelection, "grpDateSelection");
            this.grpDateSelection.Controls.Add(this.tableLayoutPanel3);
            this.grpDateSelection.Name = "grpDateSelection";
            this.grpDateSelection.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.radEntireRange, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.radCustomRange, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblStartDate, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblEndDate, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtStartDate, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtEndDate, 1, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // radEntireRange
            // 
            resources.ApplyResources(this.radEntireRange, "radEntireRange");
            this.radEntireRange.Checked = true;
            this.tableLayoutPanel3.SetColumnSpan(this.radEntireRange, 2);
            this.radEntireRange.Name = "radEntireRange";
            this.radEntireRange.TabStop = true;
            this.radEntireRange.UseVisualStyleBackColor = true;
            // 
            // radCustomRange
            // 
            resources.ApplyResources(this.radCustomRange, "radCustomRange");
            this.tableLayoutPanel3.SetColumnSpan(this.radCustomRange, 2);
            this.radCustomRange.Name = "radCustomRange";
            this.radCustomRange.UseVisualStyleBackColor = true;
            // 
            // lblStartDate
            // 
            resources.ApplyResources(this.lblStartDate, "lblStartDate");
            this.lblStartDate.Name = "lblStartDate";
            // 
            // lblEndDate
            // 
            resources.ApplyResources(this.lblEndDate, "lblEndDate");
            this.lblEndDate.Name = "lblEndDate";
            // 
            // txtStartDate
            // 
            resources.ApplyResources(this.txtStartDate, "txtStartDate");
            this.txtStartDate.Name = "txtStartDate";
            // 
            // txtEndDate
            // 
            resources.ApplyResources(this.txtEndDate, "txtEndDate");
            this.txtEndDate.Name = "txtEndDate";
            // 
            // lblScope
            // 
            resources.ApplyResources(this.lblScope, "lblScope");
            this.lblScope.Name = "lblScope";
            // 
            // cboExportScope
            // 
            resources.ApplyResources(this.cboExportScope, "cboExportScope");
            this.cboExportScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExportScope.FormattingEnabled = true;
            this.cboExportScope.Name = "cboExportScope";
            // 
            // lblControls
            // 
            resources.ApplyResources(this.lblControls, "lblControls");
            this.lblControls.Name = "lblControls";
            // 
            // cboExportControls
            // 
            resources.ApplyResources(this.cboExportControls, "cboExportControls");
            this.cboExportControls.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExportControls.FormattingEnabled = true;
            this.cboExportControls.Name = "cboExportControls";
            // 
            // ucOutputOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucOutputOptions";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grpRowSelection.ResumeLayout(false);
            this.grpRowSelection.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastRow)).EndInit();
            this.grpDateSelection.ResumeLayout(false);
            this.grpDateSelection.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        // Form controls
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblControls;
        private Label lblScope;
        private GroupBox grpRowSelection;
        private GroupBox grpDateSelection;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        public ComboBox cboExportControls;
        public ComboBox cboExportScope;
        public RadioButton radRowsAll;
        public RadioButton radRowsFromSelection;
        public RadioButton radEntireRange;
        public RadioButton radCustomRange;
        public NumericUpDown txtFirstRow;
        public NumericUpDown txtLastRow;
        public TextBox txtStartDate;
        public TextBox txtEndDate;
        private Label lblFirstRow;
        private Label lblLastRow;
        private Label lblStartDate;
        private Label lblEndDate;
    }
}
