/*
 * Adds an up-down editor to a text cell. The cell keeps the range, step and format settings,
 * copies them into the editor when editing starts, and formats stored values for display. It also
 * turns the editor's text back into a value of the column's type. The editor reports each change
 * to the grid as a dirty cell and hands back its raw text, which the cell parses, rounds and
 * clamps. Cloning carries the settings from the column template to each row's cells.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Numeric cell edited with an up-down box; it shows its value with DecimalPlaces decimals and,
    /// if set, a thousands separator, and keeps entered values between Minimum and Maximum.
    /// </summary>
    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        #region Properties

        public int DecimalPlaces { get; set; }
        /// <summary>
        /// The defaults give a 0 to 100 range in steps of 1 with no decimals.
        /// </summary>
        public decimal Increment { get; set; } = decimal.One;
        public decimal Minimum { get; set; } = decimal.Zero;
        public decimal Maximum { get; set; } = 100m;
        public bool ThousandsSeparator { get; set; }

        public override Type EditType
        {
            // The grid creates or reuses an editor of this type when a cell is edited.
            get { return typeof(DataGridViewNumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            // The bound column's type wins; decimal is used only when neither the column nor the
            // base gives a type.
            get { return OwningColumn?.ValueType ?? base.ValueType ?? typeof(decimal); }
        }

        public override object DefaultNewRowValue
        {
            // New rows start at Minimum, so their value lies inside the range.
            get { return Minimum; }
        }

        #endregion

        #region Editing

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            NumericUpDown nud = DataGridView.EditingControl as NumericUpDown;
            if (nud == null)
                return;

            // The range is set before Value, because NumericUpDown refuses a Value outside
            // Minimum..Maximum; Constrain first puts the stored value inside that range.
            nud.DecimalPlaces = DecimalPlaces;
            nud.Increment = Increment;
            nud.Minimum = Minimum;
            nud.Maximum = Maximum;
            nud.ThousandsSeparator = ThousandsSeparator;
            nud.Value = Constrain(ToDecimal(GetValue(rowIndex)));
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            decimal d;
            // Text that does not parse in the current culture becomes Minimum instead of raising a
            // data error.
            if (!decimal.TryParse(formattedValue as string, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                d = Minimum;
            // With DecimalPlaces 0 and a range of 0 to 100, "2.5" rounds to 2 (ties go to the even
            // number) and "150" becomes 100.
            d = Constrain(d);
            // The value goes back in the type of the bound column, e.g. int for a counter.
            Type t = Nullable.GetUnderlyingType(ValueType) ?? ValueType;
            // Nullable types use their underlying type, so an int? column gets an int.
            return t == typeof(decimal) || t == typeof(object) ? (object)d : Convert.ChangeType(d, t, CultureInfo.CurrentCulture);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            // N adds group separators and F does not: with DecimalPlaces 2 in en-US, 1234.5 shows
            // as "1,234.50" or "1234.50".
            string format = (ThousandsSeparator ? "N" : "F") + DecimalPlaces.ToString(CultureInfo.InvariantCulture);
            // The cell style's own Format is not used; only these settings decide the text.
            return ToDecimal(value).ToString(format, CultureInfo.CurrentCulture);
        }

        private decimal Constrain(decimal value)
        {
            // Rounds first, then clamps: with 1 decimal and a range of 0 to 100, 101.26 gives
            // 101.3 and then 100.
            return Math.Max(Minimum, Math.Min(Maximum, Math.Round(value, DecimalPlaces)));
        }

        private static decimal ToDecimal(object value)
        {
            try
            {
                // Null, DBNull and values that can't be converted all give 0 instead of an
                // exception.
                return value == null || value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return decimal.Zero;
            }
        }

        #endregion

        /// <summary>
        /// The horizontal part of a cell alignment, for text boxes hosted in a cell.
        /// </summary>
        public static HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment alignment)
        {
            // Only the horizontal part counts; for example, TopRight and BottomRight both give
            // Right.
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Rows copy their cells from the column template through Clone.
        /// </summary>
        public override object Clone()
        {
            // The added settings are copied here, so a cell cloned from the column template keeps
            // its range and format.
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.DecimalPlaces = DecimalPlaces;
            cell.Increment = Increment;
            cell.Minimum = Minimum;
            cell.Maximum = Maximum;
            cell.ThousandsSeparator = ThousandsSeparator;
            return cell;
        }
    }

    /// <summary>
    /// Up-down box hosted as the editor of a DataGridViewNumericUpDownCell.
    /// </summary>
    public class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        public DataGridViewNumericUpDownEditingControl()
        {
            // Tab moves between grid cells, not into the editor.
            TabStop = false;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            // The grid's text goes straight into the box, and the cell parses it on commit.
            set { Text = value as string; }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            BackColor = dataGridViewCellStyle.BackColor;
            ForeColor = dataGridViewCellStyle.ForeColor;
            TextAlign = DataGridViewNumericUpDownCell.TranslateAlignment(dataGridViewCellStyle.Alignment);
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                    // Delete is kept too, so it removes typed digits instead of going to the grid.
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // Reading Text would not yet include a value being typed; Value would drop it.
            return Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Selecting all lets typing replace the shown value.
            if (selectAll)
                Select(0, Text.Length);
        }

        private void NotifyChanged()
        {
            EditingControlValueChanged = true;
            // Marks the cell dirty, so the grid commits it through ParseFormattedValue.
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            NotifyChanged();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Typing changes the text before Value changes, so each key that was not marked
            // handled also counts as a change.
            if (!e.Handled)
                NotifyChanged();
        }
    }
}
