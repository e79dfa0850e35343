using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IS.Foundation;

namespace IS.Gantt
{
    /// <summary>
    /// Message boxes, the wait cursor and the text form of durations.
    /// </summary>
    public static class Helpers
    {
        #region Message boxes

        /// <summary>
        /// Shows an error; an exception is logged as well and shown with its message.
        /// </summary>
        public static void ErrMsgBox(object error)
        {
            CursorDefault();
            var ex = error as Exception;
            if (ex != null)
            {
                Logging.LogError(ex);
                if (ex is AggregateException aggregate)
                    ex = aggregate.Flatten().InnerException ?? ex;
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(Convert.ToString(error), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void InfoMsgBox(string text)
        {
            MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult QuestionMsgBox(string text)
        {
            return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        #endregion

        #region Cursor

        public static void CursorWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void CursorDefault()
        {
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Durations

        public static char DecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }

        /// <summary>
        /// The text form of a duration: working days, hours and minutes ("2d 4h") for
        /// FullWorkingDays, where a day of the span is one working day; hours and minutes ("20h
        /// 30m") for TotalWorkingHours. A zero duration gives "0d" or "0h".
        /// </summary>
        public static string TimeSpan2String(TimeSpan duration, TaskItem.DurationTypes durationType)
        {
            var sb = new StringBuilder();
            if (duration < TimeSpan.Zero)
            {
                sb.Append('-');
                duration = duration.Negate();
            }
            if (durationType == TaskItem.DurationTypes.FullWorkingDays)
            {
                if (duration.Days > 0 || (duration.Hours == 0 && duration.Minutes == 0))
                    sb.Append(duration.Days).Append("d ");
                if (duration.Hours > 0)
                    sb.Append(duration.Hours).Append("h ");
            }
            else
            {
                var hours = (int)duration.TotalHours;
                if (hours > 0 || duration.Minutes == 0)
                    sb.Append(hours).Append("h ");
            }
            if (duration.Minutes > 0)
                sb.Append(duration.Minutes).Append("m ");
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Reads a duration as written by TimeSpan2String: numbers followed by d (days), h (hours)
        /// or m (minutes), e.g. "2d 4h" or "1,5h"; a number alone counts as days.
        /// </summary>
        public static bool TryParseDuration(string text, out TimeSpan ts)
        {
            ts = TimeSpan.Zero;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            var separator = Regex.Escape(DecimalSeparator().ToString());
            var matches = Regex.Matches(text.Trim(), @"(-?\d+(?:" + separator + @"\d+)?)\s*([a-zA-Z]*)");
            var consumed = Regex.Replace(text, @"(-?\d+(?:" + separator + @"\d+)?)\s*([a-zA-Z]*)", string.Empty).Trim();
            if (matches.Count == 0 || consumed.Length > 0)
                return false;
            foreach (Match match in matches)
            {
                double value = double.Parse(match.Groups[1].Value, CultureInfo.CurrentCulture);
                switch (match.Groups[2].Value.ToLowerInvariant())
                {
                    case "":
                    case "d":
                        ts += TimeSpan.FromDays(value);
                        break;
                    case "h":
                        ts += TimeSpan.FromHours(value);
                        break;
                    case "m":
                    case "min":
                        ts += TimeSpan.FromMinutes(value);
                        break;
                    default:
                        ts = TimeSpan.Zero;
                        return false;
                }
            }
            return true;
        }

        #endregion
    }
}
