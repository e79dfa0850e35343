using System.ComponentModel;

namespace IS.Gantt.Dialogs.EditControls
{
  /// <summary>
  /// Base for editors bound to a FormatStyleBase. Set FormatStyle before InitData, because
  /// subclasses read it there and skip loading when it is null.
  /// </summary>
  public class ucFormatStyleBase : ucEditControlBase
  {
    protected FormatStyleBase m_FormatStyle;

    /// <summary>
    /// Hidden from designer serialization, so the runtime style object is never written into
    /// designer code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual FormatStyleBase FormatStyle
    {
      get
      {
        return m_FormatStyle;
      }
      set
      {
        m_FormatStyle = value;
      }
    }
    public ucFormatStyleBase()
    {

      //This call is required by the designer.
      InitializeComponent();

      //Add any initialization after the InitializeComponent() call.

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
      SuspendLayout();
      // 
      // ucFormatStyleBase
      // 
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Name = "ucFormatStyleBase";
      ResumeLayout(false);

    }
  }
}
