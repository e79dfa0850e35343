using System;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Dialogs.Controls;

namespace IS.Gantt.Dialogs.EditControls
{
	public partial class ucResourceSkills : ucEditControlBase
	{
		public ucResourceSkills()
			: base()
		{
			InitializeComponent();

			// This runs after InitializeComponent, so it overrides the designer's CheckOnClick =
			// true. A click now only toggles an item that is already selected.
			clbSkills.CheckOnClick = false;
			clbSkills.ItemCheck += clbSkills_ItemCheck;
		}

		/// <summary>
		/// ItemCheck is raised before the new state is applied, so EnableControls waits for the
		/// timer (50 ms) to see it. Turning the timer off and on again restarts the countdown, so a
		/// burst of clicks leads to one call.
		/// </summary>
		private void clbSkills_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			SetModified();

			timer1.Enabled = false;

			// switch on timer to save performance
			timer1.Enabled = true;

		}

		public override void InitData(GanttControl ganttControl, FoundationItemText item)
		{
			base.InitData(ganttControl, item);

			FillSkills();
		}

		private void FillSkills()
		{
			FillSkills(null, null);
		}

		/// <summary>
		/// Rebuilds the list from all skills. An entry is checked if the resource has it (only when
		/// skills is null), if its text equals NewSelectedSkill, or if its key is in skills.
		/// Clearing the list drops every check mark, so callers pass the ones to keep.
		/// </summary>
		private void FillSkills(String NewSelectedSkill, SkillItemCollection skills)
		{
			clbSkills.BeginUpdate();

			clbSkills.Items.Clear();

			foreach (SkillItem s in m_GanttControl.Skills)
			{
				clbSkills.Items.Add(s, ((skills == null && ((ResourceItem)m_Item).ContainsSkill(s.Key)) || NewSelectedSkill == s.Text || (skills?.ContainsKey(s.Key) == true)));
			}
			clbSkills.EndUpdate();
		}

		/// <summary>
		/// Only skills shown in the list are touched; the resource gains or loses each one to match
		/// its check mark.
		/// </summary>
		public override bool SaveValues(bool FinalSave)
		{
			if (!(IsNew || IsModified))
				return true;

			base.SaveValues(FinalSave);

			ResourceItem r = (ResourceItem)m_Item;
			for (int i = 0; i < clbSkills.Items.Count; i++)
			{
				var skill = (SkillItem)clbSkills.Items[i];

				if (clbSkills.GetItemChecked(i))
				{
					// resource has this skill -> if he does not have it in his list -> add
					if (!r.ContainsSkill(skill.Key))
					{
						// skill is not in it's list yet ->
						r.AddSkill(skill.Key);
					}
				}
				else
				{
					// resource does not have this skill ->
					if (r.ContainsSkill(skill.Key))
					{ // since resource has this skill in it's list -> remove
						r.RemoveSkill(skill.Key);
						// make sure tasks that have this skill have it removed, too. otherwise error
						// "Skill xxx does not exist in Assignments YYY" can occur!
						foreach (TaskItem t in m_GanttControl.Tasks)
						{
							t.RemoveSkill(skill);
						}
					}
				}
			}

			return true;
		}

		private void cmdAddSkill_Click(object sender, EventArgs e)
		{
			var skilldialog = new AddSkillDialog
			{
				GanttControl = m_GanttControl
			};
			skilldialog.ShowDialog(this);

			// When the list is refilled, the new skill is matched by its text, so it comes up
			// checked.
			if (skilldialog.OKPressed)
			{
				// save checked items before resetting list
				var checkedskills = new SkillItemCollection(null, false);
				foreach (SkillItem i in clbSkills.CheckedItems)
				{
					checkedskills.Add(i);
				}
				FillSkills(skilldialog.SkillText, checkedskills);
				checkedskills.Clear();
			}
			skilldialog.Dispose();
			skilldialog = null;
		}

		private void cmdCheckNone_Click(object sender, EventArgs e)
		{
			// Under Mono CheckedIndices is the live list, which each unticking changes, so every
			// item is unticked as Check all ticks them.
			for (int i = 0; i < clbSkills.Items.Count; i++)
			{
				clbSkills.SetItemChecked(i, false);
			}
			SetModified();
			EnableControls();
		}

		private void cmdCheckAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < clbSkills.Items.Count; i++)
			{
				clbSkills.SetItemChecked(i, true);
			}
			SetModified();
			EnableControls();
		}

		public override void EnableControls()
		{
			base.EnableControls();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Enabled = false;
			EnableControls();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucResourceSkills));
			this.cmdCheckAll = new System.Windows.Forms.Button();
			this.cmdAddSkill = new System.Windows.Forms.Button();
			this.cmdCheckNone = new System.Windows.Forms.Button();
			this.clbSkills = new System.Windows.Forms.CheckedListBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCheckAll
			// 
			resources.ApplyResources(this.cmdCheckAll, "cmdCheckAll");
			this.cmdCheckAll.Name = "cmdCheckAll";
			this.cmdCheckAll.UseVisualStyleBackColor = true;
			this.cmdCheckAll.Click += new System.EventHandler(this.cmdCheckAll_Click);
			// 
			// cmdAddSkill
			// 
			resources.ApplyResources(this.cmdAddSkill, "cmdAddSkill");
			this.cmdAddSkill.Name = "cmdAddSkill";
			this.cmdAddSkill.UseVisualStyleBackColor = true;
			this.cmdAddSkill.Click += new System.EventHandler(this.cmdAddSkill_Click);
			// 
			// cmdCheckNone
			// 
			resources.ApplyResources(this.cmdCheckNone, "cmdCheckNone");
			this.cmdCheckNone.Name = "cmdCheckNone";
			this.cmdCheckNone.UseVisualStyleBackColor = true;
			this.cmdCheckNone.Click += new System.EventHandler(this.cmdCheckNone_Click);
			// 
			// clbSkills
			// 
			this.clbSkills.BackColor = System.Drawing.SystemColors.Window;
			this.clbSkills.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.clbSkills.CheckOnClick = true;
			resources.ApplyResources(this.clbSkills, "clbSkills");
			this.clbSkills.FormattingEnabled = true;
			this.clbSkills.Name = "clbSkills";
			this.tableLayoutPanel1.SetRowSpan(this.clbSkills, 5);
			this.clbSkills.Sorted = true;
			// 
			// timer1
			// 
			this.timer1.Interval = 50;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.clbSkills, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cmdCheckNone, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.cmdAddSkill, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cmdCheckAll, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ucResourceSkills
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ucResourceSkills";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components;

		#endregion
		public System.Windows.Forms.CheckedListBox clbSkills;
		public System.Windows.Forms.Button cmdCheckNone;
		public System.Windows.Forms.Button cmdAddSkill;
		public System.Windows.Forms.Timer timer1;
		public System.Windows.Forms.Button cmdCheckAll;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
