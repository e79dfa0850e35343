namespace IS.Gantt.Dialogs.EditControls
{
    using IS.Gantt.Dialogs.Controls;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class ucLineStyle
    {
        #region IContainer implementation

        private IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucLineStyle));
            this.txtColorOpacity = new System.Windows.Forms.NumericUpDown();
            this.lblColorOpacity = new System.Windows.Forms.Label();
            this.txtLineWidth = new System.Windows.Forms.NumericUpDown();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.cboDashStyle = new DashStyleComboBox();
            this.lblDashStyle = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.cboColor = new IS.Gantt.Dialogs.Controls.ColorComboBox();
            this.tlpLineStyles = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txtColorOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineWidth)).BeginInit();
            this.tlpLineStyles.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtColorOpacity
            // 
            resources.ApplyResources(this.txtColorOpacity, "txtColorOpacity");
            this.txtColorOpacity.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.txtColorOpacity.Name = "txtColorOpacity";
            // 
            // lblColorOpacity
            // 
            resources.ApplyResources(this.lblColorOpacity, "lblColorOpacity");
            this.lblColorOpacity.Name = "lblColorOpacity";
            // 
            // txtLineWidth
            // 
            resources.ApplyResources(this.txtLineWidth, "txtLineWidth");
            this.txtLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtLineWidth.Name = "txtLineWidth";
            // 
            // lblLineWidth
            // 
            resources.ApplyResources(this.lblLineWidth, "lblLineWidth");
            this.lblLineWidth.Name = "lblLineWidth";
            // 
            // cboDashStyle
            // 
            resources.ApplyResources(this.cboDashStyle, "cboDashStyle");
            this.cboDashStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDashStyle.FormattingEnabled = true;
            this.cboDashStyle.Name = "cboDashStyle";
            // 
            // lblDashStyle
            // 
            resources.ApplyResources(this.lblDashStyle, "lblDashStyle");
            this.lblDashStyle.Name = "lblDashStyle";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // cboColor
            // 
            resources.ApplyResources(this.cboColor, "cboColor");
            this.cboColor.Extended = true;
            this.cboColor.Name = "cboColor";
            this.cboColor.SelectedColor = System.Drawing.Color.Chocolate;
            // 
            // tlpLineStyles
            // 
            resources.ApplyResources(this.tlpLineStyles, "tlpLineStyles");
            this.tlpLineStyles.Controls.Add(this.lblColor, 0, 0);
            this.tlpLineStyles.Controls.Add(this.cboDashStyle, 0, 7);
            this.tlpLineStyles.Controls.Add(this.txtLineWidth, 0, 5);
            this.tlpLineStyles.Controls.Add(this.lblDashStyle, 0, 6);
            this.tlpLineStyles.Controls.Add(this.txtColorOpacity, 0, 3);
            this.tlpLineStyles.Controls.Add(this.cboColor, 0, 1);
            this.tlpLineStyles.Controls.Add(this.lblLineWidth, 0, 4);
            this.tlpLineStyles.Controls.Add(this.lblColorOpacity, 0, 2);
            this.tlpLineStyles.Name = "tlpLineStyles";
            // 
            // ucLineStyle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLineStyles);
            this.Name = "ucLineStyle";
            ((System.ComponentModel.ISupportInitialize)(this.txtColorOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLineWidth)).EndInit();
            this.tlpLineStyles.ResumeLayout(false);
            this.tlpLineStyles.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public NumericUpDown txtColorOpacity;
        public NumericUpDown txtLineWidth;
        public DashStyleComboBox cboDashStyle;
        public Label lblDashStyle;
        public Label lblColor;
        public ColorComboBox cboColor;
        public Label lblColorOpacity;
        public Label lblLineWidth;
        public TableLayoutPanel tlpLineStyles;
    }
}
