/*
 * Gathers static extension methods that other code calls on values, strings, dates, collections
 * and controls. The Safe... conversions share one path: IsNull catches null and DBNull, and
 * SafeInt, SafeDecimal and SafeBool fall back on SafeDouble. For text, SafeDouble tries the
 * current culture and then the invariant one; for anything else it uses Convert. The string
 * helpers partly delegate to Strings, and the random helpers draw from ThreadSafeRandom. The
 * invoke helpers move work onto a control's thread and skip disposed controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace IS.Foundation
{
    /// <summary>
    /// Extension methods used all over the program: tolerant conversions (Safe...: null, DBNull and
    /// unreadable values give the default), 1-based string helpers, JSON escaping, date helpers,
    /// collection helpers and thread-safe control invocation.
    /// </summary>
    public static class KsFoundationExtensions
    {
        #region Conversions

        /// <summary>
        /// DBNull also gives "", because IsNull catches it.
        /// </summary>
        public static string SafeString(this object self)
        {
            return IsNull(self) ? string.Empty : self.ToString();
        }

        public static int SafeInt(this object self, int defaultValue = 0)
        {
            if (IsNull(self))
            {
                return defaultValue;
            }
            if (self is int)
            {
                return (int)self;
            }
            if (self is bool)
            {
                return (bool)self ? 1 : 0;
            }
            int result;
            string text = self as string;
            // Integer text is tried first in the current culture. Text such as "12.7" fails here
            // and goes through SafeDouble, giving 13.
            if (text != null && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
            {
                return result;
            }
            // NaN marks a failed read, since defaultValue cannot be passed down as a double
            // sentinel.
            double value = SafeDouble(self, double.NaN);
            // Values outside the int range give the default instead of an overflowing cast.
            if (double.IsNaN(value) || value < int.MinValue || value > int.MaxValue)
            {
                return defaultValue;
            }
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            return (int)Math.Round(value);
        }

        public static double SafeDouble(this object self, double defaultValue = 0d)
        {
            if (IsNull(self))
            {
                return defaultValue;
            }
            if (self is bool)
            {
                return (bool)self ? 1d : 0d;
            }
            string text = self as string;
            if (text != null)
            {
                double result;
                // The invariant culture is only reached when the current culture cannot read the
                // text; a text both accept is read the current culture's way.
                if (double.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out result) ||
                    double.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    return result;
                }
                return defaultValue;
            }
            try
            {
                // Other types go through Convert; a type with no conversion to double throws
                // InvalidCastException and gives the default.
                return Convert.ToDouble(self, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return defaultValue;
            }
        }

        public static decimal SafeDecimal(this object self)
        {
            // A decimal is returned unchanged; any other value passes through double and keeps
            // only double precision.
            if (self is decimal)
            {
                return (decimal)self;
            }
            double value = SafeDouble(self, 0d);
            // NaN, infinity and magnitudes beyond decimal's range give 0 instead of an
            // OverflowException from the cast.
            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) > (double)decimal.MaxValue)
            {
                return 0m;
            }
            return (decimal)value;
        }

        public static float SafeFloat(this decimal self)
        {
            // The cast to float can lose digits.
            return (float)self;
        }

        /// <summary>True for true, non-zero numbers and the texts "true"/"yes" or a non-zero number.</summary>
        public static bool SafeBool(this object self, bool defaultValue = false)
        {
            if (IsNull(self))
            {
                return defaultValue;
            }
            if (self is bool)
            {
                return (bool)self;
            }
            string text = self as string;
            if (text != null)
            {
                text = text.Trim();
                // The words compare without case. Other text goes to SafeDouble, so "0.0" gives
                // false and "abc" gives the default.
                if (text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("yes", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                if (text.Equals("false", StringComparison.OrdinalIgnoreCase) || text.Equals("no", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            double value = SafeDouble(self, double.NaN);
            return double.IsNaN(value) ? defaultValue : value != 0d;
        }

        public static DateTime SafeDateTime(this object self, DateTime defaultValue = default(DateTime))
        {
            if (IsNull(self))
            {
                return defaultValue;
            }
            if (self is DateTime)
            {
                return (DateTime)self;
            }
            DateTime result;
            // A value that is not a DateTime is read through its ToString text.
            string text = self.ToString().Trim();
            // The invariant pass runs only when the current culture fails, and RoundtripKind then
            // keeps the DateTimeKind the text states.
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out result) ||
                DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static TimeSpan SafeTimeSpan(this string self)
        {
            TimeSpan result;
            // Unlike SafeDouble, the invariant culture is tried first here. Null or blank text
            // gives TimeSpan.Zero.
            if (!string.IsNullOrWhiteSpace(self) &&
                (TimeSpan.TryParse(self.Trim(), CultureInfo.InvariantCulture, out result) ||
                 TimeSpan.TryParse(self.Trim(), CultureInfo.CurrentCulture, out result)))
            {
                return result;
            }
            return TimeSpan.Zero;
        }

        /// <summary>The enum value named by the text (case ignored), or <paramref name="defaultValue"/>.</summary>
        public static T ToEnum<T>(this string self, T defaultValue = default(T)) where T : struct
        {
            T result;
            // Enum.TryParse also accepts numeric text, so "2" gives the value 2 even when no
            // member is defined for it.
            return !string.IsNullOrEmpty(self) && Enum.TryParse(self.Trim(), true, out result) ? result : defaultValue;
        }

        public static int ToInt(this bool self)
        {
            return self ? 1 : 0;
        }

        /// <summary>A progress bar value: clamped to 0..100.</summary>
        public static int SafeProgressValue(this int self)
        {
            // Example: -5 gives 0 and 130 gives 100.
            return Math.Max(0, Math.Min(100, self));
        }

        /// <summary>True for null and DBNull.</summary>
        public static bool IsNull(this object self)
        {
            return self == null || self is DBNull;
        }

        public static bool IsNumeric(this object self)
        {
            if (IsNull(self))
            {
                return false;
            }
            string text = self as string;
            if (text != null)
            {
                double result;
                // Only the current culture is tried, so text that SafeDouble reads through the
                // invariant culture can still report false here.
                return double.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out result);
            }
            // Boxed numeric primitives only; char, bool and boxed enums give false.
            return self is sbyte || self is byte || self is short || self is ushort || self is int || self is uint ||
                   self is long || self is ulong || self is float || self is double || self is decimal;
        }

        /// <summary>True for a DateTime and for a text that reads as a date.</summary>
        public static bool IsDate(this object self)
        {
            if (self is DateTime)
            {
                return true;
            }
            DateTime result;
            string text = self as string;
            // Anything that is neither a DateTime nor a string gives false, and text is read in
            // the current culture only.
            return text != null && DateTime.TryParse(text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out result);
        }

        #endregion

        #region Strings

        public static bool IsNullOrEmpty(this string self)
        {
            return string.IsNullOrEmpty(self);
        }

        /// <summary>See <see cref="Strings.StrLeft"/>.</summary>
        public static string StrLeft(this string self, int length)
        {
            return Strings.StrLeft(self, length);
        }

        /// <summary>See <see cref="Strings.StrMid(string, int)"/>: <paramref name="start"/> counts from 1.</summary>
        public static string StrMid(this string self, int start)
        {
            return Strings.StrMid(self, start);
        }

        public static string ConvertNullSQL(this string self)
        {
            return Strings.ConvertNullSQL(self);
        }

        /// <summary>The file name after the last folder separator ("" for null).</summary>
        public static string GetFilename(this string self)
        {
            if (string.IsNullOrEmpty(self))
            {
                return string.Empty;
            }
            // With no separator, LastIndexOfAny gives -1 and the whole text is returned. A
            // trailing separator gives "".
            return self.Substring(self.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        /// <summary>Joins two parts with exactly one <paramref name="separator"/> between them.</summary>
        public static string Combine(this string self, string other, char separator)
        {
            if (string.IsNullOrEmpty(self))
            {
                return other ?? string.Empty;
            }
            if (string.IsNullOrEmpty(other))
            {
                return self;
            }
            // Every repeated separator at the join is trimmed. Example with '/': "a//" and "/b"
            // give "a/b".
            return self.TrimEnd(separator) + separator + other.TrimStart(separator);
        }

        public static string[] SplitLines(this string self)
        {
            if (self == null)
            {
                return new string[0];
            }
            // "\r\n" comes first, so a CRLF pair splits once and not twice with an empty line
            // between. Empty parts are kept, so a trailing newline yields a final "".
            return self.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
        }

        /// <summary>"ConnectedUsers" gives "Connected Users", "HTTPServer" gives "HTTP Server".</summary>
        public static string CamelCaseToSpace(this string self)
        {
            if (string.IsNullOrEmpty(self))
            {
                return string.Empty;
            }
            var builder = new StringBuilder(self.Length + 8);
            for (int i = 0; i < self.Length; i++)
            {
                char c = self[i];
                // A space goes before an uppercase letter that follows a lowercase letter or a
                // digit, or that ends an uppercase run before a lowercase letter. In "HTTPServer",
                // 'S' follows 'P' and precedes 'e', so the space goes there; "Item2Name" gives
                // "Item2 Name".
                if (i > 0 && char.IsUpper(c) &&
                    (char.IsLower(self[i - 1]) || char.IsDigit(self[i - 1]) ||
                     (char.IsUpper(self[i - 1]) && i + 1 < self.Length && char.IsLower(self[i + 1]))))
                {
                    builder.Append(' ');
                }
                builder.Append(c);
            }
            return builder.ToString();
        }

        /// <summary>Seconds as hours:minutes:seconds, e.g. 90061 gives "25:01:01".</summary>
        public static string FormatSekunden2hms(this double self)
        {
            // The input is rounded to whole seconds first. Casting TotalHours to long lets hours
            // pass 24 instead of wrapping into days.
            TimeSpan span = TimeSpan.FromSeconds(Math.Round(self));
            return string.Format("{0}:{1:00}:{2:00}", (long)span.TotalHours, span.Minutes, span.Seconds);
        }

        /// <summary>
        /// The text as a JSON string: escaped, and in double quotes when <paramref name="quote"/>
        /// (then null gives null).
        /// </summary>
        public static string EscapeJson(this string self, bool quote = false)
        {
            if (self == null)
            {
                // Without quoting, null gives an empty string.
                return quote ? "null" : string.Empty;
            }
            var builder = new StringBuilder(self.Length + 2);
            if (quote)
            {
                builder.Append('"');
            }
            foreach (char c in self)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            builder.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            if (quote)
            {
                builder.Append('"');
            }
            return builder.ToString();
        }

        /// <summary>
        /// A value as JSON: numbers and booleans bare (invariant culture), enums by name, dates as
        /// ISO 8601 ("o"), null as null and everything else as a quoted string.
        /// </summary>
        public static string EscapeJson(this object self)
        {
            if (IsNull(self))
            {
                return "null";
            }
            if (self is bool)
            {
                return (bool)self ? "true" : "false";
            }
            if (self is DateTime)
            {
                return "\"" + ((DateTime)self).ToString("o", CultureInfo.InvariantCulture) + "\"";
            }
            if (self is TimeSpan)
            {
                // The "c" format gives [-][d.]hh:mm:ss[.fffffff].
                return "\"" + ((TimeSpan)self).ToString("c", CultureInfo.InvariantCulture) + "\"";
            }
            if (self is Enum)
            {
                return EscapeJson(self.ToString(), true);
            }
            if (self is double)
            {
                // "R" gives text that reads back to the same double.
                return ((double)self).ToString("R", CultureInfo.InvariantCulture);
            }
            if (self is float)
            {
                return ((float)self).ToString("R", CultureInfo.InvariantCulture);
            }
            // The remaining numeric primitives are IFormattable. The string test keeps numeric
            // text, which IsNumeric accepts, quoted instead of bare.
            if (IsNumeric(self) && !(self is string))
            {
                return ((IFormattable)self).ToString(null, CultureInfo.InvariantCulture);
            }
            return EscapeJson(self.ToString(), true);
        }

        #endregion

        #region Dates

        /// <summary>False for DateTime.MinValue and DateTime.MaxValue, which stand for "no date".</summary>
        public static bool IsDefined(this DateTime self)
        {
            return self != DateTime.MinValue && self != DateTime.MaxValue;
        }

        public static DateTime Max(this DateTime self, DateTime other)
        {
            // On a tie, self is returned.
            return self >= other ? self : other;
        }

        public static DateTime Min(this DateTime self, DateTime other)
        {
            return self <= other ? self : other;
        }

        /// <summary>
        /// The time as UTC: local times are converted, unspecified ones taken as UTC, and the
        /// undefined MinValue/MaxValue keep their value instead of overflowing.
        /// </summary>
        public static DateTime SafeUniversalDateTime(this DateTime self)
        {
            // Only local, defined times are shifted. If the conversion throws, the time falls
            // through and is relabelled without a shift.
            if (self.Kind == DateTimeKind.Local && IsDefined(self))
            {
                try
                {
                    return self.ToUniversalTime();
                }
                catch (ArgumentOutOfRangeException)
                {
                }
            }
            // UTC times keep their value; unspecified and undefined ones are relabelled as UTC
            // without shifting.
            return DateTime.SpecifyKind(self, DateTimeKind.Utc);
        }

        #endregion

        #region Collections

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> self)
        {
            if (self == null)
            {
                return true;
            }
            // Count is used when either collection interface offers it, so only other sequences
            // are enumerated, and then Any reads at most one item.
            ICollection<T> collection = self as ICollection<T>;
            if (collection != null)
            {
                return collection.Count == 0;
            }
            ICollection plain = self as ICollection;
            return plain != null ? plain.Count == 0 : !self.Any();
        }

        /// <summary>Runs the action on a snapshot of the items, so the action may change the source.</summary>
        public static void ForEach<T>(this IEnumerable<T> self, Action<T> action)
        {
            if (self == null)
            {
                return;
            }
            // The action runs on a ToList snapshot, so changing the source inside it does not
            // break the loop.
            foreach (T item in self.ToList())
            {
                action(item);
            }
        }

        /// <summary>Runs the action on the object when it is not null.</summary>
        public static void Do<T>(this T self, Action<T> action)
        {
            // For a non-nullable value type the test always passes, so the action always runs.
            if (self != null)
            {
                action(self);
            }
        }

        /// <summary>Disposes every disposable item; the caller clears the collection.</summary>
        public static void DisposeListObjects<T>(this IEnumerable<T> self)
        {
            if (self == null)
            {
                return;
            }
            // The snapshot keeps the loop intact when a Dispose removes items from the source.
            foreach (T item in self.ToList())
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>Adds the items that the collection does not hold yet.</summary>
        public static void AddDistinct<T>(this ICollection<T> self, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (T item in items)
            {
                // Contains uses the collection's own equality, and items added earlier in this
                // loop count too, so [a, a] adds a once.
                if (!self.Contains(item))
                {
                    self.Add(item);
                }
            }
        }

        /// <summary>Adds each item under its key unless the key is there already (first one wins).</summary>
        public static void AddDistinct<TKey, TValue>(this IDictionary<TKey, TValue> self, IEnumerable<TValue> items, Func<TValue, TKey> keySelector)
        {
            if (items == null)
            {
                return;
            }
            foreach (TValue item in items)
            {
                // The key selector runs once per item.
                TKey key = keySelector(item);
                if (!self.ContainsKey(key))
                {
                    self.Add(key, item);
                }
            }
        }

        public static void AddRange<T>(this HashSet<T> self, IEnumerable<T> items)
        {
            if (items != null)
            {
                // UnionWith skips values already in the set.
                self.UnionWith(items);
            }
        }

        /// <summary>A sequence of one randomly chosen item, empty for an empty source.</summary>
        public static IEnumerable<T> OneRandomItem<T>(this IEnumerable<T> self)
        {
            // An IList is used as it is; any other sequence is read into a list once.
            IList<T> list = self as IList<T> ?? self.ToList();
            if (list.Count == 0)
            {
                return Enumerable.Empty<T>();
            }
            return new[] { list[ThreadSafeRandom.Next(list.Count)] };
        }

        /// <summary>Puts the items into random order in place (Fisher-Yates).</summary>
        public static void Shuffle<T>(this IList<T> self)
        {
            // Each pass fixes position i by swapping it with a position drawn from 0 to i. The
            // loop stops at 1 because one remaining item has nowhere to go.
            for (int i = self.Count - 1; i > 0; i--)
            {
                int j = ThreadSafeRandom.Next(i + 1);
                T swap = self[i];
                self[i] = self[j];
                self[j] = swap;
            }
        }

        public static BigDecimal Sum(this IEnumerable<BigDecimal> self)
        {
            // An empty sequence gives 0.
            BigDecimal sum = 0;
            foreach (BigDecimal value in self)
            {
                sum += value;
            }
            return sum;
        }

        #endregion

        #region Hashing

        /// <summary>0 for null, else the object's hash.</summary>
        public static int SafeHash<T>(this T self)
        {
            return self == null ? 0 : self.GetHashCode();
        }

        /// <summary>
        /// Folds the value into the hash (hash * 31 + value hash); a collection (not a string) is
        /// folded item by item, nested collections too, so the result follows its contents.
        /// </summary>
        public static int CombineHash(this int self, object value)
        {
            IEnumerable items = value as IEnumerable;
            // A string is an IEnumerable of chars but is hashed whole.
            if (items == null || value is string)
            {
                // Null counts as 0.
                return HashExtensions.CombineHash(self, value == null ? 0 : value.GetHashCode());
            }
            int hash = self;
            // Each item goes through this same overload, so nested collections recurse. Example:
            // CombineHash(1, new[] { 2, 3 }) gives (1*31+2)*31+3 = 1026. An empty collection
            // leaves the hash unchanged.
            foreach (object item in items)
            {
                hash = CombineHash(hash, item);
            }
            return hash;
        }

        #endregion

        #region Objects and controls

        public static bool IsDisposable<T>(this T self)
        {
            return self is IDisposable;
        }

        /// <summary>Runs the action on the object's thread and waits; a disposed control is skipped.</summary>
        public static void SafeInvoke<T>(this T self, Action<T> action) where T : ISynchronizeInvoke
        {
            // For a non-control ISynchronizeInvoke, "as Control" gives null and IsGone gives
            // false, so only null is skipped.
            if (self == null || IsGone(self as Control))
            {
                return;
            }
            if (self.InvokeRequired)
            {
                // Invoke blocks until the action has run on the owning thread.
                self.Invoke(action, new object[] { self });
            }
            else
            {
                action(self);
            }
        }

        /// <summary>
        /// Queues the action on the object's thread without waiting; a control without a handle
        /// runs it at once, a disposed control is skipped.
        /// </summary>
        public static void SafeBeginInvoke<T>(this T self, Action<T> action) where T : ISynchronizeInvoke
        {
            if (self == null || IsGone(self as Control))
            {
                return;
            }
            Control control = self as Control;
            // For a control, the window handle decides because BeginInvoke needs one. Without a
            // handle, the action runs at once on the calling thread.
            if (control != null ? control.IsHandleCreated : self.InvokeRequired)
            {
                self.BeginInvoke(action, new object[] { self });
            }
            else
            {
                action(self);
            }
        }

        private static bool IsGone(Control control)
        {
            // Disposing also catches a control that is in the middle of being disposed.
            return control != null && (control.IsDisposed || control.Disposing);
        }

        /// <summary>Mixes the colours: 0 gives this colour, 1 gives <paramref name="other"/>.</summary>
        public static Color Lerp(this Color self, Color other, double amount)
        {
            // An amount outside 0 to 1 extrapolates and can push a component past 0 to 255, which
            // Color.FromArgb rejects. Example: 0 and 255 at 0.5 give Math.Round(127.5) = 128.
            Func<int, int, int> mix = (a, b) => (int)Math.Round(a + (b - a) * amount);
            return Color.FromArgb(mix(self.A, other.A), mix(self.R, other.R), mix(self.G, other.G), mix(self.B, other.B));
        }

        public static void ErrMsgBox(this string self)
        {
            // The caption is the application's product name.
            MessageBox.Show(self, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void InfoMsgBox(this string self)
        {
            MessageBox.Show(self, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Logs the exception with <paramref name="context"/> as its text (see <see cref="Logging.LogError(object, string, object[])"/>).</summary>
        public static void LogError(this Exception self, string context)
        {
            Logging.LogError(self, context);
        }

        #endregion
    }
}
