/*
 * Holds the styles used to paint Gantt rows: plain, group, selected while active or inactive, and
 * the row border, plus a flag for highlighting the selection. The settings own their style
 * objects: each setter disposes the previous object before storing a new one, and cleanup disposes
 * whatever is still held. InitRowStyles, called from the constructor, creates fresh styles with
 * colors built from system colors and calls SetDefault on each. GetSelectedRowColor picks between
 * the two selection styles by active state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using IS.Foundation;


namespace IS.Gantt
{
   public class RowSelectionSettings : DisposableObject
   {
      #region Construction
      public RowSelectionSettings()
      {
         InitRowStyles();
      }

      #endregion

      /// <summary>
      /// Darkened active-caption color: red and green are halved and blue divided by 1.5,
      /// truncating, e.g. (153,180,209) becomes (76,90,139). It is computed on each read, so it
      /// follows the current system colors.
      /// </summary>
      public static Color DarkCaption
      {
         get { return Color.FromArgb(255, SystemColors.ActiveCaption.R / 2, SystemColors.ActiveCaption.G / 2, (int)((float)SystemColors.ActiveCaption.B / 1.5f)); }
      }

      protected BackgroundStyle m_RowColor;
      [Description("Row background color")]
      [Category("Row Style")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public BackgroundStyle RowColor
      {
         get { return m_RowColor; }
         // Assigning the same instance is a no-op, which keeps the setter from disposing the style
         // it is about to store; any other assignment disposes the old style, so callers must not
         // keep using it. The same rule holds for every style property below.
         set { if (m_RowColor != value)
               {
                  if (m_RowColor != null)
                     m_RowColor.Dispose();

                  m_RowColor = value;
               }
         }
      }


      protected BackgroundStyle m_GroupRowColor;
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Description("Group row background color")]
      [Category("Row Style")]
      public BackgroundStyle GroupRowColor
      {
         get { return m_GroupRowColor; }
         set
         {
            if (m_GroupRowColor != value)
            {
               if (m_GroupRowColor != null)
                  m_GroupRowColor.Dispose();

               m_GroupRowColor = value;
            }
         }
      }

      protected BackgroundStyle m_SelectedRowColor;
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Category("Row Style")]
      [Description("Selected row background color")]
      public BackgroundStyle SelectedRowColor
      {
         get { return m_SelectedRowColor; }
         set { if (m_SelectedRowColor != value)
               {
                  if (m_SelectedRowColor != null)
                     m_SelectedRowColor.Dispose();

                  m_SelectedRowColor = value;
               }
         }
      }

      protected BackgroundStyle m_SelectedRowColorInactive;
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Category("Row Style")]
      [Description("Selected row background color")]
      public BackgroundStyle SelectedRowColorInactive
      {
         get { return m_SelectedRowColorInactive; }
         set
         {
            if (m_SelectedRowColorInactive != value)
            {
               if (m_SelectedRowColorInactive != null)
                  m_SelectedRowColorInactive.Dispose();

               m_SelectedRowColorInactive = value;
            }
         }
      }

      protected LineStyle m_RowBorder;
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Category("Row Style")]
      [Description("Row border")]
      public LineStyle RowBorder
      {
         get { return m_RowBorder; }
         set {
               if (m_RowBorder != value)
               {
                  if (m_RowBorder != null)
                     m_RowBorder.Dispose();

                  m_RowBorder = value;
               }
         }
      }

      /// <summary>
      /// Defaults to true, matching the DefaultValue attribute.
      /// </summary>
      protected bool m_HighlightSelection = true;
      [Description("Highlight selection on gantt")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Category("Row Style")]
      [DefaultValue(true)]
      public bool HighlightSelection
      {
         get { return m_HighlightSelection; }
         set { if (m_HighlightSelection != value) { m_HighlightSelection = value; } }
      }

      /// <summary>
      /// Returns the active selection style when active is true, otherwise the inactive one.
      /// </summary>
      public BackgroundStyle GetSelectedRowColor(bool active)
      {
         if (active)
            return m_SelectedRowColor;
         else
            return m_SelectedRowColorInactive;
      }

      #region IDisposable
      /// <summary>
      /// Because it assigns through the setters, calling it again disposes the current styles and
      /// replaces them with new ones. Colors are then written on the fields, and SetDefault is
      /// called after each style is configured.
      /// </summary>
      public void InitRowStyles()
      {
         RowColor = new BackgroundStyle();
         GroupRowColor = new BackgroundStyle();
         SelectedRowColor = new BackgroundStyle();
         SelectedRowColorInactive = new BackgroundStyle();
         RowBorder = new LineStyle();

         m_RowColor.Color = SystemColors.Window;
         m_RowColor.SetDefault();

         // Group rows and selected rows use partly transparent colors, alpha 80 and 92 out of 255,
         // over the system caption and highlight colors.
         m_GroupRowColor.Color = Color.FromArgb(80, SystemColors.ActiveCaption);
         m_GroupRowColor.SetDefault();


         m_SelectedRowColor.Color = Color.FromArgb(92, SystemColors.Highlight);
         m_SelectedRowColor.SetDefault();

         m_SelectedRowColorInactive.Color = Color.FromArgb(100, 168, 170, 181);
         m_SelectedRowColorInactive.SetDefault();

         m_RowBorder.Color = DarkCaption;
         m_RowBorder.DashStyle = DashStyle.Dot;
         m_RowBorder.SetDefault();
      }

      /// <summary>
      /// Disposes each style that is still set, then runs the base cleanup.
      /// </summary>
      protected override void CleanupManagedResources()
      {
         if (m_RowColor != null)
            m_RowColor.Dispose();

         if (m_GroupRowColor != null)
            m_GroupRowColor.Dispose();

         if (m_SelectedRowColor != null)
            m_SelectedRowColor.Dispose();

         if (m_SelectedRowColorInactive != null)
            m_SelectedRowColorInactive.Dispose();

         if (m_SelectedRowColorInactive != null)
            m_SelectedRowColorInactive.Dispose();

         if (m_RowBorder != null)
            m_RowBorder.Dispose();

         base.CleanupManagedResources();
      }
      #endregion
   }
}
