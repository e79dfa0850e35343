using System;
using System.ComponentModel;
using System.Windows.Forms;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Text box for a duration written as numbers with unit letters ("2d 4h", "20h 30m"). The
    /// duration is read from the text on demand and written back in the form of the duration type;
    /// it can be rounded to the chart's granularity.
    /// </summary>
    public class DurationInputBox : TextBox
    {
        private TimeSpan m_Duration = TimeSpan.Zero;
        private TaskItem.DurationTypes m_DurationType = TaskItem.DurationTypes.FullWorkingDays;
        private bool m_AutomaticDurationType;
        private bool m_RoundToGranularity;
        private GranularityRoundingModes m_RoundingMode = GranularityRoundingModes.Round;
        private GanttControl m_GanttControl;

        #region Properties

        /// <summary>
        /// The duration type follows what was typed: a day unit, or a number without unit, means
        /// FullWorkingDays; only hours and minutes mean TotalWorkingHours.
        /// </summary>
        [DefaultValue(false)]
        public bool AutomaticDurationType
        {
            get { return m_AutomaticDurationType; }
            set { m_AutomaticDurationType = value; }
        }

        /// <summary>
        /// Rounds the duration to the granularity of GanttControl's model.
        /// </summary>
        [DefaultValue(false)]
        public bool RoundToGranularity
        {
            get { return m_RoundToGranularity; }
            set { m_RoundToGranularity = value; }
        }

        [DefaultValue(GranularityRoundingModes.Round)]
        public GranularityRoundingModes RoundingMode
        {
            get { return m_RoundingMode; }
            set { m_RoundingMode = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GanttControl GanttControl
        {
            get { return m_GanttControl; }
            set { m_GanttControl = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TaskItem.DurationTypes DurationType
        {
            get
            {
                ReadText();
                return m_DurationType;
            }
            set
            {
                ReadText();
                m_DurationType = value;
                WriteText();
            }
        }

        /// <summary>
        /// The duration in the text. Setting it rounds the value as configured and rewrites the
        /// text; an unreadable text reads as the last valid duration.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan Duration
        {
            get
            {
                ReadText();
                return m_Duration;
            }
            set
            {
                m_Duration = Round(value);
                WriteText();
            }
        }

        /// <summary>
        /// True when the text is a duration.
        /// </summary>
        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                TimeSpan ts;
                return Helpers.TryParseDuration(Text, out ts);
            }
        }

        #endregion

        #region Logic

        private TimeSpan Round(TimeSpan value)
        {
            if (!m_RoundToGranularity || m_GanttControl == null || m_GanttControl.Model == null)
                return value;
            return GranularityHelpers.RoundTimeSpan(value, m_GanttControl.Model.Granularity);
        }

        /// <summary>
        /// Takes the duration, and with AutomaticDurationType the duration type, from the text.
        /// </summary>
        private void ReadText()
        {
            TimeSpan ts;
            if (!Helpers.TryParseDuration(Text, out ts))
                return;
            m_Duration = Round(ts);

            if (m_AutomaticDurationType)
            {
                string units = Resources.DurationDayHourMinuteCharacterArray;
                string s = Text.Trim().ToLowerInvariant();
                bool hasDayUnit = s.IndexOf(char.ToLowerInvariant(units[0])) >= 0;
                bool hasOtherUnit = s.IndexOf(char.ToLowerInvariant(units[1])) >= 0 || s.IndexOf(char.ToLowerInvariant(units[2])) >= 0;
                m_DurationType = hasDayUnit || !hasOtherUnit
                    ? TaskItem.DurationTypes.FullWorkingDays
                    : TaskItem.DurationTypes.TotalWorkingHours;
            }
        }

        private void WriteText()
        {
            string text = Helpers.TimeSpan2String(m_Duration, m_DurationType);
            if (Text != text)
                Text = text;
        }

        #endregion
    }
}
