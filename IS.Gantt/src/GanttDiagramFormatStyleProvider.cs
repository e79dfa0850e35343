/*
 * Supplies the Gantt diagram's built-in format styles. AddDefaultFormatStyles walks the
 * GanttDiagramFormatStyles enum and, for each value the provider does not hold yet, creates and
 * tags a style object. ApplyStyles then fills in its colors, dash patterns, widths, hatches and
 * fonts, and the style is marked as a default template and added. The attribute lists name the
 * concrete style types so that XML, DataContract and JSON serialization can rebuild a provider
 * holding any of them. ApplyStyles depends on each created object having the concrete type that
 * its case casts to.
 */
using System;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.ComponentModel;

using IS.Foundation;

namespace IS.Gantt
{
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    [DataContract]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(FoundationItemCollection<FormatStyleBase>))]
    [XmlInclude(typeof(BarFormatStyle))]
    [XmlInclude(typeof(BackgroundStyle))]
    [XmlInclude(typeof(BoxFormatStyle))]
    [XmlInclude(typeof(GlossyBackgroundStyle))]
    [XmlInclude(typeof(LineStyle))]
    [XmlInclude(typeof(GradientLineStyle))]
    [XmlInclude(typeof(ForegroundStyle))]
    [KnownType(typeof(BarFormatStyle))]
    [KnownType(typeof(BackgroundStyle))]
    [KnownType(typeof(BoxFormatStyle))]
    [KnownType(typeof(GlossyBackgroundStyle))]
    [KnownType(typeof(LineStyle))]
    [KnownType(typeof(GradientLineStyle))]
    [KnownType(typeof(ForegroundStyle))]
    public class GanttDiagramFormatStyleProvider : FormatStyleProvider
    {
        /// <summary>
        /// Count of all values in GanttDiagramFormatStyles, including the first value that
        /// AddDefaultFormatStyles skips.
        /// </summary>
        private int maxDefaultItem = Enum.GetValues(typeof(GanttDiagramFormatStyles)).Length;

        public GanttDiagramFormatStyleProvider()
        {
        }

        public GanttDiagramFormatStyleProvider(IModelContext context, bool disposeItemsOnRemove) : base(context, disposeItemsOnRemove)
        {
        }

        /// <summary>
        /// Can be called more than once: values whose style already exists are passed over, so a
        /// repeated call only fills gaps and leaves existing entries unchanged.
        /// </summary>
        public override void AddDefaultFormatStyles()
        {
            // Skip(1) drops the first value in Enum.GetValues order, which is sorted by underlying
            // value, so that value never gets a default style here.
            var values = Enum.GetValues(typeof(GanttDiagramFormatStyles)).Cast<GanttDiagramFormatStyles>().Skip(1);
            values.ForEach(style => {
                // Styles already in the provider are kept as they are rather than being replaced
                // by fresh defaults.
                if (!this.ContainsStyle(style))
                {
                    // The created object must have the type that ApplyStyles casts to for this
                    // value. The casts use 'as', so a different type makes that case fail on a
                    // null reference.
                    FormatStyleBase fs = FormatStyleProviderExtensions.TagDiagramFormatStyle(FormatStyleProviderExtensions.CreateDiagramFormatStyle(style), style);
                    ApplyStyles(fs, style);
                    // Set after ApplyStyles, so the template flag is on the fully configured
                    // style.
                    fs.TemplateAttributes.IsDefaultTemplate = true;
                    this.AddStyle(fs, style);
                }
            });

            // Adding styles would otherwise leave the provider flagged as changed. Resetting means
            // that defaults alone never count as a modification.
            this.ResetModified();
        }

        /// <summary>
        /// Configures the given style in place according to the enum value and returns the same
        /// instance, so the call can be chained. Each case casts fs to the concrete style type that
        /// it expects.
        /// </summary>
        public IFormatStyle ApplyStyles(IFormatStyle fs, GanttDiagramFormatStyles style)
        {
            // An alpha of 180 out of 255 leaves the fill about 70 percent opaque.
            byte alphaNormalValue = 180; // to lighter colors for better background visibility
            switch (style)
            {
                // Treated as a bar style: a glossy blue background, a border with alpha 210, and a
                // hatched, half-transparent percent-complete fill drawn over the bar.
                case GanttDiagramFormatStyles.Undefined: // same as BarFormatStyles 
                    (fs as BarFormatStyle).BackgroundStyle.Color = Color.FromArgb(alphaNormalValue, Color.Blue);
                    (fs as BarFormatStyle).BackgroundStyle.GlossGradient = true;
                    (fs as BarFormatStyle).BackgroundStyle.GlossColor = Color.FromArgb(alphaNormalValue, Color.White);

                    (fs as BarFormatStyle).BorderStyle.Color = Color.FromArgb(210, Color.Blue);
                    (fs as BarFormatStyle).PercentBarFillStyle.Color = Color.FromArgb(128, Color.DarkSlateBlue);
                    (fs as BarFormatStyle).PercentBarFillStyle.ColorEffect = Color.FromArgb(230, Color.Blue);
                    (fs as BarFormatStyle).PercentBarFillStyle.Hatch = true;
                    (fs as BarFormatStyle).PercentBarFillStyle.HatchStyle = HatchStyle.DarkVertical;
                    break;
                // Each line case sets color, dash and width, then calls SetDefault on the line
                // style itself; the call after the switch runs again on this same object.
                case GanttDiagramFormatStyles.TodayLineStyle:
                    (fs as LineStyle).Color = Color.FromArgb(200, Color.Red);
                    (fs as LineStyle).DashStyle = DashStyle.Solid;
                    (fs as LineStyle).LineWidth = 3f;
                    (fs as LineStyle).SetDefault();
                    break;
                case GanttDiagramFormatStyles.MinMaxLineStyle:
                    (fs as LineStyle).Color = Color.FromArgb(200, Color.Navy);
                    (fs as LineStyle).DashStyle = DashStyle.Dot;
                    (fs as LineStyle).LineWidth = 3f;
                    (fs as LineStyle).SetDefault();
                    break;
                // No LineWidth is set here, so the grid line keeps whatever width the created
                // style starts with.
                case GanttDiagramFormatStyles.GridLineStyle:
                    (fs as LineStyle).Color = SystemColors.ActiveCaption;
                    (fs as LineStyle).DashStyle = DashStyle.Dot;
                    (fs as LineStyle).SetDefault();
                    break;
                // In the four-argument form the first number is alpha, so this is navy blue at
                // alpha 120.
                case GanttDiagramFormatStyles.RelationLineStyle:
                    (fs as LineStyle).Color = Color.FromArgb(120,0, 0, 128);
                    (fs as LineStyle).DashStyle = DashStyle.Solid;
                    (fs as LineStyle).LineWidth = 2f;
                    (fs as LineStyle).SetDefault();
                    break;
                // Critical-path links are red and dashed, while split-task links below are blue
                // and dotted. Both are drawn 2 wide at alpha 184.
                case GanttDiagramFormatStyles.CriticalPathLineStyle:
                    (fs as LineStyle).Color = Color.FromArgb(184, 255, 0, 0);
                    (fs as LineStyle).DashStyle = DashStyle.Dash;
                    (fs as LineStyle).LineWidth = 2f;
                    (fs as LineStyle).SetDefault();
                    break;
                case GanttDiagramFormatStyles.SplitTaskRelationLineStyle:
                    (fs as LineStyle).Color = Color.FromArgb(184, 0, 0, 255);
                    (fs as LineStyle).DashStyle = DashStyle.Dot;
                    (fs as LineStyle).LineWidth = 2f;
                    (fs as LineStyle).SetDefault();
                    break;
                // The weekend and non-working-time cases match except for background alpha, 80
                // here and 50 below, so weekends are shaded more strongly.
                case GanttDiagramFormatStyles.WeekendFormatStyle:
                    (fs as HeaderFormatStyle).BackgroundStyle.Color = Color.FromArgb(80, Color.LightSeaGreen);
                    (fs as HeaderFormatStyle).BackgroundStyle.GlossGradient = false;
                    (fs as HeaderFormatStyle).VerticalLineStyle.Color = Color.LightGray;
                    (fs as HeaderFormatStyle).VerticalLineStyle.DashStyle = DashStyle.Solid;
                    (fs as HeaderFormatStyle).VerticalLineStyle.LineWidth = 1f;
                    (fs as HeaderFormatStyle).BackgroundStyle.ColorEffect = SystemColors.Window;
                    (fs as HeaderFormatStyle).BackgroundStyle.Gradient = false;
                    (fs as HeaderFormatStyle).SetDefault();
                    break;
                case GanttDiagramFormatStyles.NonWorkingTimeFormatStyle:
                    (fs as HeaderFormatStyle).BackgroundStyle.Color = Color.FromArgb(50, Color.LightSeaGreen);
                    (fs as HeaderFormatStyle).BackgroundStyle.GlossGradient = false;
                    (fs as HeaderFormatStyle).VerticalLineStyle.Color = Color.LightGray;
                    (fs as HeaderFormatStyle).VerticalLineStyle.DashStyle = DashStyle.Solid;
                    (fs as HeaderFormatStyle).VerticalLineStyle.LineWidth = 1f;
                    (fs as HeaderFormatStyle).BackgroundStyle.ColorEffect = SystemColors.Window;
                    (fs as HeaderFormatStyle).BackgroundStyle.Gradient = false;
                    (fs as HeaderFormatStyle).SetDefault();
                    break;
                // Hatch is off, but a HatchStyle is still set, so turning hatching on later uses
                // WideUpwardDiagonal.
                case GanttDiagramFormatStyles.DefaultMarkerStyle:
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Color = Color.FromArgb(128,Color.Cyan);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.ColorEffect = Color.FromArgb(80, Color.DarkCyan);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.GlossGradient = false;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Hatch = false;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.HatchStyle = HatchStyle.WideUpwardDiagonal;
                    (fs as BoxForegroundFormatStyle).BorderStyle.Color = Color.FromArgb(220,Color.DarkCyan);
                    (fs as BoxForegroundFormatStyle).BorderStyle.LineWidth = 1f;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Font = SystemFonts.IconTitleFont;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Color = Color.White;
                    (fs as BoxForegroundFormatStyle).SetDefault();
                    break;
                // The hard and soft availability styles share a hatched background with alpha 40
                // and an effect color with alpha 80. Hard styles use a dark border at alpha 220
                // and white text; soft styles use a border at alpha 128 and DarkSlateGray text.
                case GanttDiagramFormatStyles.AvailableHardStyle:
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Color = Color.FromArgb(40, Color.Green);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.ColorEffect = Color.FromArgb(80, Color.Green);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.GlossGradient = false;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Hatch = true;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.HatchStyle = HatchStyle.WideUpwardDiagonal;
                    (fs as BoxForegroundFormatStyle).BorderStyle.Color = Color.FromArgb(220, Color.DarkGreen);
                    (fs as BoxForegroundFormatStyle).BorderStyle.LineWidth = 1f;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Font = SystemFonts.IconTitleFont;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Color = Color.White;
                    (fs as BoxForegroundFormatStyle).SetDefault();
                    break;
                case GanttDiagramFormatStyles.AvailableSoftStyle:
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Color = Color.FromArgb(40, Color.Lime);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.ColorEffect = Color.FromArgb(80, Color.LightGreen);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Hatch = true;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.HatchStyle = HatchStyle.WideUpwardDiagonal;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.GlossGradient = false;
                    (fs as BoxForegroundFormatStyle).BorderStyle.Color = Color.FromArgb(128, Color.Green);
                    (fs as BoxForegroundFormatStyle).BorderStyle.LineWidth = 1f;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Font = SystemFonts.IconTitleFont;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Color = Color.DarkSlateGray;
                    (fs as BoxForegroundFormatStyle).SetDefault();
                    break;
                case GanttDiagramFormatStyles.UnavailableHardStyle:
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Color = Color.FromArgb(40, Color.Red);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.ColorEffect =Color.FromArgb(80, Color.Red);
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.GlossGradient = false;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Hatch = true;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.HatchStyle = HatchStyle.WideUpwardDiagonal;
                    (fs as BoxForegroundFormatStyle).BorderStyle.Color = Color.FromArgb(220,Color.DarkRed);
                    (fs as BoxForegroundFormatStyle).BorderStyle.LineWidth = 1f;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Font = SystemFonts.IconTitleFont;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Color = Color.White;
                    (fs as BoxForegroundFormatStyle).SetDefault();
                    break;
                // Color.FromArgb(alpha, baseColor) keeps the base color's RGB and replaces its
                // alpha, so the RGB triplets here are first built as opaque colors and then made
                // transparent.
                case GanttDiagramFormatStyles.UnavailableSoftStyle:
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Color = Color.FromArgb(40, Color.FromArgb(210, 180, 140));
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.ColorEffect = Color.FromArgb(80, Color.FromArgb(255,153,0));
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.Hatch = true;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.HatchStyle = HatchStyle.WideUpwardDiagonal;
                    (fs as BoxForegroundFormatStyle).BackgroundStyle.GlossGradient = false;
                    (fs as BoxForegroundFormatStyle).BorderStyle.Color = Color.FromArgb(128, Color.FromArgb(255, 153, 0));
                    (fs as BoxForegroundFormatStyle).BorderStyle.LineWidth = 1f;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Font = SystemFonts.IconTitleFont;
                    (fs as BoxForegroundFormatStyle).ForegroundStyle.Color = Color.DarkSlateGray;
                    (fs as BoxForegroundFormatStyle).SetDefault();
                    break;
                // The workspace style is a plain BackgroundStyle rather than a composite, painted
                // in the system window color.
                case GanttDiagramFormatStyles.WorkSpaceFormatStyle:
                    (fs as BackgroundStyle).Color = SystemColors.Window;
                    (fs as BackgroundStyle).SetDefault();
                    break;
                // Other values get no property changes, only the SetDefault call below.
                default:
                    break;
            }

            // Runs for every value after the switch, including the default branch; cases that
            // already called SetDefault through their cast call it a second time on the same
            // object.
            fs.SetDefault();
            return fs;
        }

    }
}
