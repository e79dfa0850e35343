/*
 * Draws the shared parts of a Gantt item: its caption, its row background, a hatched selection
 * frame, and the rectangle of its row. SetupStyles has to run before any drawing. It copies the
 * bar opacity and the two dimming styles from the control into fields and builds
 * DefaultStringFormat, which the text drawing falls back on. DrawItemDisplayText gets its caption
 * from GetItemDisplayText. In Gantt diagrams it writes the caption to the right of the bar, and in
 * other diagrams inside it. Row rectangles come from the view's RowInfo when rows have variable
 * heights, and from the fixed RowHeight setting otherwise.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using IS.Foundation;
using System.Drawing.Drawing2D;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt.Renderer
{
    /// <summary>
    /// Abstract base for item renderers, adding caption and row helpers on top of RendererBase; row
    /// lookups go through the inherited View.
    /// </summary>
    public abstract class ItemRendererBase : RendererBase
    {
        public ItemRendererBase(ViewModelBase view)
            : base(view)
        {

        }

        protected override void InitRendering(GanttControl gantt)
        {

        }

        /// <summary>
        /// Values are cached in fields here rather than read while drawing, so this must be called
        /// again after the settings, style templates or diagram type change. The `as` casts leave a
        /// dimming style null when the template holds a style of another type.
        /// </summary>
        public override void SetupStyles(GanttControl gantt)
        {
            m_Opacity = gantt.GanttSettings.BarOpacity;
            m_DimmedBorderStyle = gantt.Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.PathDimmingBorderStyle) as GradientLineStyle;
            m_DimmedPercentBarStyle = gantt.Model.FormatStyleTemplates.GetStyle(DefaultFormatStyles.PathDimmingPercentBarStyle) as BackgroundStyle;

            // A new StringFormat replaces the previous one on every call.
            this.DefaultStringFormat = new StringFormat();
            if (gantt.DiagramType == GanttControl.DiagramTypes.ResourcePlan)
            {
                //default alignment for texts in resource plan is always centered
                this.DefaultStringFormat.LineAlignment = StringAlignment.Center;
                // In resource plans the text sits inside the bar, centred both ways, on one line,
                // and cut off with an ellipsis when it does not fit.
                this.DefaultStringFormat.Alignment = StringAlignment.Center;
                this.DefaultStringFormat.Trimming = StringTrimming.EllipsisCharacter;
                this.DefaultStringFormat.LineAlignment = StringAlignment.Center;
                this.DefaultStringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            }
            else
            {
                this.DefaultStringFormat.LineAlignment = StringAlignment.Center;
                // In other diagrams the text starts at the near edge and is centred vertically on
                // the given point, matching how Gantt captions are placed beside the bar.
                this.DefaultStringFormat.Alignment = StringAlignment.Near;
                this.DefaultStringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            }
        }

        protected StringFormat DefaultStringFormat { get; set; }

        protected GradientLineStyle DimmedBorderStyle
        {
            get
            {
                return m_DimmedBorderStyle;
            }
        }
        GradientLineStyle m_DimmedBorderStyle;
        protected BackgroundStyle DimmedPercentBarStyle
        {
            get
            {
                return m_DimmedPercentBarStyle;
            }
        }
        BackgroundStyle m_DimmedPercentBarStyle;

        protected byte Opacity
        {
            get
            {
                return this.m_Opacity;
            }
        }
        /// <summary>
        /// Used until SetupStyles replaces it with the BarOpacity setting.
        /// </summary>
        byte m_Opacity = 0xCB;




        /// <summary>
        /// Chooses the caption from the ItemTextDisplay setting. For None or any unlisted mode it
        /// returns an empty string, which DrawItemDisplayText treats as nothing to draw.
        /// </summary>
        public virtual string GetItemDisplayText(GanttControl gantt, GanttItem bar)
        {
            // Baseline items use their own format in every mode except None: baseline text,
            // current task, then the snapshot date in parentheses.
            if (bar.ItemType == GanttItemType.ProjectBaselineItem)
            {
                GanttControl.ItemTextDisplayModes mode = gantt.GanttSettings.ItemTextDisplay;
                switch (mode)
                {
                    case GanttControl.ItemTextDisplayModes.None:
                        return "";
                    case GanttControl.ItemTextDisplayModes.Text:
                    case GanttControl.ItemTextDisplayModes.TextAndResources:
                    case GanttControl.ItemTextDisplayModes.Custom:
                        ProjectBaselineItem pbi = bar as ProjectBaselineItem;
                        return string.Format("{0} - {1} ({2})", pbi.Baseline.Text, pbi.CurrentTask, pbi.Baseline.SnapshotDate.ToString());
                    default:
                        return "";
                }
            }
            // Other items: Text gives the bar text alone. TextAndResources and Custom also append
            // resource names for task items, so a task "Build" with resources A and B gives "Build
            // (A, B)".
            switch (gantt.GanttSettings.ItemTextDisplay)
            {
                case GanttControl.ItemTextDisplayModes.None:
                    return "";
                case GanttControl.ItemTextDisplayModes.Text:
                    return bar.Text;
                case GanttControl.ItemTextDisplayModes.TextAndResources:
                case GanttControl.ItemTextDisplayModes.Custom:
                    StringBuilder builder = new StringBuilder();
                    builder.Append(bar.Text);
                    // When the resource list is null or empty, no parentheses are added and the
                    // caption is the bar text alone.
                    if (bar.ItemType == GanttItemType.TaskItem && ((TaskItem)bar).Resources != null && ((TaskItem)bar).Resources.Any())
                    {
                        builder.Append(" (");
                        // k counts every relation, so ", " goes before each entry except the
                        // first. A relation whose Resource is null still adds a separator but no
                        // name.
                        int k = 0;
                        foreach (ResourceRelation r in ((TaskItem)bar).Resources)
                        {
                            if (k > 0)
                            {
                                builder.Append(", ");
                            }
                            if (r.Resource != null)
                            {
                                builder.Append(r.Resource.Text);
                            }
                            k++;
                        }
                        builder.Append(")");
                    }
                    return builder.ToString();
                default:
                    return "";
            }
        }

        /// <summary>
        /// Writes the caption beside the bar (Gantt) or inside it (other diagrams), using colour
        /// from the item and layout from DefaultStringFormat or the item's foreground style.
        /// </summary>
        public virtual void DrawItemDisplayText(GanttControl gantt, GanttItem bar, Graphics gfx, Rectangle Bounds)
        {
            // Outside resource plans, a bar whose right edge already reaches or passes the right
            // edge of Bounds leaves no room for text beside it, so nothing is drawn.
            if (bar == null || gantt.GanttSettings.ItemTextDisplay == GanttControl.ItemTextDisplayModes.None || (bar.Bounds.Right >= Bounds.Right && gantt.DiagramType != GanttControl.DiagramTypes.ResourcePlan))
            {
                //no need to draw the item text
                return;
            }

            // The foreground style supplies the font and alignment for text drawn inside the bar;
            // Gantt captions use the control's font instead.
            ForegroundStyle fs = bar.FormatStyle.ForegroundStyle;
            Color ic = bar.GetForeColor();

            string displaytext = GetItemDisplayText(gantt, bar);
            if (string.IsNullOrEmpty(displaytext))
            {
                return;
            }

            // Gantt captions start 8 px right of the bar and are centred on the bar's vertical
            // middle, which works because DefaultStringFormat centres lines on the y point.
            if (gantt.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                // The caption is drawn only if its far end passes the left edge of Bounds. For
                // example, a bar ending at x 100 with a 50 px text reaches 158, so it is drawn
                // when Bounds.Left is below 158.
                if (gfx.MeasureString(displaytext, gantt.Font).Width + bar.Bounds.Right + 8 > Bounds.Left)
                {
                    StringFormat stringformat = this.DefaultStringFormat;

                    using (Brush brush = new SolidBrush(ic))
                    {
                        gfx.DrawString(displaytext, gantt.Font, brush, bar.Bounds.Right + 8, (bar.Bounds.Top + (bar.Bounds.Height / 2.0f)), stringformat);
                    }
                }
                return;
            }

            // Middle-centre alignment reuses DefaultStringFormat; any other alignment builds a new
            // format from the style's FontAlign.
            StringFormat format = null;
            if (fs.FontAlign == System.Drawing.ContentAlignment.MiddleCenter)
            {
                format = DefaultStringFormat;
            }
            else
            {
                format = new StringFormat();
                switch (fs.FontAlign)
                {
                    case System.Drawing.ContentAlignment.MiddleLeft:
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Near;
                        break;
                    case System.Drawing.ContentAlignment.MiddleCenter:
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Center;
                        break;
                    case System.Drawing.ContentAlignment.MiddleRight:
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Far;
                        break;
                    case System.Drawing.ContentAlignment.TopLeft:
                        format.LineAlignment = StringAlignment.Near;
                        format.Alignment = StringAlignment.Near;
                        break;
                    case System.Drawing.ContentAlignment.TopCenter:
                        format.LineAlignment = StringAlignment.Near;
                        format.Alignment = StringAlignment.Center;
                        break;
                    case System.Drawing.ContentAlignment.TopRight:
                        format.LineAlignment = StringAlignment.Near;
                        format.Alignment = StringAlignment.Far;
                        break;
                    case System.Drawing.ContentAlignment.BottomLeft:
                        format.LineAlignment = StringAlignment.Far;
                        format.Alignment = StringAlignment.Near;
                        break;
                    case System.Drawing.ContentAlignment.BottomCenter:
                        format.LineAlignment = StringAlignment.Far;
                        format.Alignment = StringAlignment.Center;
                        break;
                    case System.Drawing.ContentAlignment.BottomRight:
                        format.LineAlignment = StringAlignment.Far;
                        format.Alignment = StringAlignment.Far;
                        break;
                }
                // Captions inside a bar stay on one line and are cut off with an ellipsis.
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }

            using (Brush brush = new SolidBrush(ic))
            {
                // Bars of 4 px or less in either direction get no text. Larger bars are shrunk by
                // 2 px per side, so a 20×10 bar gives a 16×6 text area.
                if (bar.Bounds.Width > 4 && bar.Bounds.Height > 4)
                {
                    Rectangle r = new Rectangle(bar.Bounds.Location, bar.Bounds.Size);
                    r.Inflate(-2, -2);
                    gfx.DrawString(displaytext, fs.Font, brush, r, format);
                }
            }
        }

        /// <summary>
        /// Fills the full width of Bounds across the item's row, placing the row top by
        /// VerticalOffset. Nothing is drawn when the item or its row style is null.
        /// </summary>
        public virtual void DrawRowBackground(GanttControl gantt, GanttItem item, Graphics gfx, Rectangle Bounds)
        {
            if (item != null && item.RowBackgroundStyle != null)
            {
                RowInfo row = this.View.RowInfoByRowIndex(item.RowIndex);
                Rectangle rect = new Rectangle(Bounds.Left, (gantt.VerticalOffset + row.RowTop), Bounds.Width, row.RowHeight);
                item.RowBackgroundStyle.FillRectangle(gfx, rect);
            }
        }

        /// <summary>
        /// Paints a hatched frame Width pixels thick around R. Nothing is drawn while printing.
        /// </summary>
        public virtual void DrawSelectionBorder(GanttControl gantt, Rectangle R, int Width, Graphics gfx)
        {
            if (gantt.IsPrinting) return;

            // R is a struct copy, so growing it by one pixel does not change the caller's
            // rectangle. The excluded inner area then also covers the pixel just past R's right
            // and bottom edges.
            R.Width++;
            R.Height++;
            using (HatchBrush brush = new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.Black, Color.FromArgb(128, Color.White)))
            {
                Rectangle outer = new Rectangle(R.Location, R.Size);
                outer.Inflate(Width, Width);
                // The clip is saved so it can be restored. Intersecting with the outer rectangle
                // and excluding R leaves only the ring, so FillRectangle paints just the frame.
                // Without the restore, later drawing would stay clipped to that ring. Example: R
                // of 10×10 at 0,0 with Width 3 becomes 11×11 inside an outer 17×17 at -3,-3.
                RectangleF clip = gfx.ClipBounds;
                gfx.SetClip(outer, CombineMode.Intersect);
                gfx.SetClip(R, CombineMode.Exclude);
                gfx.FillRectangle(brush, outer);
                gfx.SetClip(clip, CombineMode.Replace);
            }
        }

        /// <summary>
        /// Returns a rectangle for the item's row, spanning Bounds horizontally and offset by
        /// BarAreaTop, ScrollOffsetY and Bounds.Top. It returns Rectangle.Empty when the item is
        /// null.
        /// </summary>
        public virtual Rectangle RowBounds(GanttControl gantt, GanttItem item, Rectangle Bounds)
        {
            if (item == null)
            {
                return Rectangle.Empty;
            }
            else if (gantt.HasVariableHeightRows)
            {
                RowInfo row = this.View.RowInfoByRowIndex(item.RowIndex);
                return new Rectangle(Bounds.Left, gantt.BarAreaTop + gantt.ScrollOffsetY + row.RowTop + Bounds.Top, Bounds.Width, row.RowHeight);
            }
            else
            {
                // With fixed heights the row top is RowIndex times RowHeight; index 3 with height
                // 20 starts 60 px below the offsets.
                return new Rectangle(Bounds.Left, gantt.BarAreaTop + gantt.ScrollOffsetY + Bounds.Top + item.RowIndex * gantt.GanttSettings.RowHeight, Bounds.Width, gantt.GanttSettings.RowHeight);
            }
        }
        /// <summary>
        /// Does the same by row index. In the variable-height case it offsets by VerticalOffset and
        /// returns Rectangle.Empty when the view has no RowInfo for the index. The fixed-height
        /// case does not check the index.
        /// </summary>
        public virtual Rectangle RowBounds(GanttControl gantt, int rowindex, Rectangle Bounds)
        {
            if (gantt.HasVariableHeightRows)
            {
                RowInfo row = this.View.RowInfoByRowIndex(rowindex);
                if (row != RowInfo.Empty)
                {
                    return new Rectangle(Bounds.Left, (gantt.VerticalOffset + row.RowTop + Bounds.Top), Bounds.Width, row.RowHeight);
                }
                else
                {
                    return Rectangle.Empty;
                }

            }
            else
            {
                return new Rectangle(Bounds.Left, gantt.BarAreaTop + gantt.ScrollOffsetY + Bounds.Top + rowindex * gantt.GanttSettings.RowHeight, Bounds.Width, gantt.GanttSettings.RowHeight);
            }
        }
    }
}
