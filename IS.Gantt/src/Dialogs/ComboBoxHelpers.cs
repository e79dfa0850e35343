/*
 * Extension helpers that fill WinForms combo boxes and grid combo columns from enums or foundation
 * items, and read or set the selected enum value. Fill methods turn enum names into display text,
 * either from a pipe-separated resource string or by splitting names at capitals and digits with
 * Enum2String. They bind the results as ComboPair, ImageComboBoxItem or plain string items.
 * SelectedEnumValue and SelectEnumValue look at the type of the first item to decide which of
 * these item shapes they are reading, so a combo must hold one shape only. String2Enum strips the
 * spaces Enum2String adds, so text shown in string combos can be parsed back into enum values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Properties;
using IS.Foundation;

namespace IS.Gantt.Dialogs
{
    public static class ComboBoxHelpers
    {
        ///
        /// Combo binding stuff
        ///
        public static BindingList<ComboPair> ToComboPairList<T>(this IEnumerable<T> source, bool addEmptyValue=true) where T : FoundationItemText
        { 
            // A BindingList is built so the result can serve directly as a combo DataSource.
            var comboList = new BindingList<ComboPair>();
            // When the empty entry is requested it is inserted first, with DBNull.Value as its
            // object, so the combo offers a "nothing selected" row above the items.
            if( addEmptyValue )
                comboList.Add(new ComboPair(string.Empty, DBNull.Value));

            // Each item becomes a pair of its Key and its Text, added in the order the source
            // enumerates them.
            source.Select(t => new ComboPair(t.Key, t.Text)).ForEach(t => { comboList.Add(t); });
            return comboList;
        }

        /// <summary>
        /// Forces the combo to refresh its list from the same DataSource, for example after the
        /// bound list has been changed in place.
        /// </summary>
        public static void Rebind(this ComboBox cbx)
        {
            cbx.BeginUpdate();
            cbx.SuspendLayout();
            // Display and value members are saved before DataSource is cleared and are set again
            // before the source is reassigned, so the same bindings apply to the reloaded list.
            var dm = cbx.DisplayMember;
            var vm = cbx.ValueMember;
            var ds = cbx.DataSource;
            cbx.DataSource = null;
            cbx.DisplayMember = dm;
            cbx.ValueMember = vm;
            cbx.DataSource = ds;
            cbx.EndUpdate();
            // Passing false resumes layout without forcing an immediate layout pass.
            cbx.ResumeLayout(false);
        }

        /// <summary>
        /// Same reset as the parameterless Rebind, but it binds a new list instead of the current
        /// one.
        /// </summary>
        public static void Rebind(this ComboBox cbx, IEnumerable<object> items)
        {
            cbx.BeginUpdate();
            cbx.SuspendLayout();
            var dm = cbx.DisplayMember;
            var vm = cbx.ValueMember;
            cbx.DataSource = null;
            cbx.DisplayMember = dm;
            cbx.ValueMember = vm;
            cbx.DataSource = items;
            cbx.EndUpdate();
            cbx.ResumeLayout(false);
        }

        /// <summary>
        /// Fills Items with the spaced display form of every enum name, in declaration order, and
        /// selects the first entry.
        /// </summary>
        public static void FillFromEnum(this ComboBox c, Type enumType)
        {
            c.BeginUpdate();
            c.SuspendLayout();
            c.Items.Clear();
            var names = Enum.GetNames(enumType);
            foreach (string n in names)
            {
                c.Items.Add(Enum2String(n));
            }
            c.SelectedIndex = 0;
            c.EndUpdate();
            c.ResumeLayout(false);
        }

        public static bool ContainsComboPairValue(this ComboBox c, object value)
        {
            // Only a DataSource that is a List<ComboPair> is searched; any other source, or none,
            // gives false.
            if (c.DataSource != null && c.DataSource is List<ComboPair>)
                return (c.DataSource as List<ComboPair>).Any(t => t.Object.Equals(value));
            return false;
        }

        /// <summary>
        /// The first item decides the item shape. A boxed value can only be cast to T if it holds
        /// exactly T. With no items or no selection the result is default(T).
        /// </summary>
        public static T SelectedEnumValue<T>(this ComboBox c) where T : struct, IConvertible
        {
            if (c.Items.Count == 0)
                return default(T);

            if (c.Items[0] is ComboPair && c.SelectedIndex >= 0)
                return (T) ((c.Items[c.SelectedIndex] as ComboPair).Object);

            if (c.Items[0] is ImageComboBoxItem && c.SelectedIndex >= 0)
                return (T) ((c.Items[c.SelectedIndex] as ImageComboBoxItem).Value);

            // Covers combos bound through ValueMember, where SelectedValue already holds the enum
            // value.
            if (c.SelectedIndex >= 0 && c.SelectedValue != null && c.SelectedValue is T)
                return (T) c.SelectedValue;

            // Plain string items, as filled by FillFromEnum, are parsed back after String2Enum
            // removes the spaces; for example "High Priority" becomes "HighPriority".
            if (c.SelectedItem is string)
            {
                T value =default(T);
                if( Enum.TryParse<T>(String2Enum(c.SelectedItem.ToString()), out value) )
                    return value;
            }

            return default(T);
        }

        /// <summary>
        /// Returns false without touching the combo when the text is not a valid name or value of
        /// T.
        /// </summary>
        public static bool SelectEnumValue<T>(this ComboBox c, string valueString) where T : struct, IConvertible
        {
            T en = default(T);
            if( !Enum.TryParse<T>(valueString, out en) )
                return false;
            return SelectEnumValue<T>(c, en);
        }

        /// <summary>
        /// Returns true only when a matching item was selected. The first item decides which search
        /// runs, and when that search finds nothing the code falls through to the string lookup
        /// below.
        /// </summary>
        public static bool SelectEnumValue<T>(this ComboBox c, T value) where T : struct, IConvertible
        {
            if (c.Items.Count == 0)
                return false;
            
            c.SuspendLayout();

            if (c.Items[0] is ComboPair)
            {
                int i = 0;
                foreach (var v in c.Items)
                {
                    var cp = v as ComboPair;
                    // The selection index is counted by hand because Items is enumerated with
                    // foreach.
                    if (cp != null && cp.Object.Equals(value))
                    {
                        c.SelectedIndex = i;
                        c.ResumeLayout(false);
                        return true;
                    }
                    i++;
                }
            }
            else if (c.Items[0] is ImageComboBoxItem)
            {
                int i = 0;
                foreach (var v in c.Items)
                {
                    var cp = v as ImageComboBoxItem;
                    if (cp != null && cp.Value.Equals(value))
                    {
                        c.SelectedIndex = i;
                        c.ResumeLayout(false);
                        return true;
                    }
                    i++;
                }
            }

            // String items are matched against the spaced display form that FillFromEnum produced.
            var valueString = Enum2String(value.ToString());
            if (c.Items.Contains(valueString))
            {
                c.SelectedItem = valueString;
                // The selection is read back so a match counts only if the combo really accepted
                // it.
                if (c.SelectedItem as string == valueString)
                {
                    c.ResumeLayout(false);
                    return true;
                }
            }
            
            // When no match was found and nothing is selected, the first item is selected so the
            // combo does not stay blank.
            if (c.SelectedValue == null && c.Items != null && c.Items.Count > 0)
                c.SelectedIndex = 0;
            c.ResumeLayout(false);
            return false;
        }

        /// <summary>
        /// Looks up the resource named "Enum_" plus the enum's type name, splits it on '|' and
        /// trims each entry. It returns null when no such resource exists.
        /// </summary>
        public static string[] EnumToStringArray(this Type enumType)
        {
            string resKey = "Enum_" + enumType.Name;
            string str = Resources.ResourceManager.GetString(resKey);
            if (str == null)
                return null;

            var lst = new List<string>();
            string[] sa = str.Split('|');
            foreach (string s in sa)
                lst.Add(s.Trim());

            return lst.ToArray();
        }

        public static void FillFromEnumEx(this ComboBox c, Type enumType)
        {
            string[] sarr = EnumToStringArray(enumType);
            string[] names = Enum.GetNames(enumType);
            // Localized texts are used only when the resource holds exactly one entry per enum
            // name; otherwise the raw names are shown.
            if (sarr == null || sarr.Length != names.Length)
                sarr = names;

            c.BeginUpdate();
            c.SuspendLayout();
            // DataSource is cleared before Items.Clear, since a bound combo's Items cannot be
            // cleared directly.
            c.DataSource = null;
            c.Items.Clear();

            var lst = new List<ComboPair>();
            int i = 0;
            foreach (object o in Enum.GetValues(enumType))
            {
                // Values whose names begin with an underscore are left out of the list.
                if (o.ToString()[0] == '_')
                    continue;
                lst.Add(new ComboPair(sarr[i], o));
                i++;
            }
            // These member names make the combo show each pair's StringValue and return its Object
            // as SelectedValue.
            c.DisplayMember = "StringValue";
            c.ValueMember = "Object";
            c.DataSource = lst;
            c.SelectedIndex = 0;
            c.EndUpdate();
            c.ResumeLayout(false);
        }

        /// <summary>
        /// Grid-column version of the ComboPair fill. Unlike the combo version it keeps names
        /// starting with an underscore and sets no selection.
        /// </summary>
        public static void FillFromEnumEx(this DataGridViewComboBoxColumn c, Type enumType)
        {
            string[] sarr = EnumToStringArray(enumType);
            string[] names = Enum.GetNames(enumType);
            if (sarr == null || sarr.Length != names.Length)
                sarr = names;

            c.Items.Clear();

            var lst = new List<ComboPair>();
            int i = 0;
            foreach (object o in Enum.GetValues(enumType))
            {
                lst.Add(new ComboPair(sarr[i], o));
                i++;
            }
            c.DisplayMember = "StringValue";
            c.ValueMember = "Object";
            c.DataSource = lst;
        }

        /// <summary>
        /// Each ImageComboBoxItem also gets the running index as its third argument, next to the
        /// text and the enum value.
        /// </summary>
        public static void FillFromEnumEx(this GanttImageComboBox c, Type enumType, ImageList iml)
        {
            c.ImageList = iml;
            c.BeginUpdate();
            c.SuspendLayout();
            
            string[] sarr = EnumToStringArray(enumType);
            string[] names = Enum.GetNames(enumType);
            if (sarr == null || sarr.Length != names.Length)
                sarr = names;
            c.Items.Clear();

            int index = 0;
            foreach (object o in Enum.GetValues(enumType))
            {
                if (o.ToString()[0] == '_')
                    continue;
                c.Items.Add(new ImageComboBoxItem(sarr[index], o, index));
                index++;
            }
            c.SelectedIndex = 0;
            c.EndUpdate();
            c.ResumeLayout(false);
        }

        /// <summary>
        /// Binds image items through DataSource, showing Text and returning Value, in the same way
        /// as the ComboPair grid column.
        /// </summary>
        public static void FillFromEnumEx(this DataGridViewImageComboBoxColumn c, Type enumType, ImageList iml)
        {
            c.ImageList = iml;
            string[] sarr = EnumToStringArray(enumType);
            string[] names = Enum.GetNames(enumType);
            if (sarr == null || sarr.Length != names.Length)
                sarr = names;
            c.Items.Clear();

            List<ImageComboBoxItem> lst = new List<ImageComboBoxItem>();
            int index = 0;
            foreach (object o in Enum.GetValues(enumType))
            {
                if (o.ToString()[0] == '_')
                    continue;
                lst.Add(new ImageComboBoxItem(sarr[index], o, index));
                index++;
            }
            c.DisplayMember = "Text";
            c.ValueMember = "Value";
            c.DataSource = lst;
        }

        /// <summary>
        /// Inserts a space before every upper-case letter and before the first digit of each run of
        /// digits, except at the start. For example, "HighPriority2" becomes "High Priority 2" and
        /// "Level10" becomes "Level 10".
        /// </summary>
        public static string Enum2String(string enumString)
        {
            var sb = new StringBuilder();
            bool first = true;
            bool digit = false;

            foreach (char c in enumString)
            {
                if (!first)
                {
                    if (char.IsUpper(c))
                        sb.Append(' ');
                    else if (char.IsNumber(c))
                    {
                        // The digit flag keeps consecutive digits together, so only the first
                        // digit of a run gets a space.
                        if (!digit)
                            sb.Append(' ');
                        digit = true;
                    }
                    else
                        digit = false;
                }

                sb.Append(c);
                first = false;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Removes every space, undoing Enum2String for names that had none of their own.
        /// </summary>
        public static string String2Enum(string S)
        {
            return S.Replace(" ", "");
        }
    }
}
