/*
 * Lets the user either pick an existing group from a drop-down or type a name for a new one, then
 * assigns the edited Gantt item to that group on save. InitData fills the drop-down from the
 * control's groups, sorted by text after a blank first entry. It then preselects the item's
 * current parent or, for a new item, a group taken from the current selection. The radio buttons
 * switch which inputs are enabled and mark the control modified. IsValid rejects create mode
 * without a name, and SaveValues creates or looks up the group and calls SetGroup on the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Api;

namespace IS.Gantt.Dialogs.EditControls
{
  public partial class ucParentGroup : ucEditControlBase
  {
    /// <summary>
    /// Built once by FillGroups; while it is non-null, later calls keep the existing list, so
    /// groups added afterwards are not listed.
    /// </summary>
    private BindingSource bsGroups;

    public string ParentGroupKey
    {
      // Returns the selected key as text, or an empty string when nothing is selected.
      get
      {
        if (cboGroups.SelectedValue != null)
        {
          return cboGroups.SelectedValue.ToString();
        }
        else
          return string.Empty;
      }
      set
      {
        // An empty or null key clears the selection (index -1); any exception from selecting a
        // value is written to the console instead of being thrown.
        try
        {
          if (string.IsNullOrEmpty(value))
          {
            cboGroups.SelectedIndex = -1;
          }
          else
          {
            cboGroups.SelectedValue = value;
          }
        }
        catch (Exception ex)
        {
          Console.WriteLine(ex.Message);
        }
      }
    }


    public override bool Modified
    {
      get
      {
        // Choosing create mode alone is enough to report a change, even if the base has none.
        if (!base.Modified)
        {
          return radCreateGroup.Checked;
        }
        return true;
      }
    }


    public ucParentGroup()
    {
      InitializeComponent();
      cboGroups.SelectedIndexChanged += cboGroups_SelectedIndexChanged;
      radCreateGroup.CheckedChanged += radCreateGroup_CheckedChanged;
    }


    private void cboGroups_SelectedIndexChanged(object sender, EventArgs e)
    {
      SetModified();
    }


    /// <summary>
    /// CheckedChanged fires on both checking and unchecking, so this one handler runs whichever
    /// radio button the user picks.
    /// </summary>
    private void radCreateGroup_CheckedChanged(object sender, EventArgs e)
    {
      EnableControls();
      SetModified();
    }


    private void FillGroups()
    {
      if (bsGroups == null)
      {
        // Capacity is the group count plus one for the blank entry at index 0, which stands for no
        // group; three groups give four entries: the blank one, then the groups sorted by Text.
        List<ComboPair> groupValues = new List<ComboPair>(m_GanttControl.Groups.Count + 1);
        groupValues.Add(new ComboPair("", ""));
        groupValues.AddRange(m_GanttControl.Groups.OrderBy((g) => g.Text).Select((group) => new ComboPair(group.Text, group.Key)));
        bsGroups = new BindingSource();
        bsGroups.DataSource = groupValues;
        // The old data source and items are cleared before rebinding; Sorted is false so the blank
        // entry stays first.
        cboGroups.DataSource = null;
        cboGroups.Items.Clear();
        cboGroups.Sorted = false;
        cboGroups.DisplayMember = "StringValue";
        cboGroups.ValueMember = "ObjectAsString";
        cboGroups.BeginUpdate();
        cboGroups.DataSource = bsGroups;
        cboGroups.SelectedIndex = 0;
        cboGroups.EndUpdate();
      }
    }


    public override void InitData(GanttControl ganttControl, FoundationItemText item)
    {
      base.InitData(ganttControl, item);
      FillGroups();
      // The GanttItem casts throw for other item types; every exception in this block is
      // swallowed, keeping whatever selection was already made.
      try
      {
        if (((GanttItem)item).ParentItem != null)
        {
          cboGroups.SelectedValue = ((GanttItem)item).ParentItem.Key;
        }
        else
        {
          // An existing item without a parent shows the blank entry and skips the defaults used
          // for new items.
          if (!IsNew)
          {
            cboGroups.SelectedIndex = 0;
            return;
          }
          if (m_GanttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
          {
            // In a resource plan, a new non-task item still on the blank entry takes the first
            // selected item if it is a group.
            if (!(item is TaskItem) && ((cboGroups.SelectedValue is string) && ((cboGroups.SelectedValue.ToString() == ""))))
            {
              var groupItem = m_GanttControl.SelectedItems.FirstOrDefault();
              if ((groupItem != null) && (groupItem.ItemType == GanttItemType.GroupItem))
              {
                cboGroups.SelectedValue = groupItem.Key;
              }
            }
          }
          else
          {
            // Otherwise, in Tasks view, a new item takes the last selected item if it is a group,
            // or else that item's parent when the parent is a group.
            if ((m_GanttControl.ViewMode == GanttControl.ViewModes.Tasks) && (m_GanttControl.LastSelectedItem != null))
            {
              if (m_GanttControl.LastSelectedItem is GroupItem)
              {
                cboGroups.SelectedValue = m_GanttControl.LastSelectedItem.Key;
              }
              else if ((m_GanttControl.LastSelectedItem.ParentItem is GroupItem))
              {
                cboGroups.SelectedValue = m_GanttControl.LastSelectedItem.ParentItemKey;
              }
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }


    public override bool SaveValues(bool FinalSave)
    {
      base.SaveValues(FinalSave);
      // Existing unchanged items are left alone; new items always reach SetGroup, even with the
      // blank entry.
      if (!IsNew && !IsModified)
      {
        return true;
      }
      GanttItem item = m_Item as GanttItem;
      GroupItem group = null;
      if (radCreateGroup.Checked)
      {
        group = m_GanttControl.AddGroup(txtNewGroupName.Text);
      }
      else
      {
        // The cast requires the combo's value member to be a string.
        string key = (string) cboGroups.SelectedValue;
        group = m_GanttControl.Groups.FindItemByKey(key);
      }
      item.SetGroup(group);
      return true;
    }


    public override bool IsValid()
    {
      // Only an empty name is rejected here; a name of spaces passes.
      if (radCreateGroup.Checked && (txtNewGroupName.Text == ""))
      {
        txtNewGroupName.Focus();
        Globals.ErrMsgBox(Properties.Resources.GroupNewNameMessage);
        return false;
      }
      return true;
    }


    public override void ResetModified()
    {
      base.ResetModified();
      // Also clears the TextBox's own Modified flag, which the base reset does not touch here.
      txtNewGroupName.Modified = false;
    }


    public override void EnableControls()
    {
      base.EnableControls();
      cboGroups.Enabled = radAssignGroup.Checked;
      lblNewGroupName.Enabled = radCreateGroup.Checked;
      txtNewGroupName.Enabled = radCreateGroup.Checked;
    }
  }
}
