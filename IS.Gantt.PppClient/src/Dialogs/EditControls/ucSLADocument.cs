/*
 * Shows a read-only, scrollable agreement text under a date line, filled by SetSlaDocument; a null
 * document empties both fields.
 */
using System;
using System.Windows.Forms;
using IS.Gantt.CommandApi;

namespace IS.Gantt.PppClient.Dialogs.EditControls
{
    /// <summary>
    /// Shows the service level agreement of the server with its date.
    /// </summary>
    public class ucSLADocument : UserControl
    {
        private Label lblDocDate;
        private TextBox txtAgreement;

        public ucSLADocument()
        {
            InitializeComponent();
        }

        public void SetSlaDocument(SlaDocument sla)
        {
            txtAgreement.Text = sla != null ? sla.ServiceLevelAgreement : "";
            // {0:D} gives the long date of DocDate in local time, and " (confirmed)" is added only
            // for a confirmed document.
            lblDocDate.Text = sla != null ? String.Format("{0:D}{1}", sla.DocDate.ToLocalTime(), sla.Confirmed ? " (confirmed)" : "") : "";
        }

        private void InitializeComponent()
        {
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtAgreement = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblDocDate
            // 
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDocDate.Height = 24;
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAgreement
            // 
            this.txtAgreement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAgreement.Multiline = true;
            this.txtAgreement.Name = "txtAgreement";
            this.txtAgreement.ReadOnly = true;
            this.txtAgreement.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // ucSLADocument
            // 
            this.Controls.Add(this.txtAgreement);
            this.Controls.Add(this.lblDocDate);
            this.Name = "ucSLADocument";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }
    }
}
