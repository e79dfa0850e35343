using System;

namespace IS.Gantt
{
    /// <summary>
    /// The standard template styles of the providers. Each standard style is stored under a fixed
    /// key made of 30 zeros and dashes and its enum value (for example
    /// 00000000-0000-0000-0000-000000000001), the form the provider recognises as a built-in
    /// template, and is tagged with its enum name.
    /// </summary>
    public static class FormatStyleProviderExtensions
    {
        #region Keys

        private static string KnownKey(int value)
        {
            return "00000000-0000-0000-0000-" + value.ToString("D12");
        }

        public static string ToKnownFormatStyleGuid(this DefaultFormatStyles style)
        {
            return KnownKey((int)style);
        }

        public static string ToKnownFormatStyleGuid(this GanttDiagramFormatStyles style)
        {
            return KnownKey((int)style);
        }

        #endregion

        #region Item templates (DefaultFormatStyles)

        /// <summary>
        /// A new, untagged style of the type the standard style uses: a line for the dimmed
        /// border, a fill for the dimmed percent bar and a bar style for the items.
        /// </summary>
        public static FormatStyleBase CreateFormatStyle(this FormatStyleProvider provider, DefaultFormatStyles style)
        {
            switch (style)
            {
                case DefaultFormatStyles.PathDimmingBorderStyle:
                    return new GradientLineStyle(provider.ModelContext);
                case DefaultFormatStyles.PathDimmingPercentBarStyle:
                    return new BackgroundStyle(provider.ModelContext);
                default:
                    return new BarFormatStyle(provider.ModelContext);
            }
        }

        /// <summary>
        /// Gives the style the key, text and template tag of the standard style.
        /// </summary>
        public static FormatStyleBase TagFormatStyle(this FormatStyleBase fs, DefaultFormatStyles style)
        {
            return Tag(fs, style.ToKnownFormatStyleGuid(), style.ToString(), ScopeTag(style));
        }

        /// <summary>
        /// The tag that offers a template to the items of one type ("{TaskItem}" etc.), as the
        /// style editor of an item lists only templates tagged with its item type.
        /// </summary>
        private static string ScopeTag(DefaultFormatStyles style)
        {
            switch (style)
            {
                case DefaultFormatStyles.TaskItemDefaultStyle:
                case DefaultFormatStyles.TaskItemAlienProjectStyle: return "{" + GanttItemType.TaskItem + "}";
                case DefaultFormatStyles.GroupItemDefaultStyle: return "{" + GanttItemType.GroupItem + "}";
                case DefaultFormatStyles.ResourceItemDefaultStyle: return "{" + GanttItemType.ResourceItem + "}";
                case DefaultFormatStyles.BaselineItemDefaultStyle: return "{" + GanttItemType.ProjectBaselineItem + "}";
                default: return "{Diagram}";
            }
        }

        public static bool ContainsStyle(this FormatStyleProvider provider, DefaultFormatStyles style)
        {
            return provider.ContainsKey(style.ToKnownFormatStyleGuid());
        }

        public static void AddStyle(this FormatStyleProvider provider, FormatStyleBase fs, DefaultFormatStyles style)
        {
            if (fs.Key != style.ToKnownFormatStyleGuid())
                TagFormatStyle(fs, style);
            provider.Add(fs);
        }

        /// <summary>
        /// The standard style, or null when the provider does not hold it.
        /// </summary>
        public static FormatStyleBase GetStyle(this FormatStyleProvider provider, DefaultFormatStyles style)
        {
            return provider.FindItemByKey(style.ToKnownFormatStyleGuid());
        }

        #endregion

        #region Diagram templates (GanttDiagramFormatStyles)

        /// <summary>
        /// A new, untagged style of the type the diagram style uses: lines for the line styles, a
        /// header style for the shaded weekend and non-working time, a fill for the work space,
        /// a box with text for markers and availabilities, and a bar style otherwise.
        /// </summary>
        public static FormatStyleBase CreateDiagramFormatStyle(GanttDiagramFormatStyles style)
        {
            switch (style)
            {
                case GanttDiagramFormatStyles.GridLineStyle:
                case GanttDiagramFormatStyles.TodayLineStyle:
                case GanttDiagramFormatStyles.MinMaxLineStyle:
                case GanttDiagramFormatStyles.RelationLineStyle:
                case GanttDiagramFormatStyles.CriticalPathLineStyle:
                case GanttDiagramFormatStyles.SplitTaskRelationLineStyle:
                    return new LineStyle();
                case GanttDiagramFormatStyles.WeekendFormatStyle:
                case GanttDiagramFormatStyles.NonWorkingTimeFormatStyle:
                    return new HeaderFormatStyle();
                case GanttDiagramFormatStyles.WorkSpaceFormatStyle:
                    return new BackgroundStyle();
                case GanttDiagramFormatStyles.DefaultMarkerStyle:
                case GanttDiagramFormatStyles.AvailableHardStyle:
                case GanttDiagramFormatStyles.AvailableSoftStyle:
                case GanttDiagramFormatStyles.UnavailableHardStyle:
                case GanttDiagramFormatStyles.UnavailableSoftStyle:
                    return new BoxForegroundFormatStyle();
                default:
                    return new BarFormatStyle();
            }
        }

        public static FormatStyleBase TagDiagramFormatStyle(FormatStyleBase fs, GanttDiagramFormatStyles style)
        {
            // The marker style is tagged like the markers a user adds; "{Diagram}" is not listed.
            return Tag(fs, style.ToKnownFormatStyleGuid(), style.ToString(), style == GanttDiagramFormatStyles.DefaultMarkerStyle ? "{Marker}" : "{Diagram}");
        }

        public static bool ContainsStyle(this FormatStyleProvider provider, GanttDiagramFormatStyles style)
        {
            return provider.ContainsKey(style.ToKnownFormatStyleGuid());
        }

        public static void AddStyle(this FormatStyleProvider provider, FormatStyleBase fs, GanttDiagramFormatStyles style)
        {
            if (fs.Key != style.ToKnownFormatStyleGuid())
                TagDiagramFormatStyle(fs, style);
            provider.Add(fs);
        }

        /// <summary>
        /// The diagram style, or null when the provider does not hold it.
        /// </summary>
        public static FormatStyleBase GetDiagramStyle(this FormatStyleProvider provider, GanttDiagramFormatStyles style)
        {
            return provider.FindItemByKey(style.ToKnownFormatStyleGuid());
        }

        #endregion

        private static FormatStyleBase Tag(FormatStyleBase fs, string key, string name, string scope)
        {
            fs.Key = key;
            fs.Text = name;
            fs.SetTemplate(new[] { name, scope });
            return fs;
        }
    }
}
