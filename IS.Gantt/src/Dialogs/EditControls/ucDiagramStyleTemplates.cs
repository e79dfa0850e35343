/*
 * Edits the diagram-level style templates held by a GanttSettings item, building on
 * ucStyleTemplates. It supplies that base with the item's provider, a factory for new providers,
 * the tags given to new entries, and a filter for which tags are listed. The item-type combo is
 * left empty.
 */
using System.ComponentModel;
using System.Windows.Forms;
using IS.Foundation;

namespace IS.Gantt.Dialogs.EditControls
{
  public class ucDiagramStyleTemplates : ucStyleTemplates
  {

    public override FormatStyleProvider StyleProvider
    {
      get
      {
        // Any item that is not a GanttSettings yields no provider, so the getter never throws on a
        // foreign item.
        if (!(m_Item is GanttSettings))
        {
          return null;
        }
        else
        {
          return ((GanttSettings)m_Item).FormatStyleTemplates;
        }
      }
      // Unlike the getter, this does not check the item's type, so only set it when the item is a
      // GanttSettings. A value of any other provider type is stored as null by the "as" cast.
      set { (m_Item as GanttSettings).FormatStyleTemplates = value as GanttDiagramFormatStyleProvider; }
    }

    public override string[] NewItemTags
    {
      get
      {
        return new[] { "{Marker}", "GanttSettings", "UserDefined" };
      }
    }

    public ucDiagramStyleTemplates()
    {
      InitializeComponent();
    }


    public override object FormatStyleProviderFactory()
    {
      // Each call returns a fresh provider with no model context.
      return new GanttDiagramFormatStyleProvider((IModelContext)null, false);
    }

    public override bool ShowTag(string tag)
    {
      // Null or empty tags are hidden, as is "{Diagram}". Any other tag, for example "{Marker}",
      // is shown.
      if (tag.IsNullOrEmpty())
      {
        return false;
      }
      else
      {
        return tag != "{Diagram}";
      }
    }

    /// <summary>
    /// Overrides the base to do nothing, so no item types are added to the combo.
    /// </summary>
    public override void FillItemTypeCombo()
    {
      return;
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;
    //  NOTE: The following procedure is required by the Windows Form Designer
    //  It can be modified using the Windows Form Designer.  
    //  Do not modify it using the code editor.
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDiagramStyleTemplates));
      tabEditors.SuspendLayout();
      tabLineStyle.SuspendLayout();
      SuspendLayout();
      // 
      // ucBarFormatStyle1
      // 
      resources.ApplyResources(ucBarFormatStyle1, "ucBarFormatStyle1");

      // 
      // ucDiagramStyleTemplates
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Name = "ucDiagramStyleTemplates";
      tabEditors.ResumeLayout(false);
      tabLineStyle.ResumeLayout(false);
      tabLineStyle.PerformLayout();
      ResumeLayout(false);
    }
  }
}
