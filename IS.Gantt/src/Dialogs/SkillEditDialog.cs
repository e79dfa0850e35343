/*
 * Edit dialog for a skill that adds a description tab to EditFormBase and hides the apply button.
 * GetValues creates a fresh SkillItem when none is supplied and loads its description. SaveValues
 * lets the base validate first, then stores the trimmed description and adds the item to the Gantt
 * control only if it is new. Modified also counts edits in the description box.
 */
namespace IS.Gantt.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class SkillEditDialog : EditFormBase
    {
        private IContainer components;
        private TabPage tabDescription;
        private TextBox txtDescription;

        public SkillEditDialog()
        {
            this.InitializeComponent();
            base.DialogKey = "SkillEditDialog";
            this.cmdApplyChanges.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void GetValues()
        {
            // Without an item, a new one bound to the control's model is created, so SaveValues
            // always has an item to write to.
            if (this.m_Item == null)
            {
                this.m_Item = new SkillItem(this.m_GanttControl.Model);
            }
            this.txtDescription.Text = this.m_Item.Description;
            base.GetValues();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SkillEditDialog));
            this.tabDescription = new TabPage();
            this.txtDescription = new TextBox();
            this.tabMain.SuspendLayout();
            this.tabDescription.SuspendLayout();
            base.SuspendLayout();
            this.tabMain.Controls.Add(this.tabDescription);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabDescription.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.tabDescription, "tabDescription");
            this.tabDescription.Name = "tabDescription";
            this.tabDescription.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Cursor = Cursors.Default;
            base.Name = "SkillEditDialog";
            this.tabMain.ResumeLayout(false);
            this.tabDescription.ResumeLayout(false);
            this.tabDescription.PerformLayout();
            base.ResumeLayout(false);
        }

        public override bool Modified
        {
            get
            {
                if (!base.Modified)
                {
                    return this.txtDescription.Modified;
                }
                return true;
            }
        }

        public override void ResetModified()
        {
            base.ResetModified();
            // The text box flag is cleared as well; otherwise Modified would keep reporting edits
            // that were already saved.
            this.txtDescription.Modified = false;
        }

        protected override bool SaveValues(bool FinalSave)
        {
            // When base validation fails, nothing on the item is changed.
            if (!base.SaveValues(FinalSave))
            {
                return false;
            }
            this.m_Item.Description = this.txtDescription.Text.Trim();
            // Only new skills are added to the control; existing ones are edited in place.
            if (this.m_IsNew)
            {
                this.m_GanttControl.AddSkill(this.m_Item as SkillItem);
            }
            return true;
        }

        protected override void SetCaption()
        {
            if (this.m_IsNew)
            {
                base.Text = Properties.Resources.SkillNewCaption;
            }
            else
            {
                base.Text = Properties.Resources.SkillEditCaption;
            }
        }
    }
}
