using System;
using System.ComponentModel;
using IS.Gantt.Dialogs.EditControls;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs
{
	public partial class GroupEditDialog : EditFormBase
	{
		#region Properties

        /// <inheritdoc />
        public override bool Modified
		{
			get
			{
				return base.Modified ? true : this.txtDescription.Modified;
			}
		}
		#endregion
		#region Constructor

		public GroupEditDialog()
		{
			this.InitializeComponent();
			this.DialogKey = "GroupEditDialog";
		}
		#endregion

		#region Overrides

		/// <inheritdoc />
		protected override void SetCaption()
		{
			if (m_IsNew)
			{
				this.Text = IS.Gantt.Properties.Resources.GroupNewCaption;
			}
			else
			{
				this.Text = IS.Gantt.Properties.Resources.GroupEditCaption;
			}
		}

		/// <summary>
		/// Gets the data.
		/// </summary>
		protected override void GetValues()
		{
            if (m_Item == null)
			{
                m_Item = new GroupItem(this.m_GanttControl.Model);
				this.txtTitle.Text = IS.Gantt.Properties.Resources.GroupNewCaption;
			}
            GroupItem group = (GroupItem)m_Item;

			this.txtDescription.Text = group.Description;

			base.GetValues();

			this.ucWrappedBarFormatStyle1.FormatStyle = group.FormatStyle;
			// A new group that takes the selected items as children goes where they are: into their
			// parent group, or to the top level.
			if (m_IsNew && this.ucGroupChilds1.HasRows) {
				this.ucParentGroup1.ParentGroupKey = this.ucGroupChilds1.ParentGroup?.Key;
			}
		}

		/// <summary>
		/// Saves the data.
		/// </summary>
		/// <returns>True if successful, false if something went wrong</returns>
		protected override bool SaveValues(bool FinalSave)
		{
            // Layout stays suspended for the whole save; every return path below must call
            // ResumeItemLayout, including the early failure return.
            this.m_GanttControl.SuspendItemLayout();

            try
            {
                if (!base.SaveValues(FinalSave)) {
                    this.m_GanttControl.ResumeItemLayout(false);
                    return false;
                }
            }
            catch
            {
                // A page that throws would leave the layout suspended, and new items would no
                // longer show for the rest of the session.
                this.m_GanttControl.ResumeItemLayout(false);
                throw;
            }

			// update the group item
            GroupItem group = (GroupItem)m_Item;

			group.Description=  this.txtDescription.Text.Trim();

            if (m_IsNew)
            {
                // Default style assignment is switched off only around this AddGroup call and
                // switched back on at once, so other adds still get the default.
                this.m_GanttControl.Groups.AssignDefaultFormatStyleOnAdd = false;
                this.m_GanttControl.AddGroup(group);
                this.m_GanttControl.Groups.AssignDefaultFormatStyleOnAdd = true;
                // Clears the selection so the new group ends up the only selected item, and only
                // in the Gantt diagram type.
                this.m_GanttControl.SelectNone(true);     
       
                if (this.m_GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt) {
                    group.Selected = true;
                }
            }

            this.m_GanttControl.Controller.LayoutLogicController.NeedsRowsUpdate();

            this.m_GanttControl.ResumeItemLayout(false);

            // Scrolls to the new group only after layout is resumed, and only in Tasks view mode.
            if (m_IsNew && m_GanttControl.ViewMode == GanttControl.ViewModes.Tasks) {
                m_GanttControl.EnsureItemVisible(group);
            }


            return true;
		}
		#endregion 	
				
		#region Class Implementation

        /// <inheritdoc />
        public override bool IsValid()
        {
            if (!base.IsValid()) {
                return false;
            }

            return true;
        }

		/// <inheritdoc />
		public override void ResetModified()
		{
			base.ResetModified ();
			// Modified also reads this flag, so it has to be cleared here too.
			this.txtDescription.Modified = false;
		}

		#endregion
	}
}
