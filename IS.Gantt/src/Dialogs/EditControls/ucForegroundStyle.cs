/*
 * Edits a ForegroundStyle: colour, font family, size, bold, italic, underline, strikeout and,
 * optionally, content alignment. InitData reads the style into the controls with modified events
 * suspended. The font name, size and alignment are kept in fields until OnLoad writes them and
 * only then wires their change handlers. IsValid checks that the size parses and lies within
 * 2..1000. SaveValues writes the controls back and builds a Font that has only the styles the
 * chosen family supports. FormatStyle and AlignmentVisible must be set before InitData and before
 * the handle is created.
 */
using IS.Foundation;
using IS.Gantt.Dialogs.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.EditControls
{
  public class ucForegroundStyle : ucFormatStyleBase
  {

    protected bool m_AlignmentVisible;
    /// <summary>
    /// Makes the OnLoad setup run once even if OnLoad is raised again.
    /// </summary>
    private bool bLoaded;
    /// <summary>
    /// Values captured by InitData and applied to the combos in OnLoad.
    /// </summary>
    private string m_InitFontName = "";
    private string m_InitFontSize = "";
    private string m_FontAlignment = "";

    public IS.Gantt.Dialogs.Controls.FontCombo cboFont;
    public System.Windows.Forms.Label lblFont;
    public System.Windows.Forms.Label lblFontSize;
    public System.Windows.Forms.CheckBox chkFontBold;
    public System.Windows.Forms.CheckBox chkFontItalics;
    public System.Windows.Forms.Label lblFontColor;
    public IS.Gantt.Dialogs.Controls.ColorComboBox cboColor;
    public System.Windows.Forms.CheckBox chkFontUnderline;
    public System.Windows.Forms.ComboBox cboFontSize;
    public System.Windows.Forms.CheckBox chkFontStrikeout;
    public System.Windows.Forms.ComboBox cboAlignment;
    public System.Windows.Forms.Label lblAlignment;
    private System.Windows.Forms.TableLayoutPanel tlpFontStyle;
    private System.Windows.Forms.TableLayoutPanel tlpFont;
    private System.Windows.Forms.TableLayoutPanel tlpForegroundStyle;

    public bool AlignmentVisible
    {
      get
      {
        return m_AlignmentVisible;
      }
      set
      {
        m_AlignmentVisible = value;
      }
    }


    public ucForegroundStyle()
    {

      //This call is required by the Windows Form Designer.
      InitializeComponent();


      //search and setup the internal sizes combo with the correct values
      this.cboFontSize.Items.Clear();
      // Adds the sizes 4 through 36, which is 33 entries. Index 4 then selects 8.
      for (int i = 4; (i <= 36); i++)
        this.cboFontSize.Items.Add(i);
      cboFontSize.SelectedIndex = 4;

      // The checkbox and colour handlers are wired here, but SetModified ignores them while
      // InitData has events suspended.
      cboFontSize.KeyPress += cboFontSize_KeyPress;
      chkFontBold.CheckedChanged += chk_CheckedChanged;
      chkFontItalics.CheckedChanged += chk_CheckedChanged;
      chkFontUnderline.CheckedChanged += chk_CheckedChanged;
      chkFontStrikeout.CheckedChanged += chk_CheckedChanged;
      cboColor.ColorChanged += cboColor_ColorChanged;
    }

    private void cboFontSize_KeyPress(object sender, KeyPressEventArgs e)
    {

      //ignore all characters except decimal digits, backspace and the decimal separator
      char ch = char.ToLowerInvariant(e.KeyChar);
      // Only typed keys are filtered: digits, backspace (char 8) and the decimal separator pass.
      // Text set by other means is still checked in IsValid.
      if ((ch < '0' || ch > '9') && ch != Convert.ToChar(8) && ch != Helpers.DecimalSeparator())
      {
        e.Handled = true;
      }
      else
      {
        e.Handled = false;
      }
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);

      if (!DesignMode)
      {
        // Follows AlignmentVisible as it stands when the handle is created. Later changes do not
        // show or hide the controls.
        lblAlignment.Visible = m_AlignmentVisible;
        cboAlignment.Visible = m_AlignmentVisible;
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);


      if (!bLoaded)
      {
        // The text is written before the change handlers below are attached, so loading it does
        // not mark the panel modified.
        cboFont.Text = m_InitFontName;
        cboFontSize.Text = m_InitFontSize;

        cboFont.SelectedIndexChanged += cboFont_SelectedIndexChanged;
        cboFont.TextChanged += cboFont_TextChanged;
        cboFontSize.SelectedIndexChanged += cboFontSize_SelectedIndexChanged;
        cboFontSize.TextChanged += cboFontSize_TextChanged;
        if (m_AlignmentVisible)
        {
          // The list is filled only when alignment is visible, which is why SaveValues reads
          // SelectedItem only in that case.
          ComboBoxHelpers.FillFromEnum(this.cboAlignment, typeof(ContentAlignment));
          cboAlignment.SelectedItem = m_FontAlignment;
          cboAlignment.SelectedIndexChanged += cboAlignment_SelectedIndexChanged;
        }

        bLoaded = true;

        // Each checkbox is drawn in the style it toggles, derived from the panel's current font.
        this.chkFontBold.Font = new Font(Font, FontStyle.Bold);
        this.chkFontItalics.Font = new Font(Font, FontStyle.Italic);
        this.chkFontStrikeout.Font = new Font(Font, FontStyle.Strikeout);
        this.chkFontUnderline.Font = new Font(Font, FontStyle.Underline);

      }
    }

    public override void InitData(GanttControl ganttControl, FoundationItemText item)
    {

      base.InitData(ganttControl, item);

      // Without a style nothing is loaded and the controls keep their defaults.
      if (FormatStyle != null)
      {
        // Suspended so that setting the colour and the checkboxes from code does not raise the
        // dirty flag.
        SuspendModifiedEvents();
        cboColor.SelectedColor = ((ForegroundStyle)FormatStyle).Color;
        m_InitFontName = ((ForegroundStyle)FormatStyle).Font.FontFamily.Name;
        m_InitFontSize = ((ForegroundStyle)FormatStyle).Font.Size.ToString();
        chkFontBold.Checked = ((ForegroundStyle)FormatStyle).Font.Bold;
        chkFontItalics.Checked = ((ForegroundStyle)FormatStyle).Font.Italic;
        chkFontUnderline.Checked = ((ForegroundStyle)FormatStyle).Font.Underline;
        chkFontStrikeout.Checked = ((ForegroundStyle)FormatStyle).Font.Strikeout;

        if (m_AlignmentVisible)
        {
          m_FontAlignment = ComboBoxHelpers.Enum2String(((ForegroundStyle)FormatStyle).FontAlign.ToString());
        }
        ResumeModifiedEvents();
      }

    }

    public override bool IsValid()
    {
      float Size;
      // Parsed with the current culture. For example, "abc" fails the parse, "1.5" fails the range
      // check, and "12" passes.
      if (!float.TryParse(cboFontSize.Text, out Size))
      {
        cboFontSize.Focus();
        Helpers.ErrMsgBox(Properties.Resources.Message_InvalidFontSize);
        return false;
      }
      else
      {
        if (Size < 2 || Size > 1000)
        {
          cboFontSize.Focus();
          Helpers.ErrMsgBox(Properties.Resources.Message_InvalidFontSize);
          return false;
        }
      }

      return base.IsValid();
    }

    public override bool SaveValues(bool FinalSave)
    {
      base.SaveValues(FinalSave);

      // A panel that is not new and has no edits, its own or a nested panel's, leaves the style
      // untouched.
      if (!IsNew && !IsModified)
      {
        //nothing to do
        return true;
      }

      if (!Enabled)
      {
        return true;
      }

      if (FormatStyle == null)
      {
        return true;
      }

      ((ForegroundStyle)FormatStyle).Color = cboColor.SelectedColor;

      if (m_AlignmentVisible)
      {
        ((ForegroundStyle)FormatStyle).FontAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), ComboBoxHelpers.String2Enum(cboAlignment.SelectedItem.ToString()), true);
      }


      float Size = 8.25f;

      // On failure TryParse sets Size to 0, which is why the existing font size is used instead.
      if (!float.TryParse(cboFontSize.Text, out Size))
      {
        Size = ((ForegroundStyle)FormatStyle).Font.Size;
      }

      string FName = cboFont.Text;
      FontStyle fs = FontStyle.Regular;
      FontFamily try_fam = null;
      try
      {
        // An unknown family name makes the constructor throw, and it is then treated as no family.
        try_fam = new FontFamily(cboFont.Text);
      }
      catch (Exception)
      {
        try_fam = null;
      }

      if (try_fam == null)
      {
        // With an unknown family the previous font name is kept, or the system icon-title font if
        // there is none. The style stays Regular, so the checked styles are dropped.
        FName = ((ForegroundStyle)FormatStyle).Font == null ? SystemFonts.IconTitleFont.Name : ((ForegroundStyle)FormatStyle).Font.Name;
      }
      else
      {
        if (chkFontBold.Checked)
        {
          // A checked style is added only when the family supports it. Since Regular is 0, each
          // step amounts to OR-ing the flag; for example, Bold and Italic checked on a family with
          // both gives Bold | Italic.
          if (try_fam.IsStyleAvailable(FontStyle.Bold))
            fs = fs == FontStyle.Regular ? FontStyle.Bold : fs | FontStyle.Bold;
        }
        if (chkFontItalics.Checked)
        {
          if (try_fam.IsStyleAvailable(FontStyle.Italic))
            fs = fs == FontStyle.Regular ? FontStyle.Italic : fs | FontStyle.Italic;
        }
        if (chkFontUnderline.Checked)
        {
          if (try_fam.IsStyleAvailable(FontStyle.Underline))
            fs = fs == FontStyle.Regular ? FontStyle.Underline : fs | FontStyle.Underline;
        }
        if (chkFontStrikeout.Checked)
        {
          if (try_fam.IsStyleAvailable(FontStyle.Strikeout))
            fs = fs == FontStyle.Regular ? FontStyle.Strikeout : fs | FontStyle.Strikeout;
        }
        // If nothing was added and the family has no Regular face, the first available of Bold,
        // Italic, Underline and Strikeout is used. A family offering only Bold therefore gets
        // Bold.
        if (fs == FontStyle.Regular && !try_fam.IsStyleAvailable(FontStyle.Regular))
        {
          //size and/or style not available, find one
          if (try_fam.IsStyleAvailable(FontStyle.Bold))
            fs = FontStyle.Bold;
          else if (try_fam.IsStyleAvailable(FontStyle.Italic))
            fs = FontStyle.Italic;
          else if (try_fam.IsStyleAvailable(FontStyle.Underline))
            fs = FontStyle.Underline;
          else if (try_fam.IsStyleAvailable(FontStyle.Strikeout))
            fs = FontStyle.Strikeout;
          else
          {
            //between bold, italic, underline and strikeout there is nothing available, revert back to ..
            FName = ((ForegroundStyle)FormatStyle).Font.Name;
          }
        }
      }
      ((ForegroundStyle)FormatStyle).Font = new Font(FName, Size, fs);

      return true;
    }

    // 
    #region "Methods"


    private void chk_CheckedChanged(object sender, System.EventArgs e)
    {
      // Every control's change handler simply marks the panel modified, subject to suspension.
      SetModified();
    }

    private void cboColor_ColorChanged(object sender, ColorChangeArgs e)
    {
      SetModified();
    }


    private void cboFont_TextChanged(object sender, System.EventArgs e)
    {
      SetModified();
    }

    private void cboFont_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      SetModified();
    }

    private void cboFontSize_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      SetModified();
    }

    private void cboFontSize_TextChanged(object sender, System.EventArgs e)
    {
      SetModified();
    }

    private void cboAlignment_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      SetModified();
    }

    #endregion //End Methods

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucForegroundStyle));
      cboFont = new IS.Gantt.Dialogs.Controls.FontCombo();
      lblFont = new System.Windows.Forms.Label();
      lblFontSize = new System.Windows.Forms.Label();
      chkFontBold = new System.Windows.Forms.CheckBox();
      chkFontItalics = new System.Windows.Forms.CheckBox();
      lblFontColor = new System.Windows.Forms.Label();
      cboColor = new IS.Gantt.Dialogs.Controls.ColorComboBox();
      chkFontUnderline = new System.Windows.Forms.CheckBox();
      cboFontSize = new System.Windows.Forms.ComboBox();
      chkFontStrikeout = new System.Windows.Forms.CheckBox();
      cboAlignment = new System.Windows.Forms.ComboBox();
      lblAlignment = new System.Windows.Forms.Label();
      tlpFontStyle = new System.Windows.Forms.TableLayoutPanel();
      tlpFont = new System.Windows.Forms.TableLayoutPanel();
      tlpForegroundStyle = new System.Windows.Forms.TableLayoutPanel();
      tlpFontStyle.SuspendLayout();
      tlpFont.SuspendLayout();
      tlpForegroundStyle.SuspendLayout();
      SuspendLayout();
      // 
      // cboFont
      // 
      resources.ApplyResources(cboFont, "cboFont");
      cboFont.BackColor = System.Drawing.SystemColors.Window;
      cboFont.ForeColor = System.Drawing.SystemColors.WindowText;
      cboFont.Name = "cboFont";
      // 
      // lblFont
      // 
      resources.ApplyResources(lblFont, "lblFont");
      lblFont.Name = "lblFont";
      // 
      // lblFontSize
      // 
      resources.ApplyResources(lblFontSize, "lblFontSize");
      lblFontSize.Name = "lblFontSize";
      // 
      // chkFontBold
      // 
      resources.ApplyResources(chkFontBold, "chkFontBold");
      chkFontBold.Name = "chkFontBold";
      chkFontBold.UseVisualStyleBackColor = true;
      // 
      // chkFontItalics
      // 
      resources.ApplyResources(chkFontItalics, "chkFontItalics");
      chkFontItalics.Name = "chkFontItalics";
      chkFontItalics.UseVisualStyleBackColor = true;
      // 
      // lblFontColor
      // 
      resources.ApplyResources(lblFontColor, "lblFontColor");
      lblFontColor.Name = "lblFontColor";
      // 
      // cboColor
      // 
      resources.ApplyResources(cboColor, "cboColor");
      cboColor.Extended = true;
      cboColor.Name = "cboColor";
      cboColor.SelectedColor = System.Drawing.Color.Black;
      // 
      // chkFontUnderline
      // 
      resources.ApplyResources(chkFontUnderline, "chkFontUnderline");
      chkFontUnderline.Name = "chkFontUnderline";
      chkFontUnderline.UseVisualStyleBackColor = true;
      // 
      // cboFontSize
      // 
      resources.ApplyResources(cboFontSize, "cboFontSize");
      cboFontSize.FormattingEnabled = true;
      cboFontSize.Name = "cboFontSize";
      // 
      // chkFontStrikeout
      // 
      resources.ApplyResources(chkFontStrikeout, "chkFontStrikeout");
      chkFontStrikeout.Name = "chkFontStrikeout";
      chkFontStrikeout.UseVisualStyleBackColor = true;
      // 
      // cboAlignment
      // 
      cboAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cboAlignment.FormattingEnabled = true;
      resources.ApplyResources(cboAlignment, "cboAlignment");
      cboAlignment.Name = "cboAlignment";
      // 
      // lblAlignment
      // 
      resources.ApplyResources(lblAlignment, "lblAlignment");
      lblAlignment.Name = "lblAlignment";
      // 
      // tlpFontStyle
      // 
      resources.ApplyResources(tlpFontStyle, "tlpFontStyle");
      tlpFontStyle.Controls.Add(chkFontBold, 0, 0);
      tlpFontStyle.Controls.Add(chkFontItalics, 0, 1);
      tlpFontStyle.Controls.Add(chkFontUnderline, 0, 2);
      tlpFontStyle.Controls.Add(chkFontStrikeout, 0, 3);
      tlpFontStyle.Name = "tlpFontStyle";
      // 
      // tlpFont
      // 
      resources.ApplyResources(tlpFont, "tlpFont");
      tlpFont.Controls.Add(lblFont, 0, 0);
      tlpFont.Controls.Add(cboFont, 0, 1);
      tlpFont.Controls.Add(cboAlignment, 0, 5);
      tlpFont.Controls.Add(lblFontColor, 0, 2);
      tlpFont.Controls.Add(lblAlignment, 0, 4);
      tlpFont.Controls.Add(cboColor, 0, 3);
      tlpFont.Name = "tlpFont";
      // 
      // tlpForegroundStyle
      // 
      resources.ApplyResources(tlpForegroundStyle, "tlpForegroundStyle");
      tlpForegroundStyle.Controls.Add(tlpFont, 0, 0);
      tlpForegroundStyle.Controls.Add(tlpFontStyle, 1, 2);
      tlpForegroundStyle.Controls.Add(lblFontSize, 1, 0);
      tlpForegroundStyle.Controls.Add(cboFontSize, 1, 1);
      tlpForegroundStyle.Name = "tlpForegroundStyle";
      tlpForegroundStyle.SetRowSpan(tlpFont, 3);
      // 
      // ucForegroundStyle
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tlpForegroundStyle);
      Name = "ucForegroundStyle";
      tlpFontStyle.ResumeLayout(false);
      tlpFontStyle.PerformLayout();
      tlpFont.ResumeLayout(false);
      tlpFont.PerformLayout();
      tlpForegroundStyle.ResumeLayout(false);
      tlpForegroundStyle.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
