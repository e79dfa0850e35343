/*
 * Edits the data-column layouts of a ProjectSettings item, with one column-settings grid per tab.
 * Gantt diagrams show the Gantt and Resources tabs; resource plans show only the ResourcePlan tab.
 * InitData drops the tabs that do not apply and loads each remaining grid from its settings
 * collection. SaveValues merges each grid's cloned columns back into the settings, then deletes
 * the keys the grid reports as removed.
 */
using System.Collections.Generic;

namespace IS.Gantt.Dialogs.EditControls
{
  public partial class ucProjectColumnSettings : ucEditControlBase
  {
    public ucProjectColumnSettings()
    {
      InitializeComponent();
    }


    public override void InitData(GanttControl ganttControl, IS.Foundation.FoundationItemText item)
    {
      // Any other diagram type keeps all three tabs, but none of the grids is loaded.
      switch (ganttControl.DiagramType)
      {
        case GanttControl.DiagramTypes.Gantt:
          tabColumnSettings.TabPages.Remove(tpResourcePlan);
          break;
        case GanttControl.DiagramTypes.ResourcePlan:
          tabColumnSettings.TabPages.Remove(tpGantt);
          tabColumnSettings.TabPages.Remove(tpResources);
          break;
      }
      base.InitData(ganttControl, item);
      // The item must be a ProjectSettings; otherwise settings is null and the grid InitData calls
      // fail.
      var settings = item as ProjectSettings;
      switch (m_GanttControl.DiagramType)
      {
        case GanttControl.DiagramTypes.Gantt:
          ucDataGridColumnSettingsGantt.InitData(settings.DataColumnsGantt);
          ucDataGridColumnSettingsResources.InitData(settings.DataColumnsResources);
          break;
				case GanttControl.DiagramTypes.ResourcePlan:
          ucDataGridColumnSettingsResourcePlan.InitData(settings.DataColumnsResourcePlan);
          break;
      }
    }


    /// <summary>
    /// Merges by key. Example: with source A,B and target A,C, target A receives A's values, B
    /// itself is added, and C is left for RemoveColumns.
    /// </summary>
    private void CopyColumns(GanttDataColumnCollection source, GanttDataColumnCollection target)
    {
      foreach (var column in source)
      {
        var targetColumn = target.FindItemByKey(column.Key);
        if (targetColumn != null)
        {
          column.CopyTo(targetColumn);
        }
        else
        {
          target.Add(column);
        }
      }
    }


    /// <summary>
    /// Keys that are not in the target are ignored.
    /// </summary>
    private void RemoveColumns(List<string> sourceKeys, GanttDataColumnCollection target)
    {
      sourceKeys.ForEach((key) =>
      {
        var targetColumn = target.FindItemByKey(key);
        if (targetColumn != null)
        {
          target.Remove(targetColumn);
        }
      });
    }


    public override bool SaveValues(bool FinalSave)
    {
      if (!base.SaveValues(FinalSave))
      {
        return false;
      }
      var settings = m_Item as ProjectSettings;
      if (settings == null)
      {
        return false;
      }
      // Every diagram type other than Gantt uses the ResourcePlan branch. Copies run before
      // removals, so a key in both lists ends up removed.
      if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
      {
        CopyColumns(ucDataGridColumnSettingsGantt.ClonedColumns, settings.DataColumnsGantt);
        CopyColumns(ucDataGridColumnSettingsResources.ClonedColumns, settings.DataColumnsResources);
        RemoveColumns(ucDataGridColumnSettingsGantt.RemovedColumnKeys, settings.DataColumnsGantt);
        RemoveColumns(ucDataGridColumnSettingsResources.RemovedColumnKeys, settings.DataColumnsResources);
      }
      else
      {
        CopyColumns(ucDataGridColumnSettingsResourcePlan.ClonedColumns, settings.DataColumnsResourcePlan);
        RemoveColumns(ucDataGridColumnSettingsResourcePlan.RemovedColumnKeys, settings.DataColumnsResourcePlan);
      }
      return true;
    }
  }
}
