using System;

using IS.Gantt.Dialogs;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// Grid panel of the Phases tab: the groups of the Gantt control. Their dates follow the tasks
    /// inside them, so only name and description are edited in the grid.
    /// </summary>
    public class ucGroups : ucGridView
    {
        #region Init

        public override void InitData()
        {
            GRD.Columns.Clear();
            DataSource = m_GanttControl.Groups;

            AddTextColumn("Text", Resources.ColumnHeader_Text, 240, false, false);
            AddTextColumn("StartDate", Resources.ColumnHeader_StartDate, 110, true, false);
            AddTextColumn("EndDate", Resources.ColumnHeader_EndDate, 110, true, false);
            AddTextColumn("Description", Resources.ColumnHeader_Description, 360, false, false);

            EnableControls();
        }

        #endregion

        protected override Func<EditFormBase> EditDialog => () => new GroupEditDialog();
    }
}
