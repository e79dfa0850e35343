/*
 * Shows the skills of the Gantt control in a grid, with one column for the skill text and one for
 * its description. Both new and existing skills are edited in SkillEditDialog. InitData clears the
 * grid columns, binds the grid to m_GanttControl.Skills, builds the two columns and then calls
 * EnableControls. Each menu handler calls its base handler first, then opens the dialog modally
 * only when m_GanttControl is set. The New handler passes null, and the Edit handler passes the
 * SkillItem bound to the current row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IS.Gantt;
using IS.Gantt.Dialogs;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    public class ucSkills : ucGridView
    {
        private System.ComponentModel.IContainer components;

        #region Construction

        public ucSkills ()
        {
            // The designer setup runs first, so bindingSource1 and the layout are initialized
            // before the grid options below are changed.
            InitializeComponent ();

            // Columns are created by hand in InitData, so auto-generation stays off. Users cannot
            // add rows in the grid, so new skills are added through the dialog in mnuNew_Click.
            GRD.AutoGenerateColumns = false;
            GRD.AllowUserToResizeRows = false;
            GRD.AutoGenerateColumns = false;
            GRD.AllowUserToAddRows = false;
            GRD.AllowUserToResizeRows = false;
        }


        #endregion


        #region Init

        /******************************************************************
        * InitData																   *
        *==================================================================*
        * Sets up the skill columns of the grid                            *
        ******************************************************************/
        public override void InitData ()
        {
            // Clearing first means repeated calls leave exactly the two columns added below
            // instead of piling up duplicates.
            GRD.Columns.Clear ();
            // The columns below read their cells through DataPropertyName, so "Text" and
            // "Description" must match property names on the bound skill items.
            DataSource = m_GanttControl.Skills;

            DataGridViewTextBoxColumn txt = new DataGridViewTextBoxColumn ();
            txt.DataPropertyName = "Text";
            txt.Name = "Text";
            txt.HeaderText = Resources.ColumnHeader_Text;
            // Widths are in pixels; the description column gets the wider 480.
            txt.Width = 360;
            GRD.Columns.Add (txt);

            DataGridViewTextBoxColumn description = new DataGridViewTextBoxColumn ();
            description.DataPropertyName = "Description";
            description.Name = "Description";
            description.HeaderText = Resources.ColumnHeader_Description;
            description.Width = 480;
            GRD.Columns.Add (description);

            // Runs after binding and column setup so control states reflect the grid as it now
            // stands.
            EnableControls ();
        }


        #endregion

        #region Handling of NEW and EDIT Commands

        /******************************************************************
        * mnuNew_Click													   *
        *==================================================================*
        * Spawn new skill dialog                                           *
        ******************************************************************/
        protected override void mnuNew_Click (object sender, System.EventArgs e)
        {
            base.mnuNew_Click (sender, e);

            // With no Gantt control no dialog opens, though the base handler has already run.
            if (m_GanttControl != null)
            {
                Program.CursorWait ();
                using (SkillEditDialog dlg = new SkillEditDialog ())
                {
                    // Null instead of a SkillItem is what distinguishes this call from the one in
                    // mnuEdit_Click.
                    dlg.Edit (m_GanttControl, null);
                    // Modal with this control as owner; the using block disposes the dialog once
                    // it closes.
                    dlg.ShowDialog (this);
                }
            }
        }


        /******************************************************************
        * mnuEdit_Click													   *
        *==================================================================*
        * Spawn skill edit dialog                                          *
        ******************************************************************/
        protected override void mnuEdit_Click (object sender, System.EventArgs e)
        {
            base.mnuEdit_Click (sender, e);

            SkillItem skill;

            // The && chain stops before DataBoundItem when there is no current row, and the
            // as-cast yields null for rows not bound to a SkillItem, so no dialog opens then.
            if (m_GanttControl != null && GRD.CurrentRow != null &&
                (skill = GRD.CurrentRow.DataBoundItem as SkillItem) != null)
            {
                Program.CursorWait ();
                using (SkillEditDialog dlg = new SkillEditDialog ())
                {
                    dlg.Edit (m_GanttControl, skill);
                    dlg.ShowDialog (this);
                }
            }
        }


        #endregion

        #region Dispose
        /// <summary> 
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose (bool disposing)
        {
            // components may be null, and managed parts are released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent ()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            // Layout and bindingSource1 initialization are deferred until EndInit and ResumeLayout
            // below, so the settings apply together.
            this.SuspendLayout();
            // 
            // ucSkills
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucSkills";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
