/*
 * Lets the user edit the data-grid column sets of the Gantt, resource and resource-plan views, one
 * ucDataGridColumnSettings page per view. Edit loads the matching collections into the pages
 * through the overridden GetValues, then drops the tab pages the diagram type does not use. On OK,
 * IsValid checks the pages and marks the dialog modified, so the base OK handler goes on to
 * SaveValues, which merges each page's cloned columns into the live collection by key and then
 * deletes the keys the page recorded as removed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Summary description for DataGridColumnSettingsDialog.
    /// </summary>
    public partial class DataGridColumnSettingsDialog : EditFormBase
    {
        GanttDataGrid m_DataGridControl;
        /// <summary>
        /// Makes OnActivated run EnableControls on the first activation only; later activations
        /// skip it.
        /// </summary>
        bool m_FirstActivated = false;

        public DataGridColumnSettingsDialog(GanttDataGrid dataGridControl)
        {
            m_DataGridControl = dataGridControl;

            InitializeComponent();

            // Keys the size persistence in EditFormBase; the window size is stored under DialogKey
            // plus "Width" and "Height".
            DialogKey = "DataGridColumnSettingsDialog";

            // No item is edited here, so the title row and the Apply button are hidden. With
            // SetHistoryUndoPoint false, the OK handler sets no undo point before saving.
            lblTitle.Visible = false;
            txtTitle.Visible = false;
            cmdApplyChanges.Visible = false;
            SetHistoryUndoPoint = false;
        }

        public override void Edit(GanttControl GanttControl)
        {
            base.Edit(GanttControl);

            // base.Edit has already filled the pages through GetValues, so only the visible tabs
            // change here. Any other diagram type keeps all three tabs.
            switch (GanttControl.DiagramType)
            {
                case GanttControl.DiagramTypes.Gantt:
                    tabMain.TabPages.Remove(tpResourcePlanColumnSettings);
                    break;
                case GanttControl.DiagramTypes.ResourcePlan:
                    tabMain.TabPages.Remove(tpGanttColumnSettings);
                    tabMain.TabPages.Remove(tpResourcesColumnSettings);
                    break;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Wegen Zeitbedarf erst nach Paint durchführen:
            if (!m_FirstActivated)
            {
                EnableControls();
                m_FirstActivated = true;
            }
        }

        public override void EnableControls()
        {
            base.EnableControls();
        }

        public override bool IsValid()
        {
            // Only pages still shown are checked: the Gantt and resource pages for Gantt, and the
            // resource-plan page otherwise.
            if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                if (!ucDataGridColumnSettingsGanttView.IsValid())
                    return false;
                if (!ucDataGridColumnSettingsResourceView.IsValid())
                    return false;
            }
            else
            {
                if (!ucDataGridColumnSettingsResourcePlanView.IsValid())
                    return false;
            }
            // Marking the dialog dirty makes Modified true, so cmdOK_Click calls SaveValues even
            // though no item is edited.
            SetModified();
            return true;
        }

        protected override void GetValues()
        {
            if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                ucDataGridColumnSettingsGanttView.InitData(m_GanttControl.Controller.GanttViewModel.DataColumns);
                ucDataGridColumnSettingsResourceView.InitData(m_GanttControl.Controller.ResourceViewModel.DataColumns);
            }
            else
            {
                ucDataGridColumnSettingsResourcePlanView.InitData(m_GanttControl.Controller.ResourcePlanViewModel.DataColumns);
            }
        }

        void CopyColumns(GanttDataColumnCollection source, GanttDataColumnCollection target)
        {
            // A column whose Key matches gets the edited values copied onto the existing object;
            // an unmatched column is added as the source object itself. Example: source A, B and
            // target A, C leave the target as A (updated), C, B. C stays, because deletion is left
            // to RemoveColumns.
            foreach (GanttDataColumn sourceColumn in source)
            {
                GanttDataColumn targetColumn = target.FindItemByKey(sourceColumn.Key);
                if (targetColumn != null)
                    sourceColumn.CopyTo(targetColumn);
                else
                    target.Add(sourceColumn);
            }
        }

        void RemoveColumns(List<String> sourceKeys, GanttDataColumnCollection target)
        {
            // Keys with no column in the target are skipped.
            sourceKeys.ForEach(delegate(String key)
            {
                GanttDataColumn column = target.FindItemByKey(key);
                if (column != null)
                    target.Remove(column);
            });
        }

        protected override bool SaveValues(bool FinalSave)
        {
            if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                // Each page is saved with true whatever FinalSave is, so ClonedColumns and
                // RemovedColumnKeys hold its edits before the merge. Copying runs before removal,
                // and the method always reports success.
                ucDataGridColumnSettingsGanttView.SaveValues(true);
                ucDataGridColumnSettingsResourceView.SaveValues(true);

                CopyColumns(ucDataGridColumnSettingsGanttView.ClonedColumns, m_GanttControl.Controller.GanttViewModel.DataColumns);
                CopyColumns(ucDataGridColumnSettingsResourceView.ClonedColumns, m_GanttControl.Controller.ResourceViewModel.DataColumns);

                RemoveColumns(ucDataGridColumnSettingsGanttView.RemovedColumnKeys, m_GanttControl.Controller.GanttViewModel.DataColumns);
                RemoveColumns(ucDataGridColumnSettingsResourceView.RemovedColumnKeys, m_GanttControl.Controller.ResourceViewModel.DataColumns);
            }
            else
            {
                ucDataGridColumnSettingsResourcePlanView.SaveValues(true);

                CopyColumns(ucDataGridColumnSettingsResourcePlanView.ClonedColumns, m_GanttControl.Controller.ResourcePlanViewModel.DataColumns);

                RemoveColumns(ucDataGridColumnSettingsResourcePlanView.RemovedColumnKeys, m_GanttControl.Controller.ResourcePlanViewModel.DataColumns);
            }

            return true;
        }
    }
}
