using System;
using System.Windows.Forms;

using IS.Gantt;
using IS.Gantt.Dialogs;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// Grid panel of the Assets tab: the resources of the Gantt control with type, role, skills
    /// and cost rates.
    /// </summary>
    public class ucResources : ucGridView
    {
        #region Init

        public override void InitData()
        {
            GRD.Columns.Clear();
            DataSource = m_GanttControl.Resources;

            AddTextColumn("Text", Resources.ColumnHeader_Text, 240, false, false);

            DataGridViewComboBoxColumn clmResourceType = new DataGridViewComboBoxColumn();
            clmResourceType.Name = "ResourceType";
            IS.Gantt.Dialogs.ComboBoxHelpers.FillFromEnumEx(clmResourceType, typeof(ResourceTypes));
            clmResourceType.DataPropertyName = "ResourceType";
            clmResourceType.HeaderText = Resources.ColumnHeader_ResourceType;
            clmResourceType.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            GRD.Columns.Add(clmResourceType);

            AddTextColumn("Role", Resources.ColumnHeader_Role, 120, false, false);
            // Skills are assigned in the resource dialog; the grid lists them.
            AddTextColumn("ComputedSkills", Resources.ColumnHeader_ResourceSkills, 180, true, true);

            // Cost calculation
            AddCostColumns();

            AddTextColumn("Description", Resources.ColumnHeader_Description, 240, false, false);

            EnableControls();
        }

        #endregion

        protected override Func<EditFormBase> EditDialog => () => new ResourceEditDialog();
    }
}
